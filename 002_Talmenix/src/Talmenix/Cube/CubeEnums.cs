/*
 * Declares a two-language choice and a title step sequence that ends in none.
 */
namespace Talmenix.Cube
{
    public enum Language
    {
        Chinese,
        English,
    }

    public enum TitleState
    {
        Welcome,
        Second,
        Third,
        none,
    }
}
