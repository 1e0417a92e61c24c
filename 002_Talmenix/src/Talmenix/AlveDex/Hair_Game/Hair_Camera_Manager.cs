/*
 * SetHead moves this object to the shared head's world position plus headOffset and turns it to
 * face the head. With the default offset it sits 2 units along -Z from the head.
 */
using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Alvedex.Hair_Game
{
    /// <summary>
    /// 理发镜头: faces the shared head from headOffset.
    /// </summary>
    public class Hair_Camera_Manager : Singleton<Hair_Camera_Manager>
    {
        public Vector3 headOffset = new Vector3(0, 0, -2);

        public void SetHead()
        {
            Transform head = Singleton<SharedGameState>.Instance.ShareHead.transform;
            transform.position = head.position + headOffset;
            transform.LookAt(head);
        }
    }
}
