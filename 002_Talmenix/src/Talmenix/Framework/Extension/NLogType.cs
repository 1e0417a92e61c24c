using UnityEngine;

namespace Talmenix.Framework.Extension
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum NLogType
    {
        /// <summary>
        /// 冗余的最低级别
        /// </summary>
        VERBOSE,
        /// <summary>
        /// 调试级别，通常用于debug版本 （没太多Log就Debug）
        /// </summary>
        DEBUG,
        /// <summary>
        /// 默认信息级别，通常用于release版本（一部分东西Log出来怕让人看到）
        /// </summary>
        INFO,
        /// <summary>
        /// 警告
        /// </summary>
        WARN,
        /// <summary>
        /// 错误
        /// </summary>
        ERROR,

        /// <summary>
        /// 崩溃,程序主动抛出的
        /// </summary>
        ASSERT
    }
}
