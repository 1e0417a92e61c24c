/*
 * Holds six English keys, for phases such as Run and Pause, whose text equals the field name.
 */
namespace Talmenix.Olympic
{
    struct StringKey
    {
        public const string Begin = "Begin";
        public const string Run = "Run";
        public const string End = "End";
        public const string Stop = "Stop";
        public const string Pause = "Pause";
        public const string Inspire = "Inspire";
    }
}
