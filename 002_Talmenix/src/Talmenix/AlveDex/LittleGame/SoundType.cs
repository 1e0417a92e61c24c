/*
 * Maps 116 sound members to asset paths through DescriptionAttribute. Each path is the fixed
 * prefix Assets/Sounds/急诊室/音效/ followed by the member's own name, with no extension. The attribute
 * only stores text, so a path has to be read by reflection, for example
 * typeof(SoundType).GetField(value.ToString()).GetCustomAttribute<DescriptionAttribute>().Description.
 * Because value.ToString() returns the member name, it also yields the path tail directly. Integer
 * values follow declaration order, not the digits in the names: YX17RS00002 is 0 and YX1703017 is
 * 115.
 */
using System.ComponentModel;

namespace Talmenix.AlveDex.LittleGame
{
    /// <summary>
    /// No explicit values are given. Adding a member at the end keeps every existing number, but
    /// inserting or reordering shifts all later ones and changes the meaning of any integer already
    /// stored or serialized.
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// The first run, YX17RS00002 through YX17RS01021, holds values 0–15. Runs are not in name
        /// order across the enum, so YX17RS00001 appears much later, at 46.
        /// </summary>
        [Description("Assets/Sounds/急诊室/音效/YX17RS00002")]
        YX17RS00002,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00011")]
        YX17RS00011,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00017")]
        YX17RS00017,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00018")]
        YX17RS00018,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00023")]
        YX17RS00023,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01001")]
        YX17RS01001,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01006")]
        YX17RS01006,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01007")]
        YX17RS01007,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01008")]
        YX17RS01008,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01009")]
        YX17RS01009,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01012")]
        YX17RS01012,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01013")]
        YX17RS01013,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01014")]
        YX17RS01014,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01015")]
        YX17RS01015,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01020")]
        YX17RS01020,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01021")]
        YX17RS01021,
        [Description("Assets/Sounds/急诊室/音效/YX1700001")]
        YX1700001,
        [Description("Assets/Sounds/急诊室/音效/YX1700002")]
        YX1700002,
        [Description("Assets/Sounds/急诊室/音效/YX1700003")]
        YX1700003,
        [Description("Assets/Sounds/急诊室/音效/YX1700004")]
        YX1700004,
        [Description("Assets/Sounds/急诊室/音效/YX1701001")]
        YX1701001,
        [Description("Assets/Sounds/急诊室/音效/YX1701004")]
        YX1701004,
        [Description("Assets/Sounds/急诊室/音效/YX1701005")]
        YX1701005,
        [Description("Assets/Sounds/急诊室/音效/YX1701006")]
        YX1701006,
        [Description("Assets/Sounds/急诊室/音效/YX1702006")]
        YX1702006,
        [Description("Assets/Sounds/急诊室/音效/YX1702007")]
        YX1702007,
        [Description("Assets/Sounds/急诊室/音效/YX1703002")]
        YX1703002,
        [Description("Assets/Sounds/急诊室/音效/YX1703004")]
        YX1703004,
        [Description("Assets/Sounds/急诊室/音效/YX1703007")]
        YX1703007,
        [Description("Assets/Sounds/急诊室/音效/YX1703008")]
        YX1703008,
        [Description("Assets/Sounds/急诊室/音效/YX1703011")]
        YX1703011,
        [Description("Assets/Sounds/急诊室/音效/YX1704002")]
        YX1704002,
        [Description("Assets/Sounds/急诊室/音效/YX1704003")]
        YX1704003,
        [Description("Assets/Sounds/急诊室/音效/YX1704004")]
        YX1704004,
        [Description("Assets/Sounds/急诊室/音效/YX1704005")]
        YX1704005,
        [Description("Assets/Sounds/急诊室/音效/YX1700005")]
        YX1700005,
        [Description("Assets/Sounds/急诊室/音效/YX1701012")]
        YX1701012,
        [Description("Assets/Sounds/急诊室/音效/YX1701015")]
        YX1701015,
        [Description("Assets/Sounds/急诊室/音效/YX1701016")]
        YX1701016,
        [Description("Assets/Sounds/急诊室/音效/YX1702003")]
        YX1702003,
        [Description("Assets/Sounds/急诊室/音效/YX1702010")]
        YX1702010,
        [Description("Assets/Sounds/急诊室/音效/YX1703006_1")]
        YX1703006_1,
        [Description("Assets/Sounds/急诊室/音效/YX1703006_2")]
        YX1703006_2,
        [Description("Assets/Sounds/急诊室/音效/YX1703012")]
        YX1703012,
        [Description("Assets/Sounds/急诊室/音效/YX1703013")]
        YX1703013,
        [Description("Assets/Sounds/急诊室/音效/YX1704006")]
        YX1704006,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00001")]
        YX17RS00001,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00003")]
        YX17RS00003,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00004")]
        YX17RS00004,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00005")]
        YX17RS00005,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00006")]
        YX17RS00006,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00007")]
        YX17RS00007,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00008")]
        YX17RS00008,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00009")]
        YX17RS00009,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00010")]
        YX17RS00010,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00012")]
        YX17RS00012,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00013")]
        YX17RS00013,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00014")]
        YX17RS00014,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00015")]
        YX17RS00015,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00019")]
        YX17RS00019,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00020")]
        YX17RS00020,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00021")]
        YX17RS00021,
        [Description("Assets/Sounds/急诊室/音效/YX17RS00022")]
        YX17RS00022,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01002")]
        YX17RS01002,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01004")]
        YX17RS01004,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01005")]
        YX17RS01005,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01010")]
        YX17RS01010,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01011")]
        YX17RS01011,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01016")]
        YX17RS01016,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01017")]
        YX17RS01017,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01018")]
        YX17RS01018,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01019")]
        YX17RS01019,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01022")]
        YX17RS01022,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01023")]
        YX17RS01023,
        [Description("Assets/Sounds/急诊室/音效/YX17RS01027")]
        YX17RS01027,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02001")]
        YX17RS02001,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02002")]
        YX17RS02002,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02003")]
        YX17RS02003,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02004")]
        YX17RS02004,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02005")]
        YX17RS02005,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02007")]
        YX17RS02007,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02008")]
        YX17RS02008,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02009")]
        YX17RS02009,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02010")]
        YX17RS02010,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02011")]
        YX17RS02011,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02012")]
        YX17RS02012,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02013")]
        YX17RS02013,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02014")]
        YX17RS02014,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02015")]
        YX17RS02015,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02016")]
        YX17RS02016,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02018")]
        YX17RS02018,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02020")]
        YX17RS02020,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02021")]
        YX17RS02021,
        [Description("Assets/Sounds/急诊室/音效/YX17RS02022")]
        YX17RS02022,
        [Description("Assets/Sounds/急诊室/音效/YX1702006_1")]
        YX1702006_1,
        [Description("Assets/Sounds/急诊室/音效/YX1702006_2")]
        YX1702006_2,
        [Description("Assets/Sounds/急诊室/音效/YX1702009")]
        YX1702009,
        [Description("Assets/Sounds/急诊室/音效/YX1702011")]
        YX1702011,
        [Description("Assets/Sounds/急诊室/音效/YX1702012")]
        YX1702012,
        [Description("Assets/Sounds/急诊室/音效/YX1704001")]
        YX1704001,
        [Description("Assets/Sounds/急诊室/音效/YX1704007")]
        YX1704007,
        [Description("Assets/Sounds/急诊室/音效/YX1704008")]
        YX1704008,
        [Description("Assets/Sounds/急诊室/音效/YX1704009")]
        YX1704009,
        [Description("Assets/Sounds/急诊室/音效/YX1704010")]
        YX1704010,
        [Description("Assets/Sounds/急诊室/音效/YX1702013")]
        YX1702013,
        [Description("Assets/Sounds/急诊室/音效/YX1703014")]
        YX1703014,
        [Description("Assets/Sounds/急诊室/音效/YX1704011")]
        YX1704011,
        [Description("Assets/Sounds/急诊室/音效/YX1703015")]
        YX1703015,
        [Description("Assets/Sounds/急诊室/音效/YX1703016")]
        YX1703016,
        [Description("Assets/Sounds/急诊室/音效/YX1704012")]
        YX1704012,
        [Description("Assets/Sounds/急诊室/音效/YX1704013")]
        YX1704013,
        [Description("Assets/Sounds/急诊室/音效/YX1704014")]
        YX1704014,
        [Description("Assets/Sounds/急诊室/音效/YX1704015")]
        YX1704015,
        [Description("Assets/Sounds/急诊室/音效/YX1701002")]
        YX1701002,
        [Description("Assets/Sounds/急诊室/音效/YX1702014")]
        YX1702014,
        [Description("Assets/Sounds/急诊室/音效/YX1703017")]
        YX1703017
    }
}
