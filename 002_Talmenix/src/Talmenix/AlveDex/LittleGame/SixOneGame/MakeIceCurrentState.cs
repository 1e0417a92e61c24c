/*
 * Six states valued 0–5, with Idle first and therefore the default, and Success last.
 */
namespace Talmenix.AlveDex.LittleGame.SixOneGame
{
    public enum MakeIceCurrentState
    {
        Idle,
        MakeBaoBing,
        MakeGuoJiang,
        MakeGuoPian,
        MakeZhuangShi,
        Success
    }
}
