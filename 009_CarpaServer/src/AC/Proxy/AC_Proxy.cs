/*
 * Data holders for one accounting voucher, which the code calls 凭证. VoucherMasterField holds the
 * header values and owns two lists: VoucherDetailField entry lines and CashMoneyField cash-flow
 * rows. Each VoucherDetailField in turn owns lists of AssisttItemField and AssisttListField
 * auxiliary-accounting records. All five classes derive from ObjectHashMapper and contain no logic
 * beyond field access. Every list is created together with its owner and exposed only through a
 * getter, so callers fill the tree by adding to the existing lists instead of assigning new ones.
 * Nothing here keeps header totals or counts in step with the child lists; whoever fills the
 * object must set them.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common.Proxy;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// 凭证 ----适配器类
    /// </summary>
    public class VoucherMasterField : ObjectHashMapper
    {

        /// <summary>
        /// 属性定义
        /// </summary>
        System.Collections.Generic.List<VoucherDetailField> details = new System.Collections.Generic.List<VoucherDetailField>();
        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<VoucherDetailField> Details
        {
            // Returns the same List instance for the object's lifetime, never null, so an empty
            // voucher shows zero entries rather than a missing list; there is no setter, so
            // replacing the collection means clearing and refilling it.
            get
            {
                return details;
            }
        }
        /// <summary>
        /// Cash-flow rows live in a list separate from the entry lines, with no link between a
        /// CashMoneyField and the detail it belongs to beyond what the caller puts in its Typeid.
        /// </summary>
        System.Collections.Generic.List<CashMoneyField> cashMoney = new System.Collections.Generic.List<CashMoneyField>();
        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<CashMoneyField> CashMoney
        {
            get
            {
                return cashMoney;
            }
        }
        /// <summary>
        /// 内部帐页ID
        /// </summary>
        string _Stypeid;
        /// <summary>
        /// The header account-book ID; VoucherDetailField carries its own lowercase stypeid, and
        /// nothing here copies this value into the details.
        /// </summary>
        public string Stypeid
        {
            get { return _Stypeid; }
            set { _Stypeid = value; }
        }
            
        /// <summary>
        /// 凭证分类ID
        /// </summary>
            string _VGId;
        public string VGId
        {
            get { return _VGId; }
            set { _VGId = value; }
        }
            
        /// <summary>
        /// 凭证日期
        /// </summary>
            string _Billdate;
        public string Billdate
        {
            get { return _Billdate; }
            set { _Billdate = value; }
        }
            
        /// <summary>
        /// 凭证名称
        /// </summary>
            string _BillName;
        public string BillName
        {
            get { return _BillName; }
            set { _BillName = value; }
        }
            
        /// <summary>
        /// 凭证号
        /// </summary>
            string _BillCode;
        public string BillCode
        {
            get { return _BillCode; }
            set { _BillCode = value; }
        }
            
        /// <summary>
        /// 流水号
        /// </summary>
            long _FlowNo = 0;
        /// <summary>
        /// Declared as long while the other numeric IDs in this file are int; starts at 0, which is
        /// what a voucher carries until the caller assigns a number.
        /// </summary>
        public long FlowNo
        {
            get { return _FlowNo; }
            set { _FlowNo = value; }
        }
            
        /// <summary>
        /// 附件数量
        /// </summary>
            int _AttachfileCount = 0;
        public int AttachfileCount
        {
            get { return _AttachfileCount; }
            set { _AttachfileCount = value; }
        }
            
        /// <summary>
        /// 审核人ID
        /// </summary>
            string _Checkeid;
        public string Checkeid
        {
            get { return _Checkeid; }
            set { _Checkeid = value; }
        }
            
        /// <summary>
        /// 年
        /// </summary>
            int _Fyear = 0;
        public int Fyear
        {
            get { return _Fyear; }
            set { _Fyear = value; }
        }
            
        /// <summary>
        /// 月
        /// </summary>
            int _Fperiod = 0;
        public int Fperiod
        {
            get { return _Fperiod; }
            set { _Fperiod = value; }
        }
            
        /// <summary>
        /// 摘要
        /// </summary>
            string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
            
        /// <summary>
        /// 借方金额合计
        /// </summary>
            decimal _LendTotal = 0m;
        /// <summary>
        /// Not computed from Details: this total stays whatever the caller sets. For example, two
        /// lines with Lendprice 100 and 50 do not make this 150 unless someone assigns it.
        /// </summary>
        public decimal LendTotal
        {
            get { return _LendTotal; }
            set { _LendTotal = value; }
        }
            
        /// <summary>
        /// 贷方金额合计
        /// </summary>
            decimal _LoanTotal = 0m;
        /// <summary>
        /// Like LendTotal, this is set independently, so a balanced voucher needs the caller to
        /// make LendTotal and LoanTotal equal.
        /// </summary>
        public decimal LoanTotal
        {
            get { return _LoanTotal; }
            set { _LoanTotal = value; }
        }
            
        /// <summary>
        /// 分录数量
        /// </summary>
            int _fentryCount = 0;
        /// <summary>
        /// Independent of Details.Count; adding a VoucherDetailField to Details leaves this at
        /// whatever value was last assigned.
        /// </summary>
        public int fentryCount
        {
            get { return _fentryCount; }
            set { _fentryCount = value; }
        }
            
            string _msg;
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
            
            int _billnumberid = 0;
        public int billnumberid
        {
            get { return _billnumberid; }
            set { _billnumberid = value; }
        }
            
            string _ids;
        public string ids
        {
            get { return _ids; }
            set { _ids = value; }
        }
            
        /// <summary>
        /// 凭证类型
        /// </summary>
            int _VoucherType = 0;
        /// <summary>
        /// Defaults to 0; this file gives no meaning to any VoucherType value.
        /// </summary>
        public int VoucherType
        {
            get { return _VoucherType; }
            set { _VoucherType = value; }
        }
            
        /// <summary>
        /// 传给NC的收付类型
        /// </summary>
            int _BillType = 0;
        /// <summary>
        /// Kept apart from SBillType below, so one voucher can carry one type for the external side
        /// and another for the balance calculation.
        /// </summary>
        public int BillType
        {
            get { return _BillType; }
            set { _BillType = value; }
        }
            
        /// <summary>
        /// 余额计算的收付类型
        /// 1：收款，2：付款
        /// </summary>
            int _SBillType = 0;
        /// <summary>
        /// Per the summary, 1 means receipt and 2 means payment; the default 0 is neither, so a
        /// voucher whose value is never set falls outside both cases.
        /// </summary>
        public int SBillType
        {
            get { return _SBillType; }
            set { _SBillType = value; }
        }
            
        /// <summary>
        /// 资金方向
        /// </summary>
            int _InOutType = 0;
        /// <summary>
        /// Defaults to 0; this file defines no values for it.
        /// </summary>
        public int InOutType
        {
            get { return _InOutType; }
            set { _InOutType = value; }
        }
        
        /// <summary>
        /// 原始现金流量
        /// </summary>
        System.Collections.ArrayList oldCashMoneyAtypeIdList = new System.Collections.ArrayList();
        /// <summary>
        /// 现金流量
        /// </summary>
        public System.Collections.IList OldCashMoneyAtypeIdList
        {
            // Declared as the non-generic IList over an ArrayList, so items come back as
            // object and must be cast by the reader.
            get
            {
                // This list is separate from CashMoney, so filling or clearing one does not affect
                // the other.
                return oldCashMoneyAtypeIdList;
            }
        }
        /// <summary>
        /// 判断是否含有现金流量科目
        /// 1：是，0：否
        /// </summary>
            int _hasCashMoneyAccount = 0;
        /// <summary>
        /// Stored as an int flag of 1 or 0, not bool, and nothing ties it to whether CashMoney has
        /// entries.
        /// </summary>
        public int hasCashMoneyAccount
        {
            get { return _hasCashMoneyAccount; }
            set { _hasCashMoneyAccount = value; }
        }
            
        /// <summary>
        /// 是否核对资金赤字
        /// 1：是，0：否
        /// </summary>
            int _checkdeficit = 0;
        /// <summary>
        /// Also an int flag, 1 or 0, defaulting to 0 (no check) when left unset.
        /// </summary>
        public int checkdeficit
        {
            get { return _checkdeficit; }
            set { _checkdeficit = value; }
        }
            
        /// <summary>
        /// 认领类型
        /// 0：普通凭证;1：认领生成;2：代领
        /// </summary>
            int _IsCommission = 0;
        /// <summary>
        /// Three documented values, 0, 1 and 2; the default 0 makes every new instance an ordinary
        /// voucher until the caller changes it.
        /// </summary>
        public int IsCommission
        {
            get { return _IsCommission; }
            set { _IsCommission = value; }
        }
    }

    /// <summary>
    /// 凭证明细 ----适配器类
    /// </summary>
    public class VoucherDetailField : ObjectHashMapper
    {

        /// <summary>
        /// 属性定义
        /// </summary>
        System.Collections.Generic.List<AssisttItemField> assistItem = new System.Collections.Generic.List<AssisttItemField>();
        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<AssisttItemField> AssistItem
        {
            // Same pattern as the master's lists: one fixed List per detail, never null, read-only
            // reference.
            get
            {
                return assistItem;
            }
        }
        /// <summary>
        /// A second auxiliary list built from a type with the same members as AssisttItemField; the
        /// two cannot be used in place of each other, so moving data between them means copying
        /// field by field.
        /// </summary>
        System.Collections.Generic.List<AssisttListField> assistList = new System.Collections.Generic.List<AssisttListField>();
        /// <summary>
        /// 明细列表
        /// </summary>
        public IList<AssisttListField> AssistList
        {
            get
            {
                return assistList;
            }
        }
        /// <summary>
        /// 行摘要
        /// </summary>
        string _Explain;
        public string Explain
        {
            get { return _Explain; }
            set { _Explain = value; }
        }
            
        /// <summary>
        /// 科目ID
        /// </summary>
            string _Typeid;
        public string Typeid
        {
            get { return _Typeid; }
            set { _Typeid = value; }
        }
            
        /// <summary>
        /// 币种ID
        /// </summary>
            string _Moneytype;
        public string Moneytype
        {
            get { return _Moneytype; }
            set { _Moneytype = value; }
        }
            
            string _moneytypename;
        public string moneytypename
        {
            get { return _moneytypename; }
            set { _moneytypename = value; }
        }
            
        /// <summary>
        /// 余额
        /// </summary>
            decimal _Balanceprice = 0m;
        /// <summary>
        /// A plain stored value; nothing here derives it from Lendprice and Loanprice.
        /// </summary>
        public decimal Balanceprice
        {
            get { return _Balanceprice; }
            set { _Balanceprice = value; }
        }
            
        /// <summary>
        /// 借方金额
        /// </summary>
            decimal _Lendprice = 0m;
        /// <summary>
        /// Debit and credit amounts are separate fields that both start at 0m; this class does not
        /// enforce that only one side is non-zero.
        /// </summary>
        public decimal Lendprice
        {
            get { return _Lendprice; }
            set { _Lendprice = value; }
        }
            
        /// <summary>
        /// 贷方金额
        /// </summary>
            decimal _Loanprice = 0m;
        public decimal Loanprice
        {
            get { return _Loanprice; }
            set { _Loanprice = value; }
        }
            
        /// <summary>
        /// 票据号
        /// </summary>
            string _Balancenum;
        public string Balancenum
        {
            get { return _Balancenum; }
            set { _Balancenum = value; }
        }
            
        /// <summary>
        /// 结算方式ID
        /// </summary>
            int _Balancetype = 0;
        public int Balancetype
        {
            get { return _Balancetype; }
            set { _Balancetype = value; }
        }
            
        /// <summary>
        /// 票据日期
        /// </summary>
            string _Balancetime;
        public string Balancetime
        {
            get { return _Balancetime; }
            set { _Balancetime = value; }
        }
            
        /// <summary>
        /// 备注
        /// </summary>
            string _Comment;
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }
            
        /// <summary>
        /// 余额方向
        /// </summary>
            int _Fdc = 0;
        /// <summary>
        /// Defaults to 0; the direction values themselves are not defined in this file.
        /// </summary>
        public int Fdc
        {
            get { return _Fdc; }
            set { _Fdc = value; }
        }
            
        /// <summary>
        /// 汇率
        /// </summary>
            decimal _Rate = 0m;
        /// <summary>
        /// Starts at 0m, not 1, so a detail whose rate is never assigned carries zero.
        /// </summary>
        public decimal Rate
        {
            get { return _Rate; }
            set { _Rate = value; }
        }
            
            /// <summary>
            /// Repeats the header's account-book ID at line level; the master's Stypeid is not
            /// copied here automatically.
            /// </summary>
            string _stypeid;
        public string stypeid
        {
            get { return _stypeid; }
            set { _stypeid = value; }
        }
            
        /// <summary>
        /// 凭证日期
        /// </summary>
            string _billdate;
        /// <summary>
        /// The voucher date again, stored as a string like the header's Billdate, and filled
        /// separately from it.
        /// </summary>
        public string billdate
        {
            get { return _billdate; }
            set { _billdate = value; }
        }
            
            string _usercode;
        public string usercode
        {
            get { return _usercode; }
            set { _usercode = value; }
        }
            
        /// <summary>
        /// 科目名称
        /// </summary>
            string _fullname;
        public string fullname
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
            
            int _facnt = 0;
        public int facnt
        {
            get { return _facnt; }
            set { _facnt = value; }
        }
            
        /// <summary>
        /// 是否是数量账
        /// </summary>
            int _islimit_ac = 0;
        /// <summary>
        /// An int flag, like the master's flags, that decides whether the quantity fields below
        /// matter for this line.
        /// </summary>
        public int islimit_ac
        {
            get { return _islimit_ac; }
            set { _islimit_ac = value; }
        }
            
        /// <summary>
        /// 数量
        /// </summary>
            decimal _qty = 0m;
        /// <summary>
        /// Quantity is stored alongside separate debit and credit quantities; none of the three is
        /// computed from the others.
        /// </summary>
        public decimal qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
            
        /// <summary>
        /// 借方数量
        /// </summary>
            decimal _Lendqty = 0m;
        /// <summary>
        /// Parallel to Lendprice, holding the debit-side quantity for quantity-tracked accounts.
        /// </summary>
        public decimal Lendqty
        {
            get { return _Lendqty; }
            set { _Lendqty = value; }
        }
            
        /// <summary>
        /// 贷方数量
        /// </summary>
            decimal _Loanqty = 0m;
        /// <summary>
        /// Credit-side quantity, paired with Loanprice the same way Lendqty is paired with
        /// Lendprice.
        /// </summary>
        public decimal Loanqty
        {
            get { return _Loanqty; }
            set { _Loanqty = value; }
        }
    }

    /// <summary>
    /// 凭证辅助 ----适配器类
    /// </summary>
    public class AssisttItemField : ObjectHashMapper
    {

        /// <summary>
        /// 分录ID
        /// </summary>
        int _VBId = 0;
        /// <summary>
        /// Entry ID typed as int, while the account and type IDs in this file are strings.
        /// </summary>
        public int VBId
        {
            get { return _VBId; }
            set { _VBId = value; }
        }
            
        /// <summary>
        /// 记录ID
        /// </summary>
            int _Value = 0;
        /// <summary>
        /// The record ID is an int that defaults to 0, so an unset item cannot be told apart from
        /// one whose ID is actually 0.
        /// </summary>
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
            
        /// <summary>
        /// 辅助核算编码
        /// </summary>
            string _UserCode;
        public string UserCode
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }
            
        /// <summary>
        /// 类型ID
        /// </summary>
            string _TypeId;
        /// <summary>
        /// String type ID, kept alongside UserCode so an item names both its code and its kind.
        /// </summary>
        public string TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }
    }

    /// <summary>
    /// 凭证辅助 ----适配器类
    /// </summary>
    public class AssisttListField : ObjectHashMapper
    {

        /// <summary>
        /// 分录ID
        /// </summary>
        int _VBId = 0;
        /// <summary>
        /// Member for member the same as AssisttItemField (VBId, Value, UserCode, TypeId), but a
        /// distinct class reached through VoucherDetailField.AssistList.
        /// </summary>
        public int VBId
        {
            get { return _VBId; }
            set { _VBId = value; }
        }
            
        /// <summary>
        /// 记录ID
        /// </summary>
            int _Value = 0;
        /// <summary>
        /// Same int default of 0 as AssisttItemField.Value.
        /// </summary>
        public int Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
            
        /// <summary>
        /// 辅助核算编码
        /// </summary>
            string _UserCode;
        public string UserCode
        {
            get { return _UserCode; }
            set { _UserCode = value; }
        }
            
        /// <summary>
        /// 类型ID
        /// </summary>
            string _TypeId;
        public string TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }
    }

    /// <summary>
    /// 现金流量 ----适配器类
    /// </summary>
    public class CashMoneyField : ObjectHashMapper
    {

        /// <summary>
        /// 金额
        /// </summary>
        decimal _Total = 0m;
        /// <summary>
        /// The amount of one cash-flow row, independent of the voucher's LendTotal and LoanTotal.
        /// </summary>
        public decimal Total
        {
            get { return _Total; }
            set { _Total = value; }
        }
            
        /// <summary>
        /// 主目科目ID
        /// </summary>
            string _Mainitemsid;
        /// <summary>
        /// Main and additional item IDs are both strings and both start as null.
        /// </summary>
        public string Mainitemsid
        {
            get { return _Mainitemsid; }
            set { _Mainitemsid = value; }
        }
            
        /// <summary>
        /// 附加项目ID
        /// </summary>
            string _Additionitemsid;
        public string Additionitemsid
        {
            get { return _Additionitemsid; }
            set { _Additionitemsid = value; }
        }
            
        /// <summary>
        /// 序号
        /// </summary>
            int _Rowindex = 0;
        /// <summary>
        /// A row number the caller assigns; it is not updated when rows are added to or removed
        /// from the CashMoney list.
        /// </summary>
        public int Rowindex
        {
            get { return _Rowindex; }
            set { _Rowindex = value; }
        }
            
        /// <summary>
        /// 现金流量类型标识
        /// </summary>
            string _Typeid;
        /// <summary>
        /// Cash-flow type ID, stored as a string with no validation here.
        /// </summary>
        public string Typeid
        {
            get { return _Typeid; }
            set { _Typeid = value; }
        }
    }

}
