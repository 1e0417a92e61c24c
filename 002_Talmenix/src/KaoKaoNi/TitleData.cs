/*
 * Loads topics from an XML text asset under Resources the first time Theme is read, keeping the
 * first topic for each theme and skipping later duplicates. If the load yields no topics, every
 * later read loads again.
 */
using UnityEngine;
using Talmenix.Alvedex;
using System.Collections.Generic;

namespace KaoKaoNi
{
    public class TitleData {
        static Dictionary<string, Topic> _theme = new Dictionary<string, Topic>();

        public static Dictionary<string, Topic> Theme
        {
            get
            {
                if (_theme.Count == 0)
                {
                    TextAsset xml = Resources.Load<TextAsset>("配置/考考你/6.2新考考你");
                    List<Topic> list = Utility.DeserializeXml<List<Topic>>(xml.bytes);
                    foreach (var item in list)
                    {
                        if (!_theme.ContainsKey(item.theme))
                            _theme.Add(item.theme, item);
                    }
                }
                return TitleData._theme;
            }
        }
    }
}
