/*
 * Animation categories whose XmlEnum attributes make XML serialization read and write the Chinese
 * labels as text.
 */
using UnityEngine;
using System.Xml.Serialization;
using DG.Tweening;

public enum AnimationType
{
    [XmlEnum("其他")]
    Other = 0,//其他
    [XmlEnum("普通状态点击")]
    NormalTap = 1,
    [XmlEnum("无聊状态点击")]
    BoredTap = 2,
    [XmlEnum("新待机随机互动")]
    NewStand = 3
    
}
