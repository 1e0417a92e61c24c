namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 当前故事, across the story's scene loads
    /// </summary>
    public class StoryController : Singleton<StoryController>
    {
        public StoryType CurrentStoryType;

        protected override void Awake()
        {
            base.Awake();
            DontDestroyOnLoad(gameObject);
        }
    }
}
