using UnityEngine;

namespace Talmenix.Olympic
{
    /// <summary>
    /// Speed source for a racer; named locks hold the speed at a fixed value until that id is
    /// removed.
    /// </summary>
    public interface IRaceSpeedControl
    {
        float CurrentValue { get; }
        /// <summary>
        /// The id is the key later passed to RemoveLock, so the same string must be used for both
        /// calls.
        /// </summary>
        void LockTo(string id, float val);
        void RemoveLock(string id);

        /// <summary>
        /// 切换速度为数组里面的速度设置
        /// 该操作不可叠加
        /// </summary>
        /// <param name="settings"></param>
        void ChangeSetting(float[] settings);

        /// <summary>
        /// 恢复之前的速度模式
        /// </summary>
        void ResumePreviousSetting();
        /// <summary>
        /// 中断当前速度为输入速度
        /// </summary>
        /// <param name="val"></param>
        void Interrupt(float val);

        bool IsLocked { get; }

        void Accelerate();
    }
}
