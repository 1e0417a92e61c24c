/*
 * Editor-created asset that describes a scene's characters. It holds a scene asset entry with
 * asset type, day or night and homeyard type, then one item per NPC with its animation clip assets
 * and a controller prefab.
 */
using System;
using UnityEngine;

namespace Talmenix.Alvedex.HappyStreet
{
    /// <summary>
    /// 场景角色剧情配置
    /// </summary>
    [CreateAssetMenu(fileName = "CharacterPlotScriptObject", menuName = "ScriptableObjects/场景角色剧情", order = 100)]
    public class CharacterPlots : ScriptableObject
    {
        /// <summary>
        /// One scene entry is shared by all items.
        /// </summary>
        public SceneAssetItem SceneAsset;
        public CharacterPlotItem[] items;
    }

    /// <summary>
    /// 场景资源数据项 - 确定该集合所在场景的资源信息
    /// </summary>
    [Serializable]
    public class SceneAssetItem
    {
        public AssetType SceneAssetType;
        public DayOrNightType DayOrNight;
        public EggplantHomeyardType HomeyardType;
    }

    /// <summary>
    /// 场景角色剧情项
    /// </summary>
    [Serializable]
    public class CharacterPlotItem
    {
        public NpcType npc;
        public AnimationClipScriptableObject[] clips;

        public GameObject npcAniControllerPrefab;
    }
}
