/*
 * Asset with separate push lists for the high-age and low-age groups; DisplayPushControl picks one
 * by MainRoomData._isHighAge.
 */
using UnityEngine;
using Talmenix.Alvedex.NewMainRoom;

namespace Talmenix.Alvedex.NewMainRoom
{
    [CreateAssetMenu(fileName = "DisplayPushData", menuName = "NewMainRoom/DisplayPushData", order = 1000)]
    public class DisplayPushData : ScriptableObject
    {
        public DisplayPushInfo[] high_infos;
        public DisplayPushInfo[] low_infos;
    }
}
