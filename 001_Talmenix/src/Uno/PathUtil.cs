/*
 * Joins three path parts with Path.Combine; a rooted later part drops the parts before it.
 */
using System.IO;

namespace Talmenix.Uno
{
    public static class PathUtil
    {
        public static string Build(string path1, string path2, string path3)
        {
            return Path.Combine(path1, path2, path3);
        }
    }
}
