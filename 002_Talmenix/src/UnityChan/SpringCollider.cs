/*
 * Marks a sphere of the given radius, drawn as a green wire gizmo while the object is selected in
 * the editor.
 */
using UnityEngine;

namespace UnityChan
{
    public class SpringCollider : MonoBehaviour
    {

        public float radius = 0.5f;

        void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, radius);
        }
    }
}
