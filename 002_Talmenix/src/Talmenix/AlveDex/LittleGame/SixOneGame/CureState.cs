/*
 * Six cure steps valued 0–5; Nothing is 0, so it is the default.
 */
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public enum CureState
    {
        Nothing,
        Niezi,
        PanZo,
        MianHua,
        HongYaoShui,
        BangDi
    }
}
