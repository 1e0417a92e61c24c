/*
 * Feeds a child Animator's Speed and Direction parameters from the NavMeshAgent on this object on
 * each animator move callback.
 */
using UnityEngine;

namespace NavMeshExtension {
    public class AgentAnimator : MonoBehaviour
    {
        private UnityEngine.AI.NavMeshAgent nAgent;
        private Animator animator;

        // Use this for initialization
        void Start()
        {
            animator = GetComponentInChildren<Animator>();
            nAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        }

        void OnAnimatorMove()
        {
            float speed = 0;
            float direction = 0;
            speed = nAgent.velocity.magnitude;
            // Rotating by the inverse of the object's rotation expresses the desired velocity in
            // local space.
            Vector3 localDesiredVelocity =
                Quaternion.Inverse(transform.rotation)
                * nAgent.desiredVelocity;
            // Gives the signed angle in degrees from the facing direction: straight right gives
            // 90, straight behind gives about 180.
            direction = Mathf.Atan2(localDesiredVelocity.x,
              localDesiredVelocity.z)
              * 180 / 3.14159f;
                
            animator.SetFloat("Speed", speed);
            // Damped over 0.15 seconds so turns blend instead of snapping.
            animator.SetFloat("Direction", direction, 0.15f, Time.deltaTime);
        }
    }
}
