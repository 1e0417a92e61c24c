/*
 * XML data models for text content. Lyrics and poems each hold Simplified and Traditional variants
 * made of timed lines whose text is the element's inner text, and nicknames carry pinyin lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class LyricBundle
{
    /// <summary>
    /// Each entry inside this wrapper takes the default element name "Lyric", from its type name.
    /// </summary>
    [XmlArray("Simplified")]
    public List<Lyric> simplifiedLyric;

    [XmlArray("Traditional")]
    public List<Lyric> traditionalLyric;

    public class Lyric
    {
        [XmlAttribute]
        public float startTime;

        [XmlAttribute]
        public float endTime;

        [XmlText]
        public string text;
    }
}

public class Nickname
{
    [XmlAttribute]
    public string text;

    /// <summary>
    /// Pinyin strings appear as default "string" children inside the Pinyin element.
    /// </summary>
    [XmlArray("Pinyin")]
    public List<string> pinyins;
}

public class NicknameConfiguration
{
    [XmlElement("Nickname")]
    public List<Nickname> nicknames;
}

public class PoemBundle
{
    [XmlElement("Simplified")]
    public Poem simplifiedPoem;

    [XmlElement("Traditional")]
    public Poem traditionalPoem;

    public class Poem
    {
        [XmlAttribute]
        public string title;

        [XmlAttribute]
        public string author;

        /// <summary>
        /// The lines repeat as Poem elements directly inside Simplified or Traditional, with no
        /// wrapper.
        /// </summary>
        [XmlElement("Poem")]
        public List<Content> contents;
    }

    public class Content
    {
        [XmlAttribute]
        public float startTime;

        [XmlAttribute]
        public float endTime;

        [XmlText]
        public string text;
    }
}
