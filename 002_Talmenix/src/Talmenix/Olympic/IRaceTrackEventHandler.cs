/*
 * Handles a named track event for a character, given string parameters.
 */
namespace Talmenix.Olympic
{
    public interface IRaceTrackEventHandler
    {
        void Trigger(UnityEngine.GameObject character,string[] eventData);
        string EventName { get; }
    }
}
