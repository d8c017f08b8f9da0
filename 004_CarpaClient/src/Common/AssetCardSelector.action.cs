/*
 * Drives an asset card picker page over a paged tree grid, where a row whose sonnum is not "0" has
 * child rows and is entered through btnNext, and a row with sonnum "0" is a selectable card.
 * doQuery switches between tree browsing and a flat search (flag true) when a user code or full
 * name is typed, and that mode decides how checkbox changes feed ReturnRowDataList. Single-select
 * mode (ifmult not "True") returns one row on double-click or select. Multi-select mode collects
 * rows and, for bill type 212, refuses cards whose rate differs. Rows are handed back by filling
 * ReturnRowDataList before Form.DoOk.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class AssetCardSelectorAction : PageAction<AssetCardSelectorForm, CarpaServer.Common.Proxy.AssetCardSelectorServiceProxy>, IXWBaseInfoSelectorPage
    {
        /// <summary>
        /// Selection string built up through SelectorUtils by ref; it is emptied on each query and
        /// after a multi-select confirm.
        /// </summary>
        string strStockList = "";
        /// <summary>
        /// Rows handed back on OK: single-select adds one row, multi-select accumulates rows, and
        /// doAddType or DoResult replace the whole list with a server result.
        /// </summary>
        public IList ReturnRowDataList { get; set; }
        /// <summary>
        /// True while the grid shows flat search results (set by doQuery), or when the page was
        /// opened with a non-empty filter parameter (set by DoFormLoading).
        /// </summary>
        bool flag = false;

        public override void Initialize()
        {
            base.Initialize();
            this.ReturnRowDataList = new HashObjectList();
            // Initialize reads flag as it stands at that moment, so these four buttons are hidden
            // here only if flag was already set; btnPre and btnNext are hidden in every case until
            // doQuery shows them.
            if (flag)
            {
                this.Form.btnAdd.IsVisible = false;
                this.Form.btnPre.IsVisible = false;
                this.Form.btnNext.IsVisible = false;
                this.Form.btnAddLeaf.IsVisible = false;
            }
            this.Form.btnPre.IsVisible = false;
            this.Form.btnNext.IsVisible = false;
        }

        public bool HasSearched
        {
            get { return this.flag; }
        }

        public XWGrid XWGrid
        {
            get { return Form.grid; }
        }

        public string ParentIdParam
        {
            get { return Form.grid.ParentIdParam; }
        }

        public string TypeName
        {
            get { return "assetcardcolumn"; }
        }

        /// <summary>
        /// True only when the billtype page parameter equals one of the listed codes exactly; a
        /// missing parameter yields "" and so false.
        /// </summary>
        private bool BilltypeCheckVisable()
        {
            string[] visablestrs = { "171", "184", "145", "141", "143", "147", "185", "204" };
            foreach (string visablestr in visablestrs)
            {
                if ((string)this.PageParams.GetValue<string>("billtype", "") == visablestr) return true;
            }
            return false;
        }

        public void doAddPtype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "AssetCard");
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // Single-select: a category row steps into its children and a card row is returned
            // alone. Multi-select: rows already gathered by the checkbox handlers are validated
            // and returned.
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                if (Form.grid.SelectedRowData == null) return;
                if (((IDictionary<string, object>)Form.grid.SelectedRowData)["sonnum"].ToString() != "0")
                {
                    Form.btnNext.DoClick();
                }
                else
                {
                    IHashObject dr = Form.grid.SelectedRowData;
                    this.ReturnRowDataList.Add(dr);
                    Form.DoOk();
                }
            }
            else
            {
                UIUtils.CheckError(this.ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
                UIUtils.CheckError(doCheckRate(this.ReturnRowDataList), "所选择固定资产卡片之间的汇率不同或是与单据上已选资产卡片汇率不同，请分开做增加单!");
                Form.DoOk();
                strStockList = "";
            }
        }


        /// <summary>
        /// Returns true when the rates disagree, and only for bill type 212; any other bill type or
        /// an empty list gives false. The reference rate is the first row's rate unless GridRate is
        /// positive, in which case the form's rate wins. Example: GridRate 0 with rows of rate 6.5,
        /// 6.5, 7.0 compares against 6.5 and returns true; GridRate 7.0 with rows 7.0, 7.0 returns
        /// false.
        /// </summary>
        public bool  doCheckRate(IList list)
        {
            if (Convert.ToInt32(Form.BillType.Value) != 212)
                return false;
            if (list.Count < 1)
                return false;
            decimal dRate = (list[0] as IHashObject).GetValue<decimal>("rate");
            if(Convert.ToDecimal(Form.GridRate.Value)>0)
                 dRate = Convert.ToDecimal(Form.GridRate.Value);
            foreach (IHashObject obj in list)
            {
                if (dRate != obj.GetValue<decimal>("rate"))
                    return true;
            }
            return false;
        }

        public void doQuery(object sender, EventArgs e)
        {
            this.flag = false;
            strStockList = "";
            this.ReturnRowDataList.Clear();
            IHashObject pgConfig = Form.grid.Pager.QueryParams.Clone();
            ((IDictionary<string, object>)pgConfig)["usercode"] = Form.usercode.Value ?? "";
            ((IDictionary<string, object>)pgConfig)["fullname"] = Form.pfullname.Value ?? "";
            ((IDictionary<string, object>)pgConfig)["depmeanid"] = Form.depmean.Value ?? "";
            ((IDictionary<string, object>)pgConfig)["dtypeid"] = Form.Department.Value ?? "";
            ((IDictionary<string, object>)pgConfig)["parid"] = "00000";
            // A user code or name turns the grid into a flat search: tree navigation is hidden,
            // the selectedt check column replaces selectedf, and flag routes checkbox changes
            // through the SequenceSelectedItems path in doCheckSelect.
            if (!string.IsNullOrEmpty(pgConfig.GetValue<string>("usercode")) || !string.IsNullOrEmpty(pgConfig.GetValue<string>("fullname")))
            {
                Form.btnAdd.IsVisible = false;
                Form.btnPre.IsVisible = false;
                Form.btnNext.IsVisible = false;
                Form.btnAddLeaf.IsVisible = false;
                Form.grid.FindColumn("selectedf").IsVisible = false;
                Form.grid.FindColumn("selectedt").IsVisible = true;
                this.flag = true;
            }
            else
            {
                // Tree browsing: the Add button follows the AddPtypeVisible server context value,
                // while leaf bulk-add and the selectedf column are shown only in multi-select
                // mode.
                Form.btnAdd.IsVisible = (bool)this.ServerContext["AddPtypeVisible"];
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
                if (this.PageParams.GetValue<string>("ifmult") == "True")
                {
                    Form.btnAddLeaf.IsVisible = true;
                    Form.grid.FindColumn("selectedf").IsVisible = true;
                    Form.grid.FindColumn("selectedt").IsVisible = false;
                }
            }
            Form.grid.Pager.Refresh(pgConfig);
            Form.grid.ClearLayer();
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject pgConfig = e.RowData as IHashObject;
            if (pgConfig == null) return;
            Column column = e.Column;
            if (column.DataField != "qty")
            {
                return;
            }
            // Zero or negative quantities, e.g. 0 or -2, are painted red; other columns and
            // positive quantities keep their default styling.
            if (Convert.ToDouble(((IDictionary<string, object>)pgConfig)["qty"]) <= 0)
                e.TextColor = "red";
            else
                return;
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if (flag)
            {
                // In search mode the grid's whole ordered selection replaces ReturnRowDataList on
                // each check, and a check that takes it past 50 rows is cancelled.
                if ((bool)e.Value)
                {
                    DataGrid grid = this.Form.grid;
                    this.ReturnRowDataList = grid.SequenceSelectedItems;
                    if (this.ReturnRowDataList.Count > 50)
                    {
                        MessageBox.Show("只能选择最多50条记录");
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                string strIds = "";

                IHashObject pgConfig = (IHashObject)e.RowData;
                if (pgConfig == null) return;
                // Only rows that carry sonnum with a non-zero value are rejected; rows without the
                // key go on to the helpers.
                if (((IDictionary<string, object>)pgConfig).ContainsKey("sonnum") && ((IDictionary<string, object>)pgConfig)["sonnum"].ToString() != "0")
                {
                    MessageBox.Show("不允许选择大类商品!");
                    e.Cancel = true;
                }
                else
                {
                    // Tree mode leaves list maintenance to SelectorUtils, which receives
                    // ReturnRowDataList and the event and updates strStockList by ref.
                    SelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
                    SelectorUtils.AddToTempResultList(Form.grid, e, ref this.strStockList, ref strIds, pgConfig);
                }
            }
        }

        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single-select mode doRowDbClick may already close the form or step into the
            // category; the code below is then skipped.
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                doRowDbClick(sender, e);
                return;
            }

            IHashObject pgConfig = Form.grid.SelectedRowData;
            if (pgConfig == null) return;
            // Multi-select: a category row is opened, and a card row goes to doRowDbClick, which
            // checks rates and closes the form.
            if (((IDictionary<string, object>)pgConfig)["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
            }
            else
            {
                doRowDbClick(sender, e);
            }
        }

       public void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            if (this.PageParams.GetValue<string>("ifmult") != "True")
            {
                if (((IDictionary<string, object>)Form.grid.SelectedRowData)["sonnum"].ToString() == "0")
                {
                    this.ReturnRowDataList.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                    return;
                }
                else
                {
                    Form.btnNext.DoClick();
                    return;
                }
            }

            IHashObject pgConfig = Form.grid.SelectedRowData;
            if (pgConfig == null) return;
            if (((IDictionary<string, object>)pgConfig)["sonnum"].ToString() == "0")
            {
                // An already checked row is not appended again; only an unchecked one is added
                // before the rate check.
                if (!Form.grid.SelectedRowSelected)
                {
                    this.ReturnRowDataList.Add(Form.grid.SelectedRowData);
                }
                if (doCheckRate(this.ReturnRowDataList))
                {
                    // Undoes the append made above, so the list again holds only the checked rows
                    // when UIUtils.CheckError reports the mismatch.
                    if(!Form.grid.SelectedRowSelected)
                        this.ReturnRowDataList.Remove(Form.grid.SelectedRowData);
                    UIUtils.CheckError(true, "所选择固定资产卡片之间的汇率不同或是与单据上已选资产卡片汇率不同，请分开做增加单!");
                }
                
                Form.DoOk();
                strStockList = "";
            }
            else
            {
                Form.btnNext.DoClick();
            }
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            SelectorUtils.bindHistoryData(sender, ref strStockList);
        }

        public void doAddType(object sender, EventArgs e)
        {
            IHashObject pgConfig = Form.grid.SelectedRowData;
            if (pgConfig == null) return;
            // Only a category row (sonnum not "0") passes; its typeid is then written into
            // PageParams itself as parid, so that value stays there for later calls that use
            // PageParams.
            UIUtils.CheckError(((IDictionary<string, object>)pgConfig)["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            ((IDictionary<string, object>)this.PageParams)["parid"] = ((IDictionary<string, object>)pgConfig)["typeid"];
            // Fetches the cards under the chosen category asynchronously; the callback replaces
            // the collected rows and closes, while a null or empty result leaves the form open.
            this.Service.GetAssetCardAll(this.PageParams, delegate(IList result)
            {
                if (result == null || result.Count == 0) return;
                this.ReturnRowDataList = result;               
                Form.DoOk();
            }
            );
        }

        public void doAddLeaf(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null) return;
            // Scans only the rows currently in the grid and checks every unchecked card row,
            // adding it to ReturnRowDataList and to the selection string; category rows and rows
            // already checked are skipped, so nothing is added twice.
            for (int i = 0; i < Form.grid.RowCount; i++)
            {
                string strIds = "";
                if (((IDictionary<string, object>)Form.grid.FindRowData(i))["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
                {
                    Form.grid.SetRowSelected(i, true);
                    this.ReturnRowDataList.Add(Form.grid.FindRowData(i));
                    SelectorUtils.AddToTempResultList2(Form.grid, ref this.strStockList, ref strIds, Form.grid.FindRowData(i));
                }
            }
        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            this.strStockList = "";
            this.ReturnRowDataList = new HashObjectList();
            // A non-empty filter parameter starts the page in the same mode as a flat search.
            flag = !string.IsNullOrEmpty(this.PageParams.GetValue<string>("filter"));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A positive sonnum means the row has children; the tooltip tells whether a
            // double-click enters that level or selects the row.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        /// <summary>
        /// Same completion as the doAddType callback: a null or empty result keeps the form open;
        /// otherwise the rows replace the collected list and the form closes.
        /// </summary>
        private void DoResult(IList result)
        {
            {
                if (result == null || result.Count == 0) return;
                this.ReturnRowDataList = result;
                Form.DoOk();
            }
        }			

        public AssetCardSelectorAction(AssetCardSelectorForm form) : base(form) { }

        public AssetCardSelectorAction() { }

        /// <summary>
        /// Builds the form from its GAML layout.
        /// </summary>
        protected override AssetCardSelectorForm CreateForm()
        {
            AssetCardSelectorForm form = GamlReader.LoadForm<AssetCardSelectorForm>("Common/AssetCardSelector.gaml");
            return form;
        }
		
    }    
}
