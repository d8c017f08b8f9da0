namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据明细行：BillDetail 以公共字段承载明细，字段由 ObjectHashMapper 与行数据互相映射。
    /// </summary>
    public interface IBillDetail
    {
    }
}
