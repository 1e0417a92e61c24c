/*
 * Declares the Enter and Exit pair for the new year game's controllers, with no Init, unlike the
 * fruit salad IController.
 */
using UnityEngine;

namespace Talmenix.Alvedex.SpringFestival
{
    public interface IController
    {
        void Enter();
        void Exit();
    }
}
