/*
 * Persists main-room counters and flags through two preference stores. Each counter reads
 * StreamPrefs when it holds the key and falls back to KeychainPrefs otherwise, while each write
 * goes to both stores and saves both, so a value survives in one store when the other lacks it.
 * _isHighAge combines the high-age counter with the child's age, and the remaining members are
 * single-store values or plain static fields.
 */
using Talmenix.Framework.Extension;
namespace Talmenix.Alvedex.NewMainRoom
{
    public class MainRoomData
    {

        public const string ABILITYGAME = "能力判断统计完成次数";

        public const string UPGRADEHIGHAGE = "高龄游戏累计完成次数";

        public const string EVERYDAYPUSH = "每日显示屏推送次数";
        /// <summary>
        /// 能力判断游戏通过次数统计完成次数
        /// </summary>
        public static int _abilityGameFinishCount
        {
            get
            {
                int count = 0;
                if (StreamPrefs.HasKey(ABILITYGAME))
                {
                    count = StreamPrefs.GetInt32(ABILITYGAME, 0);
                }
                else
                {
                    count = KeychainPrefs.GetInt32(ABILITYGAME, 0);
                }
                return count;
            }
            set
            {
                // Writing both stores before either Save keeps them equal, which is what lets the
                // getter's fallback return the same number.
                StreamPrefs.SetInt32(ABILITYGAME, value);
                KeychainPrefs.SetInt32(ABILITYGAME, value);
                StreamPrefs.Save();
                KeychainPrefs.Save();
            }
        }
        /// <summary>
        /// 高龄游戏累计完成次数
        /// </summary>
        public static int _upGradeHighAgeFinishCount
        {
            get
            {
                int count = 0;
                if (StreamPrefs.HasKey(UPGRADEHIGHAGE))
                {
                    count = StreamPrefs.GetInt32(UPGRADEHIGHAGE, 0);
                }
                else
                {
                    count = KeychainPrefs.GetInt32(UPGRADEHIGHAGE, 0);
                }
                return count;
            }
            set
            {
                StreamPrefs.SetInt32(UPGRADEHIGHAGE, value);
                KeychainPrefs.SetInt32(UPGRADEHIGHAGE, value);
                StreamPrefs.Save();
                KeychainPrefs.Save();
            }
        }

        public static int _everyDayPushCount
        {
            get
            {
                int count = 0;
                if (StreamPrefs.HasKey(EVERYDAYPUSH))
                {
                    count = StreamPrefs.GetInt32(EVERYDAYPUSH, 0);
                }
                else
                {
                    count = KeychainPrefs.GetInt32(EVERYDAYPUSH, 0);
                }
                return count;
            }
            set
            {
                StreamPrefs.SetInt32(EVERYDAYPUSH, value);
                KeychainPrefs.SetInt32(EVERYDAYPUSH, value);
                StreamPrefs.Save();
                KeychainPrefs.Save();
            }
        }

        public static bool _isHighAge
        {
            get
            {
                // Either condition alone is enough: a count of 4 with age 2 is high age, while a
                // count of 3 with age 3 is not.
                if (_upGradeHighAgeFinishCount >= 4 || BabyInfoController.BabyAge >= 4)
                {
                    return true;
                }
                return false;
            }
        }

        public static bool _hasNewIntroduce
        {
            // Stored only in StreamPrefs, with no KeychainPrefs mirror, and false when the key is
            // missing.
            get { return StreamPrefs.GetBool("是否完成新引导", false); }
            set { StreamPrefs.SetBool("是否完成新引导", value); }
        }

        public static bool _isGotoAdventure;

        public static bool _isOnBusToNextScene;

        public static int _enterWayIndex
        {
            get { return StreamPrefs.GetInt32("当前入场表现Index", 0); }
            set { StreamPrefs.SetInt32("当前入场表现Index", value); }
        }
        public static string _nowPet
        {
            // Read-only here; the default 小鸭子 is the value MainRoomPetControl treats as the
            // starting pet.
            get { return StreamPrefs.GetString("当前宠物", "小鸭子"); }
        }

    }

}
