/*
 * Contract for a prop that begins blocking when StartBlocking is called.
 */
namespace Talmenix.Olympic
{
    public interface IBlockingProp
    {
        void StartBlocking();
    }
}
