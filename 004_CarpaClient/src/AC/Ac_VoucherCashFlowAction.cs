/*
 * Drives a voucher list page where the user ticks vouchers, possibly across several grid pages,
 * either to build a cash flow report or to set the cash flow of one voucher. Ticked ids are kept
 * in the comma-separated string nbillids. Checkbox changes update it through setnBillIds, and
 * refreshing, filtering or closing the cash flow editor reset it to empty. doEditCashFlow reads
 * that string and goes on only when it holds exactly one id and a server check of that voucher
 * passes. After binding, rows with no billnumberid get no checkbox, so they are never selected.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.AC
{
    public class Ac_VoucherCashFlowAction : PageAction<Ac_VoucherCashFlowForm, CarpaServer.AC.Proxy.Ac_VoucherCashFlowServiceProxy>
    {
        /// <summary>
        /// Selected voucher ids joined by commas, e.g. "7,9". The value survives paging because
        /// only refresh, filter and closing the cash flow editor clear it.
        /// </summary>
        public String nbillids = String.Empty;

        public override void Initialize()
        {
            base.Initialize();
            // Filtering, printing and exporting are each enabled only when the matching report
            // permission flag is set.
            this.Form.btnFilter.IsEnabled = Limit.LIMIT_ACREPORT_CASHFLOW;
            Form.cashflow.AllowPrint = Limit.LIMIT_ACREPORT_CASHFLOW_PRINT;
            Form.cashflow.AllowExport = Limit.LIMIT_ACREPORT_CASHFLOW_EXPORT;
            Form.grid.AllowExport = Limit.LIMIT_ACREPORT_CASHFLOW_EXPORT;
        }

        public void doBillids(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            // The row's new "selected" value decides whether its id is added to the selection or
            // removed from it.
            Boolean rowSelected = rowData.GetValue<Boolean>("selected");
            setnBillIds(rowSelected, rowData);
        }

        //修改nbillids的赋值，实现跨页选择凭证生成现金流量表
        private void setnBillIds(Boolean rowSelected, IHashObject rowData)
        {
            // Adding appends with a comma unless the list is empty: starting from "", ticking 7
            // gives "7", then ticking 9 gives "7,9". An id that AppUtilsClient.ListContains
            // already finds in the list is not appended again.
            if (rowSelected)
            {
                if (rowData["billnumberid"] != null && !AppUtilsClient.ListContains(nbillids, rowData["billnumberid"].ToString()))
                {
                    nbillids = String.IsNullOrEmpty(nbillids) ? rowData["billnumberid"].ToString() : nbillids + "," + rowData["billnumberid"].ToString();
                }
            }
            else
            {
                // Removal rebuilds the list without the row's id: unticking 7 in "7,9" walks
                // ["7","9"] and keeps only "9".
                String newnbillids = String.Empty;
                String[] str = nbillids.Split(',');
                for (int i = 0; i < str.Length; i++)
                {
                    if (rowData["billnumberid"] != null && str[i] != rowData["billnumberid"].ToString())
                    {
                        newnbillids = String.IsNullOrEmpty(newnbillids) ? str[i] : newnbillids + "," + str[i];

                    }
                }
                nbillids = newnbillids;
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void doRefresh(object sender, EventArgs e)
        {
           // Clears the selection before the current page reloads, so ids ticked earlier are not
           // carried into the reloaded data.
           this.nbillids= String.Empty;
            Form.grid.Pager.RefreshPage();
        }

        internal void doFilter(Object sender, EventArgs e)
        {
            IHashObject pagePara = new HashObject();
            pagePara["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(Ac_VoucherCashFlowConditionAction));
            action.PageParams = pagePara;
            action.ExecuteModal();
            // When the condition dialog confirms, its saved values reload the form's own URL with
            // the new parameters, and the selection is emptied because the listed vouchers may
            // change.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject parameterMap = action.Form.SaveData();
                Form.Refresh(Form.Url,parameterMap);
                nbillids = String.Empty;
            };
        }

        /// <summary>
        /// 查看凭证
        /// </summary>
        internal void doShowBill(Object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected.
            if (selectedRowData == null) return;

            // SysData.NewVoucherShow picks the viewer. The newer bill opens modeless at 1024x600
            // and the older action opens modally at 970x600. Both receive the row's nid as
            // BillnumberId.
            if (SysData.NewVoucherShow)
            {
                SpecialtyUIVoucherBill bill = new SpecialtyUIVoucherBill();
                bill.PageParams.Add("BillnumberId", selectedRowData["nid"]);
                bill.PageParams.Add("showsourcebill", "1");
                bill.PageParams.Add("isquerymodify", "-1");
                //对转账生成凭证不能进行修改和删除
                if (selectedRowData.GetValue<int>("billtype") == 192)
                    bill.PageParams.Add("IsReadOnly", 1);
                bill.Width = 1024;
                bill.Height = 600;
                bill.ShowModaless();
            }
            else
            {
                var action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                action.PageParams.Add("BillnumberId", selectedRowData["nid"]);
                action.PageParams.Add("showsourcebill", "1");
                //showsourcebill在凭证中有固定含意，暂时引用一个不用的参数
                action.PageParams.Add("isquerymodify", "-1");
                //对转账生成凭证不能进行修改和删除 
                if (selectedRowData.GetValue<int>("billtype") == 192)
                    action.PageParams.Add("IsReadOnly", 1);
                action.Form.Width = 970;
                action.Form.Height = 600;
                action.ExecuteModal();
            }
         }

        /// <summary>
        /// 设置流量
        /// </summary>
        internal void doEditCashFlow(Object sender, EventArgs e)
        {
            // Each CheckError is given the failing condition and its message: no modify
            // permission, an empty selection, or more than one id.
            UIUtils.CheckError(!Limit.LIMIT_CASHMONEY_MODIFY,
                "您目前没有修改流量的权限！\n\n请确认后重试！");
            // Split runs before the empty check, and on "" it yields one empty element, so the
            // length test alone would not reject an empty selection. A selection of "12,15" yields
            // two elements and is refused.
            String[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要修改的凭证！");
            UIUtils.CheckError((billids.Length > 1), "一次只能修改一条凭证！");
            IHashObject fliter = new HashObject();//这里用于监测凭证是否可修改
            fliter["billnumberid"] = billids[0];
            fliter["stypeid"] = PageParams["stypeid"]; 
            // Service.doEdit returns the voucher's current state. Null means the voucher was
            // deleted, fchecked "-1" means it was voided, and isedit 1 means account-level
            // permissions block it. Only after all three checks does the cash flow editor open for
            // billids[0].
            Service.doEdit(fliter, result =>
            {
                UIUtils.CheckError(result == null,
                    "您选择的凭证已被删除！\n\n请确认后重试！");
                UIUtils.CheckError(result["fchecked"].ToString() == "-1",
                    "您选择的凭证已经作废！\n\n请确认后重试！");
                UIUtils.CheckError(result.GetValue<int>("isedit") == 1, "该凭证受会计科目多级权限控制，不能设置流量！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CashMoneyAction));
                action.PageParams["billnumberid"] = billids[0];
                action.PageParams["isreadonly"] = false;
                action.PageParams["showsave"] = true;
                action.ExecuteModal();
                // Once the editor closes, the grid page reloads and the selection is cleared,
                // since the edited voucher's data may have changed.
                action.Form.Closed += (sender1, e1) =>
                {
                    (Form.grid as DataGrid).Pager.RefreshPage();
                    nbillids = String.Empty;

                };
            });
        }

        /// <summary>
        ///根据凭证类型是否已删除改变相应行的check状态
        /// </summary>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            System.Collections.IList goodslist = Form.grid.DataSource;
            Galbenia.Windows.Controls.DataGrid grid = (Galbenia.Windows.Controls.DataGrid)sender;
            Galbenia.Windows.Controls.Column colSelected = Form.grid.Columns["selected"];
            // Rows with no billnumberid get their selection checkbox hidden. This matches
            // setnBillIds, which ignores such rows when adding.
            for (int i = 0; i < goodslist.Count; i++)
            {
                IHashObject goods = (IHashObject)goodslist[i];
                if (goods["billnumberid"] == null)
                    grid.SetRowCheckBoxVisible(i, colSelected, false);
            }
        }

        #region 构造

        public Ac_VoucherCashFlowAction(Ac_VoucherCashFlowForm form)
            : base(form)
        {

        }

        public Ac_VoucherCashFlowAction()
        {
        }

        protected override Ac_VoucherCashFlowForm CreateForm()
        {
            // The page layout comes from the gaml file. The constructor that takes a form uses a
            // ready-made form instead.
            return GamlReader.LoadForm<Ac_VoucherCashFlowForm>("AC/Ac_VoucherCashFlow.gaml");
        }
        #endregion
    }
}
