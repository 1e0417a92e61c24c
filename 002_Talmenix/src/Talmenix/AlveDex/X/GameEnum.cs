/*
 * Holds collider, clock, progress bar, sound, alpha, role and action kinds. The [Description]
 * attributes from System.ComponentModel attach a readable text to each member, which can be read
 * back through reflection.
 */
using System.ComponentModel;

namespace Talmenix.Alvedex.X {
    public enum EnumColliderType {
        normal,
        special,
    }

    public enum ClockType {
        NormalClock,
        CountDown,
    }

    public enum ProgressbarType {
        Score,
        Time,
        none
    }

    public enum SoundType {
        [Description("背景")] 背景, 
        [Description("音效")] 音效,
        [Description("人声")] 人声,
    }

    public enum AlphaType {
        ParticleSystem,
    }

    public enum RoleType {
        奇奇,
        宠物,
    }

    public enum ActionType {
        [Description("金币掉落")] 金币掉落,
    }
}
