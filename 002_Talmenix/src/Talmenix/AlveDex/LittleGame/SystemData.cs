/*
 * Static process-wide settings: a language code and whether this is a debug build.
 */
using UnityEngine;

namespace Talmenix.AlveDex.LittleGame{
public class SystemData{
    public static string LANGUAGE="zh";
    public static bool IsDebugBuild=Debug.isDebugBuild;
}
}
