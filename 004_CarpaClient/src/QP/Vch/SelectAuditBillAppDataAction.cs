/*
 * Lets the user search bills by date, partner, warehouse, bill type and audit state, and returns
 * the chosen bill to the caller. Page parameters decide which controls show. closebilltype hides
 * the bill-type dropdown and switches bill type and bill state to values passed in. A billname of
 * 待结算单 hides the bill view button and makes the brand field editable. doQuery refreshes the grid
 * and records the audit state in IfAudit. doConfirm copies the selected row into ReturnData with
 * the bill type and that audit state, then closes with OK.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Vch.Proxy;
using Carpa.Collections;

namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 选择对账单据
    /// </summary>
    public class SelectAuditBillAppDataAction : PageAction<SelectAuditBillAppDataForm, SelectAuditBillAppDataServiceProxy>
    {
       #region //防止报表单据查看错误 重新设置方式number  0=不查询商品,1=要查询商品
        /// <summary>
        /// Holds the audit state of the last query; it stays 2 until doQuery runs, and doConfirm
        /// passes it back as ifaudit.
        /// </summary>
        int IfAudit = 2;// 2 为不查询
       #endregion
        #region 属性
        private IHashObject _returnData;

        /// <summary>
        /// Filled only by doConfirm, just before the form closes with OK.
        /// </summary>
        public IHashObject ReturnData
        {
            get { return _returnData; }
            set { _returnData = value; }
        }
        #endregion
        public override void Initialize()
        {
            base.Initialize();

            this.Form.DropDownBilType.IsVisible = VisibleBillType();
            this.Form.showBill.IsVisible = ShowBillVisible();
            // The brand field is read-only exactly when the bill view button is shown.
            this.Form.stype.IsReadOnly = ShowBillVisible();
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        private bool ShowBillVisible()
        {
            // True unless billname is present and equals 待结算单.
            return ( !PageParams.ContainsKey("billname") || !PageParams.GetValue<string>("billname").Equals("待结算单") );
        }
        private bool VisibleBillType()
        {
            // True when closebilltype is absent or true; false means the bill type and state come
            // from page parameters.
            return (!PageParams.ContainsKey("closebilltype") ||
                PageParams.GetValue<bool>("closebilltype"));
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false , true );
            IHashObject q = new HashObject();
            q["strStartDate"] = base.Form.startDate.Value;
            q["strEndDate"] = base.Form.endDate.Value;
            // Both dates are required; CheckError stops the query when either control is empty.
            if (q["strStartDate"] == null) UIUtils.CheckError(true, "请输入开始时间！");
            if (q["strEndDate"] == null) UIUtils.CheckError(true, "请输入结束时间！");
            q["strBillType"] =
                base.Form.hdnBillType.Value;
            q["strBTypeID"] = data.ContainsKey("btypeid") && data["btypeid"] != null ? data["btypeid"] : "";
            q["strKTypeID"] = data.ContainsKey("ktypeid") && data["ktypeid"] != null ? data["ktypeid"] : "";
            q["strKTypeID1"] = data.ContainsKey("ktypeid1") && data["ktypeid1"] != null ? data["ktypeid1"] : "";
            // Replaces the hidden-field value set above. With the dropdown hidden the billType
            // page parameter is sent; otherwise the chosen chvbilltype is sent.
            q["strBillType"] = !VisibleBillType() ? 
                PageParams["billType"] :
                data["chvbilltype"];
            q["strETypeID"] = data["etypeid"];
            q["strBillCode"] = data["billcode"];
            q["strBillStyle"] = 
                base.Form.hdnBillStyle.Value;
            q["billstate"] = billstate(data);
            q["stypeid"] = data.GetValue<string>("stypeid");//参数设置中启用商品品牌 
            q["ratypeid"] = data.GetValue<string>("ratypeid");
            q["ifAudit"] = base.Form.auditState.Value;
            base.Form.grid.Pager.Refresh(q);

            #region 防止报表单据查看错误 重新设置方式number  0=不查询商品,1=要查询商品
            // Saved after the refresh so that doConfirm returns the audit state of this query.
            IfAudit = Convert.ToInt32(base.Form.auditState.Value);
            #endregion
        }

        private int billstate(IHashObject bill)
        {
            // With the dropdown hidden the state comes from page parameters; otherwise bill type
            // "195" gives 4 and any other type gives -1.
            if (!VisibleBillType())
                return PageParams.GetValue<int>("billstate");
            else
                return bill.GetValue<string>("chvbilltype").Equals("195") ? 4 : -1;
        }

        /// <summary>
        ///绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject bill = base.Form.grid.GetRowData(e.RowIndex);
            if (bill.GetValue<int>("redword") == 2)
                e.TextColor = "red";//处理信息单据用红色字体显示
            if (bill.GetValue<int>("redword") == 1)
                e.TextColor = "blue";//冲抵单据用蓝色字体显示
        }

        /// <summary>
        /// 设置没有权限的的替代文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetReplaceText(object sender, EventArgs e)
        {
             // Users whose IfCostPrice value is true keep the real amounts.
             if (Convert.ToBoolean(base.Form.IfCostPrice.Value) ) return ;
             int billType;
             string billname = ((object)base.Form.hdnBillType.Value).ToString();
             // Masks totals only when hdnBillType parses to one of the listed numbers. "34" masks
             // totalinmoney and totalmoney in every row, while "35" or a non-numeric value leaves
             // the data unchanged.
             if (int.TryParse(billname, out billType) &&
                 (billType == 6 || billType == 34 || billType == 57 || billType == 144 || billType == 145 ||
                 billType == 146 || billType == 147 || billType == 155 || billType == 157 || billType == 21 ||
                 billType == 161))
             {
                 foreach (IHashObject hash in base.Form.grid.DataSource)
                 {
                     hash["totalinmoney"] = "****";
                     hash["totalmoney"] = "****";
                 }
             }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject jRow = base.Form.grid.SelectedRowData;
            UIUtils.CheckError(jRow == null, "请选择单据!");
            // The bill id moves from billnumberid to QuickRepairBillID, and the row object from
            // SelectedRowData itself becomes ReturnData.
            jRow["QuickRepairBillID"] = jRow["billnumberid"];
            ReturnData = jRow;
            this.ReturnData.Remove("billnumberid");
            #region 防止报表单据查看错误 重新设置方式number  0=不查询商品,1=要查询商品
            // The bill type is read from the hidden field at confirm time, not taken from the
            // query that filled the grid.
            this.ReturnData["billtype"] = base.Form.GetControl<HiddenField>("hdnBillType").Value.ToString();
            this.ReturnData["ifaudit"] = IfAudit;
            #endregion
            base.Form.DoOk();
        }

        /// <summary>
        /// 查看联查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBillBanlance(base.Form.grid);
        }

          /// <summary>
        ///窗口加载后触发仓库的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoaded(object sender, EventArgs e)
        {
            // ServerContext must supply stypeid and sfullname, since ToString is called on both.
            this.Form.stype.Value = this.ServerContext["stypeid"].ToString();
            this.Form.stype.Text = this.ServerContext["sfullname"].ToString();
        }


        public SelectAuditBillAppDataAction(SelectAuditBillAppDataForm form)
            : base(form)
        {
        }
        public SelectAuditBillAppDataAction()
        {
        }
        protected override SelectAuditBillAppDataForm CreateForm()
        {
            return GamlReader.LoadForm<SelectAuditBillAppDataForm>("QP/Vch/SelectAuditBillAppData.gaml");
        }
    }
}
