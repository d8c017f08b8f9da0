/*
 * Drives a batch-number picker dialog: Initialize reads the page parameters to choose between a
 * single-row mode (checkbox column hidden, only qty editable) and a multi-select mode (checkbox
 * column shown, qty read-only), and hides columns by bill type and user settings. In multi-select
 * mode, doChkChecked collects checked rows in multSelectedData, and doAfterDataBind empties that
 * list when a reload keeps the same page and page size. doConfirm gathers the chosen rows,
 * validates them, copies selected fields into ReturnData and calls DoOk. doIfOutTime rates expiry;
 * doRowRendering and the bind hints use it only when the server enables ExplainVisible.
 */
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows.Gaml;
using System.Collections;
using Galbenia.Windows.Common;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;

namespace CarpaClient.Vch
{
    [ExtendMap]
    public class SelectGoodsNumberAction : PageAction<SelectGoodsNumberForm, SelectGoodsNumberServiceProxy>
    {
        /// <summary>
        /// Copied from ServerContext in Initialize; when false, rows get no expiry colouring and no
        /// days-left hints.
        /// </summary>
        bool ExplainVisible = false;
        /// <summary>
        /// Rows the user has ticked in the checkbox column, possibly from several grid pages;
        /// created in Initialize, so it must run before any handler.
        /// </summary>
        IList multSelectedData = null;
        /// <summary>
        /// Rebuilt on each doConfirm call; holds one new hash per chosen row, filled before DoOk.
        /// </summary>
        public IList ReturnData;
        /// <summary>
        /// Copied from the SelectedQty toggle on a successful confirm so the caller can read it
        /// with ReturnData.
        /// </summary>
        public bool isFillQty;

        public SelectGoodsNumberAction(SelectGoodsNumberForm form) : base(form) { }

        public SelectGoodsNumberAction() { }

        protected override SelectGoodsNumberForm CreateForm()
        {
            return GamlReader.LoadForm<SelectGoodsNumberForm>(@"Vch/SelectGoodsNumber.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            multSelectedData = new HashObjectList();
            // The cast throws if the context entry is missing or is not a bool.
            ExplainVisible = (bool)ServerContext["ExplainVisible"];

            Form.filter.Text = PageParams.GetValue<string>("filterStr");
            Form.SelectedQty.Value = false;
            Form.Grid.AllowResetConfig = false;
            // A coupon code disables the toggle; doConfirm also limits coupon picks to one row.
            Form.SelectedQty.IsEnabled = string.IsNullOrEmpty(PageParams.GetValue<string>("couponcode", ""));

            // True when no clicked column is given or it is "qty"; it picks between the two title
            // texts and decides which parameter, goodsnumber or goodsnumberprice, counts as an
            // existing choice.
            bool clickcolumnqty = string.IsNullOrEmpty(PageParams.GetValue<string>("clickcolumn", string.Empty)) || PageParams.GetValue<string>("clickcolumn", string.Empty) == "qty";
            string _goodsnumber = PageParams.GetValue<string>("goodsnumber", string.Empty);
            string _goodsnumberprice = PageParams.GetValue<string>("goodsnumberprice", string.Empty);
            // Mode for the simple batch list: most detail columns are hidden and the grid is sized
            // for a short list.
            if (SysData.Costing == 0 || PageParams.GetValue<string>("IsSelectGoodsNumber") == "goodsnumber")
            {
                Form.Title = "【批号选择表】";
                if (clickcolumnqty)
                {
                    Form.Title = "【批次选择表】";
                }
                Form.ShowAllBtn.IsVisible = false;
                // These columns are hidden by position, so the column order in the gaml layout
                // matters here.
                Form.Grid.Columns[2].IsVisible = false;
                Form.Grid.Columns[3].IsVisible = false;
                Form.Grid.Columns[4].IsVisible = false;
                Form.Grid.Columns[5].IsVisible = false;
                Form.Grid.Columns[6].IsVisible = false;
                Form.Grid.FindColumn("cargofullName").IsVisible = false;
                Form.Grid.FindColumn("nqty").IsVisible = false;
                Form.Grid.FindColumn("itemfullName").IsVisible = false;
                Form.footlable.IsVisible = false;
                Form.Grid.Height = 260d;
                Form.Ptype.Width = 130;
                Form.Stock.Width = 130;

                Form.querygoodsnumber.IsVisible = true;
                Form.SelectedQty.IsVisible = (bool)ServerContext["nowx"];
                // && binds tighter than ||: either a batch number is passed without clicking qty,
                // or qty was clicked and a price other than -1 is passed. Then only the selected
                // row is used and just its qty can be edited. The price text must parse as a
                // decimal or Convert.ToDecimal throws.
                if (!clickcolumnqty && !string.IsNullOrWhiteSpace(_goodsnumber) || (clickcolumnqty && !string.IsNullOrWhiteSpace(_goodsnumberprice) && Convert.ToDecimal(_goodsnumberprice) != -1))
                {
                    Form.Grid.FindColumn("indexcheck").IsVisible = false;
                    Form.Grid.IsReadOnly = true;
                    Form.Grid.FindColumn("qty").IsReadOnly = false;

                }
                else
                {
                    // No current value, so the grid stays editable for ticking and qty is locked.
                    Form.Grid.IsReadOnly = false;
                    Form.Grid.FindColumn("qty").IsReadOnly = true;
                }
            }
            else
            {
                Form.filter.Label = "批号";
                Form.SelectedQty.IsVisible = true;
                if (clickcolumnqty)
                {
                    Form.filter.Label = "批次";
                }
                if (PageParams.GetValue<string>("billtype").CheckExists("57,9"))
                {
                    // For these bill types a price of 0 also counts as no current value, unlike
                    // the branch below.
                    if (!string.IsNullOrWhiteSpace(_goodsnumberprice) && Convert.ToDecimal(_goodsnumberprice) != -1 && Convert.ToDecimal(_goodsnumberprice) != 0)
                    {
                        Form.Grid.FindColumn("indexcheck").IsVisible = false;
                        Form.Grid.IsReadOnly = true;
                        Form.Grid.FindColumn("qty").IsReadOnly = false;

                    }
                    else
                    {
                        Form.Grid.IsReadOnly = false;
                        Form.Grid.FindColumn("qty").IsReadOnly = true;
                    }
                }
                else if (!clickcolumnqty && !string.IsNullOrWhiteSpace(_goodsnumber) || (clickcolumnqty && !string.IsNullOrWhiteSpace(_goodsnumberprice) && Convert.ToDecimal(_goodsnumberprice) != -1))
                {
                    Form.Grid.FindColumn("indexcheck").IsVisible = false;
                    Form.Grid.IsReadOnly = true;
                    Form.Grid.FindColumn("qty").IsReadOnly = false;
                }
                else
                {
                    Form.Grid.IsReadOnly = false;
                    Form.Grid.FindColumn("qty").IsReadOnly = true;
                }
                if (PageParams.GetValue<string>("billtype", string.Empty) == "419" || PageParams.GetValue<string>("billtype", string.Empty) == "420")
                {
                    Form.Grid.FindColumn("price").IsVisible = false;
                }
            }
            string softflags = PageParams.GetValue<string>("promoruleid");
            //促销时只是过滤批号列表
            if ((!string.IsNullOrEmpty(softflags) && softflags != "0") || PageParams.GetValue<string>("billtype").CheckExists("168")) Form.Grid.FindColumn("indexcheck").IsVisible = false;
            if ((!string.IsNullOrEmpty(softflags) && softflags != "0") || PageParams.GetValue<bool>("passedaudit") || PageParams.GetValue<string>("billtype").CheckExists("168"))
            {
                Form.SelectedQty.IsVisible = false;
            }
            if (PageParams.GetValue<string>("billtype").CheckExists("140,141,142,143,144,145,146,147"))
            {
                Form.Stock.IsVisible = false;
                Form.Grid.Columns[4].IsVisible = false;
            }
            if (PageParams.GetValue<string>("billtype").CheckExists("141,142,145"))
            {
                Form.Grid.Columns[2].IsVisible = false;
                Form.Grid.Columns[3].IsVisible = false;
                Form.Grid.FindColumn("cargofullName").IsVisible = false;
            }
            Form.Grid.FindColumn("producedate").IsVisible = UserConfig.IfUseProduceDate;
            Form.Grid.FindColumn("validdate").IsVisible = UserConfig.IfUseValidDate;
            // Combining with the current state keeps a column hidden if an earlier branch hid it;
            // the user setting can only hide more columns.
            Form.Grid.FindColumn("cargofullName").IsVisible = Form.Grid.FindColumn("cargofullName").IsVisible && UserConfig.mngcargospace;
            Form.Grid.FindColumn("itemFullName").IsVisible = Form.Grid.FindColumn("itemFullName").IsVisible && PageParams.GetValue<string>("customitemid") != null;
            // DesignVisible is kept in step so that a column hidden here stays hidden in the
            // grid's design view.
            Form.Grid.FindColumn("cargofullName").DesignVisible = Form.Grid.FindColumn("cargofullName").IsVisible;
            Form.Grid.FindColumn("itemFullName").DesignVisible = Form.Grid.FindColumn("itemFullName").IsVisible;
            Form.Grid.FindColumn("nqty").IsVisible = Form.Grid.FindColumn("nqty").IsVisible && UserConfig.DoubleUnit;
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            #region 记录返回数据

            ReturnData = new HashObjectList();
            var form = Form;

            XWGrid grid = form.Grid;
            IList gridetails = new HashObjectList();
            // Three ways to gather rows. With the checkbox column hidden, only the selected row is
            // taken. From a button, the ticked rows are taken. From the grid itself, the ticked
            // rows are taken plus the selected row if it is not already among them. Any other
            // sender leaves the list empty, so the empty-list alert fires.
            if (!Form.Grid.FindColumn("indexcheck").IsVisible)
            {
                IHashObject HashSelectedData = grid.SelectedRowData;
                if (HashSelectedData != null)
                    gridetails.Add(HashSelectedData);
            }
            else if (sender is Galbenia.Windows.Controls.Button)
            {
                foreach (IHashObject Data in multSelectedData)
                    gridetails.Add(Data.Clone());
            }
            else if (sender is XWGrid)
            {
                foreach (IHashObject Data in multSelectedData)
                    gridetails.Add(Data.Clone());
                IHashObject HashSelectedData = grid.SelectedRowData;
                // ContainsData compares values, not object identity, because the ticked rows were
                // cloned just above.
                if (HashSelectedData != null && !ContainsData(gridetails, HashSelectedData))
                    gridetails.Add(HashSelectedData);
            }

            #endregion

            // With a coupon code at most one row may be returned; the focus goes back to the qty
            // column so the user can change the choice.
            if (gridetails.Count > 1 && !string.IsNullOrEmpty(PageParams.GetValue<string>("couponcode", "")))
            {
                UIUtils.CheckAlert(true, "兑换商品只能选择一个批号！");
                grid.FocusSelectedRowColumn("Qty");
                return;
            }

            DateTime datenow = (DateTime)form.DateNow.Value;
            // Same mode test as in Initialize, so the fields returned match the columns that were
            // shown.
            if (SysData.Costing == 0 || PageParams.GetValue<string>("IsSelectGoodsNumber") == "goodsnumber")
            {
                if (gridetails.Count == 0)
                {
                    UIUtils.CheckAlert(true, "请选择批号！");
                    grid.FocusSelectedRowColumn("Qty");
                    return;
                }
                isFillQty = Convert.ToBoolean(Form.SelectedQty.Value);
                foreach (IHashObject record in gridetails)
                {
                    #region 记录数据

                    IHashObject returnItem = new HashObject();
                    returnItem.Add("goodsnumber", record.GetValue<string>("goodsnumber"));
                    // A missing price becomes 0 here, while the other branch keeps it as null.
                    returnItem.Add("goodsnumberprice", record.GetValue<decimal>("price", 0));
                    returnItem.Add("producedate", record.GetValue<string>("producedate"));
                    returnItem.Add("validdate", record.GetValue<string>("validdate"));
                    returnItem.Add("cargoid", record.GetValue<string>("cargoid"));
                    returnItem.Add("cargofullname", record.GetValue<string>("cargofullname"));
                    returnItem.Add("qty", record["qty"]);
                    returnItem.Add("nqty", record.GetValue<decimal?>("nqty"));
                    returnItem.Add("itemid", record.GetValue<decimal?>("itemid"));
                    returnItem.Add("itemname", record.GetValue<string>("itemname"));
                    returnItem.Add("iscombined", record.GetValue<decimal?>("iscombined"));
                    ReturnData.Add(returnItem);

                    #endregion
                }
            }
            else
            {
                if (gridetails.Count == 0)
                {
                    UIUtils.CheckAlert(true, "请选择批次！");
                    grid.FocusSelectedRowColumn("Qty");
                    return;
                }

                isFillQty = Convert.ToBoolean(Form.SelectedQty.Value);

                #region 批次式验证批号是否按效期，无效退出

                foreach (IHashObject record in gridetails)
                {


                    // Only expired rows ("red") block the confirm, and only when IfSale is set;
                    // rows rated "blue" (near expiry or with an unreadable date) pass.
                    if (doIfOutTime(record, datenow) == "red" && (bool)form.IfSale.Value)
                    {
                        UIUtils.CheckAlert(true, "您选择的批次已过效期，请重选！");
                        grid.FocusSelectedRowColumn("Qty");
                        return;
                    }
                }
                #endregion

                #region 记录数据
                foreach (IHashObject record in gridetails)
                {
                    IHashObject returnItem = new HashObject();
                    returnItem.Add("producedate", record["producedate"]);
                    returnItem.Add("validdate", record["validdate"]);
                    returnItem.Add("goodsnumber", record["goodsnumber"]);
                    returnItem.Add("goodsnumberprice", record.GetValue<decimal?>("price"));
                    returnItem.Add("qty", record.GetValue<decimal?>("qty"));
                    returnItem.Add("nqty", record.GetValue<decimal?>("nqty"));
                    // For bill types 17 and 21 the cargo goes into out-side keys; for the 140–147
                    // group no cargo keys are added at all, matching the hidden stock column.
                    if (PageParams.GetValue<string>("billtype") == "17" || PageParams.GetValue<string>("billtype") == "21")
                    {
                        returnItem.Add("cargofullnameout", record.GetValue<string>("cargofullname"));
                        returnItem.Add("outcargoid", record.GetValue<int?>("cargoid"));
                    }
                    else if (!PageParams.GetValue<string>("billtype").CheckExists("140,141,142,143,144,145,146,147"))
                    {
                        returnItem["cargofullname"] = record.GetValue<string>("cargofullname");
                        returnItem["cargoid"] = record.GetValue<string>("cargoid");
                    }
                    returnItem.Add("itemname", record.GetValue<string>("itemname"));
                    returnItem.Add("itemid", record.GetValue<string>("itemid"));
                    // Turns bool text into a flag, e.g. "True" becomes "true" and then "1". A
                    // missing value gives null, and ToLower on null throws.
                    returnItem.Add("iscombined", record.GetValue<string>("iscombined").ToLower().Replace("true", "1").Replace("false", "0"));

                    string promoId = PageParams.GetValue<string>("promoruleid");
                    string oldGoodsNumber = PageParams.GetValue<string>("oldgoodsnumber");
                    string itemId = PageParams.GetValue<string>("itemid");
                    string isGift = PageParams.GetValue<string>("isgift");
                    // For bill types 305 and 11 under a non-zero promotion rule, a non-gift row
                    // whose batch or item differs from the values passed in is reported through
                    // CheckError.
                    if ((PageParams.GetValue<int>("billtype", 0) == 305 ||
                        PageParams.GetValue<int>("billtype", 0) == 11)
                        && (!string.IsNullOrEmpty(promoId) && promoId.Trim() != "0")
                        && (oldGoodsNumber != record.GetValue<string>("goodsnumber") || itemId != record.GetValue<string>("itemid"))
                        && isGift != "1")
                    {
                        UIUtils.CheckError(true, "正常商品在执行促销后,不能修改批号和自由项 !");
                    }

                    ReturnData.Add(returnItem);
                }

                #endregion
            }

            // Reached only after every check above has passed.
            form.DoOk();
        }
        /// <summary>
        /// 判断批号是否在月份之类
        /// </summary>
        private string doIfOutTime(IHashObject record, DateTime datenow)
        {
            // Returns "red" when the expiry date is before datenow. It returns "blue" when the
            // date cannot be parsed, or when it falls within validdays of today. Otherwise it
            // returns null, including for an empty date. Example: validdays 30 with an expiry 10
            // days ahead gives "blue"; 40 days ahead gives null.
            if (!string.IsNullOrEmpty(Convert.ToString(record["validdate"])))
            {
                DateTime validdate = DateTime.Now;
                if (!DateTime.TryParse(record["validdate"].ToString(), out validdate)) return "blue";
                if (validdate < datenow)
                {
                    return "red";
                }
                else if (!string.IsNullOrEmpty(Convert.ToString(record.GetValue<string>("validdays", ""))) && Convert.ToInt32(record.GetValue<int>("validdays", 0)) != 0)
                {
                    DateTime outday = new DateTime();
                    // The window starts from datenow.Date, but the expiry test above compares
                    // against the full datenow value, including its time.
                    outday = datenow.Date.AddDays(Convert.ToInt32(record["validdays"]));
                    if (validdate >= datenow && outday >= validdate)
                    {
                        return "blue";//临近效期货品

                    }

                }

            }
            return null;
        }


        /// <summary>
        /// 解释批号过期情况
        /// </summary>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            if (!ExplainVisible) return;
            var form = Form;
            DateTime datenow = Convert.ToDateTime(form.DateNow.Value);
            IHashObject record = (IHashObject)e.RowData;
            // The rating string is used directly as the row's text colour.
            if (!string.IsNullOrEmpty(doIfOutTime(record, datenow)))
            {
                e.TextColor = doIfOutTime(record, datenow);
            }
        }

        /// <summary>
        /// 解释效期情况
        /// </summary>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            // Runs before the ExplainVisible check, so the selection is cleared on every bind even
            // when no hints are shown.
            doClearMultSelectedData();
            if (!ExplainVisible) return;
            var form = Form;
            var grid = form.Grid;
            int rc = grid.RecordCount;
            DateTime datenow = Convert.ToDateTime(form.DateNow.Value.ToString());
            for (int i = 0; i < rc; i++)
            {
                IHashObject row = grid.GetRowData(i);
                DateTime validdate;
                if (DateTime.TryParse(row.GetValue<string>("validdate", ""), out validdate))
                {
                    // TimeSpan.Days truncates toward zero: 3.5 days left shows 3, and an expired
                    // date shows a negative count.
                    grid.SetRowHint(i, string.Format("到效期还剩{0}天", (validdate - datenow).Days));
                }
            }
        }

        /// <summary>
        /// 显示全部
        /// </summary>
        public void ShowAll(object sender, EventArgs e)
        {
            // Removing the key first avoids a duplicate-key failure on Add when Show All is
            // pressed again.
            if (PageParams.ContainsKey("alldata")) PageParams.Remove("alldata");
            PageParams.Add("alldata", 1);
            if (PageParams.ContainsKey("filterStr")) PageParams["filterStr"] = null;
            Form.Refresh();
        }

        public void doFilter(object sender, EventArgs e)
        {
            // A new filter ends Show All mode, and filterStr is stored so that a later Refresh
            // keeps it.
            if (PageParams.ContainsKey("alldata"))
            {
                PageParams.Remove("alldata");
            }
            PageParams["filterStr"] = Form.filter.Text;
            // The pager's query params are cloned so that filterStr and isall are set only on the
            // params for this refresh.
            IHashObject LoadParams = Form.Grid.Pager.QueryParams.Clone();
            LoadParams["filterStr"] = Form.filter.Text;
            LoadParams["isall"] = 0;
            Form.Grid.Pager.Refresh(LoadParams);      
        }
        /// <summary>
        /// Both start at -1, so the first bind does not clear the selection.
        /// </summary>
        int lastpager = -1;
        int lastpagesize = -1;
        /// <summary>
        /// 数据行被选中
        /// </summary>
        internal void doChkChecked(object sender, ColumnChangeEventArgs e)
        {
            IHashObject CheckRecord = (IHashObject)e.RowData;
            if (CheckRecord == null)
                return;
            // Reads the row's checkbox value after the change: ticking adds the row, unticking
            // removes it.
            if (CheckRecord.GetValue<bool>("indexcheck"))
            {
                multSelectedData.Add(CheckRecord);
            }
            else
            {
                multSelectedData.Remove(CheckRecord);
            }
        }

        /// <summary>
        /// 在查询数据时，如果页码和每页显示的条数都未改变，清除之前选择的批号批次集合
        /// </summary>
        void doClearMultSelectedData()
        {
            
            try
            {
                // The selection is cleared when the page index and page size are both unchanged,
                // as on a re-query or filter of the same page. Moving to another page keeps the
                // ticks from earlier pages.
                if (Form.Grid.Pager.PageIndex == lastpager && lastpagesize == Form.Grid.Pager.PageSize)
                {
                    multSelectedData.Clear();
                }
                // The values are recorded after the comparison so that the next bind compares
                // against this one. Any exception from the pager is swallowed.
                lastpagesize = Form.Grid.Pager.PageSize;
                lastpager = Form.Grid.Pager.PageIndex;
            }
            catch
            {
            }
        }
        /// <summary>
        /// 判断已选择用记是否包含当前用户选择的数据
        /// </summary>
        bool ContainsData(IList listData, IHashObject data)
        {
            // Linear scan using the value comparison in isSameData; it stops at the first match.
            bool b = false;
            foreach (IHashObject d in listData)
            {
                if (isSameData(d, data))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }
        bool isSameData(IHashObject data1, IHashObject data2)
        {
            // Rows match when they have the same key count and the same string value for every key
            // of data1. A key missing from data2 reads as empty, so {a:"1", b:""} matches {a:"1",
            // c:"x"}.
            if (data1.Count != data2.Count)
                return false;
            bool result = true;
            foreach (string key in data1.Keys)
            {
                if (data1.GetValue<string>(key, string.Empty) != data2.GetValue<string>(key, string.Empty))
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
    }
}
