/*
 * Declares a contract for objects that show themselves and take an Action named complete as a
 * callback.
 */
using System;

namespace Talmenix.Alvedex.HappyStreet.Fireworks
{
    public interface  ShowObject
    {
        void Show(Action complete);
    }
}
