namespace CarpaServer.vch
{
    /// <summary>
    /// 单据的编辑状态（Bill["EditState"]）：A 新增，M 修改
    /// </summary>
    public enum VchCodeChangeState
    {
        A,
        M
    }
}
