/*
 * Asset created from the create menu that lists, for each role type, the illness types that role
 * can have.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    [CreateAssetMenu(fileName = "疾病配置", menuName = "配置/小游戏/01.急诊室/疾病配置", order = 100)]
    public class IllnessConfig : ScriptableObject
    {
        public List<RoleIllness> m_RoleIllness;
    }

    [System.Serializable]
    public class RoleIllness
    {
        public RoleType roleType;
        public List<IllnessType> m_IllnessTypeList;
    }
}
