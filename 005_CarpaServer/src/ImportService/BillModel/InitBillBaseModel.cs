/*
 * Base for opening-balance bills: holds the header fields, the connection and login settings, and
 * the header validation and settlement update that derived bill types share. SetParam has to come
 * first, because BaseChecker and MakerUserID read configInfo and the derived Save methods open
 * their connection from connectData. BaseChecker turns header names for the subject, units,
 * employee, department, stock, currency and account into IDs according to a flag set.
 * UpdateIniBillJs then writes the saved bill's settlement style and state into BillIndex, keyed by
 * BillNumberID.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillProcessActions;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillModel
{
    [Serializable]
    /// <summary>
    /// 期初单据的基类
    /// </summary>
    public class InitBillBaseModel : BillIndexWithBaseInfoAndTotal
    {
        /// <summary>
        /// Both stay null until SetParam. MakerUserID dereferences configInfo, so reading it
        /// earlier throws a NullReferenceException.
        /// </summary>
        protected ConfigInfo configInfo = null;
        protected ConnectData connectData = null;
        /// <summary>
        /// 设置 连接与登录信息
        /// </summary>
        /// <param name="cD">连接信息</param>
        /// <param name="cI">登录信息</param>
        public void SetParam(ConnectData cD, ConfigInfo cI)
        {
            this.connectData = cD;
            this.configInfo = cI;
        }

        /// <summary>
        /// Runs one lookup per flag set, in the order below, and stops at the first non-empty
        /// message. The order matters: Stock reads StypeID, and AcAccountWithCurrency reads StypeID
        /// and CurrencyID, all written by earlier steps. Flags that are not tested here have no
        /// effect.
        /// </summary>
        protected string BaseChecker(InitBillBaseModel.enumBaseInfoChecker value, DbHelper dbHelper)
        {
            string msg = null;

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Stype) == InitBillBaseModel.enumBaseInfoChecker.Stype)
            {
                msg = null;
                msg = BillStypeProcessAction.Process(StypeName, out this.StypeID, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.DealBtypeCustomer) == InitBillBaseModel.enumBaseInfoChecker.DealBtypeCustomer)
            {
                msg = null;
                // The fourth argument is 0 for the deal-unit lookups and 1 for the unit lookups.
                // The customer, supplier and all-kinds variants write the same ID field, so when
                // several are set the one checked later wins.
                msg = BillBtypeProcessAction.Process(DealBtypeName, out this.DealBtypeID, BillBtypeProcessAction.bType.Customer, 0, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.BtypeCustomer) == InitBillBaseModel.enumBaseInfoChecker.BtypeCustomer)
            {
                msg = null;
                msg = BillBtypeProcessAction.Process(BtypeName, out this.BtypeID, BillBtypeProcessAction.bType.Customer, 1, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.DealBtypeSupply) == InitBillBaseModel.enumBaseInfoChecker.DealBtypeSupply)
            {
                msg = null;
                msg = BillBtypeProcessAction.Process(DealBtypeName, out this.DealBtypeID, BillBtypeProcessAction.bType.Supply, 0, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.BtypeSupply) == InitBillBaseModel.enumBaseInfoChecker.BtypeSupply)
            {
                msg = null;
                msg = BillBtypeProcessAction.Process(BtypeName, out this.BtypeID, BillBtypeProcessAction.bType.Supply, 1, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.DealBtype) == InitBillBaseModel.enumBaseInfoChecker.DealBtype)
            {
                msg = null;
                msg = BillBtypeProcessAction.Process(DealBtypeName, out this.DealBtypeID, BillBtypeProcessAction.bType.All, 0, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Btype) == InitBillBaseModel.enumBaseInfoChecker.Btype)
            {
                msg = null;
                msg = BillBtypeProcessAction.Process(BtypeName, out this.BtypeID, BillBtypeProcessAction.bType.All, 1, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Etype) == InitBillBaseModel.enumBaseInfoChecker.Etype)
            {
                msg = null;
                msg = EmployeeProcessAction.Process(EmployeeName, out this.EmployeeID, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Department) == InitBillBaseModel.enumBaseInfoChecker.Department)
            {
                msg = null;
                msg = DepartmentProcessAction.Process(DepartmentName, out this.DepartmentID, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Stock) == InitBillBaseModel.enumBaseInfoChecker.Stock)
            {
                msg = null;
                // Uses the StypeID resolved above, or whatever StypeID already holds when Stype is
                // not requested.
                msg = BillStockProcessAction.ProcessStockInfo(StockName, this.StypeID, out this.StockID, dbHelper, configInfo, BillStockProcessAction.StockType.None);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.Currency) == InitBillBaseModel.enumBaseInfoChecker.Currency)
            {
                msg = null;
                // Fills currency ID, rate, conversion kind and the standard-currency flag from
                // CurrencyName.
                msg = CurrencyProcessAction.Process(CurrencyName, out this.CurrencyID, out this.CurrencyRate, out this.calcType, out this.IsStandardMoney, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.CurrencyGetStandardMoney) == InitBillBaseModel.enumBaseInfoChecker.CurrencyGetStandardMoney)
            {
                msg = null;
                // Fills the same four fields for the standard currency without reading
                // CurrencyName. Because it is checked after Currency, it overrides Currency when
                // both are set.
                msg = CurrencyProcessAction.GetStandardMoney(out this.CurrencyID, out this.CurrencyRate, out this.calcType, out this.IsStandardMoney, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            if ((value & InitBillBaseModel.enumBaseInfoChecker.AcAccountWithCurrency) == InitBillBaseModel.enumBaseInfoChecker.AcAccountWithCurrency)
            {
                msg = null;
                // Chooses the account from the subject, the bill type and CurrencyID, so one of
                // the two currency steps has to have filled CurrencyID.
                msg = AcAccountProcessAction.GetAcAccountIdEx(this.StypeID, this.BillType, this.CurrencyID, out this.AcAccountID, dbHelper, configInfo);

                if (msg != null && msg.Length > 0)
                    return msg;
            }

            return null;
        }

        /// <summary>
        /// Rejects a missing or too-early bill date before any database lookup.
        /// </summary>
        protected string PreProcess()
        {
            string msg = null;

            // MinValue is the field's initial value, so this catches a date that was never
            // supplied.
            if (BillDate == DateTime.MinValue)
                return "请填写录单日期";

            if (BillDate.CompareTo(DefaultNumberValue.MiniDateTime) < 0)
                return "录单日期不能小于1900-01-01";

            if (AppUtils.productName == "V3")   // 标准版不需要判断供应链存货科目
            {
                this.StypeID = "00001";          //将存货科目设置为供应链存货科目
            }

            return null;
        }

        /// <summary>
        /// Flags are combined with | to choose BaseChecker lookups. The alias members share values
        /// with the flags above, so either name selects the same lookup.
        /// </summary>
        [Flags]
        public enum enumBaseInfoChecker
        {
            None = 0x00,

            Stype = 0x01,        //存货科目

            DealBtypeCustomer = 0x02,//对方客户

            BtypeCustomer = 0x04,//客户

            DealBtypeSupply = 0x08,//对方供应商

            BtypeSupply = 0x10,//供应商

            DealBtype = 0x020,//对方单位

            Btype = 0x40,//单位

            Etype = 0x80,//职员

            Department = 0x100,//部门

            Stock = 0x200,//仓库

            Currency = 0x400,//币别

            CurrencyGetStandardMoney = 0x800,//获取本位币

            AcAccountWithCurrency = 0x2000,//医疗或其他应用应收应付科目

            // 导入模型按另一名称称呼的上列各项
            StypeIDChecker = Stype,
            DealBtypeIDChecker = DealBtype,
            BtypeIDChecker = Btype,
            EtypeIDChecker = Etype,
            DtypeIDChecker = Department,
            DTypeId = Department,
            CurrencyIDChecker = Currency,
            AcAccountIDChecker = AcAccountWithCurrency,

            // 没有文件给这几项编号：各占一位，BaseChecker 不查它们
            BillDateChecker = 0x4000,
            BillDate = BillDateChecker,
            Comment = 0x8000,
            NCompleteIDChecker = 0x10000,
        }

        /// <summary>
        /// 单据类型（报溢单：+；报损：-）
        /// </summary>
        public int BillType = 0;
        /// <summary>
        /// Zero until the header is saved. InitRepairSendbackBill.SaveBillIndex stores the new
        /// header ID here, and the detail rows and UpdateIniBillJs then use it.
        /// </summary>
        public int BillNumberID = 0;
        public string BillCode = String.Empty;               //期初单据单据编码
        public DateTime BillDate = DateTime.MinValue;        //单据时间
        public string Explain = String.Empty;                // 摘要
        public string Comment = String.Empty;                // 备注

        public string MakerUserID
        {
            get
            {
                return configInfo.UserID;
            }
        }

        /// <summary>
        /// Derives a settlement style and state and writes them to the bill's BillIndex row.
        /// Quantity settlement applies whenever completeQty is non-zero; amount settlement applies
        /// only when completeQty is zero and ncompleteTotal is not.
        /// </summary>
        public string UpdateIniBillJs(decimal qty, decimal completeQty, decimal ntotalmoney, decimal ncompleteTotal, DbHelper dbHelper)
        {
            int jsState = 0;
            int jsStyle = 0;

            //非金额结算
            if (completeQty != 0M)
            {
                // Style 2: state 2 when the completed quantity equals the full quantity, otherwise
                // 1.
                jsStyle = 2;
                if (qty == completeQty)
                    jsState = 2;
                else
                    jsState = 1;
            }

            //金额结算
            if (ncompleteTotal != 0M && completeQty == 0M)
            {
                // Example: ntotalmoney 500 and ncompleteTotal 200 give style 1, state 1; 500 and
                // 500 give state 2.
                jsStyle = 1;
                if (ntotalmoney == ncompleteTotal)
                    jsState = 2;
                else
                    jsState = 1;
            }

            // When nothing is settled, both stay 0 and no row is updated.
            if (jsState != 0 || jsStyle != 0)
            {
                dbHelper.AddParameter("@jsState", jsState);
                dbHelper.AddParameter("@jsStyle", jsStyle);
                dbHelper.AddParameter("@BillNumberId", BillNumberID);

                int i = dbHelper.ExecuteNonQuerySQL(@"UPDATE BillIndex SET jsState=@jsState,jsStyle=@jsStyle WHERE BillNumberId=@BillNumberId");
                // A negative affected-row count throws; InitRepairSendbackBill.Save catches this
                // and rolls the transaction back.
                if (i < 0)
                    throw new Exception("期初单据结算出错");
            }

            // Returns null whenever no exception is thrown, which callers read as an empty error
            // message.
            return null;
        }
    }
}
