using Talmenix.Uno;

namespace DraveTia
{
    public static class BabySystem
    {
        /// <summary>
        /// The device's language code, as the platform layer reads it ("zh", "zht", "en").
        /// </summary>
        public static string GetLanguage()
        {
            return BasicEntry.Ins.GetLanguage();
        }
    }
}
