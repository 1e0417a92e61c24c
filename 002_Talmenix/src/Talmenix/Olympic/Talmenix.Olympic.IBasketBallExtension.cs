/*
 * Callbacks for a basketball's shot, its goal and its ground contact.
 */
using UnityEngine;

namespace Talmenix.Olympic
{
    public interface IBasketBallExtension
    {

        void OnShoot();

        void OnGoal();

        void OnGround();
    }
}
