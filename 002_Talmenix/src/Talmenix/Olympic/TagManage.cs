namespace Talmenix.Olympic
{
    /// <summary>标签管理器</summary>
    struct TagManage
    {
        /// <summary>普通气泡</summary>
        public const string commonPower = "普通气泡";
        /// <summary>无标签</summary>
        public const string untagged = "Untagged";
    }

}
