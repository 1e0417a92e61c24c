/*
 * XML-serializable pair of a name and an integer byte count, both as attributes.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class ResourcesBytesConfig
{
    [XmlAttribute]
    public string name;
    [XmlAttribute]
    public int bytes;
}
