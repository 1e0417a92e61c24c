/*
 * Declares XML-serialization shapes for dialog lines, each with a character, an animation,
 * simplified and traditional text and an audio name, plus an empty MonoBehaviour.
 */
using System.Xml.Serialization;
using Talmenix.Alvedex;
using UnityEngine;

#region DialogData

public class DialogCfg
{
    /// <summary>
    /// Each repeated Item element maps straight into this array, with no wrapper element.
    /// </summary>
    [XmlElement("Item")]
    public DialogItem[] items;
}

public class DialogItem
{
    [XmlAttribute]
    public string character;
    [XmlAttribute]
    public string animation;
    [XmlElement]
    public DialogContent content;
    [XmlElement("audio")]
    public string audioName;
}

public class DialogContent
{
    [XmlElement]
    public string simplified;
    [XmlElement]
    public string traditional;
}

#endregion

namespace IceCream
{
    public class DialogCharacterRenderMgr : MonoBehaviour
    {

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

    }
}
