namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 当前故事
    /// </summary>
    public class StoryController : Singleton<StoryController>
    {
        public StoryType CurrentStoryType;
    }
}
