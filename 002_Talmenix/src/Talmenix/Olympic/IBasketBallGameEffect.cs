/*
 * Contract for a basketball effect that can be played and hidden.
 */
namespace Talmenix.Olympic
{
    public interface IBasketBallGameEffect
    {
        void Play();
        void Hide();
    }
}
