/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;

namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainRoomAnimatorControl : MonoBehaviour
    {
    }
}
