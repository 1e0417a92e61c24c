/*
 * Editor-created asset mapping each story type to the scenes it is shown in, each scene naming the
 * street types loaded with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 幸福街趣事展示配置
    /// </summary>
    [CreateAssetMenu(fileName = "幸福街展示设置", menuName = "ScriptableObjects/故事/幸福街展示设置", order = 100)]
    public class StreetGoodsObject : ScriptableObject
    {
        public StreetGoodsStoryItem[] Storys;
    }


    /// <summary>
    /// 幸福街配置数据项
    /// </summary>
    [Serializable]
    public class StreetGoodsStoryItem
    {
        public StoryType ShowStoryType;
        public StreetGoodsSceneItem[] Scenes;
    }
    /// <summary>
    /// 幸福街配置数据项
    /// </summary>
    [Serializable]
    public class StreetGoodsSceneItem
    {
        public string SceneName; //场景名称
        /// <summary>
        /// Holds StreetType values, one per street loaded for this scene.
        /// </summary>
        public List<StreetType> LoadStreetTypes; //场景加载的街道类型
    }
}
