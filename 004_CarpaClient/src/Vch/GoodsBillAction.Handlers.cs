using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The handlers the goods-bill forms wire to their action. Each hands the event on to the
    /// bill's runner that holds the work (grid calculation, buttons, printing), or does what the
    /// coupon bill action's handler of the same name does for its bills.
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// The step after a draft is bound. The goods bill adds nothing of its own; the bill
        /// kinds override it and call this first.
        /// </summary>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
        }

        #region 表体计算

        public virtual void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doQtyChange(sender, e);
        }

        public void doPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doPriceChange(sender, e);
        }

        public void doDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doDiscountPriceChange(sender, e);
        }

        public void doTaxPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTaxPriceChange(sender, e);
        }

        public void doTotalChange(object sender, EventArgs e)
        {
            GridCalcRunner.doTotalChange(sender, e);
        }

        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTaxTotalChange(sender, e);
        }

        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doDiscountChange(sender, e);
        }

        /// <summary>
        /// 表头税率改变,重算各行.
        /// </summary>
        public void doChangeBillTax(object sender, EventArgs e)
        {
            GridCalcRunner.doChangeBillTax(sender, e);
        }

        /// <summary>
        /// 表头折扣改变,重算各行.
        /// </summary>
        public void doChangeBillDiscount(object sender, EventArgs e)
        {
            GridCalcRunner.doChangeBillDiscount(sender, e);
        }

        /// <summary>
        /// 原币单价改变: the row is recalculated as the runner's own doPriceChange does, through
        /// its foreign-currency step.
        /// </summary>
        public void doCurmSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.CurmSalePriceChange);
        }

        /// <summary>
        /// 原币折后单价改变: as doCurmSalePriceChange, for the discounted price.
        /// </summary>
        public void doCurmDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.CurmDiscountPriceChange);
        }

        /// <summary>
        /// The edited row (or the selected one) is taken from the column's grid, calculated and
        /// written back, in the order GridCalcRunner.doQtyChange uses.
        /// </summary>
        private static void CalcEditedRow(object sender, ColumnChangeEventArgs e, Action<IHashObject> calc)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (_data == null)
                return;
            calc(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }

        #endregion

        #region 按钮

        /// <summary>
        /// 输入收款金额. Bundle bills hand their bundle calculator on, so the bundles are
        /// recalculated with the rows.
        /// </summary>
        public void doInputGetMoney(object sender, EventArgs e)
        {
            ButtonClickRunner.doInputGetMoney(CombinationCalcRunner);
        }

        /// <summary>
        /// 业绩分配.
        /// </summary>
        public void doPerformance(object sender, EventArgs e)
        {
            ButtonClickRunner.doPerformance();
        }

        /// <summary>
        /// 查看会计凭证. With the accounting system on, the voucher id is asked of the server
        /// for the button pressed (transfer accounts or the others), as the coupon bills do; the
        /// runner then shows the voucher.
        /// </summary>
        public void doQueryAuditAtype(object sender, EventArgs e)
        {
            string vourchbillid = string.Empty;
            if (SysData.isuseacsystem)
            {
                IHashObject data = Pack.Form.SaveData(true).Clone();
                Button temp = sender as Button;
                if (temp.Name == "btnQueryAtype")
                {
                    data["iscost"] = "0,2";
                }
                else if (temp.Name == "btnQueryTransferAtype")
                {
                    data["iscost"] = "1";
                }
                IHashObject retdata = Service.GetVourchBillId(data);
                UIUtils.CheckError(retdata == null || !retdata.ContainsKey("vourchbillid") || string.IsNullOrEmpty(retdata.GetValue<string>("vourchbillid")), "该单据没有创建目标凭证！");
                vourchbillid = retdata.GetValue<string>("vourchbillid");
                UIUtils.CheckError(vourchbillid == "-1", "此单据未生成凭证，没有凭证可显示,如果单据金额字段不全为0，请检查模板后重新生成凭证！");
            }
            ButtonClickRunner.doQueryAuditAtype(vourchbillid);
        }

        #endregion

        #region 表头

        /// <summary>
        /// 经手人改变: handled by ETypeChangeHandle (the bill code is fetched again when its rule
        /// holds the employee number), which the bill kinds extend.
        /// </summary>
        public virtual void doEtypeChange(object sender, EventArgs e)
        {
            ETypeChangeHandle(sender, e);
        }

        /// <summary>
        /// 分支机构改变: handled by StypeChangeHandle (the bill code is fetched again when its rule
        /// holds the branch number), which the bill kinds extend.
        /// </summary>
        public virtual void doStypeChange(object sender, EventArgs e)
        {
            StypeChangeHandle(sender, e);
        }

        /// <summary>
        /// 仓库改变: the bill code is fetched again when its rule holds the store number.
        /// </summary>
        public virtual void doKtypeChange(object sender, EventArgs e)
        {
            Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", BillObjectRefresh);
        }

        /// <summary>
        /// 物流公司: the typed text is kept as the display value.
        /// </summary>
        public void doExpDataChange(object sender, EventArgs e)
        {
            SelectorEdit editor = sender as SelectorEdit;
            if (editor == null) return;
            if (editor.Name.ToLower() == "explain")
                (Pack.Form.DataSource as HashObject)[editor.DisplayField] = editor.Text;
        }

        /// <summary>
        /// 合作伙伴: the typed text is kept as the display value.
        /// </summary>
        public void doComDataChange(object sender, EventArgs e)
        {
            SelectorEdit editor = sender as SelectorEdit;
            if (editor == null) return;
            if (editor.Name.ToLower() == "comment")
                (Pack.Form.DataSource as HashObject)[editor.DisplayField] = editor.Text;
        }

        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, e, "exp");
        }

        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SearchExpOrCom((SelectorEdit)sender, e, "com");
        }

        /// <summary>
        /// Enter in the carriage unit (Tel): the edited text is searched among the carriers
        /// (SearchTransport: count, id, name, ...) as SearchExpOrCom searches; one match is taken
        /// at once, none cancels the key, more leave it to the selector.
        /// </summary>
        public void doCarriageUnitEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit editor = sender as SelectorEdit;
            if (editor == null) return;
            string para = editor.Text;
            if ((para != string.Empty && !editor.IsTextChanged) || para == string.Empty)
            {
                e.Cancel = true;
                return;
            }
            IList list = Service.SearchTransport(para);
            if (Convert.ToInt32(list[0]) == 0)
            {
                e.Cancel = true;
            }
            else if (Convert.ToInt32(list[0]) == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The edited text is searched; one match is taken at once, none cancels the key, more
        /// leave it to the selector.
        /// </summary>
        private void SearchExpOrCom(SelectorEdit editor, EnterPressEventArgs e, string ntype)
        {
            string para = editor.Text;
            bool b = !((editor.Text != string.Empty && !editor.IsTextChanged) || (para == string.Empty));
            if (!b)
            {
                e.Cancel = true;
                return;
            }
            IList list = Service.SearchExpOrCom(para, ntype);
            if (Convert.ToInt32(list[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            else if (Convert.ToInt32(list[0]) == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
                return;
            }
        }

        #endregion

        #region 打印

        public void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitReportDetailList(sender, e);
        }

        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            PrintRunner.doGetReportMasterData(sender, e);
        }

        public void doInitSerialReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitSerialReportDetailList(sender, e);
        }

        public void doGetSerialReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            PrintRunner.doGetSerialReportMasterData(sender, e);
        }

        #endregion
    }
}
