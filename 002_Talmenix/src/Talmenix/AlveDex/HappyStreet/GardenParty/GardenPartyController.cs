using System.Collections.Generic;

namespace Talmenix.Alvedex.HappyStreet.GardenParty
{
    /// <summary>
    /// 游园会: its scenes, and its analytics events with the child's age.
    /// </summary>
    public class GardenPartyController : StorySceneController<GardenPartyController>
    {
        public void EventWithAge(string eventString)
        {
            Talmenix.Product.Analytics.Event(eventString, new Dictionary<string, string> { { "年龄", BabyInfoController.BabyAge.ToString() } });
        }
    }
}
