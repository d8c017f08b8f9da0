/*
 * Drives a sales ranking report page. It sets up the report grid's columns and the query panel,
 * and before each refresh it turns the chosen ranking method, row fields and indicator fields into
 * visible, masked or hidden columns. It also offers drill buttons for the selected row. Query
 * controls live on the form's first child form and are reached through CommonQueryControl. Change
 * handlers for ranking method, branch and row-field grid keep each other's lists and selections
 * consistent. Shared state is limited to SalepriceIsNull, the flags isPtypeChecked and
 * isPtypecategoryChecked, and the retail indicator items held in listDataSource while ranking by
 * anything other than ptypeid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Grid, Form, TabControl, Service, ServerContext, PrevQueryParams, preBtn, nextBtn and
    /// RptGridColInitVisibleStateRegister are not declared in this class. They are inherited
    /// members that every handler here relies on.
    /// </summary>
    public class SaleTopAction : ReportTemplateAction
    {
        /// <summary>
        /// Set to true in QueryItemExtHandler when Service.GetPrice_RSB returns a null or empty
        /// price list. From then on SetRptGridBeforeRefresh masks dhref columns with *** and
        /// InitChartYSelectorItems leaves dhreftotal out of the chart indicators.
        /// </summary>
        private Boolean SalepriceIsNull = false;
        /// <summary>
        /// Written by SetRptGridBeforeRefresh after its column pass. It refers to the same
        /// parameter object the refresh received, including the parid value written into it there.
        /// </summary>
        public Carpa.Collections.HashObject _queryParams = null;

        /// <summary>
        /// The column registrations are made before base.Initialize() and the action-bar buttons
        /// are built after it. Every drill button starts hidden, and SetRptGridBeforeRefresh
        /// decides which group appears once a query has run.
        /// </summary>
        public override void Initialize()
        {
            // Grid_Loaded narrows the visible base-info list to the product column.
            // Grid_BeforeDataBind recomputes cell merging on every bind.
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.AllowBaseInfoFilter = false;
            // Every base-info, assist, color and size column is registered as initially hidden.
            // SetRptGridBeforeRefresh later flips the ones named in the query to visible through
            // ChangeRptGridColumnVisibleState.
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            RptGridColInitVisibleStateRegister.Add("btypeid1", false);
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
            RptGridColInitVisibleStateRegister.Add("ktypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            base.Initialize();
            // The action bar is shown but the inherited preBtn and nextBtn stay hidden. Layer
            // navigation uses the btnPrev/btnNext pair created below.
            Form.ActionBtnList.IsVisible = true;
            preBtn.IsVisible = false;
            nextBtn.IsVisible = false;
            // These are starting values only. SetRptGridBeforeRefresh overwrites TypeIdField with
            // the ranking method on every refresh.
            Grid.ParentIdParam = "parid";
            Grid.TypeIdField = "ptypeid";
            // Created hidden and disabled. checkBox1_Change finds them again by these exact names
            // and toggles their visibility with the ranking method.
            Galbenia.Windows.Controls.XWPrevLayerButton btnPrev = new Galbenia.Windows.Controls.XWPrevLayerButton { Name = "btnPrev" };
            Galbenia.Windows.Controls.XWNextLayerButton btnNext = new Galbenia.Windows.Controls.XWNextLayerButton { Name = "btnNext" };
            btnPrev.IsVisible = false;
            btnNext.IsVisible = false;
            btnPrev.IsEnabled = false;
            btnNext.IsEnabled = false;
            Form.ActionBtnList.Items.Add(btnPrev);
            Form.ActionBtnList.Items.Add(btnNext);
            // The names passed here are the keys that SetBtnVisiblePtype and the other
            // SetBtnVisible helpers look up with FindControl, so a rename has to be made in both
            // places.
            AddButton("p_btnDetail", "明细", new EventHandler(p_btnDetail_Click));
            AddButton("p_btnLine", "排行列表", new EventHandler(p_btnLine_Click));
            AddButton("p_btnMonth", "每月比较", new EventHandler(p_btnMonth_Click));
            AddButton("p_btnMx", "明细账本", new EventHandler(p_btnMx_Click));
            AddButton("p_btnQtyMx", "数量明细", new EventHandler(p_btnQtyMx_Click));
            // The b_, k_, e_ and b1_ buttons share one caption and differ only in their click
            // handler. After a refresh at most one drill group is visible, chosen by the ranking
            // method.
            AddButton("b_btnMx", "排行列表", new EventHandler(b_btnLine_Click));
            AddButton("k_btnMx", "排行列表", new EventHandler(k_btnLine_Click));
            AddButton("e_btnMx", "排行列表", new EventHandler(e_btnLine_Click));
            AddButton("b1_btnMx", "排行列表", new EventHandler(b1_btnLine_Click));
            TabControl.Selected += new EventHandler(TabControl_Selected1);
        }

        private void TabControl_Selected1(object sender, EventArgs e)
        {
            // The whole action bar, drill and layer buttons included, is visible only while the
            // tab at index 0 is selected.
            Form.ActionBtnList.IsVisible = TabControl.SelectedTabIndex == 0;
        }

        /// <summary>
        /// 清空查询条件
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Resets the row-field grid by re-checking the ptypecategory row. It then sets the two
            // flags used by SaleTopAction_Change to match: product unchecked, category checked. As
            // a result, unchecking ptypecategory afterwards is refused until ptypeid is checked
            // again.
            Galbenia.Windows.Controls.DataGrid dlistfield = CommonQueryControl("dlistfield") as Galbenia.Windows.Controls.DataGrid;
            dlistfield.IsEnabled = true;
            IList dataSource = dlistfield.DataSource;
            foreach (Carpa.Collections.IHashObject row in dataSource)
            {
                if (row.GetValue<string>("value", "").Equals("ptypecategory"))
                {
                    row["checked"] = true;
                    isPtypeChecked = false;
                    isPtypecategoryChecked = true;
                    // Stops at the first row with value ptypecategory. Other rows keep whatever
                    // checked state they had.
                    break;
                }
            }
            dlistfield.DataSource = dataSource;
            // Rerunning the ranking-method and branch handlers by hand reapplies their cascades to
            // the current control values. These cascades cover the held-back retail indicator
            // items, the layer buttons, the selector tags and the opid items.
            checkBox1_Change(CommonQueryControl("querymethod"));
            TCBranch_Change(CommonQueryControl("ctypeid"));
            Galbenia.Windows.Controls.CheckBoxList ddistdetailfield = CommonQueryControl("ddistdetailfield") as Galbenia.Windows.Controls.CheckBoxList;
            // Both checkbox lists end with nothing selected. The fourteen default indicators from
            // QueryItemExtHandler are not restored here.
            ddistdetailfield.Value = new string[0];
            Galbenia.Windows.Controls.CheckBoxList opid = CommonQueryControl("opid") as Galbenia.Windows.Controls.CheckBoxList;
            opid.Value = new string[0];
        }

        /// <summary>
        /// Every button is appended to the action bar hidden. A null handler leaves the button with
        /// no click action.
        /// </summary>
        private void AddButton(string buttonName, string buttonText, EventHandler Event)
        {
            Galbenia.Windows.Controls.Button button = new Galbenia.Windows.Controls.Button();
            button.Name = buttonName;
            button.Text = buttonText;
            if (Event != null)
                button.Click += Event;
            button.IsVisible = false;
            Form.ActionBtnList.Items.Add(button);
        }

        /// <summary>
        /// SetRptGridBeforeRefresh calls this with false before showing a single group. On that
        /// path the product group's secondary buttons are also disabled.
        /// </summary>
        private void SetBtnVisible(bool isVisible)
        {
            SetBtnVisibleBtype(isVisible);
            SetBtnVisibleBtype1(isVisible);
            SetBtnVisibleEtype(isVisible);
            SetBtnVisibleKtype(isVisible);
            SetBtnVisiblePtype(isVisible, false);
        }

        /// <summary>
        /// isVisible applies to all five product buttons, but isEnabled applies only to four of
        /// them; p_btnDetail's enabled state is never changed here. SetRptGridBeforeRefresh passes
        /// isEnabled true only when ptypeid is one of the dlistfield row fields.
        /// </summary>
        private void SetBtnVisiblePtype(bool isVisible, bool isEnabled)
        {
            (Form.FindControl("p_btnDetail") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
            (Form.FindControl("p_btnLine") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
            (Form.FindControl("p_btnMonth") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
            (Form.FindControl("p_btnMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
            (Form.FindControl("p_btnQtyMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
            (Form.FindControl("p_btnQtyMx") as Galbenia.Windows.Controls.Button).IsEnabled = isEnabled;
            (Form.FindControl("p_btnLine") as Galbenia.Windows.Controls.Button).IsEnabled = isEnabled;
            (Form.FindControl("p_btnMonth") as Galbenia.Windows.Controls.Button).IsEnabled = isEnabled;
            (Form.FindControl("p_btnMx") as Galbenia.Windows.Controls.Button).IsEnabled = isEnabled;
        }

        /// <summary>
        /// 商品明细
        /// </summary>
        internal void p_btnDetail_Click(object sender, EventArgs e)
        {
            // Reads the live query controls rather than PrevQueryParams, so the values sent are
            // whatever is on screen now, not necessarily those of the last refresh. The SaveData
            // result itself becomes PageParams, and the keys below are written into that object
            // without the Clone used in p_btnMx_Click.
            Carpa.Collections.IHashObject formData = Form.SaveData();
            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = CommonQueryControl("ctypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            // A branch is mandatory. An empty display text or an empty value both count as no
            // branch, and focus is returned to the branch selector.
            if (ctypeid.Text == "" || ctypeid.Value.ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构！");
                ctypeid.Focus();
                return;
            }
            CarpaClient.SaleSystem.UQryBPEKSaleOrderPDetailAction action = new CarpaClient.SaleSystem.UQryBPEKSaleOrderPDetailAction();
            // Without a selected row the product keys are sent as empty strings instead of
            // stopping. Rows carrying _type are not filtered out here, unlike in the other drills.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            action.PageParams = formData;
            action.PageParams["ptypeid"] = selectedRow == null ? "" : selectedRow.GetValue<string>("ptypeid");
            action.PageParams["pfullname"] = selectedRow == null ? "" : selectedRow.GetValue<string>("ptypeid_pfullname");
            action.PageParams["ctypeid"] = ctypeid.Value.ToString();
            action.PageParams["cfullname"] = ctypeid.Text;
            Galbenia.Windows.Controls.XWSelectorEdit ktypeid = CommonQueryControl("ktypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit etypeid = CommonQueryControl("etypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit btypeid = CommonQueryControl("btypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            // Each selector contributes its id and its display text under paired keys, for example
            // ktypeid with kfullname.
            action.PageParams["ktypeid"] = ktypeid.Value.ToString();
            action.PageParams["kfullname"] = ktypeid.Text;
            action.PageParams["etypeid"] = etypeid.Value.ToString();
            action.PageParams["efullname"] = etypeid.Text;
            action.PageParams["btypeid"] = btypeid.Value.ToString();
            action.PageParams["bfullname"] = btypeid.Text;
            Galbenia.Windows.Controls.DateEdit billdateStart = CommonQueryControl("billdate_s") as Galbenia.Windows.Controls.DateEdit;
            Galbenia.Windows.Controls.DateEdit billdateEnd = CommonQueryControl("billdate_e") as Galbenia.Windows.Controls.DateEdit;
            // DateTime.Parse throws when a date control's value does not parse. Parsed dates are
            // normalized to yyyy-MM-dd before being sent.
            action.PageParams["startdate"] = DateTime.Parse(billdateStart.Value.ToString()).ToString("yyyy-MM-dd");
            action.PageParams["enddate"] = DateTime.Parse(billdateEnd.Value.ToString()).ToString("yyyy-MM-dd");
            action.ExecuteMDI();
        }

        /// <summary>
        /// 商品排行列表
        /// </summary>
        private void p_btnLine_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected row, or when the row has any non-null _type value.
            // The same guard opens every ranking-list drill below.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UQrySaleListPAction action = new CarpaClient.SaleSystem.UQrySaleListPAction();
            // QueryParams rewrites PrevQueryParams in place, reducing each multi-value entry to
            // its first value, and returns that same object.
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            // Single quotes are stripped from the ids, so '000101' becomes 000101. A missing key
            // is sent as an empty string.
            action.PageParams["btypeid"] = queryParams.GetValue<string>("btypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            // The opid categories are expanded to voucher type codes. For example, 1,2 becomes
            // ,11,24,45,12,100, as traced in getVchtype.
            action.PageParams["vchtype"] = getVchtype(queryParams.GetValue<string>("opid", ""));
            DateTime startDate;
            // TryParse keeps a missing or malformed date from throwing. In that case the parameter
            // is sent as an empty string.
            action.PageParams["startdate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_s", ""), out startDate) ? startDate.ToString("yyyy-MM-dd") : "";
            DateTime endDate;
            action.PageParams["enddate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_e", ""), out endDate) ? endDate.ToString("yyyy-MM-dd") : "";
            // ptypeid is the one dimension id not copied from the query; it is named as the id
            // field for LineTwoTraveler instead. The 00000 root matches the parid value
            // SetRptGridBeforeRefresh writes on every refresh.
            new LineTwoTraveler("ptype", "parid", "ptypeid", "00000").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action);
        }

        /// <summary>
        /// 每月比较
        /// </summary>
        private void p_btnMonth_Click(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UGetDrawBarAction action = new CarpaClient.SaleSystem.UGetDrawBarAction();
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            // Only the four filter ids are copied. Unlike the ranking list, no voucher types or
            // dates are sent.
            action.PageParams["btypeid"] = queryParams.GetValue<string>("btypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            // The same ShowLine call as the ranking list, plus the extra "Modaless" argument.
            new LineTwoTraveler("ptype", "parid", "ptypeid", "00000").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action, "Modaless");
        }

        /// <summary>
        /// 明细账本
        /// </summary>
        private void p_btnMx_Click(object sender, EventArgs e)
        {
            // The branch check runs before the row check, so the branch message can appear even
            // when no row is selected.
            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = CommonQueryControl("ctypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            if (ctypeid.Text == "" || ctypeid.Value.ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构！");
                ctypeid.Focus();
                return;
            }
            Galbenia.Windows.Controls.PageAction action = new CarpaClient.SaleSystem.UQryBPEKSaleOrderPforDetailAction();
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            // The _type guard runs only after the branch check has passed.
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            // Starts from a Clone() of the form data, whereas p_btnDetail_Click writes straight
            // into the SaveData result.
            Carpa.Collections.IHashObject pageParams = Form.SaveData().Clone();
            // Only the product id comes from the row. Every other key is read from the live query
            // controls, as in p_btnDetail_Click.
            pageParams["ptypeid"] = selectedRow["ptypeid"].ToString();
            pageParams["ctypeid"] = ctypeid.Value.ToString();
            pageParams["cfullname"] = ctypeid.Text;
            Galbenia.Windows.Controls.XWSelectorEdit ktypeid = CommonQueryControl("ktypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit etypeid = CommonQueryControl("etypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit btypeid = CommonQueryControl("btypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            pageParams["ktypeid"] = ktypeid.Value.ToString();
            pageParams["kfullname"] = ktypeid.Text;
            pageParams["etypeid"] = etypeid.Value.ToString();
            pageParams["efullname"] = etypeid.Text;
            pageParams["btypeid"] = btypeid.Value.ToString();
            pageParams["bfullname"] = btypeid.Text;
            Galbenia.Windows.Controls.DateEdit billdateStart = CommonQueryControl("billdate_s") as Galbenia.Windows.Controls.DateEdit;
            Galbenia.Windows.Controls.DateEdit billdateEnd = CommonQueryControl("billdate_e") as Galbenia.Windows.Controls.DateEdit;
            pageParams["startdate"] = DateTime.Parse(billdateStart.Value.ToString()).ToString("yyyy-MM-dd");
            pageParams["enddate"] = DateTime.Parse(billdateEnd.Value.ToString()).ToString("yyyy-MM-dd");
            action.PageParams = pageParams;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 数量明细
        /// </summary>
        private void p_btnQtyMx_Click(object sender, EventArgs e)
        {
            // Unlike the other product drills, the branch check uses the stored query parameters.
            // A branch chosen on screen but not yet queried therefore does not count.
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            if (queryParams.GetValue<string>("ctypeid", "").Equals(""))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构！");
                return;
            }
            // The unquoted branch id is written back into the shared parameter object, which is
            // PrevQueryParams itself. This happens before the row checks can return.
            queryParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            // Only leaf products can be drilled: ptypeid_psonnum must convert to 0. A row whose
            // psonnum is 3, for example, shows the message and stops.
            if (Convert.ToInt32(selectedRow["ptypeid_psonnum"].ToString()) != 0)
            {
                System.Windows.MessageBox.Show("该记录含有子类，不能查看数量明细！");
                return;
            }
            CarpaClient.SaleSystem.ZalbenixQuantityDetailAction action = new CarpaClient.SaleSystem.ZalbenixQuantityDetailAction();
            action.PageParams["ptypeid"] = selectedRow["ptypeid"].ToString();
            action.PageParams["btypeid"] = queryParams.GetValue<string>("btypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            // No quote stripping here, because the value was already cleaned above.
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "");
            // Uses DateTime.Parse, so an empty or malformed billdate_s or billdate_e throws here.
            // The ranking-list drills instead send an empty date.
            action.PageParams["startdate"] = DateTime.Parse(queryParams.GetValue<string>("billdate_s", "")).ToString("yyyy-MM-dd");
            action.PageParams["enddate"] = DateTime.Parse(queryParams.GetValue<string>("billdate_e", "")).ToString("yyyy-MM-dd");
            // Opens modally, unlike the MDI detail windows and the ShowLine drills.
            action.ExecuteModal();
        }

        /// <summary>
        /// Each single-button helper finds its button by the name given in Initialize.
        /// </summary>
        private void SetBtnVisibleBtype(bool isVisible)
        {
            (Form.FindControl("b_btnMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
        }

        /// <summary>
        /// 客户排行列表
        /// </summary>
        private void b_btnLine_Click(object sender, EventArgs e)
        {
            // The customer drill copies the branch, employee, warehouse and product filters.
            // btypeid is left out of the copied filters; it is the id field handed to
            // LineTwoTraveler.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UQrySaleListBAction action = new CarpaClient.SaleSystem.UQrySaleListBAction();
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            action.PageParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "").Replace("'", "");
            action.PageParams["vchtype"] = getVchtype(queryParams.GetValue<string>("opid", ""));
            DateTime startDate;
            action.PageParams["startdate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_s", ""), out startDate) ? startDate.ToString("yyyy-MM-dd") : "";
            DateTime endDate;
            action.PageParams["enddate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_e", ""), out endDate) ? endDate.ToString("yyyy-MM-dd") : "";
            new LineTwoTraveler("btype", "parid", "btypeid", "00000").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action);
        }

        private void SetBtnVisibleBtype1(bool isVisible)
        {
            (Form.FindControl("b1_btnMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
        }

        /// <summary>
        /// 供应商排行列表
        /// </summary>
        private void b1_btnLine_Click(object sender, EventArgs e)
        {
            // Same shape as the customer drill, but the id field is btypeid1 while the base-info
            // type stays btype. This matches the supplier column registered with TypeName btype
            // and DataField btypeid1.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UQrySaleListPBAction action = new CarpaClient.SaleSystem.UQrySaleListPBAction();
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            action.PageParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "").Replace("'", "");
            action.PageParams["vchtype"] = getVchtype(queryParams.GetValue<string>("opid", ""));
            DateTime startDate;
            action.PageParams["startdate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_s", ""), out startDate) ? startDate.ToString("yyyy-MM-dd") : "";
            DateTime endDate;
            action.PageParams["enddate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_e", ""), out endDate) ? endDate.ToString("yyyy-MM-dd") : "";
            new LineTwoTraveler("btype", "parid", "btypeid1", "00000").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action);
        }

        private void SetBtnVisibleKtype(bool isVisible)
        {
            (Form.FindControl("k_btnMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
        }

        /// <summary>
        /// 仓库排行列表
        /// </summary>
        private void k_btnLine_Click(object sender, EventArgs e)
        {
            // The warehouse drill omits ktypeid from the copied filters and names it as the id
            // field. The base-info type passed is stock, not ktype.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UQrySaleListKAction action = new CarpaClient.SaleSystem.UQrySaleListKAction();
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            action.PageParams["btypeid"] = queryParams.GetValue<string>("btypeid", "").Replace("'", "");
            action.PageParams["etypeid"] = queryParams.GetValue<string>("etypeid", "").Replace("'", "");
            action.PageParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "").Replace("'", "");
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            action.PageParams["vchtype"] = getVchtype(queryParams.GetValue<string>("opid", ""));
            DateTime startDate;
            action.PageParams["startdate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_s", ""), out startDate) ? startDate.ToString("yyyy-MM-dd") : "";
            DateTime endDate;
            action.PageParams["enddate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_e", ""), out endDate) ? endDate.ToString("yyyy-MM-dd") : "";
            new LineTwoTraveler("stock", "parid", "ktypeid", "00000").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action);
        }

        private void SetBtnVisibleEtype(bool isVisible)
        {
            (Form.FindControl("e_btnMx") as Galbenia.Windows.Controls.Button).IsVisible = isVisible;
        }

        /// <summary>
        /// 经手人排行列表
        /// </summary>
        private void e_btnLine_Click(object sender, EventArgs e)
        {
            // The employee drill omits etypeid from the copied filters. It is the only drill whose
            // root parent for LineTwoTraveler is an empty string instead of 00000.
            Carpa.Collections.IHashObject selectedRow = ((Galbenia.Windows.Controls.DataGrid)Form.grid).SelectedRowData;
            if (selectedRow == null || selectedRow.GetValue<string>("_type") != null)
                return;
            CarpaClient.SaleSystem.UQrySaleListEAction action = new CarpaClient.SaleSystem.UQrySaleListEAction();
            Carpa.Collections.IHashObject queryParams = QueryParams(PrevQueryParams);
            action.PageParams["btypeid"] = queryParams.GetValue<string>("btypeid", "").Replace("'", "");
            action.PageParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "").Replace("'", "");
            action.PageParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "").Replace("'", "");
            action.PageParams["ctypeid"] = queryParams.GetValue<string>("ctypeid", "").Replace("'", "");
            action.PageParams["vchtype"] = getVchtype(queryParams.GetValue<string>("opid", ""));
            DateTime startDate;
            action.PageParams["startdate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_s", ""), out startDate) ? startDate.ToString("yyyy-MM-dd") : "";
            DateTime endDate;
            action.PageParams["enddate"] = DateTime.TryParse(queryParams.GetValue<string>("billdate_e", ""), out endDate) ? endDate.ToString("yyyy-MM-dd") : "";
            new LineTwoTraveler("employee", "parid", "etypeid", "").ShowLine((Galbenia.Windows.Controls.DataGrid)Form.grid, action);
        }

        /// <summary>
        /// 绑定数据前设置合并列
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            ((Galbenia.Windows.Controls.DataGrid)Grid).DefaultRowCount = 0;
            // DefaultRowCount is set to 0 before every bind. Automatic merging is switched on only
            // for visible columns whose ColumnName contains $, and for no column when the data
            // source is empty.
            foreach (Galbenia.Windows.Controls.Column col in ((Galbenia.Windows.Controls.DataGrid)Grid).Columns)
            {
                col.AutoMerge = col.ColumnName.Contains("$") && col.IsVisible && ((Galbenia.Windows.Controls.DataGrid)Grid).DataSource.Count != 0;
            }
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The field list is wrapped in commas so only whole names match. ,ptypeid, matches
            // DataField ptypeid, case-insensitively through ToLower, but never ptypeid1 or
            // ptypeid2.
            string visibleFields = ",ptypeid,";
            Controls.DrpGrid drpGrid = sender as Controls.DrpGrid;
            // After clearing, only base-info columns named in visibleFields are added back. Right
            // after load, the product column is therefore the only entry in the DrpGrid visible
            // list.
            drpGrid.ClearVisibleColumns();
            foreach (Galbenia.Windows.Controls.Column col in ((Galbenia.Windows.Controls.DataGrid)drpGrid).Columns)
            {
                if (col is Galbenia.Windows.Controls.XWBaseInfoColumn && visibleFields.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    drpGrid.AddVisibleColumn(col.DataField);
            }
        }

        /// <summary>
        /// 排行榜查询
        /// </summary>
        protected override string DataProcName
        {
            // A fixed procedure name returned to the base class; no query value affects it.
            get { return "FN_FZPHBAll"; }
        }

        /// <summary>
        /// 注册报表列
        /// </summary>
        /// <param name="grid"></param>
        protected override void InitRptGridColumns(Galbenia.Windows.Controls.XWGrid grid)
        {
            // The default columns fall into three groups: base-info columns for each ranking
            // dimension and category level, hidden assist text columns, and numeric indicator
            // columns. SetRptGridBeforeRefresh matches their DataField values against the
            // querymethod, dlistfield and ddistdetailfield values, so those must stay in step.
            List<DalreMex.Base.TorvoDexColumnBase> defaultColumns = new List<DalreMex.Base.TorvoDexColumnBase>
            {
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "btype", DataField = "btypeid", DisplayCaptions = "客户编号,客户名称" ,DisplayFields = "busercode,bfullname" ,ColumnName="btype",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "bctype", DataField = "branchid", DisplayFields = "bcusercode,bcfullname" ,ColumnName="bctype",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "btype", DataField = "btypeid1", DisplayCaptions = "供应商编号,供应商名称" ,DisplayFields = "busercode,bfullname" ,ColumnName="btype1",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "etype", DataField = "etypeid", DisplayCaptions = "经手人编号,经手人名称" ,DisplayFields = "eusercode,efullname" ,ColumnName="etype",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "ktype", DataField = "ktypeid", DisplayFields = "kusercode,kfullname" ,DisplayCaptions = "仓库编号,仓库名称"  ,ColumnName="ktype",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },

                new DalreMex.Base.TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid1", DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid2", DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid3", DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname", ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname",ColumnName="ptype",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },

                new DalreMex.Base.TorvoDexColumnBase { TypeName = "pctype", DataField = "colorid", DisplayFields = "pcusercode,pcfullname" ,ColumnName="colorid",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { TypeName = "pstype", DataField = "sizeid", DisplayFields = "psusercode,psfullname" ,ColumnName="sizeid",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString() },

                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist1",ColumnName="assist1",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist2",ColumnName="assist2",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist3",ColumnName="assist3",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist4",ColumnName="assist4",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist5",ColumnName="assist5",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist6",ColumnName="assist6",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist7",ColumnName="assist7",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { DataField = "assist8",ColumnName="assist8",IsVisible = false,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString() },

                new DalreMex.Base.TorvoDexColumnBase { Caption = "零售价", DataField = "retailprice",TypeName ="price",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true, ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "零售金额", DataField = "retailtotal",TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true, ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "销售数量", DataField = "saleqty" ,TypeName ="qty",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true, ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "折前金额", DataField = "zqtotal",TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "销售金额", DataField = "saletotal" ,TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "参考金额", DataField = "dhreftotal" ,TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "销售折扣额", DataField = "salezqtotal" ,TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "税额", DataField = "taxtotal" ,TypeName ="tax",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase { Caption = "成本金额", DataField = "costtotal",TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true ,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase { Caption = "价税合计", DataField = "pricetaxtotal",TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "毛利额", DataField = "mltotal",TypeName ="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "销售金额比重(%)", DataField = "saletotalbz",DecimalScale=2 ,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true, ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "毛利比重(%)", DataField = "mlbz" ,DecimalScale=2,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,  ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                new DalreMex.Base.TorvoDexColumnBase { Caption = "毛利率(%)", DataField = "mlrate" ,DecimalScale=2,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true, ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() }
            };

            // The three ratio columns fix DecimalScale at 2. Every numeric column, amounts
            // included, shares the Digits_QtyRound round mode.
            CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, defaultColumns);

            // AddPtypeAssists runs only after the default columns have been handed to the grid.
            AddPtypeAssists(grid);

        }

        /// <summary>
        /// 加载图表参数控件自定义
        /// </summary>
        /// <param name="selector"></param>
        /// <param name="queruData"></param>
        public override void InitChartXSelectorItems(Galbenia.Windows.Controls.DropDownEdit selector, Carpa.Collections.IHashObject queruData)
        {
            // Builds the chart X-axis choices from the ranking method or, when that is ptypeid,
            // from the dlistfield row fields. Fields without a caption in this table, such as
            // ptypecategory, are dropped. The order follows the query string, not the table.
            Carpa.Collections.IHashObject keyTextValues = new Carpa.Collections.HashObject();
            keyTextValues.Add(new string[] { "ptypeid", "btypeid", "btypeid1", "etypeid", "ktypeid", "branchid" },
                                                        new object[] { "商品", "客户", "供应商", "经手人", "仓库", "机构" });
            
            // For example, querymethod ktypeid yields the single choice ktypeid. With querymethod
            // ptypeid, a dlistfield of ptypeid,ptypecategory yields only ptypeid.
            string d = queruData.GetValue<string>("querymethod", "");
            if (d.Equals("ptypeid"))
                d = queruData.GetValue<string>("dlistfield", "");
            string[] fields = d.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            Carpa.Collections.HashObjectList chartParams = new Carpa.Collections.HashObjectList();

            for (int i = 0; i < fields.Length; i++)
            {
                string text = fields[i];
                //表格列的顺序优先
                if (keyTextValues.ContainsKey(text))
                {
                    // showfield is the key's first letter plus fullname, with branchid mapped to
                    // bcfullname. ktypeid gives kfullname and btypeid1 gives bfullname, matching
                    // the DisplayFields of the registered columns.
                    chartParams.Add(new Carpa.Collections.HashObject(new string[] { "text", "key", "showfield" },
                                                                        new object[] { keyTextValues.GetValue<string>(text), text, (text == "branchid" ? "bc" : text.Substring(0, 1)) + "fullname" }));
                }

            }
            selector.DataSource = chartParams;
        }

        /// <summary>
        /// 加载指标参数选择控件
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="queruData"></param>
        public override void InitChartYSelectorItems(Galbenia.Windows.Controls.XWGrid grid, Carpa.Collections.IHashObject queruData)
        {
            // A missing ReportPowerList, or a missing XSPHB_CBCK entry, counts as permitted. Only
            // an explicit false hides the cost and margin indicators.
            Carpa.Collections.IHashObject powerList = ServerContext["ReportPowerList"] as Carpa.Collections.IHashObject;
            Boolean isViewPtrice = powerList == null || powerList.GetValue<bool>("XSPHB_CBCK", true);
            Carpa.Collections.IHashObject keyTextValues = new Carpa.Collections.HashObject();
            keyTextValues.Add(new string[] { "saleqty", "saletotal", "zqtotal", "dhreftotal", "salezqtotal", "taxtotal", "costtotal", "pricetaxtotal", "mltotal" },
                                                        new object[] { "销售数量", "销售金额", "折前金额", "参考金额", "销售折扣额", "税额", "成本金额", "价税合计", "毛利额" });
            Carpa.Collections.HashObjectList chartParams = new Carpa.Collections.HashObjectList();

            // Only the nine keys above can become Y choices; retail and ratio indicators chosen in
            // ddistdetailfield are ignored. The selection is lowercased, so SaleQty matches
            // saleqty.
            string d = queruData.GetValue<string>("ddistdetailfield", "").ToLower();
            string[] fields = d.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < fields.Length; i++)
            {
                string text = fields[i];
                //表格列的顺序优先
                if (keyTextValues.ContainsKey(text))
                {
                    // When the price list was empty, dhreftotal is skipped whatever the
                    // permissions are.
                    if (SalepriceIsNull && text.Contains("dhref"))
                        continue;
                    if (isViewPtrice)
                    {
                        chartParams.Add(new Carpa.Collections.HashObject(new string[] { "text", "key", "Checked" },
                                                                           new object[] { keyTextValues.GetValue<string>(text), text, (text.ToLower().Equals("qty") ? true : false) }));
                    }
                    else
                    {//无权限如成本金额，毛利相关
                        // Without the permission, costtotal and mltotal are left out. The comma
                        // wrapping stops partial names from matching.
                        if (!",costtotal,mltotal,".Contains("," + text + ","))
                            chartParams.Add(new Carpa.Collections.HashObject(new string[] { "text", "key", "Checked" },
                                                                             new object[] { keyTextValues.GetValue<string>(text), text, (text.ToLower().Equals("qty") ? true : false) }));
                    }
                }
            }

            ((DataGrid)grid).DataSource = chartParams;
            ((DataGrid)grid).DefaultRowCount = chartParams.Count > 0 ? chartParams.Count : 0;
        }

        /// <summary>
        /// 重新指定统计列
        /// </summary>
        /// <param name="queryParams"></param>
        protected override void SetRptGridBeforeRefresh(Galbenia.Windows.Controls.XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            ((Controls.DrpGrid)grid).ClearVisibleColumns();
            // Both permissions default to allowed when the power list or the entry is missing.
            // XSPHB_CBCK covers the cost and margin columns, and SJQX_LSJ covers retail price and
            // retail total.
            Carpa.Collections.IHashObject powerList = ServerContext["ReportPowerList"] as Carpa.Collections.IHashObject;
            Boolean isViewPtrice = powerList == null || powerList.GetValue<bool>("XSPHB_CBCK", true);
            Boolean isRetailPrice = powerList == null || powerList.GetValue<bool>("SJQX_LSJ", true);
            // Row fields come from dlistfield only when the ranking method is ptypeid. For any
            // other method, the method itself becomes the single row field.
            string dlistfield = queryParams.GetValue<string>("dlistfield", "");         //行字段
            if (!queryParams.GetValue<string>("querymethod", "").Equals("ptypeid"))
                dlistfield = queryParams.GetValue<string>("querymethod", "");
            string dot = (string.IsNullOrEmpty(dlistfield) ? "" : ",");
            // For example, querymethod btypeid with ddistdetailfield SaleQty,SaleTotal gives
            // ,btypeid,saleqty,saletotal,. dot avoids a double comma when there are no row fields.
            dlistfield = string.Format(",{0}{1}{2},", dlistfield, dot, queryParams.GetValue<string>("ddistdetailfield", "")).ToLower();
            if (string.IsNullOrEmpty(dlistfield))
            {
                ((DataGrid)grid).IsVisible = false;
            }
            else
            {
                ((DataGrid)grid).IsVisible = true;
                // Each column is shown or hidden according to whether its ,field, appears in that
                // list. Base-info columns go through the visibility register and the DrpGrid
                // visible list. All other columns go through DesignVisible, IsVisible and
                // SetCommonColumnVisible.
                foreach (Galbenia.Windows.Controls.Column col in ((DataGrid)grid).Columns)
                {
                    if (dlistfield.IndexOf(string.Concat(",", col.DataField.Trim().ToLower(), ",")) >= 0)
                    {//显示
                        if (col is Galbenia.Windows.Controls.XWBaseInfoColumn)
                        {
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                            ((Controls.DrpGrid)grid).AddVisibleColumn(col.DataField);
                        }
                        else
                        {
                            // ReplaceText is reset first so masking from an earlier refresh does
                            // not carry over. *** then masks dhref columns when there is no price
                            // list, and costtotal, mltotal, mlbz and mlrate when XSPHB_CBCK is
                            // denied.
                            col.ReplaceText = "";
                            if (SalepriceIsNull && col.DataField.ToLower().Contains("dhref"))
                            {
                                col.ReplaceText = "***";
                            }
                            else if (!isViewPtrice)
                            {//无权限
                                if (",costtotal,mltotal,mlbz,mlrate,".Contains(string.Concat(",", col.DataField.ToLower(), ",")))
                                {
                                    col.ReplaceText = "***";
                                }
                            }
                            // This retail check stands apart from the branch above, so retail
                            // columns can be masked whatever the other two conditions are.
                            if (!isRetailPrice) {//无零售价格权限
                                if (col.DataField.ToLower().Equals("retailprice") || col.DataField.ToLower().Equals("retailtotal")) {
                                    col.ReplaceText = "***";
                                }
                            }
                            col.DesignVisible = true;
                            col.IsVisible = true;
                            if (col.DataField != null)
                                ((Controls.DrpGrid)grid)
                                    .SetCommonColumnVisible(col.DataField, true);
                        }
                    }
                    else
                    {//隐藏
                        // A hidden base-info column only has its register state changed. The
                        // DrpGrid visible list was already cleared at the top of the method.
                        if (col is Galbenia.Windows.Controls.XWBaseInfoColumn)
                            ChangeRptGridColumnVisibleState(col.DataField, false);
                        else
                        {
                            col.DesignVisible = false;
                            col.IsVisible = false;
                            if (col.DataField != null)
                                ((Controls.DrpGrid)grid)
                                    .SetCommonColumnVisible(col.DataField, false);
                        }
                    }

                    // When ptypecategory is a row field, the category columns ptypeid1 to ptypeid3
                    // (DataField contains ptypeid and is 8 characters long) are shown up to the
                    // selected count, with a minimum of one. ptypecategory 1,2 shows ptypeid1 and
                    // ptypeid2. An empty selection still shows ptypeid1.
                    if (dlistfield.IndexOf("ptypecategory") != -1)
                    {
                        String[] fields = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8)
                        {
                            int ct = fields.Length == 0 ? 1 : fields.Length;
                            if (Convert.ToInt32(col.DataField.Substring(col.DataField.Length - 1, 1)) > ct)
                                continue;
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                            ((Controls.DrpGrid)grid).AddVisibleColumn(col.DataField);
                        }
                    }
                }
                // From here the steps run once per refresh, after the column loop.
                this._queryParams = queryParams;
                string TypeIdField = queryParams.GetValue<string>("querymethod", "");
                string dlistfields = "," + queryParams.GetValue<string>("dlistfield", "") + ",";
                // The raw ranking method becomes the grid's TypeIdField, replacing the ptypeid set
                // in Initialize.
                Grid.TypeIdField = TypeIdField;
                // 每次刷新后务必清空，程别层次结构会导乱。
                (Form.GetControl<XWGrid>("grid")).Clear();
                // parid is written as 00000 into the query parameters on every refresh. The same
                // value is the root argument of the ptype, btype and stock LineTwoTraveler calls.
                queryParams["parid"] = "00000";
                // All drill groups are hidden first, then at most one is shown. A ranking method
                // not listed below leaves them all hidden.
                SetBtnVisible(false);
                if (TypeIdField.Equals("ptypeid"))
                {
                    // The product drills appear for the ptypeid method, but every one except
                    // p_btnDetail is enabled only when ptypeid itself is among the dlistfield row
                    // fields.
                    SetBtnVisiblePtype(true, dlistfields.Contains(",ptypeid,"));
                }
                else if (TypeIdField.Equals("btypeid"))
                {
                    SetBtnVisibleBtype(true);
                }
                else if (TypeIdField.Equals("ktypeid"))
                {
                    SetBtnVisibleKtype(true);
                }
                else if (TypeIdField.Equals("etypeid"))
                {
                    SetBtnVisibleEtype(true);
                }
                else if (TypeIdField.Equals("btypeid1"))
                {
                    SetBtnVisibleBtype1(true);
                }
            }
        }

        /// <summary>
        /// 排行榜其它查询条件控件设置
        /// </summary>
        /// <param name="queryControlDict"></param>
        /// <param name="queryCheckBoxDict"></param>
        protected override void QueryItemExtHandler(System.Collections.Generic.Dictionary<string, System.Windows.Controls.Control> queryControlDict, System.Collections.Generic.Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // Wires the query panel: the clear button, default indicators, the default row field,
            // the sale price list, the ranking-method and branch change handlers, and the
            // restrictions that depend on AppUtils.IsJmOperator.
            Galbenia.Windows.Controls.Button btnClear = (Galbenia.Windows.Controls.Button)(CommonQueryControl("BtnClear"));
            btnClear.Click += new EventHandler(btnClear_Click);
            Carpa.Collections.IHashObject powerList = ServerContext["ReportPowerList"] as Carpa.Collections.IHashObject;
            Galbenia.Windows.Controls.CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as Galbenia.Windows.Controls.CheckBoxList;
            // Selects all fourteen indicators by default. fourteen is also the cap
            // checkBox1_Change applies when it restores held-back retail items.
            ddistdetailfield.Value = new object[] { "RetailPrice", "RetailTotal", "SaleQty", "ZqTotal", "SaleTotal", "dhrefTotal", "SaleZqTotal", "TaxTotal", "CostTotal", "PriceTaxTotal", "MlTotal",
                                                    "SaleTotalBz", "MlBz", "MlRate"};
            // Only ptypecategory is pre-checked among the row fields. This agrees with the
            // starting values isPtypecategoryChecked = true and isPtypeChecked = false.
            Carpa.Collections.IHashObject filters = new Carpa.Collections.HashObject(new string[] { "ptypecategory" }, new object[] { "" });
            Galbenia.Windows.Controls.DataGrid dlistfield = queryControlDict["dlistfield"] as Galbenia.Windows.Controls.DataGrid;
            IList dlistDataSource = dlistfield.SaveData();
            foreach (Carpa.Collections.IHashObject row in dlistDataSource)
            {
                if (filters.ContainsKey(row.GetValue<string>("value", "")))
                {
                    row["checked"] = true;
                }
            }
            // Changes in column 0 of the row-field grid are routed to SaleTopAction_Change, which
            // can cancel them.
            dlistfield.Columns[0].Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(SaleTopAction_Change);
            //销售价控件DropDownStyle
            Galbenia.Windows.Controls.DropDownEdit salepriceid = queryControlDict["salepriceid"] as Galbenia.Windows.Controls.DropDownEdit;
            // A null or empty price list is replaced by a list holding one blank item, and
            // SalepriceIsNull is set. This later masks and hides the dhref figures.
            IList priceDS = Service.GetPrice_RSB(); ;
            if (priceDS == null || priceDS.Count == 0)
            {
                if (priceDS == null)
                    priceDS = new Carpa.Collections.HashObjectList();
                priceDS.Insert(0, new Carpa.Collections.HashObject(new string[] { "text", "value" }, new String[] { "", "" }));
                SalepriceIsNull = true;
            }
            // The selector is bound as a list box and starts on item 0 with an empty value.
            salepriceid.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.ListBox;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = priceDS;
            salepriceid.Value = "";
            salepriceid.SelectedIndex = 0;
            //业务类型初始化
            Galbenia.Windows.Controls.CheckBoxList opid = queryControlDict["opid"] as Galbenia.Windows.Controls.CheckBoxList;
            //排行方式
            Galbenia.Windows.Controls.DropDownEdit querymethod = queryControlDict["querymethod"] as Galbenia.Windows.Controls.DropDownEdit;
            //排行方式改变触发。
            querymethod.Change += new EventHandler(checkBox1_Change);
            //显示包括作废、草稿
            Galbenia.Windows.Controls.CheckBox containsstop = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            containsstop.IsChecked = true;

            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = queryControlDict["ctypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
            ctypeid.Change += new EventHandler(TCBranch_Change);
            // For this operator type the branch is fixed to AppUtils.branchid and locked, and the
            // customer selector gets SELECTTYPE=32. The ranking-method item with the supplier
            // caption is removed, and the opid item with text 加盟配货 is dropped, leaving 1 and 2
            // selected.
            if (AppUtils.IsJmOperator)
            {
                ctypeid.Value = AppUtils.branchid;
                ctypeid.Text = AppUtils.branchname;
                ctypeid.IsEnabled = false;
                queryCheckBoxDict["ctypeid"].IsChecked = true;
                Galbenia.Windows.Controls.XWSelectorEdit btypeid = queryControlDict["btypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
                btypeid.Tag = "SELECTTYPE=32|PARENTCONTROL=ctypeid|ISMUSTPARENT=1|ISQUICKQUERY=1;";
                Galbenia.Windows.Controls.ListItem item1 = null;
                //货主去掉“下游供应商”
                foreach (Galbenia.Windows.Controls.ListItem item in querymethod.Items)
                {
                    if (item.Text.Equals("供应商"))
                    {
                        item1 = item;
                        break;
                    }
                }
                // Only the first item with that text is removed.
                if (item1 != null) querymethod.Items.Remove(item1);

                Carpa.Collections.IHashObject item2 = null;
                Carpa.Collections.IHashObjectList opidList = opid.DataSource as Carpa.Collections.IHashObjectList;
                foreach (Carpa.Collections.HashObject obj in opidList)
                {
                    if (obj.GetValue<string>("text", "").Equals("加盟配货"))
                    {
                        item2 = obj;
                        break;
                    }
                }
                if (item2 != null) opidList.Remove(item2);
                opid.DataSource = opidList;
                opid.Value = new object[] { "1", "2" };
            }
            else
            {
                // Other operators start with all three opid categories selected.
                opid.Value = new object[] { "1", "2", "3" };
            }
            Galbenia.Windows.Controls.CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as Galbenia.Windows.Controls.CheckBoxList;
            ptypecategory.DataTextField = "text";
            ptypecategory.DataValueField = "value";
            // One product category is selected by default, so ptypeid1 is the category column
            // shown when ptypecategory is a row field.
            ptypecategory.Value = new object[] { "1" };
            // Pre-ticks the condition checkboxes for the fields that were given defaults above.
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
        }

        void TCBranch_Change(object sender, EventArgs e)
        {
            // Event wrapper. The one-argument overload holds the logic so that btnClear_Click,
            // checkBox1_Change and ChangeQueryItem can call it directly.
            TCBranch_Change(sender);
        }

        void TCBranch_Change(object sender)
        {
            // An empty branch id skips the service lookup and leaves branchTypeID at -1. Branch
            // 00004 or branch type 4 gives the customer selector SELECTTYPE=32; every other
            // branch, and no branch, gives SELECTTYPE=30.
            Galbenia.Windows.Controls.XWSelectorEdit btypeid = CommonQueryControl("btypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = sender as Galbenia.Windows.Controls.XWSelectorEdit;
            string branchid = ((Galbenia.Windows.Controls.XWSelectorEdit)sender).Value.ToString();
            int branchTypeID = -1;
            if (!String.IsNullOrEmpty(branchid))
            {
                branchTypeID = Service.GetBranchType(branchid);
            }
            if (branchid.Equals("00004") || branchTypeID == 4) btypeid.Tag = "SELECTTYPE=32|PARENTCONTROL=ctypeid|ISMUSTPARENT=1|ISQUICKQUERY=1;";
            else btypeid.Tag = "SELECTTYPE=30|PARENTCONTROL=ctypeid|ISMUSTPARENT=1|ISQUICKQUERY=1;";
            Galbenia.Windows.Controls.CheckBoxList opid = CommonQueryControl("opid") as Galbenia.Windows.Controls.CheckBoxList;
            Carpa.Collections.IHashObject item2 = null;
            Carpa.Collections.IHashObjectList opidList = opid.DataSource as Carpa.Collections.IHashObjectList;
            // For branch type 3 or 4, or branch 00004, the opid item with text 加盟配货 is removed and
            // the selection narrows to 1 and 2.
            if (!String.IsNullOrEmpty(branchid))
            {
                if (branchTypeID.Equals(3) || branchTypeID.Equals(4) || branchid.Equals("00004"))
                {
                    foreach (Carpa.Collections.HashObject obj in opidList)
                    {
                        if (obj.GetValue<string>("text", "").Equals("加盟配货"))
                        {
                            item2 = obj;
                            break;
                        }
                    }
                    if (item2 != null) opidList.Remove(item2);
                    opid.DataSource = opidList;
                    opid.Value = new object[] { "1", "2" };
                }
            }
            // Otherwise, if opid has fewer than three items, that item is rebuilt with value 3,
            // checked, and all three values are selected. Moving from a type 3 branch to a type 1
            // branch re-adds it, and so does an empty branch, whose type is -1.
            if ((opidList.Count < 3) && (branchTypeID != 3) && (branchTypeID != 4) && (!branchid.Equals("00004")))
            {
                Carpa.Collections.HashObject item = new Carpa.Collections.HashObject();
                item["text"] = "加盟配货";
                item["value"] = "3";
                item["checked"] = true;
                opidList.Add(item);
                opid.DataSource = opidList;
                opid.Value = new object[] { "1", "2", "3" };
            }
        }

        void SaleTopAction_Change(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Keeps at least one of the ptypeid and ptypecategory row fields checked. Unchecking
            // either one is cancelled while the other's flag is false, and rows with other values
            // pass through unchanged. The checked value is compared as its lowercased string form.
            Carpa.Collections.IHashObject hashObject = e.RowData as Carpa.Collections.IHashObject;
            if (hashObject["value"].ToString().Equals("ptypeid"))
            {
                if (hashObject["checked"].ToString().ToLower().Equals("false") && !isPtypecategoryChecked)
                {
                    e.Cancel = true;
                }
                else if (hashObject["checked"].ToString().ToLower().Equals("true"))
                    isPtypeChecked = true;
                else
                    isPtypeChecked = false;
            }
            else if (hashObject["value"].ToString().Equals("ptypecategory"))
            {
                if (hashObject["checked"].ToString().ToLower().Equals("false") && !isPtypeChecked)
                {
                    e.Cancel = true;
                }
                else if (hashObject["checked"].ToString().ToLower().Equals("true"))
                    isPtypecategoryChecked = true;
                else
                    isPtypecategoryChecked = false;
            }
        }

        /// <summary>
        /// These flags mirror the checked state of the ptypeid and ptypecategory rows.
        /// SaleTopAction_Change and btnClear_Click keep them in step with the grid.
        /// </summary>
        private Boolean isPtypeChecked = false;
        private Boolean isPtypecategoryChecked = true;
        /// <summary>
        /// Holds the retail indicator items removed from ddistdetailfield while the ranking method
        /// is not ptypeid. checkBox1_Change puts them back and starts a new empty list when ptypeid
        /// is chosen again.
        /// </summary>
        private Carpa.Collections.HashObjectList listDataSource = new Carpa.Collections.HashObjectList();

        void checkBox1_Change(object sender, EventArgs e)
        {
            // Event wrapper for the querymethod Change event, with the logic in the overload
            // below.
            checkBox1_Change(sender);
        }

        void checkBox1_Change(object sender)
        {
            // sender is expected to be the querymethod DropDownEdit. Its value decides both the
            // indicator list adjustment and the branch selector tag set at the end.
            Galbenia.Windows.Controls.DropDownEdit ddeQueryMethod = sender as Galbenia.Windows.Controls.DropDownEdit;
            Galbenia.Windows.Controls.CheckBoxList checkBoxList = CommonQueryControl("ddistdetailfield") as Galbenia.Windows.Controls.CheckBoxList;
            Carpa.Collections.IHashObjectList checkBoxListDS = checkBoxList.DataSource as Carpa.Collections.IHashObjectList;
            Galbenia.Windows.Controls.XWPrevLayerButton btnPrev = (Form.ActionBtnList.FindName("btnPrev") as Galbenia.Windows.Controls.XWPrevLayerButton);
            Galbenia.Windows.Controls.XWNextLayerButton btnNext = (Form.ActionBtnList.FindName("btnNext") as Galbenia.Windows.Controls.XWNextLayerButton);
            object[] values = checkBoxList.Value as object[];
            object[] newValues = null;
            Boolean isDdistDetailfieldVisiable = false;
            //存在部分零售的情况，就不算清单类别中有“零售”了
            if (ddeQueryMethod.Value.ToString().ToLower().Equals("ptypeid"))
            {
                // When restoring, newValues holds the held-back values first and then the current
                // selection; 2 held items and 12 selected give 14 values. If the total would
                // exceed 14, cnt becomes 0 and the current selection fills the array from index 0.
                int index = 0, cnt = listDataSource.Count;
                if (values.Length + cnt > 14)
                    cnt = 0;
                newValues = new object[values.Length + cnt];
                foreach (Carpa.Collections.IHashObject hashObj in listDataSource)
                {
                    newValues[index] = hashObj["value"];
                    // Held items are inserted back at the front of the list data source in their
                    // held order.
                    checkBoxListDS.Insert(index++, hashObj);
                }
                index = 0;
                for (; index < values.Length; index++)
                    newValues[index + cnt] = values[index];
                isDdistDetailfieldVisiable = true;
                // The held list is replaced by a new empty list once its items are back in the
                // control's data source.
                listDataSource = new Carpa.Collections.HashObjectList();//保存后
                (CommonQueryControl("dlistfield") as Galbenia.Windows.Controls.DataGrid).IsEnabled = true;
                btnPrev.IsVisible = false;
                btnNext.IsVisible = false;
            }
            else
            {
                // For any other ranking method, every item whose text contains 零售 is moved into
                // listDataSource and removed from the list. Its value is also dropped from the
                // selection.
                foreach (Carpa.Collections.IHashObject hashObj in checkBoxListDS)
                {
                    if (hashObj.GetValue<string>("text").Contains("零售"))
                    {
                        listDataSource.Add(hashObj);
                        isDdistDetailfieldVisiable = true;
                    }
                }
                if (isDdistDetailfieldVisiable)
                {
                    // cnt counts the selected values that belong to moved items and sizes
                    // newValues. With 14 selected and two moved items both selected, cnt is 2 and
                    // the other 12 are kept in their original order.
                    int iEquals = 0, i = 0, cnt = 0;
                    foreach (Carpa.Collections.IHashObject hashObj in listDataSource)
                    {
                        checkBoxListDS.Remove(hashObj);

                        i = 0;
                        for (; i < values.Length; i++)
                        {
                            if (hashObj["value"].ToString().Equals(values[i].ToString()))
                            {//相等相比较
                                cnt++;
                            }
                        }
                    }
                    newValues = new object[values.Length - cnt];
                    i = 0;
                    for (; i < values.Length; i++)
                    {
                        Boolean haveId = true;
                        foreach (Carpa.Collections.IHashObject hashObj in listDataSource)
                        {
                            if (hashObj["value"].ToString().Equals(values[i].ToString()))
                            {
                                haveId = false;
                                break;
                            }
                        }
                        if (haveId)
                        {
                            newValues[iEquals++] = values[i];
                        }
                    }
                }
                (CommonQueryControl("dlistfield") as Galbenia.Windows.Controls.DataGrid).IsEnabled = false;
                // For non-product methods the row-field grid is disabled and the layer navigation
                // buttons are shown.
                btnPrev.IsVisible = true;
                btnNext.IsVisible = true;
            }
            // The list and selection are always written back after the ptypeid branch. After the
            // other branch they are written only when a retail item was found; otherwise newValues
            // stays null and the control is left alone.
            if (isDdistDetailfieldVisiable)
            {
                checkBoxList.DataSource = checkBoxListDS;
                checkBoxList.Value = newValues;
            }

            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = CommonQueryControl("ctypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
            // Ranking by btypeid1 sets the branch selector to SELECTTYPE=15, and any other method
            // sets SELECTTYPE=31. Both tags clear the btypeid, etypeid and ktypeid controls.
            if (ddeQueryMethod.Value.ToString().ToLower().Equals("btypeid1"))
            {
                ctypeid.Tag = "SELECTTYPE=15|CLEARCONTROL=btypeid,etypeid,ktypeid|ISQUICKQUERY=1";
                // The length check keeps Substring from throwing on ids shorter than five
                // characters. A branch id starting with 00004 empties the four selectors and
                // reruns the branch cascade with no branch.
                if (ctypeid.Value.ToString().Length >= 5 && ctypeid.Value.ToString().Substring(0, 5).Equals("00004"))
                {
                    Galbenia.Windows.Controls.XWSelectorEdit btypeid = CommonQueryControl("btypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
                    Galbenia.Windows.Controls.XWSelectorEdit ktypeid = CommonQueryControl("ktypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
                    Galbenia.Windows.Controls.XWSelectorEdit etypeid = CommonQueryControl("etypeid") as Galbenia.Windows.Controls.XWSelectorEdit;
                    ctypeid.Value = "";
                    ctypeid.Text = "";
                    ktypeid.Value = "";
                    ktypeid.Text = "";
                    btypeid.Value = "";
                    btypeid.Text = "";
                    etypeid.Value = "";
                    etypeid.Text = "";
                    TCBranch_Change(ctypeid);
                }
            }
            else
            {
                ctypeid.Tag = "SELECTTYPE=31|CLEARCONTROL=btypeid,etypeid,ktypeid|ISQUICKQUERY=1";
            }
        }

        /// <summary>
        /// 获取对应控件
        /// </summary>
        private object CommonQueryControl(String fieldName)
        {
            // Query controls are looked up only in the first child form. With no child forms the
            // result is null, and callers cast whatever comes back with as.
            if (Form.ChildForms.Length > 0)
                return Form.ChildForms[0].FindControl(fieldName);
            else
                return null;
        }

        /// <summary>
        /// 排行榜查询过之后字段基本为列表，比如btypeid为列表：¥btypeid='000101,000200,000500'
        /// 在钻取页面要取第一个值
        /// 否则钻向下级或明细账会出现解析异常或上级查询失败
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Carpa.Collections.IHashObject QueryParams(Carpa.Collections.IHashObject param)
        {
            // Values containing ||| are split on the | character and replaced by their first
            // non-empty piece, so a|||b becomes a. The same object is returned, which changes
            // PrevQueryParams itself; null input gives null. Keys are copied to an array first so
            // entries can be reassigned while looping.
            if (null == param) return null;
            string[] marks = new string[param.Keys.Count];
            param.Keys.CopyTo(marks, 0);
            foreach (string mark in marks)
            {
                if (param.GetValue<string>(mark).Contains("|||"))
                {
                    string value = param.GetValue<string>(mark).Split("|||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    param[mark] = value;
                }
            }
            return param;
        }

        /// <summary>
        /// 类型，将排行榜查询大类别转换为具体类型
        /// </summary>
        /// <param name="opid">排行列表条件销货分类，保留大类别，查询时，将大类别转换为各种单据类型进行查询。
        /// 取值  1,2,3</param>
        /// <returns>
        /// 取值  ,11,24,45,12,100,222,224,
        /// </returns>
        public string getVchtype(string opid)
        {
            // opid is wrapped in commas so each code is replaced only as a whole token. For 1,2,
            // the first step gives ,11,24,45,2, and the second gives ,11,24,45,12,100, while ,24,
            // is untouched by ,2,. An empty opid returns ,,.
            opid = "," + opid + ",";
            opid = opid.Replace(",1,", ",11,24,45,");
            opid = opid.Replace(",2,", ",12,100,");
            opid = opid.Replace(",3,", ",222,224,");
            return opid;
        }

        /// <summary>
        /// Re-adds the checked item with text 加盟配货 and value 3 whenever opid holds fewer than three
        /// items. opid.Value itself is left unchanged.
        /// </summary>
        protected override void ChanagingQueryItem(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            Galbenia.Windows.Controls.CheckBoxList opid = CommonQueryControl("opid") as Galbenia.Windows.Controls.CheckBoxList;
            Carpa.Collections.IHashObjectList opidDataSource = opid.DataSource as Carpa.Collections.IHashObjectList;
            if (opidDataSource.Count < 3)
            {
                Carpa.Collections.HashObject item = new Carpa.Collections.HashObject();
                item["text"] = "加盟配货";
                item["value"] = "3";
                item["checked"] = true;
                opidDataSource.Add(item);
                opid.DataSource = opidDataSource;
            }
        }

        /// <summary>
        /// Reruns the ranking-method cascade while keeping the four selectors' ids and texts. They
        /// are saved first, checkBox1_Change may empty them (btypeid1 with a 00004 branch), and
        /// they are written back afterwards.
        /// </summary>
        protected override void ChangeQueryItem(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            Galbenia.Windows.Controls.XWSelectorEdit btype = queryControlDict["btypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit ktype = queryControlDict["ktypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit etype = queryControlDict["etypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
            Galbenia.Windows.Controls.XWSelectorEdit ctypeid = queryControlDict["ctypeid"] as Galbenia.Windows.Controls.XWSelectorEdit;
            string btypeV = btype.Text;
            string btypeid = btype.Value.ToString();
            string ktypeV = ktype.Text;
            string ktypeid = ktype.Value.ToString();
            string etypeV = etype.Text;
            string etypeid = etype.Value.ToString();
            string ctypeV = ctypeid.Text;
            string ctypeIDd = ctypeid.Value.ToString();
            //用于触发控件级联处理
            checkBox1_Change(queryControlDict["querymethod"]);
            ktype.Value = ktypeid;
            ktype.Text = ktypeV;
            etype.Value = etypeid;
            etype.Text = etypeV;
            ctypeid.Value = ctypeIDd;
            ctypeid.Text = ctypeV;
            btype.Value = btypeid;
            btype.Text = btypeV;

            // When AppUtils.IsJmOperator is false, the branch cascade also runs. The opid
            // selection, which TCBranch_Change can overwrite, is saved and restored, and the
            // customer selector's id and text are written back again.
            if (!AppUtils.IsJmOperator)
            {
                btypeV = btype.Text;
                btypeid = btype.Value.ToString();
                Galbenia.Windows.Controls.CheckBoxList opid = queryControlDict["opid"] as Galbenia.Windows.Controls.CheckBoxList;
                object temp = opid.Value;
                TCBranch_Change(queryControlDict["ctypeid"]);
                opid.Value = temp;
                btype.Value = btypeid;
                btype.Text = btypeV;
            }
        }
    }
}
