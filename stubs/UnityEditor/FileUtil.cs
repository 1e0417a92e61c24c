// Stand-in for the Unity editor's FileUtil (UnityEditor): the file work that FileTools hands to it by name, done on
// this machine's files. FileTools finds a member by its name and count of arguments, so no two share both.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEditor
{
    /// <summary>
    /// Every member here is private, while Unity's FileUtil makes CopyFileOrDirectory,
    /// CopyFileOrDirectoryFollowSymlinks, MoveFileOrDirectory, DeleteFileOrDirectory, ReplaceFile
    /// and ReplaceDirectory public, so in this stub no code can call them directly and they are
    /// reached only through reflection.
    /// </summary>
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
        static string NiceWinPath(string unityPath) { return unityPath.Replace('/', '\\'); }
        static string RemovePathPrefix(string fullPath, string prefix) { return fullPath.StartsWith(prefix) ? fullPath.Substring(prefix.Length).TrimStart('/', '\\') : fullPath; }

        // filter: a pattern of paths to leave out, or a callback that says which paths to take
        static void CopyDirectoryFiltered(string source, string target, bool overwrite, object filter, bool recursive)
        {
            Func<string, bool> take = filter as Func<string, bool> ?? (p => !(filter is string pattern) || pattern.Length == 0 || !Regex.IsMatch(p, pattern));
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source).Where(take)) File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite);
            if (recursive)
                foreach (string dir in Directory.GetDirectories(source).Where(take)) CopyDirectoryFiltered(dir, Path.Combine(target, Path.GetFileName(dir)), overwrite, take, true);
        }
        static void CopyDirectory(string source, string target, bool overwrite) { CopyDirectoryFiltered(source, target, overwrite, null, false); }
        static void CopyDirectoryRecursive(string source, string target) { CopyDirectoryRecursive(source, target, false); }
        static void CopyDirectoryRecursive(string source, string target, bool overwrite) { CopyDirectoryFiltered(source, target, overwrite, null, true); }
        static void CopyDirectoryRecursive(string source, string target, bool overwrite, bool ignoreMeta) { CopyDirectoryFiltered(source, target, overwrite, ignoreMeta ? @"\.meta$" : null, true); }
        static void CopyDirectoryRecursiveFiltered(string source, string target, bool overwrite, string regExExcludeFilter) { CopyDirectoryFiltered(source, target, overwrite, regExExcludeFilter, true); }
        static void CopyDirectoryRecursiveForPostprocess(string source, string target, bool overwrite) { CopyDirectoryRecursive(source, target, overwrite); }
        static void CopyDirectoryRecursiveIgnoreMeta(string source, string target) { CopyDirectoryRecursive(source, target, false, true); }

        static void CopyFileOrDirectory(string from, string to)
        {
            if (Directory.Exists(from)) CopyDirectoryRecursive(from, to);
            else File.Copy(from, to);
        }
        // File.Copy and the folder walk read through links, so the copy holds what they point at
        static void CopyFileOrDirectoryFollowSymlinks(string from, string to) { CopyFileOrDirectory(from, to); }
        static void MoveFileOrDirectory(string from, string to)
        {
            if (Directory.Exists(from)) Directory.Move(from, to);
            else File.Move(from, to);
        }
        static void ReplaceFile(string src, string dst) { File.Copy(src, dst, true); }
        static void ReplaceDirectory(string src, string dst)
        {
            if (Directory.Exists(dst)) Directory.Delete(dst, true);
            CopyDirectoryRecursive(src, dst);
        }
        static bool DeleteFileOrDirectory(string path)
        {
            if (File.Exists(path)) File.Delete(path);
            else if (Directory.Exists(path)) Directory.Delete(path, true);
            else return false;
            return true;
        }

        static List<string> GetAllFilesRecursive(string path) { return Directory.GetFiles(path, "*", SearchOption.AllDirectories).ToList(); }
        static long GetDirectorySize(string path) { return GetAllFilesRecursive(path).Sum(f => new FileInfo(f).Length); }
        static void UnityDirectoryRemoveReadonlyAttribute(string target_dir)
        {
            foreach (string file in GetAllFilesRecursive(target_dir)) File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
        }
        static void WalkFilesystemRecursively(string path, Action<string> fileCallback, Func<string, bool> directoryCallback)
        {
            foreach (string file in Directory.GetFiles(path)) fileCallback(file);
            foreach (string dir in Directory.GetDirectories(path))
                if (directoryCallback(dir)) WalkFilesystemRecursively(dir, fileCallback, directoryCallback);
        }

        // the path as the file system spells it, each part matched without regard to case
        static string GetActualPathName(string path)
        {
            string full = Path.GetFullPath(path), actual = Path.GetPathRoot(full);
            foreach (string part in full.Substring(actual.Length).Split(Path.DirectorySeparatorChar, StringSplitOptions.RemoveEmptyEntries))
            {
                string hit = Directory.Exists(actual) ? Directory.GetFileSystemEntries(actual).Select(Path.GetFileName).FirstOrDefault(n => string.Equals(n, part, StringComparison.OrdinalIgnoreCase)) : null;
                actual = Path.Combine(actual, hit ?? part);
            }
            return actual;
        }

        static bool AppendTextAfter(string path, string find, string append)
        {
            string text = File.ReadAllText(path);
            int at = text.IndexOf(find, StringComparison.Ordinal);
            if (at < 0) return false;
            File.WriteAllText(path, text.Insert(at + find.Length, append));
            return true;
        }
        // input: what to find and what to put in its place, pair after pair
        static void ReplaceText(string path, string[] input)
        {
            string text = File.ReadAllText(path);
            for (int i = 0; i + 1 < input.Length; i += 2) text = text.Replace(input[i], input[i + 1]);
            File.WriteAllText(path, text);
        }
        static bool ReplaceTextRegex(string path, string[] input)
        {
            string text = File.ReadAllText(path), replaced = text;
            for (int i = 0; i + 1 < input.Length; i += 2) replaced = Regex.Replace(replaced, input[i], input[i + 1]);
            File.WriteAllText(path, replaced);
            return replaced != text;
        }
    }
}
