/*
 * Builds a name-keyed lookup of the inspector's sprites when Awake runs; Dictionary.Add throws if
 * two sprites share a name, so names must be unique.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talmenix.Alvedex;

namespace KaoKaoNi
{
    /// <summary>
    /// 图片资源
    /// </summary>
    public class SpriteControl : Singleton<SpriteControl>
    {
        [Header("图片列表")]
        public List<Sprite> _spriteList = new List<Sprite>();

        public Dictionary<string, Sprite> _spriteDictionary = new Dictionary<string, Sprite>();

        protected override void Awake()
        {
            foreach (var item in _spriteList)
            {
                _spriteDictionary.Add(item.name,item);
            }
        }
    }
}
