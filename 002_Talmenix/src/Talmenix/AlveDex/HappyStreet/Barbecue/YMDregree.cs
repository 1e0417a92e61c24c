/*
 * Lists the YMDregree stages from defult (0) through HalfCooked and WellDone to TuJiang and
 * TiaoLiao.
 */
namespace Talmenix.Alvedex.HappyStreet.Barbecue
{
    public enum YMDregree
    {
        defult,
        HalfCooked,
        WellDone,
        TuJiang,
        TiaoLiao,

    }


}
