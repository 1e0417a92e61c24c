/*
 * Contract for an effect that can be played and hidden.
 */
using UnityEngine;

namespace Talmenix.Painting
{
    public interface ISmartEffect
    {
        void Play();
        void Hide();
    }
}
