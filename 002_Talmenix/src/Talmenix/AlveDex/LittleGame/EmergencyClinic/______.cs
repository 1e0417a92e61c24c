/*
 * Asset created from the create menu that maps each illness type to two lists of prop types, one
 * of target props and one of common props.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    /// <summary>
    /// 疾病对应道具
    /// </summary>
    [CreateAssetMenu(fileName = "疾病对应道具", menuName = "配置/小游戏/01.急诊室/疾病对应道具", order = 100)]
    public class IllnessTargetPropConfig : ScriptableObject
    {
        public List<IllnessProp> m_IllnessProp;
    }


    /// <summary>
    /// 疾病对应道具
    /// </summary>
    [System.Serializable]
    public class IllnessProp
    {
        public IllnessType m_IllnessType;

        /// <summary>
        /// Hidden from the inspector and empty by default; nothing in these types fills it in.
        /// </summary>
        [HideInInspector]
        public string IllnessTypeName = string.Empty;

        public List<PropType> m_TargetPropType;

        public List<PropType> m_CommonPropType;
    }
}
