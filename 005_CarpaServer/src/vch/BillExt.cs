/*
 * BillExt holds extra values beside the Bill fields: checker id, credit figures, store codes,
 * totals and a result message; most strings start empty and vipCardID starts at -1.
 */
namespace CarpaServer.Vch 
{
    public class BillExt
    {
        public string checkeID;
        public decimal arLimit; //信用额度需要显示的额度
        public decimal arapTotal; //提交之前往来单位的往来总额
        public string ktypeid = string.Empty; //f_KTypeId
        public string ktypeid2 = string.Empty; //f_KTypeId2 序列号类型时候用到
        public string ktypeid3 = string.Empty; //f_KTypeId3 序列号类型时候用到
        public decimal totalQty;
        public decimal totalMoney;
        public decimal taxTotalMoney;
        public bool relateGive;
        public int vipCardID = -1;
        public string okResultMsg = string.Empty;
    }
}
