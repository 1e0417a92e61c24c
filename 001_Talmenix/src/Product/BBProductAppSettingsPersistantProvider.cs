/*
 * On Android outside the editor, puts a private settings location ahead of the base provider's
 * file paths and sends saves and loads for it to the app's files directory through BabyAndroid,
 * with a ".bak" copy of the previous contents. Other paths and platforms use the base provider.
 */
using Talmenix.Uno;
using UnityEngine;

namespace Talmenix.Product
{
    public class BBProductAppSettingsPersistantProvider : AppSettingsPersistantProvider
    {
        private const string ANDROID_PRIVATE_PATH = ".appsettings";

        public BBProductAppSettingsPersistantProvider()
        {
        }

        public override string[] FilePaths
        {
            get
            {
                if (BasicEntry.Ins.IsAndroidPlatform() && !Application.isEditor)
                {
                    // The private path goes at index 0, before the base paths: with two base paths
                    // the result has three entries, the private one first.
                    string[] bases = base.FilePaths;
                    string[] arr = new string[bases.Length + 1];
                    arr[0] = ANDROID_PRIVATE_PATH;
                    for (int i = 0; i < bases.Length; i++)
                    {
                        arr[i + 1] = bases[i];
                    }

                    return arr;
                }
                return base.FilePaths;
            }
        }

        public override bool Save(string filePath, byte[] bytes)
        {
            if (BasicEntry.Ins.IsAndroidPlatform() && !Application.isEditor && filePath == ANDROID_PRIVATE_PATH)
            {
                // The old contents are copied to the .bak file before being overwritten, so a
                // later load with fromBackup gets the previous save. On the first save nothing is
                // backed up.
                var _backFilePath = filePath + ".bak";
                if (BabyAndroid.IsExistInFilesDir(filePath))
                {
                    var old = BabyAndroid.ReadFromFilesDir(filePath);
                    BabyAndroid.WriteToFilesDir(_backFilePath, old);
                }

                BabyAndroid.WriteToFilesDir(filePath, bytes);
                return true;
            }

            return base.Save(filePath, bytes);
        }

        public override byte[] Load(string filePath, bool fromBackup = false)
        {
            if (BasicEntry.Ins.IsAndroidPlatform() && !Application.isEditor && filePath == ANDROID_PRIVATE_PATH)
            {
                // Returns null when the requested file, or its .bak when fromBackup is set, is not
                // in the files directory.
                if (fromBackup) filePath += ".bak";
                if (BabyAndroid.IsExistInFilesDir(filePath))
                {
                    return BabyAndroid.ReadFromFilesDir(filePath);
                }
                else
                {
                    return null;
                }
            }
            return base.Load(filePath, fromBackup);
        }
    }
}
