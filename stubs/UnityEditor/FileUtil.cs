// Stand-in for the Unity editor's FileUtil (UnityEditor): the file work that FileTools hands to it by name, done on
// this machine's files.
using System.IO;

namespace UnityEditor
{
    public static class FileUtil
    {
        static void CreateOrCleanDirectory(string dir)
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
        }

        static void CopyFileIfExists(string src, string dst, bool overwrite) { if (File.Exists(src)) File.Copy(src, dst, overwrite); }
        static void MoveFileIfExists(string src, string dst) { if (File.Exists(src)) File.Move(src, dst, true); }
        static void UnityFileCopy(string from, string to, bool overwrite) { File.Copy(from, to, overwrite); }
        static void UnityFileCopy(string from, string to) { File.Copy(from, to, false); }
        static void UnityDirectoryDelete(string path) { Directory.Delete(path, false); }
        static void UnityDirectoryDelete(string path, bool recursive) { Directory.Delete(path, recursive); }
        static string UnityGetFileName(string path) { return Path.GetFileName(path); }
        static string UnityGetFileNameWithoutExtension(string path) { return Path.GetFileNameWithoutExtension(path); }
        static string UnityGetDirectoryName(string path) { return Path.GetDirectoryName(path); }
        static string GetLastPathNameComponent(string path) { return Path.GetFileName(path.TrimEnd('/')); }
        static string DeleteLastPathNameComponent(string path) { return Path.GetDirectoryName(path.TrimEnd('/')); }
        static string GetPathExtension(string path) { return Path.GetExtension(path).TrimStart('.'); }
        static string GetPathWithoutExtension(string path) { return Path.ChangeExtension(path, null); }
        static string CombinePaths(params string[] paths) { return Path.Combine(paths); }
        static void CopyDirectoryRecursive(string source, string target, bool overwrite)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source)) File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite);
            foreach (string dir in Directory.GetDirectories(source)) CopyDirectoryRecursive(dir, Path.Combine(target, Path.GetFileName(dir)), overwrite);
        }
        static void CopyDirectoryRecursive(string source, string target) { CopyDirectoryRecursive(source, target, false); }
    }
}
