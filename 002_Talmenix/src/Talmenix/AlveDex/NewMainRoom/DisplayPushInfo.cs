/*
 * One push entry: its type, its queue name and the role prefab's name.
 */
using UnityEngine;
using Talmenix.Alvedex.NewMainRoom;


namespace Talmenix.Alvedex.NewMainRoom
{
    [System.Serializable]
    public class DisplayPushInfo
    {
        public DisplayPushType pushType;
        public string pushName;
        public string roleName;
    }
}
