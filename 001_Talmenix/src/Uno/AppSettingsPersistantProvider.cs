using System.IO;
using UnityEngine;

namespace Talmenix.Uno
{
    /// <summary>
    /// Where the app settings are kept: files in the persistent data folder, each saved with a .bak copy of the one
    /// before, which Load can read back instead.
    /// </summary>
    public class AppSettingsPersistantProvider
    {
        public AppSettingsPersistantProvider()
        {
        }

        public virtual string[] FilePaths
        {
            get { return new[] { Path.Combine(Application.persistentDataPath, "appsettings") }; }
        }

        public virtual bool Save(string filePath, byte[] bytes)
        {
            if (File.Exists(filePath))
                File.Copy(filePath, filePath + ".bak", true);
            File.WriteAllBytes(filePath, bytes);
            return true;
        }

        public virtual byte[] Load(string filePath, bool fromBackup = false)
        {
            if (fromBackup)
                filePath += ".bak";
            return File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;
        }
    }
}
