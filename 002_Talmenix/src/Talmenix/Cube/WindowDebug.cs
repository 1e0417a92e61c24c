/*
 * Keeps a short rolling text log and draws it in red at the lower left of the screen through IMGUI
 * while the static shown flag is set.
 */
using System;
using Talmenix.Alvedex;
using UnityEngine;

namespace Talmenix.Cube {
    public class WindowDebug : Singleton<WindowDebug> {
        private string m_debug;

        private static int m_count = 0;
        private float height = -0.14f;

        public void WinDebug(string s) {
            // After the tenth call, each call first cuts the text up to and including the first
            // newline, so the oldest line drops out as the new one is appended.
            if ((++m_count) > 10) {
                m_debug = m_debug.Remove(0, m_debug.IndexOf('\n') + 1);
            }
            m_debug = m_debug + s + "\n";
        }

        private static bool shown = true;

        /// <summary>
        /// Shows or hides the on-screen log.
        /// </summary>
        public static void Toggle() {
            shown = !shown;
        }

        void OnGUI() {
            if (!shown) return;
            GUI.skin.label.fontSize = 24;
            GUI.skin.label.normal.textColor = Color.red;
            GUI.skin.label.alignment = TextAnchor.LowerLeft;
            // The label's top sits at height times the screen height, and the label is half the
            // screen plus 50 pixels tall.
            GUI.Label(new Rect(0, Screen.height * height, Screen.width, Screen.height * .5f + 50), m_debug);
        }
    }
}
