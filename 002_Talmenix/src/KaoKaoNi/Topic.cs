using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace KaoKaoNi
{
    /// <summary>
    /// One theme of the question file: each TitleItem is a question, desc its voice, keyword the
    /// right option and the FileName entries the option icons.
    /// </summary>
    [Serializable]
    public class Topic
    {
        [XmlAttribute]
        public string theme;

        [XmlElement("Title")]
        public List<TitleItem> titles;
    }
}
