/*
 * Keyframe shapes for XML: each BlendShapeFrame has a time and repeated BlendShape children of
 * name and weight, with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class BlendShapeFrame
{
    [XmlAttribute]
    public float time;

    [XmlElement("BlendShape")]
    public List<BlendShape> blendShapes;
}

public class BlendShape
{
    [XmlAttribute]
    public string name;

    [XmlAttribute]
    public float weight;
}
