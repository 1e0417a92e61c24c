/*
 * Looks up sprites, prefabs and textures by name in lists filled in the inspector. Each getter
 * converts an enum value to its name and returns the first list entry that matches. Prefabs and
 * effects need an exact name match, while sprites and textures only need the name to contain the
 * enum name. List.Find returns null when nothing matches, so callers receive null for any missing
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class SourceManage : Singleton<SourceManage>
    {
        [Header("道具图标")]
        public List<Sprite> m_PropSpriteList;

        [Header("小道具图标")]
        public List<Sprite> m_PropLittleSpriteList;

        [Header("人物预制体")]
        public List<GameObject> m_RolePrefabsList;

        [Header("道具预制体")]
        public List<GameObject> m_PropPrefabsList;

        [Header("其他道具预制体")]
        public List<GameObject> m_OtherPrefabsList;

        [Header("兔子病症贴图")]
        public List<Texture2D> m_TuZiIllnessTex;

        [Header("特效资源")]
        public List<GameObject> m_EffectPrefab;
        public GameObject GetEffectPrefab(EffectName _effectName)
        {
            // Exact match: an effect prefab must be named exactly like the EffectName value.
            return m_EffectPrefab.Find(s => s.name == _effectName.ToString());
        }
        [Header("病症表现UI")]
        public List<Sprite> m_IllnessExpressionList;
        public Sprite GetIllnessExpressionSprite(IllnessType _illness)
        {
            // Substring match: if one enum name is contained in another, the order of the list
            // decides which sprite is returned.
            return m_IllnessExpressionList.Find(s => s.name.Contains(_illness.ToString()));
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Pressing F looks up the sprites for the first 19 PropType values and discards the
            // results.
            if (Input.GetKeyDown(KeyCode.F))
            {
                for (int i = 0; i < 19; i++)
                {
                    GetPropSprite((PropType)i);
                }
            }
        }

        public Texture2D GetTuziIllnessTex(IllnessType _illness)
        {
            return m_TuZiIllnessTex.Find(s => s.name.Contains(_illness.ToString()));
        }

        public GameObject GetOtherPrefab(OtherObjectType _otherType)
        {
            return m_OtherPrefabsList.Find(s => s.name == _otherType.ToString());
        }

        public GameObject GetPropPrefab(PropType _type)
        {
            return m_PropPrefabsList.Find(s => s.name == _type.ToString());
        }

        public GameObject GetRolePrefab(RoleType _type)
        {
            return m_RolePrefabsList.Find(s => s.name == _type.ToString());
        }
        public Sprite GetPropSprite(PropType _type)
        {
            string _typeName = _type.ToString();
            // Every prop type whose name contains "扫描仪" is reduced to that name, so all of them
            // share one icon.
            if (_typeName.Contains("扫描仪"))
            {
                _typeName = "扫描仪";
            }

            Sprite _spr = m_PropSpriteList.Find(s => s.name.Contains(_typeName));

            return _spr;
        }
        public Sprite GetPropLittleSprite(PropType _type)
        {
            string _typeName = _type.ToString();
            if (_typeName.Contains("扫描仪"))
            {
                _typeName = "扫描仪";
            }

            Sprite _spr = m_PropLittleSpriteList.Find(s => s.name.Contains(_typeName));

            return _spr;
        }
    }
}
