namespace Talmenix.Alvedex.NewMainRoom
{
    /// <summary>
    /// 旧版引导: hasIntroduce tells that the child went through the old introduction.
    /// </summary>
    public static class IntroduceEntry
    {
        public static bool hasIntroduce;
    }
}
