/*
 * Runs one quiz round for a theme, asking questions until QiQi or the villain reaches _winLevel.
 * Control moves from StartTitle to ShowTitle, to Answer (fed by option clicks), to the
 * ProgressControl bar animation, whose callback calls ShowTitle again. At the winning level the
 * trophy flight calls End instead. _canAnswer lets only one click count per question. _isRight is
 * shared with OptionsControl, which reads it to pick the light colour.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine.UI;
using DG.Tweening;
using Talmenix.Alvedex;
using Talmenix.Framework.Utilities;

namespace KaoKaoNi
{
    /// <summary>
    /// Serializable record of a question's level, theme, voice, options, right answer and sound
    /// names; the flow below reads TitleItem instead.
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
    /// One question as read from XML: keyword is the right icon name, desc names the question
    /// voice, and each FileName element becomes one option icon.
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

    /// <summary>
    /// 答题: asks the theme's questions in turn, the voice first and then the options. A right
    /// answer moves QiQi one level up, a wrong one the villain; the first to _winLevel takes the
    /// trophy and the game goes back to the map.
    /// </summary>
    public class AnswerTitleControl : Singleton<AnswerTitleControl>
    {
        [Header("答题界面")]
        public GameObject _titlePage;
        /// <summary>
        /// Public because OptionsControl.ShowResult reads it, so it must be set before ShowResult
        /// runs.
        /// </summary>
        public bool _isRight;

        private List<TitleItem> _titles;
        private TitleItem _title;
        private int _index;
        private int _qiqiLevel;
        private int _dmwLevel;
        private bool _canAnswer;
        private int _winLevel = 8; //ProgressControl在第8关判定胜负

        public void StartTitle(string theme)
        {
            _titles = TitleData.Theme[theme].titles;
            _index = 0;
            _qiqiLevel = 0;
            _dmwLevel = 0;
            _titlePage.SetActive(true);
            // Level 0 resets both bars and the trophy, and the QiQi call also clears
            // ProgressControl's winner flag.
            ProgressControl.Instance.UpdateQIQIProgress(0);
            ProgressControl.Instance.UpdateDMWProgress(0);
            ShowTitle();
        }

        void ShowTitle()
        {
            // The modulo wraps the list, so with 5 titles the sixth question (_index 5) reuses the
            // first; a round can take up to 15 questions.
            _title = _titles[_index % _titles.Count];
            _index++;
            OptionsControl.Instance.HideOptions();
            AudioClip question = GetResources.Instance.GetVoice(_title.desc);
            SoundControl.Instance.PlayVoice(question);
            // Options appear and clicks count only after the question voice has played for its
            // full length.
            WaitActionControl.Instance.AddWaitAction(WaitActionType.语音, () =>
            {
                OptionsControl.Instance.ShowOptions(_title.fileNames);
                _canAnswer = true;
            }, question.length);
        }

        public void Answer(string iconName)
        {
            if (!_canAnswer)
                return;
            // Closed at once, so further clicks are ignored until ShowTitle reopens it.
            _canAnswer = false;
            _isRight = iconName == _title.keyword;
            SoundControl.Instance.Play(_isRight ? SoundType.点击答案正确 : SoundType.点击答案错误);
            OptionsControl.Instance.ShowResult(_title.keyword);
            // The one-second wait lets ShowResult's 0.3 s scale and light finish before the power
            // flies off.
            this.InvokeWaitForSeconds(() =>
            {
                if (_isRight)
                {
                    OptionsControl.Instance.QIQIGetPower();
                    _qiqiLevel++;
                    ProgressControl.Instance.UpdateQIQIProgress(_qiqiLevel, ShowTitle);
                }
                else
                {
                    OptionsControl.Instance.DMWGetPower();
                    _dmwLevel++;
                    ProgressControl.Instance.UpdateDMWProgress(_dmwLevel, ShowTitle);
                }
                // At the winning level the progress calls nothing back; the trophy comes once the
                // bar has moved (0.5 + 0.2 + 0.3 + 0.8 s).
                if (_qiqiLevel == _winLevel || _dmwLevel == _winLevel)
                    this.InvokeWaitForSeconds(() => ProgressControl.Instance.GetJiangBei(End), 2f);
            }, 1f);
        }

        void End()
        {
            // Success only when QiQi is the side that reached _winLevel.
            SoundControl.Instance.Play(_qiqiLevel == _winLevel ? SoundType.成功 : SoundType.失败);
            BackMap();
        }

        public void BackMap()
        {
            // Cancels every pending wait on this component, so a delayed Answer step cannot fire
            // after leaving.
            this.CancleInvokeAllWait();
            _canAnswer = false;
            ProgressControl.Instance.BackMap();
            OptionsControl.Instance.HideOptions();
            _titlePage.SetActive(false);
            MapControl.Instance.Show();
        }
    }
}
