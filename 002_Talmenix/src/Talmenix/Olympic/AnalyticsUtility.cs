/*
 * Passes eventId to Talmenix.Product.Analytics.Event with a single attribute, "label", that holds
 * the given label.
 */
namespace Talmenix.Olympic
{
    public static class AnalyticsUtility
    {
        public static void Event(string eventId, string label)
        {
            var attributes = new System.Collections.Generic.Dictionary<string, string>();
            attributes.Add("label", label);
            Talmenix.Product.Analytics.Event(eventId, attributes);
        }
    }
}
