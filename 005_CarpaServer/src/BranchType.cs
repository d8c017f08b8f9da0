namespace CarpaServer
{
    /// <summary>
    /// 机构类型（Branch.BranchType）。加盟店为 4：盘点按 JMD（加盟店）方式时取它（AutoProfitLossDataSource），
    /// 会员卡类型页的加盟店列表（GetBranch_jms）、加盟商的配货都以 4 选加盟机构
    /// </summary>
    public enum BranchType
    {
        Stores = 4
    }
}
