/*
 * Declares the Enter and Exit pair for the tree game's controllers, as a type separate from the
 * new year game's matching IController.
 */
using UnityEngine;

namespace Talmenix.Alvedex.Tree
{
    public interface IController
    {
        void Enter();
        void Exit();
    }
}
