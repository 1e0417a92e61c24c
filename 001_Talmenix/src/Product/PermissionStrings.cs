/*
 * Android permission names kept as constants; EXTERNAL_STORAGE holds the write permission,
 * READ_EXTERNAL_STORAGE the read one.
 */
using UnityEngine;
using Talmenix.Uno;

namespace Talmenix.Product
{
    public class PermissionStrings
    {
        public const string EXTERNAL_STORAGE = "android.permission.WRITE_EXTERNAL_STORAGE";
        public const string READ_EXTERNAL_STORAGE = "android.permission.READ_EXTERNAL_STORAGE";
        public const string RECORD_AUDIO = "android.permission.RECORD_AUDIO";
        public const string CAMERA = "android.permission.CAMERA";
    }
}
