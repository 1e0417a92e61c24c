namespace Talmenix.Alvedex.HappyStreet.KiteRace
{
    /// <summary>
    /// 风筝大赛: its scenes.
    /// </summary>
    public class KiteRaceController : StorySceneController<KiteRaceController>
    {
    }
}
