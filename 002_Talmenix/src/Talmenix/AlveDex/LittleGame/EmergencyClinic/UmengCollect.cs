/*
 * Sends analytics events, each tagged with the child's age bracket, and echoes each one to the
 * on-screen WindowDebug log. Start builds the map from EventName to event key, so Event can be
 * used only after Start has run.
 */
using System.Collections.Generic;
using UnityEngine;
using Talmenix.Product;

namespace Talmenix.AlveDex.LittleGame.EmergencyClinic
{
    public class UmengCollect : MonoBehaviour
    {

        public static Dictionary<EventName, string> m_EventNameDicTionary;


        void Start()
        {
            m_EventNameDicTionary = new Dictionary<EventName, string>();
            string startString = "bbbs";
            // For i from 0 to 12 the key is "bbbs" plus 198 + i; for example value 0 maps to
            // bbbs198 and 12 to bbbs210. Any other enum value has no entry, and Event throws
            // KeyNotFoundException.
            int startCointer = 198;
            for (int i = 0; i < 13; i++)
            {
                m_EventNameDicTionary.Add((EventName)i, startString + (startCointer + i).ToString());
            }
        }

        public static void Event(EventName _eventName)
        {
            string key = m_EventNameDicTionary[_eventName];
            Dictionary<string, string> str = new Dictionary<string, string>();
            // The event sends one parameter: the age bracket is the key and the event name is the
            // value.
            str.Add(GetAgeData(), _eventName.ToString());


            Analytics.Event(key, str);
            HelperSingleton<WindowDebug>.Instance.WinDebug(_eventName.ToString() + "__" + m_EventNameDicTionary[_eventName]);

        }

        static string GetAgeData()
        {
            // Age 0 maps to "null周岁" and 6 to "6+周岁"; any other age n maps to "n-(n+1)周岁", for
            // example 3 to "3-4周岁".
            if (ParentCenterData.BabyAge == 0)
            {
                return "null周岁";
            }
            else if (ParentCenterData.BabyAge == 6)
            {
                return "6+周岁";
            }
            else
            {
                return ParentCenterData.BabyAge.ToString() + "-" + (ParentCenterData.BabyAge + 1).ToString() + "周岁";
            }
        }
    }
}
