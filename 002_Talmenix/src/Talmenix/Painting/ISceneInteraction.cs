/*
 * Receives a SceneInteractionType event through Trigger.
 */
namespace Talmenix.Painting
{
    public interface ISceneInteraction
    {
        void Trigger(SceneInteractionType type);
    }
}
