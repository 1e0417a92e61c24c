/*
 * Interaction events: a click, enable, disable or completion.
 */
namespace Talmenix.Painting
{
    public enum SceneInteractionType
    {
        PlayerClick,
        OnEnable,
        OnDisable,
        InteractionComplete
    }
}
