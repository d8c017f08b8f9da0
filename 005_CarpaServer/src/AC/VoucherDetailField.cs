using System;
using System.Collections.Generic;

namespace CarpaServer.AC
{
    /// <summary>
    ///记帐凭证数据类
    /// </summary>
    [Serializable()]
    public class VoucherMasterField : Common.ObjectHashMapper
    {

        /// <summary>
        /// 类别
        /// </summary>
        public string Stypeid;

        /// <summary>
        /// 凭证类型
        /// </summary>
        public string VGId;

        /// <summary>
        /// 创建日期
        /// </summary>
        public string Billdate;

        /// <summary>
        /// 流水号
        /// </summary>
        public long FlowNo;

        /// <summary>
        /// 附件数
        /// </summary>
        public int AttachfileCount;

        /// <summary>
        /// 复核人
        /// </summary>
        public string Checkeid;

        /// <summary>
        /// 会计年
        /// </summary>
        public int Fyear;

        /// <summary>
        /// 会计期
        /// </summary>
        public int Fperiod;
        /// <summary>
        /// 说明
        /// </summary>
        public string Comment;
        /// <summary>
        /// 借方总计
        /// </summary>
        public decimal LendTotal;
        /// <summary>
        /// 贷方总计
        /// </summary>
        public decimal LoanTotal;
        /// <summary>
        /// 分录
        /// </summary>
        public int fentryCount;
        public string msg;
        public int billnumberid;
        public string ids;
        public int VoucherType;

        /// <summary>
        /// Null until assigned; the class never creates these lists, so callers must check before
        /// iterating.
        /// </summary>
        private IList<VoucherDetailField> Fdetails;//凭证明细
        /// <summary>
        /// Cash-flow rows for this voucher; each row points at a voucher line through Rowindex and
        /// Typeid.
        /// </summary>
        private IList<CarpaServer.AC.CashMoneyField> Fcashmoney;//现金流量

        /// <summary>
        /// 分录明细集
        /// </summary>
        public IList<VoucherDetailField> Details
        {
            get { return Fdetails; }
            set { Fdetails = value; }
        }

        /// <summary>
        /// 现金流量数据集
        /// </summary>
        public IList<CashMoneyField> CashMoney
        {
            get { return Fcashmoney; }
            set { Fcashmoney = value; }
        }

    }

    /// <summary>
    ///记帐凭证明细数据类
    /// </summary>
    [Serializable()]
    public class VoucherDetailField : Common.ObjectHashMapper
    {
        /// <summary>
        /// 摘要
        /// </summary>
        public string Explain;
        /// <summary>
        /// 科目
        /// </summary>
        public string Typeid;
        /// <summary>
        /// 币种
        /// </summary>
        public string Moneytype;
        /// <summary>
        /// 余额
        /// </summary>
        public decimal Balanceprice;
        /// <summary>
        /// 借方
        /// </summary>
        public decimal Lendprice;
        /// <summary>
        /// 贷方
        /// </summary>
        public decimal Loanprice;
        /// <summary>
        /// 数量
        /// </summary>
        public string Balancenum;
        /// <summary>
        /// 策略
        /// </summary>
        public int Balancetype;
        /// <summary>
        /// 说明
        /// </summary>
        public string Comment;
        /// <summary>
        /// 方向
        /// </summary>
        public int Fdc;
        /// <summary>
        /// 比率
        /// </summary>
        public decimal Rate;

        public string stypeid;

        public string billdate;

        public string usercode;

        public string fullname;
        public int facnt;

        /// <summary>
        /// Fixed auxiliary items for this line, null until assigned.
        /// </summary>
        private IList<AssisttItemField> Fassistitem;
        /// <summary>
        /// 辅助项数据集
        /// </summary>
        public IList<AssisttItemField> AssistItem
        {
            get
            { return Fassistitem; }
            set
            {
                Fassistitem = value;
            }
        }

        /// <summary>
        /// Custom auxiliary list items, kept apart from AssistItem and also null until assigned.
        /// </summary>
        private IList<AssisttListField> Fassistlist;
        /// <summary>
        /// 自定义辅助项数据项表数据集
        /// </summary>
        public IList<AssisttListField> AssistList
        {
            get
            { return Fassistlist; }
            set
            {
                Fassistlist = value;
            }
        }

    }

    /// <summary>
    ///记帐凭证明细数据-辅助项类
    /// </summary>
    [Serializable()]
    public class AssisttItemField : Common.ObjectHashMapper
    {
        /// <summary>
        /// 辅助项编号
        /// </summary>
        public int VBId;
        /// <summary>
        /// 辅助项值(职员，供应商，客户，凭证，部门)
        /// </summary>
        public int Value;

        public string UserCode;

        public string TypeId;
    }

    /// <summary>
    ///记帐凭证明细数据-自定义辅助项数据项表类
    /// </summary>
    [Serializable()]
    public class AssisttListField : Common.ObjectHashMapper
    {
        /// <summary>
        /// 辅助项编号
        /// </summary>
        public int VBId;
        /// <summary>
        /// 辅助项值(职员，供应商，客户，凭证，部门)
        /// </summary>
        public int Value;

        public string UserCode;

        public string TypeId;
    }

    /// <summary>
    ///记帐凭证明细数据-现金流量数据项类
    /// </summary>
    [Serializable()]
    public class CashMoneyField : Common.ObjectHashMapper
    {
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Total;

        /// <summary>
        /// 流量数据项ID
        /// </summary>
        public string Mainitemsid;

        /// <summary>
        /// 流量数据附属项ID
        /// </summary>
        public string Additionitemsid;

        /// <summary>
        /// 行号
        /// </summary>
        public int Rowindex;

        /// <summary>
        /// 科目编码
        /// </summary>
        public string Typeid;
    }

}
