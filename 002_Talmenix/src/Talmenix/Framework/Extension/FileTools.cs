/*
 * Exposes members of the editor's UnityEditor.FileUtil as plain static methods. Each one hands the
 * stored Type, the member name and an argument array to AccessExtensions.Invoke. Wrappers whose
 * call sits in a try block log any exception with Debug.LogException and return normally, so the
 * caller cannot tell failure from success. The others let exceptions reach the caller.
 * CopyFileOrDirectory, CopyFileOrDirectoryFollowSymlinks and MoveFileOrDirectory first check the
 * source, deal with an existing destination through overwrite and DeleteFileOrDirectory, and
 * create the destination's parent folder before they delegate.
 */
using Talmenix.Framework.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
namespace Talmenix.Framework.Extension
{
    public class FileTools
    {
        /// <summary>
        /// The Type passed to each AccessExtensions.Invoke call below. The static constructor
        /// assigns it once, before any static member is first used.
        /// </summary>
        private static Type fileUtilType;
        static FileTools()
        {
            // UnityEditor.FileUtil is in the editor assembly, so this class compiles only where
            // UnityEditor is referenced.
            fileUtilType = typeof(UnityEditor.FileUtil);
        }

        public FileTools()
        {
        }

        /// <summary>
        /// Returns the bool the FileUtil member produces. With no try block, an exception from the
        /// invocation reaches the caller.
        /// </summary>
        public static bool AppendTextAfter(string path, string find, string append)
        {
            return AccessExtensions.Invoke<bool>(fileUtilType, "AppendTextAfter", new object[] { path, find, append });
        }

        public static string CombinePaths(params string[] paths)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "CombinePaths", paths);
        }

        public static void CopyDirectory(string source, string target, bool overwrite)
        {
            // Any exception from the delegated copy is logged and swallowed here. A failed copy
            // therefore returns just like a successful one.
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectory", new object[] { source, target, overwrite });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// The C# compiler picks between this overload and the next from the static type of the
        /// fourth argument: a string pattern selects this one, a Func&lt;string, bool&gt; selects
        /// the next.
        /// </summary>
        public static void CopyDirectoryFiltered(string source, string target, bool overwrite, string regExExcludeFilter, bool recursive)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryFiltered", new object[] { source, target, overwrite, regExExcludeFilter, recursive });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// includeCallback goes into the argument array as a delegate object, next to the other
        /// values.
        /// </summary>
        public static void CopyDirectoryFiltered(string source, string target, bool overwrite, Func<string, bool> includeCallback, bool recursive)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryFiltered", new object[] { source, target, overwrite, includeCallback, recursive });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// The three CopyDirectoryRecursive wrappers forward exactly the arguments they get (two,
        /// three or four) and supply no defaults for overwrite or ignoreMeta.
        /// </summary>
        public static void CopyDirectoryRecursive(string source, string target)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursive", new object[] { source, target });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void CopyDirectoryRecursive(string source, string target, bool overwrite)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursive", new object[] { source, target, overwrite });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void CopyDirectoryRecursive(string source, string target, bool overwrite, bool ignoreMeta)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursive", new object[] { source, target, overwrite, ignoreMeta });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void CopyDirectoryRecursiveFiltered(string source, string target, bool overwrite, string regExExcludeFilter)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursiveFiltered", new object[] { source, target, overwrite, regExExcludeFilter });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void CopyDirectoryRecursiveForPostprocess(string source, string target, bool overwrite)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursiveForPostprocess", new object[] { source, target, overwrite });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// The overwrite flag is handled here and not forwarded. When it is true and target is an
        /// existing directory, target is deleted first, and the FileUtil call receives only source
        /// and target. With overwrite false, the call goes ahead with the existing directory still
        /// in place.
        /// </summary>
        public static void CopyDirectoryRecursiveIgnoreMeta(string source, string target, bool overwrite)
        {
            if (overwrite && Directory.Exists(target))
                DeleteFileOrDirectory(target);
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyDirectoryRecursiveIgnoreMeta", new object[] { source, target });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void CopyFileIfExists(string src, string dst, bool overwrite)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "CopyFileIfExists", new object[] { src, dst, overwrite });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// overwrite defaults to false here and in the follow-symlinks variant, but to true in
        /// MoveFileOrDirectory.
        /// </summary>
        public static void CopyFileOrDirectory(string from, string to, bool overwrite = false)
        {
            // A missing source is reported with Debug.LogError, and the method returns without
            // touching to.
            if (!File.Exists(from) && !Directory.Exists(from))
            {
                Debug.LogError(string.Format("FileUtil.CopyFileOrDirectory {0} 路径不存在！", from));
                return;
            }

            // An existing destination, file or directory, is skipped silently unless overwrite is
            // true. With overwrite it is deleted first, and the bool returned by
            // DeleteFileOrDirectory is ignored.
            if (File.Exists(to) || Directory.Exists(to))
            {
                if (!overwrite)
                    return;

                DeleteFileOrDirectory(to);
            }

            // For a bare name such as "a.txt", Path.GetDirectoryName returns an empty string, so
            // no folder is created. For "Out/Data/a.txt" it returns the Out/Data folder, which
            // Directory.CreateDirectory creates along with any missing ancestors.
            var dir = Path.GetDirectoryName(to);
            if (dir != String.Empty && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            // This call is outside any try block, so a failure in the copy itself reaches the
            // caller.
            AccessExtensions.Invoke(fileUtilType, "CopyFileOrDirectory", new object[] { from, to });
        }

        public static void CopyFileOrDirectoryFollowSymlinks(string from, string to)
        {
            // Passes overwrite false, so an existing destination makes this call a silent no-op.
            CopyFileOrDirectoryFollowSymlinks(from, to, false);
        }

        public static void CopyFileOrDirectoryFollowSymlinks(string from, string to, bool overwrite)
        {
            if (!File.Exists(from) && !Directory.Exists(from))
            {
                Debug.LogError(string.Format("FileUtil.CopyFileOrDirectoryFollowSymlinks {0} 路径不存在！", from));
                return;
            }

            if (File.Exists(to) || Directory.Exists(to))
            {
                if (!overwrite)
                    return;

                DeleteFileOrDirectory(to);
            }

            var dir = Path.GetDirectoryName(to);
            if (dir != String.Empty && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            AccessExtensions.Invoke(fileUtilType, "CopyFileOrDirectoryFollowSymlinks", new object[] { from, to });
        }

        /// <summary>
        /// A null or empty dir returns at once, without invoking anything.
        /// </summary>
        public static void CreateOrCleanDirectory(string dir)
        {
            if (string.IsNullOrEmpty(dir))
                return;
            AccessExtensions.Invoke(fileUtilType, "CreateOrCleanDirectory", new object[] { dir });
        }

        /// <summary>
        /// CopyFileOrDirectory, CopyFileOrDirectoryFollowSymlinks, MoveFileOrDirectory and
        /// CopyDirectoryRecursiveIgnoreMeta use this to clear destinations, and all of them discard
        /// the result.
        /// </summary>
        public static bool DeleteFileOrDirectory(string path)
        {
            return AccessExtensions.Invoke<bool>(fileUtilType, "DeleteFileOrDirectory", new object[] { path });
        }

        public static string DeleteLastPathNameComponent(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "DeleteLastPathNameComponent", new object[] { path });
        }

        public static string GetActualPathName(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "GetActualPathName", new object[] { path });
        }

        public static List<string> GetAllFilesRecursive(string path)
        {
            return AccessExtensions.Invoke<List<string>>(fileUtilType, "GetAllFilesRecursive", new object[] { path });
        }

        public static long GetDirectorySize(string path)
        {
            return AccessExtensions.Invoke<long>(fileUtilType, "GetDirectorySize", new object[] { path });
        }

        public static string GetLastPathNameComponent(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "GetLastPathNameComponent", new object[] { path });
        }

        public static string GetPathExtension(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "GetPathExtension", new object[] { path });
        }

        public static string GetPathWithoutExtension(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "GetPathWithoutExtension", new object[] { path });
        }

        public static string GetProjectRelativePath(string path)
        {
            return string.Empty;
        }

        public static string GetUniqueTempPathInProject()
        {
            return string.Empty;
        }

        /// <summary>
        /// Unlike MoveFileOrDirectory, this does no source check, destination handling or folder
        /// creation; the arguments go straight through.
        /// </summary>
        public static void MoveFileIfExists(string src, string dst)
        {
            AccessExtensions.Invoke(fileUtilType, "MoveFileIfExists", new object[] { src, dst });
        }

        /// <summary>
        /// overwrite defaults to true, so an existing destination is deleted before the move.
        /// Passing false with an existing destination returns silently and leaves both paths as
        /// they were.
        /// </summary>
        public static void MoveFileOrDirectory(string from, string to, bool overwrite = true)
        {
            if (!File.Exists(from) && !Directory.Exists(from))
            {
                Debug.LogError(string.Format("FileUtil.MoveFileOrDirectory {0} 路径不存在！", from));
                return;
            }

            if (File.Exists(to) || Directory.Exists(to))
            {
                if (!overwrite)
                    return;

                DeleteFileOrDirectory(to);
            }

            var dir = Path.GetDirectoryName(to);
            if (dir != String.Empty && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            AccessExtensions.Invoke(fileUtilType, "MoveFileOrDirectory", new object[] { from, to });
        }

        public static string NiceWinPath(string unityPath)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "NiceWinPath", new object[] { unityPath });
        }

        public static string RemovePathPrefix(string fullPath, string prefix)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "RemovePathPrefix", new object[] { fullPath, prefix });
        }

        /// <summary>
        /// Only a directory counts as a valid source here. A file path fails Directory.Exists and
        /// is logged as missing.
        /// </summary>
        public static void ReplaceDirectory(string src, string dst)
        {
            if (!Directory.Exists(src))
            {
                Debug.LogError(string.Format("FileUtil.ReplaceDirectory {0} 路径不存在！", src));
                return;
            }
            // dst is created, or emptied if it exists, before the FileUtil call. A null or empty
            // dst skips this step because of CreateOrCleanDirectory's guard.
            CreateOrCleanDirectory(dst);
            AccessExtensions.Invoke(fileUtilType, "ReplaceDirectory", new object[] { src, dst });
        }

        /// <summary>
        /// Unlike ReplaceDirectory, dst is not prepared first; only the source file's existence is
        /// checked.
        /// </summary>
        public static void ReplaceFile(string src, string dst)
        {
            if (!File.Exists(src))
            {
                Debug.LogError(string.Format("FileUtil.ReplaceFile {0} 路径不存在！", src));
                return;
            }
            AccessExtensions.Invoke(fileUtilType, "ReplaceFile", new object[] { src, dst });
        }

        public static void ReplaceText(string path, params string[] input)
        {
            // input is wrapped as a single element, so the argument array always has two entries,
            // path and the whole string array, however many strings the caller passed.
            AccessExtensions.Invoke(fileUtilType, "ReplaceText", new object[] { path, input });
        }

        /// <summary>
        /// Uses the same two-entry argument shape as ReplaceText, and the bool from the FileUtil
        /// member is returned unchanged.
        /// </summary>
        public static bool ReplaceTextRegex(string path, params string[] input)
        {
            return AccessExtensions.Invoke<bool>(fileUtilType, "ReplaceTextRegex", new object[] { path, input });
        }

        /// <summary>
        /// This form passes only path and leaves recursion to the FileUtil member it reaches. The
        /// next overload sends recursive explicitly.
        /// </summary>
        public static void UnityDirectoryDelete(string path)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "UnityDirectoryDelete", new object[] { path });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void UnityDirectoryDelete(string path, bool recursive)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "UnityDirectoryDelete", new object[] { path, recursive });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void UnityDirectoryRemoveReadonlyAttribute(string target_dir)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "UnityDirectoryRemoveReadonlyAttribute", new object[] { target_dir });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// This overload forwards overwrite, while the next sends only from and to. Both log
        /// failures and swallow them.
        /// </summary>
        public static void UnityFileCopy(string from, string to, bool overwrite)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "UnityFileCopy", new object[] { from, to, overwrite });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static void UnityFileCopy(string from, string to)
        {
            try
            {
                AccessExtensions.Invoke(fileUtilType, "UnityFileCopy", new object[] { from, to });
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        public static string UnityGetDirectoryName(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "UnityGetDirectoryName", new object[] { path });
        }

        public static string UnityGetFileName(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "UnityGetFileName", new object[] { path });
        }

        public static string UnityGetFileNameWithoutExtension(string path)
        {
            return AccessExtensions.Invoke<string>(fileUtilType, "UnityGetFileNameWithoutExtension", new object[] { path });
        }

        /// <summary>
        /// fileCallback and directoryCallback go through as delegate objects. With no try block, an
        /// exception from the invocation reaches the caller.
        /// </summary>
        public static void WalkFilesystemRecursively(string path, Action<string> fileCallback, Func<string, bool> directoryCallback)
        {
            AccessExtensions.Invoke(fileUtilType, "WalkFilesystemRecursively", new object[] { path, fileCallback, directoryCallback });
        }
    }
}
