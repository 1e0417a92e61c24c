using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;
using DG.Tweening;

namespace KaoKaoNi
{
    /// <summary>
    /// One question. _options must hold two or three entries for ShowOptions.
    /// </summary>
    [Serializable]
    public class Title
    {
        public int _level;
        public string _theme;
        public string _question;
        public AudioClip _questionAC;
        public List<string> _options = new List<string>();
        public string _rightAnswer;
        public List<string> _sounds = new List<string>();
        public int _downFailTimes;
        public List<string> _downList = new List<string>();
        public bool isAlogic;
        public string _keyword = string.Empty;
    }

    /// <summary>
    /// XML mapping: keyword and desc are attributes, and each FileName child element becomes one
    /// entry in fileNames.
    /// </summary>
    [Serializable]
    public class TitleItem
    {
        [XmlAttribute]
        public string keyword;

        [XmlAttribute]
        public string desc;

        [XmlElement("FileName")]
        public List<string> fileNames;
    }
}
