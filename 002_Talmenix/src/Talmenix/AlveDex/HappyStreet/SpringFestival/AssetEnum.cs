/*
 * Lists the four stages of making dumplings and the ten finer steps inside them, from cutting meat
 * to steaming.
 */
namespace Talmenix.Alvedex.HappyStreet.SpringFestival
{
    public enum MakeStep
    {
        制作肉馅,
        包饺子,
        蒸饺子,
        完成,
    }

    public enum MakeDetailStep
    {
        切肉,
        放肉入盘,
        切葱,
        放葱入盘子,
        拖动肉到搅拌机,
        机器绞肉,
        加调味料,
        旋转肉,
        包饺子,
        蒸饺子,
    }
}
