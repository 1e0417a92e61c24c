/*
 * Editor-created asset mapping each story type to the community park scenes it can show, each
 * scene given by name with a day or night type.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 社区公园配置
    /// </summary>
    [CreateAssetMenu(fileName = "社区公园配置", menuName = "ScriptableObjects/故事/社区公园配置", order = 100)]
    public class CommunityParkObject : ScriptableObject
    {
        public CumParkStoryItem[] CumParks;
    }

    /// <summary>
    /// 社区公园配置数据项
    /// </summary>
    [Serializable]
    public class CumParkStoryItem
    {
        public StoryType ShowStoryType;
        /// <summary>
        /// Several scenes may be listed for one story type.
        /// </summary>
        public CumParkSceneItem[] Scenes;
    }
    /// <summary>
    /// 社区公园配置数据项
    /// </summary>
    [Serializable]
    public class CumParkSceneItem
    {
        public string SceneName; //场景名称
        public DayOrNightType SceneDayOrNightType; //场景类型
    }
}
