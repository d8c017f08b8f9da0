namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据界面上随单据动作(BillBaseAction)而来的部分：自定义字段.
    /// </summary>
    public partial class GoodsBillUI
    {
        /// <summary>单据自定义字段：BillBaseAction.CustomControls 创建后交给界面，打印时读取</summary>
        public CustomUtil CustomUtil { get; set; }
    }
}
