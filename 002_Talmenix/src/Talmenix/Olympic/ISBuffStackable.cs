/*
 * Receives new parameters through OnStack when a buff is stacked.
 */
namespace Talmenix.Olympic
{
    public interface ISBuffStackable
    {
        void OnStack(string[] newParameters);
    }
}
