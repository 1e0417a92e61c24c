/*
 * Keeps a rolling list of recent messages and draws it as blue text on the lower half of the
 * screen on every OnGUI pass.
 */
using Talmenix.AlveDex.LittleGame.EmergencyClinic;
using System.Collections.Generic;
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame
{
    public class WindowDebug : HelperSingleton<WindowDebug>
    {
        string m_debug;
        List<string> m_debugList;
        // Use this for initialization
        void Start()
        {

        }

        public void WinDebug(string s)
        {
            if (m_debugList == null)
            {
                m_debugList = new List<string>();
            }
            // The oldest entry is dropped only when the count is over 10, so the list holds at
            // most 11 messages.
            if (m_debugList.Count > 10)
            {
                m_debugList.RemoveAt(0);
            }
            m_debugList.Add(s);

            // Rebuilds the whole text on each call, putting a newline after every message.
            m_debug = string.Empty;
            for (int i = 0; i < m_debugList.Count; i++)
            {
                m_debug += m_debugList[i] + "\n";
            }
        }

        void OnGUI()
        {
            GUI.skin.label.fontSize = 30;
            GUI.skin.label.normal.textColor = Color.blue;
            GUI.skin.label.alignment = TextAnchor.LowerCenter;
            // The rectangle runs from 20 px above mid-screen to 5 px below the bottom edge;
            // lower-centre alignment keeps the newest lines near the bottom.
            GUI.Label(new Rect(0, Screen.height * 0.5f - 20, Screen.width, Screen.height * 0.5f + 25), m_debug);

        }

        private static int m_count = 0;
    }
}
