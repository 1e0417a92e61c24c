/*
 * Callback contract for a download task, reporting start, progress, failure or success by file
 * name.
 */
namespace Talmenix.Framework.Extension
{
    public interface IDownloadHandler
    {
        void OnDownloadTaskStart(string filename);
        void OnDownloadTaskFailure(string filename);
        void OnDownloadTaskProgress(string filename, float progress);
        void OnDownloadTaskSuccess(string filename);
    }
}
