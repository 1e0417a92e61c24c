/*
 * Raises a parameterless Open event for its subscribers.
 */
using System;

namespace Talmenix.Painting
{
    public interface IShareButton
    {
        event Action Open;
    }
}
