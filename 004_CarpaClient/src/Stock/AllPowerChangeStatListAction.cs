/*
 * Runs the client side of a query page for stock change statistics. Initialize can lock the branch
 * filter. ShowData checks the date range, rebinds the grid's amount columns to either retail or
 * cost fields, and refreshes the grid pager with a snapshot of the form data. DetailAccount and
 * SingleDetail open detail pages in the MDI host, passing query parameters plus the selected row's
 * ptypeid. DetailAccount reads the pager's stored parameters, so it reflects the last ShowData
 * run, not any later edits to the form. TruncateData calls the service proxy asynchronously and
 * reports failure through its callback.
 */
#define DEBUG

using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Binds the form type to the service proxy type, so Form and Service are typed for this page.
    /// </summary>
    public class AllPowerChangeStatListAction : PageAction<AllPowerChangeStatListForm, AllPowerChangeStatListServiceProxy>
    {
        /// <summary>
        /// When AppUtils.IsJmOperator is true, the Branch filter is fixed to the operator's own
        /// branch and disabled. Otherwise the filter stays editable and empty.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            if(AppUtils.IsJmOperator) {
                String branchid = AppUtils.branchid;
                String branchname = AppUtils.branchname;
                Form.Branch.Value = branchid;
                Form.Branch.Text = branchname;
                // The id and name are written to the DataController as well as to the control, so
                // the value and display text agree in both places.
                Form.DataController.SetValue(Form.Branch.DataField, branchid);
                Form.DataController.SetValue(Form.Branch.DisplayField, branchname);
                Form.Branch.IsEnabled = false;
            }
        }
        #region 事件处理函数
        /// <summary>
        /// The checks run in order and each returns early after its message, so the grid is only
        /// refreshed when both dates are set and start is not after end.
        /// </summary>
        internal void ShowData(object sender, System.EventArgs e) {
            // The null checks must come first: Convert.ToDateTime(null) returns DateTime.MinValue,
            // so a missing start date would otherwise pass the range comparison.
            if (Form.startdate.Value == null) {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null) {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // This is a strict comparison, so equal start and end dates are accepted as a one-day
            // range.
            if(Convert.ToDateTime(Form.startdate.Value)> Convert.ToDateTime(Form.enddate.Value)) {
                  MessageBox.Show("开始日期不能大于结束日期！");
                  return;
            }

            //根据表头的复选框属性来切换表身显示的是零售还是成本
            this.ChengeColumnDataField();

            // The pager receives its own clone of the form data. DetailAccount later reuses
            // Pager.QueryParams as the base for its page parameters.
            IHashObject queryParams = this.Form.SaveData().Clone();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);
        }
        /// <summary>
        /// The detail page gets the filters from the last ShowData run, held by the pager, plus the
        /// selected row's product id and name. Nothing happens when no row is selected.
        /// </summary>
        internal void DetailAccount(object sender, System.EventArgs e) {
            PageAction pageAction = new AllPowerChangeStatForBillDetailAction();
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null)
                return;
            // The clone keeps the added ptypeid and pfullname out of the grid's own query
            // parameters.
            IHashObject pageParams = Form.grid.Pager.QueryParams.Clone();
            pageParams["ptypeid"] = selectedRowData["ptypeid"];
            // The display name is read from the row's ptypeid_pfullname field and passed on under
            // the key pfullname.
            pageParams["pfullname"] = selectedRowData["ptypeid_pfullname"];
            pageAction.PageParams = pageParams;
            pageAction.ExecuteMDI();
        }
        /// <summary>
        /// Unlike DetailAccount, this method starts from the form's current values (SaveData)
        /// rather than the pager's last query, so filters edited after the last refresh are
        /// applied.
        /// </summary>
        internal void SingleDetail(object sender,System.EventArgs e) {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null)
                return;
            //子节点个数大于０，不能查看明细
            if (selectedRowData.GetValue<int>(Form.grid.SonNumField) > 0) {
                // This branch is taken when the row's SonNumField value is above zero; a row with
                // 3 children is rejected, and a row with 0 opens the detail page.
                MessageBox.Show("不能查看一类商品的明细！");
                return;
            }
            IHashObject queryParams = this.Form.SaveData().Clone();
            queryParams["ptypeid"] = selectedRowData["ptypeid"];
            PageAction pageAction = new AllPowerChangeStatDetailAction();
            pageAction.PageParams = queryParams;
            pageAction.ExecuteMDI();
        }

        /// <summary>
        /// Resets the ReplaceText of 35 named columns, then rebinds the same 35 columns to either
        /// the retail or the cost field set. Columns not named here keep their binding.
        /// </summary>
        private void ChengeColumnDataField() {
            //根据表头的复选框属性来切换表身显示的是零售还是成本
            Boolean isRetail = Form.RetailOrCost.IsChecked;
            // Retail mode clears ReplaceText to an empty string. Cost mode copies the text from
            // the form's ReplaceText control, which must hold a value when the box is unchecked,
            // since its Value is converted with ToString().
            string ReplaceText = "";
            if (isRetail)
                ReplaceText = "";
            else
                ReplaceText = Form.ReplaceText.Value.ToString();
            //切换表头的名称
            Form.grid.Columns["SQJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["JHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["XSTHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["SCRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["BYJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["HZJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["TJDBRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["BJDBRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["XSHHRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CBTZRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["LSTHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["ZYDPHRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["ZYDTHRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["JMDPHTHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CETZRKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["RKHJJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["XSJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["JHTHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["SCCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["ZSJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["TJDBCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["BSJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["BJDBCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["XSHHCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CBTZCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["LSJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["ZYDPHCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["ZYDTHCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["JMDPHJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CETZCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CKHJJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["CBJJ"].ReplaceText = ReplaceText;
            Form.grid.Columns["BQJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["QTCKJE"].ReplaceText = ReplaceText;
            Form.grid.Columns["QTRKJE"].ReplaceText = ReplaceText;
            if (isRetail) {
                // Each retail field is its cost counterpart with a "Retail" prefix and the same
                // suffix. For example, JHJE binds to RetailTOTAL101 here and to TOTAL101 in the
                // cost branch.
                Form.grid.Columns["SQJE"].DataField = "RetailTOTAL301";
                Form.grid.Columns["JHJE"].DataField = "RetailTOTAL101";
                Form.grid.Columns["XSTHJE"].DataField = "RetailTOTAL102";
                Form.grid.Columns["SCRKJE"].DataField = "RetailTOTAL103";
                Form.grid.Columns["BYJE"].DataField = "RetailTOTAL104";
                Form.grid.Columns["HZJE"].DataField = "RetailTOTAL105";
                Form.grid.Columns["TJDBRKJE"].DataField = "RetailTOTAL106";
                Form.grid.Columns["ZYDTHRKJE"].DataField = "RetailTOTAL118";
                Form.grid.Columns["BJDBRKJE"].DataField = "RetailTOTAL107";
                Form.grid.Columns["XSHHRKJE"].DataField = "RetailTOTAL108";
                Form.grid.Columns["CBTZRKJE"].DataField = "RetailTOTAL109";
                Form.grid.Columns["LSTHJE"].DataField = "RetailTOTAL112";
                Form.grid.Columns["ZYDPHRKJE"].DataField = "RetailTOTAL113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "RetailTOTAL115";
                Form.grid.Columns["CETZRKJE"].DataField = "RetailTOTAL116";
                Form.grid.Columns["QTRKJE"].DataField = "RetailTOTAL121";
                Form.grid.Columns["RKHJJE"].DataField = "RetailTOTALRKHJ";
                Form.grid.Columns["XSJE"].DataField = "RetailTOTAL201";
                Form.grid.Columns["JHTHJE"].DataField = "RetailTOTAL202";
                Form.grid.Columns["SCCKJE"].DataField = "RetailTOTAL203";
                Form.grid.Columns["ZSJE"].DataField = "RetailTOTAL204";
                Form.grid.Columns["TJDBCKJE"].DataField = "RetailTOTAL205";
                Form.grid.Columns["BSJE"].DataField = "RetailTOTAL206";
                Form.grid.Columns["ZYDTHCKJE"].DataField = "RetailTOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "RetailTOTAL207";
                Form.grid.Columns["XSHHCKJE"].DataField = "RetailTOTAL208";
                Form.grid.Columns["CBTZCKJE"].DataField = "RetailTOTAL209";
                Form.grid.Columns["LSJE"].DataField = "RetailTOTAL212";
                Form.grid.Columns["ZYDPHCKJE"].DataField = "RetailTOTAL213";
                Form.grid.Columns["JMDPHJE"].DataField = "RetailTOTAL215";
                Form.grid.Columns["CETZCKJE"].DataField = "RetailTOTAL216";
                Form.grid.Columns["QTCKJE"].DataField = "RetailTOTAL221";
                Form.grid.Columns["CKHJJE"].DataField = "RetailTOTALCKHJ";
                //CBJJ中文名称为成本均价，这里切换成零售均价
                Form.grid.Columns["CBJJ"].Caption = "零售均价";
                Form.grid.Columns["CBJJ"].DataField = "RetailCBJJ";
                // The closing-amount column uses a "new" prefix in both modes: newRetailTOTAL401
                // here and newTOTAL401 in the cost branch.
                Form.grid.Columns["BQJE"].DataField = "newRetailTOTAL401";
            } else {
                Form.grid.Columns["SQJE"].DataField = "TOTAL301";
                Form.grid.Columns["JHJE"].DataField = "TOTAL101";
                Form.grid.Columns["XSTHJE"].DataField = "TOTAL102";
                Form.grid.Columns["SCRKJE"].DataField = "TOTAL103";
                Form.grid.Columns["BYJE"].DataField = "TOTAL104";
                Form.grid.Columns["HZJE"].DataField = "TOTAL105";
                Form.grid.Columns["TJDBRKJE"].DataField = "TOTAL106";
                Form.grid.Columns["ZYDTHRKJE"].DataField = "TOTAL118";
                Form.grid.Columns["BJDBRKJE"].DataField = "TOTAL107";
                Form.grid.Columns["XSHHRKJE"].DataField = "TOTAL108";
                Form.grid.Columns["CBTZRKJE"].DataField = "TOTAL109";
                Form.grid.Columns["LSTHJE"].DataField = "TOTAL112";
                Form.grid.Columns["ZYDPHRKJE"].DataField = "TOTAL113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "TOTAL115";
                Form.grid.Columns["CETZRKJE"].DataField = "TOTAL116";
                Form.grid.Columns["QTRKJE"].DataField = "TOTAL121";
                Form.grid.Columns["RKHJJE"].DataField = "TOTALRKHJ";
                Form.grid.Columns["XSJE"].DataField = "TOTAL201";
                Form.grid.Columns["JHTHJE"].DataField = "TOTAL202";
                Form.grid.Columns["SCCKJE"].DataField = "TOTAL203";
                Form.grid.Columns["ZSJE"].DataField = "TOTAL204";
                Form.grid.Columns["TJDBCKJE"].DataField = "TOTAL205";
                Form.grid.Columns["BSJE"].DataField = "TOTAL206";
                Form.grid.Columns["ZYDTHCKJE"].DataField = "TOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "TOTAL207";
                Form.grid.Columns["XSHHCKJE"].DataField = "TOTAL208";
                Form.grid.Columns["CBTZCKJE"].DataField = "TOTAL209";
                Form.grid.Columns["LSJE"].DataField = "TOTAL212";
                Form.grid.Columns["ZYDPHCKJE"].DataField = "TOTAL213";
                Form.grid.Columns["JMDPHJE"].DataField = "TOTAL215";
                Form.grid.Columns["CETZCKJE"].DataField = "TOTAL216";
                Form.grid.Columns["QTCKJE"].DataField = "TOTAL221";
                Form.grid.Columns["CKHJJE"].DataField = "TOTALCKHJ";
                //CBJJ中文名称为零售均价，这里切换成成本均价
                Form.grid.Columns["CBJJ"].Caption = "成本均价";
                Form.grid.Columns["CBJJ"].DataField = "CBJJ";
                Form.grid.Columns["BQJE"].DataField = "newTOTAL401";
            }
        }

        /// <summary>
        /// Shows a waiting indicator on this form and disables it for the duration of the call.
        /// Both settings are made before the request is sent.
        /// </summary>
        internal void TruncateData(object sender,EventArgs e) {
            Service.ShowWaiting(Form, "正在清空缓存");
            Service.AutoDisableOwningForm = true;
            // The callback receives a boolean result. Only false produces a message; success is
            // silent, and the grid is not refreshed here.
            Service.TruncateData(result => {
                if(!result)
                    MessageBox.Show("清空缓存出现异常，请重新执行清空，如多次未能清空，请联系管理员");
            });
        }
        #endregion
 
        /// <summary>
        /// Used when a form instance already exists and is handed to the action.
        /// </summary>
        public AllPowerChangeStatListAction(AllPowerChangeStatListForm form)
            : base(form) { }
        /// <summary>
        /// Parameterless form used when the action is created without a form, for example by
        /// another page.
        /// </summary>
        public AllPowerChangeStatListAction() { }
        /// <summary>
        /// Builds the form by loading the Gaml layout from the relative path
        /// Stock/AllPowerChangeStatList.gaml.
        /// </summary>
        protected override AllPowerChangeStatListForm CreateForm() {
            return GamlReader.LoadForm<AllPowerChangeStatListForm>("Stock/AllPowerChangeStatList.gaml");
        }
    }
}
