/*
 * A keyboard debug harness that drives the Animator integer "IceType": A, S, D and F set 2 through
 * 5, and Space sets 0. If several keys go down in the same frame they apply in that order, so the
 * last one wins.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public class MakeIceTest : MonoBehaviour
    {
        public Animator animator;

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                animator.SetInteger("IceType", 2);
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                animator.SetInteger("IceType", 3);
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                animator.SetInteger("IceType", 4);
            }

            if (Input.GetKeyDown(KeyCode.F))
            {
                animator.SetInteger("IceType", 5);
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                animator.SetInteger("IceType", 0);
            }
        }
    }
}
