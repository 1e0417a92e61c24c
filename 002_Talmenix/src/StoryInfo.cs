/*
 * XML-serializable record for one story and the house it is entered from, with every field stored
 * as an XML attribute; housePosX, housePosY and housePosZ hold a position as three separate
 * floats.
 */
using System;
using System.Xml.Serialization;
using Talmenix.Alvedex.HappyStreet;
using UnityEngine;

[Serializable]
public class StoryInfo
{
    //故事名称：叫娃吃饭,趣事 //家   //公园  		//医院  //公园   //家
    [XmlAttribute]
    public string storyName;
    [XmlAttribute]
    public string enterHouse;
    [XmlAttribute]
    public string sceneHouseObject;
    [XmlAttribute]
    public float housePosX;
    [XmlAttribute]
    public float housePosY;
    [XmlAttribute]
    public float housePosZ;
    [XmlAttribute]
    public bool isRight;
    [XmlAttribute]
    public string iconName;

    /// <summary>
    /// Prints only the three string names.
    /// </summary>
    public override string ToString()
    {
        return string.Format("StoryInfo: storyName : {0}, enterHouse : {1}, sceneHouseObject : {2}",
            storyName, enterHouse, sceneHouseObject);
    }
}
