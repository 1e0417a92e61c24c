/*
 * Component with empty Start and Update methods; it does nothing.
 */
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    public class NormalCamera : MonoBehaviour
    {

        void Start()
        {

        }

        void Update()
        {

        }
    }
}
