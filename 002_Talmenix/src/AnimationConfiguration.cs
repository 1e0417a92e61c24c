/*
 * Data model read and written with XmlSerializer for animation settings. An AnimationConfiguration
 * root holds AnimationItem elements, and each item carries attributes, an Audio list of strings, a
 * sound path and a Props list of PropItem entries. DefaultValue only stops XmlSerializer from
 * writing a matching value, and a missing attribute leaves the field at its C# default.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

public class AnimationItem
{
    [XmlAttribute]
    public string name;

    [XmlAttribute]
    [DefaultValue(AnimationType.Other)]
    public AnimationType Type;

    [DefaultValue(false)]
    [XmlAttribute]
    public bool isNeedSpace;

    [DefaultValue(false)]
    [XmlAttribute("interact")]
    public bool isInteract;

    /// <summary>
    /// XmlArray wraps the entries in an Audio element, and each string inside it is written as a
    /// default "string" child.
    /// </summary>
    [XmlArray("Audio")]
    public string[] audios;
    [XmlElement]
    public string SoundResPath;

    [XmlArray("Props")]
    public List<PropItem> PropItems;
    
	public override string ToString()
	{
        return name;
	}
}

public class PropItem
{
    [XmlAttribute]
    public string ResPath;
    [XmlAttribute]
    public string ParentNodePath;
    [XmlAttribute]
    public bool IsAlwaysAnimate;
    [XmlAttribute]
    public string AnimationName;
}

public class AnimationConfiguration
{
    /// <summary>
    /// Without an XmlArray wrapper, the items repeat directly under the root element.
    /// </summary>
    [XmlElement("AnimationItem")]
    public List<AnimationItem> AnimationItems;
}
