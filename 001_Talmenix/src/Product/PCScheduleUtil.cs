/*
 * Holds constants shared by the schedule views and a quadratic Bezier evaluator. It also builds an
 * app's download file path and its progress key from the app key.
 */
using System;
using UnityEngine;
using Talmenix.Uno;

namespace Talmenix.Product
{
    public static class PCScheduleUtil
    {
        public const int COIN_PER_APP = 15;
        public const int SETTLEMENT_TIME = 1800;
        public const string TAKE_EFFECT = "1";

        public static Vector3 BeizerCurve(Vector3 start, Vector3 middle, Vector3 end, float t)
        {
            t = Mathf.Clamp01(t);
            // Example: t = 0.5 weights start, middle and end by 0.25, 0.5 and 0.25.
            return (1 - t) * (1 - t) * start + 2 * (1 - t) * t * middle + t * t * end;
        }

        public static string GetDownloadPath(string appKey, bool withExt)
        {
            string path = PathUtil.Build(BabyAndroid.GetSDCardTalmenixPath(), "apks", appKey);
            if (withExt)
            {
                path += ".apk";
            }
            return path;
        }

        public static string GetSPKey(string appKey)
        {
            // Example: "a.b.c" becomes "a_b_c".
            return appKey.Replace(".", "_");
        }
    }
}
