using System.Collections.Generic;

namespace Talmenix.Product
{
    /// <summary>
    /// The game's analytics events, handed to the analytics SDK.
    /// </summary>
    public static class Analytics
    {
        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            AnalyticsSdk.AnalyticsAgent.Event(eventId, attributes);
        }

        /// <summary>
        /// One label under the event id; the two flags travel with it as the SDK's options.
        /// </summary>
        public static void Event(string eventId, string label, bool once, bool immediately)
        {
            var attributes = new Dictionary<string, string>();
            attributes.Add("label", label);
            if (once)
                attributes.Add("once", "true");
            if (immediately)
                attributes.Add("immediately", "true");
            AnalyticsSdk.AnalyticsAgent.Event(eventId, attributes);
        }

        /// <summary>
        /// The child's age in six buckets: "null周岁" when it is not known, "1-2周岁" ... "5-6周岁", then "6+周岁".
        /// </summary>
        public static string GetAgeString6()
        {
            int age = BabyInfoController.BabyAge;
            if (age <= 0)
                return "null周岁";
            if (age >= 6)
                return "6+周岁";
            return age + "-" + (age + 1) + "周岁";
        }
    }
}
