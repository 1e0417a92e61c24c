/*
 * Wraps calls into an Android Java class for the study schedule, the treasure-chest flag, and app
 * download and install, and keeps a last-open date and a coin balance through BabyAndroid
 * key-chain strings. The Java class handle is created once in the static constructor, and only
 * when running on Android. In the Editor most methods skip the native call and return a fixed
 * result instead. NeedsToOpen reads the date that SetOpenComplete writes. Once that date is today,
 * only schedule items that still need to take effect can make it return true. GetCoin and AddCoin
 * share one stored string, and AddCoin reads it before writing the sum back.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Talmenix.Uno;

namespace Talmenix.Product
{
    public static class PCScheduleNative
    {
        /// <summary>
        /// Null unless the platform is Android; the static constructor sets it once before any
        /// member of the class runs.
        /// </summary>
        static AndroidJavaClass platformSystemClass;

        static PCScheduleNative()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                platformSystemClass = new AndroidJavaClass("com.talmenix.bbmodule.system.jni.PlatformSystem");
            }
        }

        public static bool NeedsToOpen()
        {
            bool flag = false;
            // Date of the last completed open, in the yyyy-MM-dd form that SetOpenComplete writes.
            string sKeyChain = BabyAndroid.GetKeyChain("BB_STRING_STUDY_TIME");
            DateTime now = DateTime.Now;
            string[] ymd = new string[0];
            if (!string.IsNullOrEmpty(sKeyChain))
            {
                // RemoveEmptyEntries drops empty pieces, so a value with doubled dashes still
                // splits into year, month and day parts.
                ymd = sKeyChain.Split(new char[1] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // Any part count other than three, including a missing or empty stored value, counts
            // as not opened yet and forces true.
            if (ymd.Length == 3)
            {
                // Compares as numbers, so zero-padded stored parts such as a month of "05" still
                // match DateTime's unpadded fields.
                if (now.Day != Convert.ToInt32(ymd[2]) || now.Month != Convert.ToInt32(ymd[1]) || now.Year != Convert.ToInt32(ymd[0]))
                {
                    flag = true;
                }
            }
            else
            {
                flag = true;
            }
            // Reached only when the stored date is today: any schedule item that still needs to
            // take effect reopens the screen.
            if (!flag)
            {
                // Null when parsing failed; a null list leaves the result false.
                IList<PCScheduleItemData> list = GetPersonalizedSchedule();
                if (list != null)
                {
                    foreach (PCScheduleItemData current in list)
                    {
                        if (current.NeedsTakeEffect())
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        public static void SetOpenComplete()
        {
            var now = System.DateTime.Now;
            // The fixed year-month-day format matches the order in which NeedsToOpen reads the
            // split parts.
            BabyAndroid.SetKeyChain("BB_STRING_STUDY_TIME", now.ToString("yyyy-MM-dd"));
        }

        #region 学习系统本地数据

        /// <summary>
        /// 获取学习进度
        /// </summary>
        /// <returns></returns>
        public static IList<PCScheduleItemData> GetPersonalizedSchedule()
        {
            string jsonString = null;
            if (Application.isEditor)
            {
                // No native data exists in the Editor; any exception raised while parsing is
                // logged and null is returned, so callers must handle null.
                jsonString = null;
            }
            else
            {
                jsonString = platformSystemClass.CallStatic<string>("getPersonalizedSchedule");
            }
            try
            {
                Debug.Log(jsonString);
                BBJsonObject json = BBJson.Deserialize(jsonString);
                return json.To<List<PCScheduleItemData>>();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }

        /// <summary>
        /// 学习计划生效
        /// </summary>
        public static void UpdateTakeEffect(string appKey)
        {
            if (!Application.isEditor)
            {
                platformSystemClass.CallStatic("updateTakeEffect", appKey);
            }
        }
        #endregion

        #region 宝箱

        /// <summary>
        /// 是否显示宝箱
        /// </summary>
        /// <returns></returns>
        public static bool NeedShowTeasureChest()
        {
            if (Application.isEditor)
            {
                // In the Editor the chest always shows.
                return true;
            }
            string value = platformSystemClass.CallStatic<string>("isShowTreasureChest");
            Debug.Log("NeedShowTeasureChest: " + value);
            // Only the exact string "1" means show; null or any other value means hide.
            return value == "1";
        }

        #endregion

        #region 辅助打开App的文件下载

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="downloadUrl">下载地址</param>
        /// <param name="filePath">文件存放路径</param>
        /// <param name="spKey">SharedPreferences的key</param>
        public static void DownloadFile(string downloadUrl, string filePath, string spKey)
        {
            if (!Application.isEditor)
            {
                // Use the same spKey later for GetDownloadProgress and CancelDownloadFile on this
                // download.
                platformSystemClass.CallStatic("downloadFile", downloadUrl, filePath, spKey);
            }
        }
        /// <summary>
        /// 暂停下载
        /// </summary>
        /// <param name="filePath">文件存放路径</param>
        public static void PauseDownloadFile(string filePath)
        {
            if (!Application.isEditor)
            {
                platformSystemClass.CallStatic("pauseDownloadFile", filePath);
            }
        }
        /// <summary>
        /// 取消下载
        /// </summary>
        /// <param name="filePath">文件存放路径</param>
        /// <param name="spKey">SharedPreferences的key</param>
        public static void CancelDownloadFile(string filePath, string spKey)
        {
            if (!Application.isEditor)
            {
                platformSystemClass.CallStatic("cancelDownloadFile", filePath, spKey);
            }
        }
        /// <summary>
        /// 获取下载进度
        /// </summary>
        /// <param name="spKey">SharedPreferences的key</param>
        public static DownloadProgressData GetDownloadProgress(string spKey)
        {
            if (Application.isEditor)
            {
                // The Editor gets a default-constructed progress object with no native query.
                return new DownloadProgressData();
            }
            string jsonStr = platformSystemClass.CallStatic<string>("getDownloadProcess", spKey);
            try
            {
                return BBJson.Deserialize(jsonStr).To<DownloadProgressData>();
            }
            catch
            {
                // A response that fails to parse becomes progress -1 with error code 999 rather
                // than an exception.
                return new DownloadProgressData()
                {
                    progress = -1,
                    errorCode = 999
                };
            }
        }
        public static void InstallApk(string filePath, string appKey)
        {
            if (Application.isEditor)
            {
                Debug.Log("正在安装：" + filePath);
            }
            else
            {
                platformSystemClass.CallStatic("install", filePath, appKey, "1");
            }
        }

        #endregion

        #region 金币系统

        public static int GetCoin()
        {
            string coinString = BabyAndroid.GetKeyChain("BB_STRING_STUDY_COIN_NUM");
            int coin;
            // A missing or non-numeric stored value counts as zero coins.
            if (!int.TryParse(coinString, out coin))
            {
                return 0;
            }
            return coin;
        }

        public static void AddCoin(int val)
        {
            var orgitin = GetCoin();
            // Read-modify-write of the stored string; a negative val lowers the balance.
            BabyAndroid.SetKeyChain("BB_STRING_STUDY_COIN_NUM", (orgitin + val).ToString());
        }

        #endregion
    }
}
