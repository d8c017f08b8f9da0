namespace CarpaServer.Vch.NewVch.Utils
{
    /// <summary>
    /// 保存草稿或记账公共类
    /// </summary>
    public static class PostingAccountsCommon
    {
        /// <summary>
        /// 保存类型
        /// </summary>
        public enum SaveDraftOrPostingAccounts
        {
            /// <summary>
            /// Values are implicit (0 and 1); do not reorder them if they are stored or compared as
            /// numbers.
            /// </summary>
            SaveDraft,//保存草稿
            PostingAccounts//记账
        };
    }
}
