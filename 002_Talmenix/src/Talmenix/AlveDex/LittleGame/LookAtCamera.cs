/*
 * Turns the object each frame so its forward axis points at the main camera.
 */
namespace Talmenix.AlveDex.LittleGame {
    using UnityEngine;

    public class LookAtCamera : MonoBehaviour
    {
        void Update()
        {
            this.transform.LookAt(Camera.main.transform);
        }
    } 
}
