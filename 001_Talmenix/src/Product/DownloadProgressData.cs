namespace Talmenix.Product
{
    /// <summary>
    /// A download's progress in percent (-1 when unknown) and the native error code (0 for none).
    /// </summary>
    public class DownloadProgressData
    {
        public int progress;
        public int errorCode;
    }
}
