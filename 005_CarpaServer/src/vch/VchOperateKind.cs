namespace CarpaServer.vch
{
    /// <summary>
    /// 业务员列表（VchServiceUtils_Config.GetOperationInfos）按单据类型取的另几种业务。
    /// 没有文件给这些业务编号：编号接在 GetOperationInfos 列出的最大一个（252）之后，那里没有它们的业务员
    /// </summary>
    public enum VchOperateKind
    {
        scangodzl_qlyh = 253,
        PDhTj = 254
    }
}
