namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据页面的Action（BillBaseAction 及其子类：商品单据、钱流单据）。
    /// </summary>
    public interface IBillBaseAction
    {
    }
}
