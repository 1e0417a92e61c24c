/*
 * Keeps one unsigned 32-bit time value in the file ".autoSave" under
 * Application.persistentDataPath. WriteTimeFile stores it, TimeFileValue reads it back and gives 0
 * when the file is absent, and DeleteTimeFile removes it. The component also deletes the file when
 * it is destroyed, in edit mode too.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 用于自动保存的方法与Exit方法
/// </summary>
[ExecuteInEditMode]
public class SceneAutoSaveExit : MonoBehaviour
{
    void OnDestroy()
    {
        DeleteTimeFile();
    }

    public static void DeleteTimeFile()
    {
        if (File.Exists(TimeFilePath))
            File.Delete(TimeFilePath);
    }

    public static void WriteTimeFile(uint time)
    {
        using (System.IO.FileStream fileHandle = File.OpenWrite(TimeFilePath))
        {
            // File.OpenWrite keeps existing bytes, so the write starts at 0 and overwrites the
            // four stored bytes.
            fileHandle.Position = 0;
            using (BinaryWriter bw = new BinaryWriter(fileHandle))
            {
                bw.Write(time);
            }
        }
    }

    private static string TimeFilePath
    {
        get
        {
            return Application.persistentDataPath + "/.autoSave";
        }
    }

    public static uint TimeFileValue
    {
        get
        {

            if (!File.Exists(TimeFilePath))
                return 0;

            using (System.IO.FileStream fileHandle = File.OpenRead(TimeFilePath))
            {
                fileHandle.Position = 0;
                using (BinaryReader bw = new BinaryReader(fileHandle))
                {
                    // Throws EndOfStreamException if the file holds fewer than four bytes.
                    return bw.ReadUInt32();
                }
            }
        }
    }
}
