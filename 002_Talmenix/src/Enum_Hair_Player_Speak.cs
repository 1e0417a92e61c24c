/*
 * Speech cues in the haircut scene; first is explicitly 0, the rest count up.
 */
using UnityEngine;

public enum Enum_Hair_Player_Speak
{
    角色走进主场景坐下 = 0,
    白布出现,
    Speak_Cut_End_GoTo_Perm,
    进入第四屏角色反馈,
    用户10s操作提示,
    长时间不使用工具提示,
    剪完头发开心

}
