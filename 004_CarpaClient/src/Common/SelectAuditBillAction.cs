/*
 * Drives a form for picking bills to audit. Initialize moves, hides and shows controls and grid
 * columns according to the bill type in hdnBillType and the page parameters. doLoaded fills the
 * branch and import-type selectors from ServerContext and PageParams. doQuery turns the form's
 * values into a condition table and refreshes the grid pager with it. doSetReplaceText masks money
 * values when cost prices may not be shown, and doConfirm opens the chosen bills and reloads the
 * grid when that view closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using System.Collections;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    public class SelectAuditBillAction : PageAction<SelectAuditBillForm, SelectAuditBillServiceProxy>
    {
        #region 属性

        private IHashObject hxc;
        /// <summary>
        /// 返回的数据
        /// </summary>
        public IHashObject ReturnData 
        {
            get { return hxc; }
            set { hxc = value; }
        }

        #endregion
       
        #region 事件

        /// <summary>
        /// Runs base initialization first, then a chain of independent bill-type checks, so several
        /// can apply to one type; for example 404 passes both the 404/405 layout block and the
        /// later bfullname block.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.stype.IsVisible = SysData.IfSType;
            // A missing cidnotexist defaults to "0", so the currency selector stays visible; only
            // "1" hides it, and only then is the read-only branch skipped.
            if (this.PageParams.GetValue<string>("cidnotexist", "0") == "1")
                this.Form.Currency.IsVisible = false;
            else if (this.PageParams.GetValue<string>("cidisreadonly") == "1")
            {
                // Contains is a substring test on "404,405", so besides 404 and 405 a type string
                // such as "40" or "5" also leaves the currency editable.
                if (!"404,405".Contains(Form.hdnBillType.Value.ToString())) 
                {
                    this.Form.Currency.IsReadOnly = true;
                }
            }
            // Currency value and text come from cid and fullname whichever branch ran, even when
            // the selector was hidden.
            this.Form.Currency.Value = this.PageParams.GetValue<string>("cid");
            this.Form.Currency.Text = this.PageParams.GetValue<string>("fullname");
            //子站点过滤
            if (Form.hdnBillType.Value.ToString().Equals("310"))//子站采购需求
            {
                // Both branch selectors get the SubsiteRequirements bill type;
                // InitSubsiteSelectorParam adds the check limit only to the one named stype.
                XWSelectorEdit[] selectors = new XWSelectorEdit[] { Form.stype,Form.stype2};
                InitSubsiteSelectorParam(selectors, BillType.SubsiteRequirements);
            }

            // The ?? new Column() fallback lets a grid without totalmoney pass this step: the flag
            // is set on a throwaway column.
            if (Form.hdnBillType.Value.ToString().Equals("71") || Form.hdnBillType.Value.ToString().Equals("72") || Form.hdnBillType.Value.ToString().Equals("87") || Form.hdnBillType.Value.ToString().Equals("88"))
            {
                (Form.grid.FindColumn("totalmoney") ?? new Column()).IsVisible = false;
            }

            // kind is a scratch holder reused for each control moved between panels below.
            object kind;
            if (Form.hdnBillType.Value.ToString().Equals("312"))
            {
                // For 312 the red-word filter is hidden, and currency is removed from cidPanel
                // before being added to stypePanel, so it sits in one panel.
                Form.NoRedword.IsVisible = false;
                kind = Form.Currency;
                Form.cidPanel.Items.Remove(Form.Currency);
                Form.stypePanel.Items.Add(kind);
            }
            if (Form.hdnBillType.Value.ToString().Equals("203"))
            {
                Form.NoRedword.IsVisible = false;
            }

            // For 400 to 403 the unit selector moves to stypePanel, the employee selector is taken
            // out of kdePanel and bbPanel (whichever holds it) and put in cidPanel, and the bill
            // code moves to kdePanel.
            if (Form.hdnBillType.Value.ToString().Equals("400") || Form.hdnBillType.Value.ToString().Equals("401") || Form.hdnBillType.Value.ToString().Equals("402") || Form.hdnBillType.Value.ToString().Equals("403"))
            {
                kind = Form.BSelector;
                Form.cidPanel.Items.Remove(Form.BSelector);
                Form.stypePanel.Items.Add(kind);

                kind = Form.EtypeSelector;
                Form.kdePanel.Items.Remove(Form.EtypeSelector);
                Form.bbPanel.Items.Remove(Form.EtypeSelector);
                Form.cidPanel.Items.Add(kind);

                kind = Form.billcode;
                Form.bbPanel.Items.Remove(kind);
                Form.kdePanel.Items.Add(kind);

                // These FindColumn results are used without a null check, so the grid must define
                // both invoice columns when these bill types are shown.
                Form.grid.FindColumn("invoicemoneyex").IsVisible = true;
                Form.grid.FindColumn("uninvoiceMoneyex").IsVisible = true;
            }
            else if (Form.hdnBillType.Value.ToString() == "404" || Form.hdnBillType.Value.ToString() == "405")
            {
                kind = Form.Currency;
                Form.cidPanel.Items.Remove(Form.Currency);
                Form.stypePanel.Items.Add(kind);

                // Insert at index 0 puts the Denominated selector ahead of the other cidPanel
                // controls.
                kind = Form.Denominated;
                Form.bbPanel.Items.Remove(Form.Denominated);
                Form.cidPanel.Items.Insert(0, kind);

                Form.grid.FindColumn("ktypeid").IsVisible = false;
            }
            if (Form.hdnBillType.Value.ToString() == "404" || Form.hdnBillType.Value.ToString() == "405")
            {
                Form.grid.FindColumn("bfullname").IsVisible = true;
            }

            // For 450 the employee selector moves to stypePanel, the code, invoice and red-word
            // filters are hidden, and the Denominated and ChargeOffType filters are shown.
            if (Form.hdnBillType.Value.ToString().Equals("450"))
            {
                kind = Form.EtypeSelector;
                Form.kdePanel.Items.Remove(Form.EtypeSelector);
                Form.bbPanel.Items.Remove(Form.EtypeSelector);
                Form.stypePanel.Items.Add(kind);
                Form.kdePanel.IsVisible = false;
                Form.billcode.IsVisible = false;
                Form.FaPiaoCode.IsVisible = false;
                Form.RedwordPanel.IsVisible = false;
                Form.Denominated.IsVisible = true;
                Form.ChargeOffType.IsVisible = true;
            }
            // Seeds efullname into the form's data controller from the page parameter.
            this.Form.DataController.SetValue("efullname", this.PageParams.GetValue<string>("efullname"));
            // ImportType is found by name and its selector must be a BilltypeSelectorInit;
            // Convert.ToInt32 needs a numeric bill type here.
            XWSelectorEdit selector = (XWSelectorEdit)((FrameworkElement)Form).FindName("ImportType");
            ((BilltypeSelectorInit)selector.Selector).bill = Convert.ToInt32(Form.hdnBillType.Value);

            if (Form.hdnBillType.Value.ToString() == "418" || Form.hdnBillType.Value.ToString() == "419" || Form.hdnBillType.Value.ToString() == "420")
            {
                Form.grid.FindColumn("totalmoney").IsVisible = false;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="selectors"></param>
        /// <param name="billtype"></param>
        private void InitSubsiteSelectorParam(XWSelectorEdit[] selectors, BillType billtype)
        {
            // Null entries are skipped. The name test lowercases first, so "stype" or "SType" gets
            // CheckLimit 1 but "stype2" does not.
            foreach (XWSelectorEdit sel in selectors)
            {
                if (sel != null)
                {
                    (sel.Selector as BaseTypeSelector).BillType = Convert.ToInt32(billtype);
                    if (sel.Name.ToLower().Equals("stype"))
                    {
                        (sel.Selector as BaseTypeSelector).CheckLimit = 1;
                    }
                }
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            #region 组装查询条件 
            // SaveData gives the form's current values, which some conditions below prefer over
            // reading controls directly.
            IHashObject searchHx = Form.SaveData();
            IHashObject hx = new HashObject();
            hx["strStartDate"] = this.Form.startDate.Value;
            hx["strEndDate"] = this.Form.endDate.Value;
            // Missing dates are reported through UIUtils.CheckError with a message for each date.
            if (hx["strStartDate"] == null)
                UIUtils.CheckError(true, "请输入开始时间！");
            if (hx["strEndDate"] == null)
                UIUtils.CheckError(true, "请输入结束时间！");
            hx["strBillType"] = Form.hdnBillType.Value;

            // A non-empty btypeid from the form data wins; an empty string or a missing key falls
            // back to BSelector's value.
            hx["strBTypeID"] = ((searchHx.ContainsKey("btypeid") && !string.IsNullOrEmpty(searchHx.GetValue<string>("btypeid", string.Empty))) ? searchHx["btypeid"] : Form.BSelector.Value);
            // Null or absent warehouse ids are sent as "", so these keys always carry a value.
            hx["strKTypeID"] = (searchHx.ContainsKey("ktypeid") && searchHx["ktypeid"] != null)? searchHx["ktypeid"]: "";
            hx["strKTypeID1"] = (searchHx.ContainsKey("ktypeid1") && searchHx["ktypeid1"] != null) ? searchHx["ktypeid1"] : "";

            hx["strETypeID"] = searchHx["etypeid"];
            hx["strBillCode"] = searchHx.GetValue<string>("billcode");
            hx["strBillStyle"] = Form.hdnBillStyle.Value;
            hx["strStypeID"] = Form.stype.Value;
            // strStypeID2 defaults to "" and only bill type 310 sends the second branch selector.
            hx["strStypeID2"] 
                = "";
            //子站请求参数
            if (Form.hdnBillType.Value.ToString().Equals("310"))
            {
                hx["strStypeID2"] = Form.stype2.Value;
            }
            // Another substring test: "12", "40" or "2" also match this list. The btypeid set here
            // is separate from strBTypeID above.
            if ("312,400,401,402,403,404,405".Contains(Form.hdnBillType.Value.ToString()))
            {
                hx["dtypeid"] = Form.Department.Value;
                hx["btypeid"] = Form.Denominated.Value;
            }
            // The invoice code is sent only while its control is visible; type 450 hides it, so it
            // is left out there.
            if (Form.FaPiaoCode.IsVisible)
            {
                hx["fapiaocode"] = Form.FaPiaoCode.Value;
            }
            hx["strCurrencyID"] = Form.Currency.Value;

            hx["noredword"] = Form.NoRedword.Value;
            hx["chargeofftype"] = Form.ChargeOffType.Value;
            hx["frombilltype"] = searchHx.ContainsKey("frombilltype") ? searchHx["frombilltype"] : "";
            // The form key is read as Checke but sent under the key checke.
            hx["checke"] = searchHx.ContainsKey("Checke") ? searchHx["Checke"] : "";

            // Passing hx makes the pager reload the grid with these conditions.
            this.Form.grid.Pager.Refresh(hx);
            #endregion
        }

        /// <summary>
        /// 背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // redword 2 paints the row red and 1 paints it blue; any other value keeps the default
            // colour.
            IHashObject hx = (IHashObject)this.Form.grid.GetRowData(e.RowIndex);
            if (hx.GetValue<int>("redword") == 2)
                e.TextColor = "red";
            if (hx.GetValue<int>("redword") == 1)
                e.TextColor = "blue";
        }

        /// <summary>
        /// isCoastPrice参数=false 则设置成成本价的控件 替换成 ****
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetReplaceText(object sender,EventArgs e)
        {
            // A true IfCostPrice skips all masking; Convert.ToBoolean turns a null value into
            // false, so null still masks.
            if (Convert.ToBoolean(this.Form.IfCostPrice.Value)) return;
            int testout=0;
            // A non-numeric bill type masks nothing.
            if(int.TryParse(this.Form.hdnBillType.Value.ToString(),out testout))
            {
                //需要判断成本价的单据类型 单据值 9,14,17,6,34,57,144,145,146,147,155,157,21,161,188,201,202
                if (!AppUtilsClient.ListContains("9,14,17,6,34,57,144,145,146,147,155,157,21,161,188,201,202", testout.ToString()))
                {
                    IList hxlist = this.Form.grid.SaveData();
                    if (hxlist != null && hxlist.Count > 0)
                    {
                        foreach (IHashObject hx in hxlist)
                        {
                            if (hx.GetValue<bool>("costsale", false) && !Limit.LIMIT_CHECKCOSTPRICE)
                            {
                                if (this.Form.grid.FindColumn("totalinmoney") != null)
                                {
                                    hx["totalinmoney"] = "****";
                                }
                                if (this.Form.grid.FindColumn("totalmoney") != null)
                                {
                                    hx["totalmoney"] = "****";
                                }
                                if (this.Form.grid.FindColumn("sftotalinmoney") != null)
                                {
                                    hx["sftotalinmoney"] = "****";
                                }
                                if (this.Form.grid.FindColumn("invoicemoneyex") != null)
                                {
                                    hx["invoicemoneyex"] = "****";
                                }
                                if (this.Form.grid.FindColumn("uninvoiceMoneyex") != null)
                                {
                                    hx["uninvoicemoneyex"] = "****";
                                }
                                if (this.Form.grid.FindColumn("completetotal") != null)
                                {
                                    hx["completetotal"] = "****";
                                }
                                if (this.Form.grid.FindColumn("uncompletetotal") != null)
                                {
                                    hx["uncompletetotal"] = "****";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For listed types the whole column shows "****" through ReplaceText, for
                    // every row, whatever its costsale flag or the limit.
                    if (this.Form.grid.FindColumn("totalinmoney") != null)
                        this.Form.grid.Columns["totalinmoney"].ReplaceText = "****";
                    if (this.Form.grid.FindColumn("totalmoney") != null)
                        this.Form.grid.Columns["totalmoney"].ReplaceText = "****";
                    if (this.Form.grid.FindColumn("sftotalinmoney") != null)
                        this.Form.grid.Columns["sftotalinmoney"].ReplaceText = "****";

                }
            }
            
        }

        /// <summary>
        /// 单据确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // The bill type must be numeric; the traveler shows the grid's bills in audit mode,
            // and form_Closed is subscribed so the grid reloads when that bill form closes.
            int billType = Convert.ToInt32(Form.hdnBillType.Value);
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            traveler.ShowBill(Form.grid, billType);
            traveler.AfterShowBillFormClosed += new ShowBillTraveler.AfterShowBillFormClosedHandler(form_Closed);
        }

        private void form_Closed(object sender, EventArgs e)
        {
            // Refreshes the pager without a new condition table.
            this.Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// 中文标识
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onLoading(object sender, EventArgs e)
        {
            // For business-trip bills the unit selector label and the btypeid column caption
            // become "保险公司" (insurance company).
            BillType type = PageParams.GetValue<BillType>("billType");
            if (type == BillType.BusinessTrip)
            {
                string zwbs = "保险公司";
                Form.BSelector.Label = zwbs + "：";
                (Form.grid.Columns["btypeid"] as XWBaseInfoColumn).DisplayCaptions = zwbs;
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            // ToString is called on sfullname and sfullname2, so ServerContext must hold both
            // names.
            Form.stype.Value = ServerContext["stypeid"];
            Form.stype.Text = ServerContext["sfullname"].ToString();
            Form.stype2.Value = ServerContext["stypeid2"];
            Form.stype2.Text = ServerContext["sfullname2"].ToString();
            // frombilltype and frombillname default to "", which leaves the import type empty when
            // no source bill is given.
            Form.ImportType.Value = PageParams.GetValue<string>("frombilltype", "");
            Form.ImportType.Text = PageParams.GetValue<string>("frombillname", "");
        }

        #endregion

        #region 构造函数

        public SelectAuditBillAction(SelectAuditBillForm form) : base(form)
        { 
        }

        public SelectAuditBillAction()
        { 
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// Control names used above (stype, cidPanel, ImportType and others) must match the ones in
        /// this GAML layout.
        /// </summary>
        protected override SelectAuditBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectAuditBillForm>("Common/SelectAuditBill.gaml");
        }
        #endregion
    }
}
