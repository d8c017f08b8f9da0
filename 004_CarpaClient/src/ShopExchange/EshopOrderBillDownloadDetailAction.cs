/*
 * Drives a download page with two modes, picked by OrderType's selected index. In order mode it
 * pages order lines into grid and lets each line be mapped to a local product code and free item.
 * It then makes local bills from the selected lines, grouped by vchcode. In freight mode it pages
 * rows into gridFreight and makes freight bills for selected rows whose freightouterid is found in
 * the server context map "li". UpdateStockParams carries stock-upload settings from
 * doUploadVisible into DoDownLoad, and isclearItem carries an item-clearing request from rowdelete
 * into SelectorSelected's asynchronous callback.
 */
namespace CarpaClient.ShopExchange
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Browser;
    using System.Collections.Generic;

    using Carpa.Collections;	
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using CarpaServer.ShopExchange.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class EshopOrderBillDownloadDetailAction : PageAction<EshopOrderBillDownloadDetailForm, EshopOrderBillDownloadDetailServiceProxy>
    {

        /// <summary>
        /// Stays null until DoDownLoad or doUploadVisible first fills it. It holds either the
        /// defaults from InitUpdateStockParams or the stock dialog's Data with uploadcount forced
        /// to true, and it is copied into every order-mode query.
        /// </summary>
        private IHashObject UpdateStockParams;
        /// <summary>
        /// 表单初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // ContainsKey is checked first, so a page opened without isnavigation keeps the
            // visibility that the form layout gives the previous and next buttons.
            if (PageParams.ContainsKey("isnavigation") && PageParams.GetValue<bool>("isnavigation"))
            {
                Form.btnPre.IsVisible = true;
                Form.btnNext.IsVisible = true;
            }
        }

        /// <summary>
		/// 生成单据
		/// </summary>
        public void DoMakeLocalOrder(object sender, EventArgs e)
        {
            // Index 0 works on grid (orders) and any other index on gridFreight (freight),
            // matching the switch in onDisable.
            if (Form.OrderType.SelectedIndex == 0)
            {
                HashObject orderheader = new Carpa.Collections.HashObject();
                // SaveData returns every row, so rows are filtered on their "selected" flag;
                // unselected rows never reach the server.
                IList orderdatalist = Form.grid.SaveData();
                HashObjectList select = new HashObjectList();
                foreach (var data in orderdatalist)
                {
                    HashObject temp = data as HashObject;
                    var selected = temp.GetValue<bool>("selected", false);

                    if (selected)
                    {
                        // Validation stops at the first bad selected row and makes no bill at all;
                        // the message names that row's number.
                        if (string.IsNullOrEmpty(temp.GetValue<string>("usercode", string.Empty)))
                        {
                            MessageBox.Show("店账通单据编号【#】未设置对应本地商品，请填写后再做生成单据操作".Replace("#", temp.GetValue<string>("number")));
                            return;
                        }
                        // A row whose product has a non-empty customitemid must also have an
                        // itemid chosen, otherwise the whole operation is refused.
                        if (temp["customitemid"]!=null &&!(temp.GetValue<string>("customitemid").Equals("")) && (temp["itemid"] == null || (temp.GetValue<string>("itemid", string.Empty)).Equals("")))
                        {
                            MessageBox.Show("店账通单据编号【#】未设置对应本地商品的自由项，请填写后再做生成单据操作".Replace("#", temp.GetValue<string>("number")));
                            return;
                        }
                        // The server is sent the local code chosen in the product selector in
                        // place of the downloaded outer id.
                        temp["outerid"] = temp.GetValue<string>("usercode");
                            select.Add(temp);
                    }
                }
                if (select.Count == 0)
                {
                    MessageBox.Show("请选择要生成的订单");
                    return;
                }
                // Builds orderheader as vchcode mapped to the list of its rows, and gives every
                // row of a group running totals qtytotal and mallfeetotal. Example: row A (qty 2,
                // mallfee 1) then row B (qty 3, mallfee 0.5) with the same vchcode leave both rows
                // with qtytotal 5 and mallfeetotal 1.5.
                foreach (HashObject temp in select)
                {
                    string vchcode = temp.GetValue<string>("vchcode", string.Empty);
                    if (vchcode == string.Empty)
                        continue;
                    // Selected rows are grouped by vchcode, and each key holds the list of item
                    // rows for one document. A row with an empty vchcode is skipped above, so it
                    // never reaches the else branch, where no list is stored under an empty key.
                    if (!(orderheader.ContainsKey(vchcode)) && vchcode != string.Empty)
                    {
                        HashObjectList List1 = new HashObjectList();
                        List1.Add(temp);
                        HashObject header = new Carpa.Collections.HashObject();
                        // The first row of a group seeds the totals with its own qty and mallfee.
                        temp["qtytotal"] = temp.GetValue<decimal>("qty");
                        temp["mallfeetotal"] = temp.GetValue<decimal>("mallfee");
                        orderheader.Add(vchcode, List1);
                    }
                    else
                    {
                        HashObjectList hashObjectListTemp = orderheader.GetValue<HashObjectList>(vchcode) as HashObjectList;
                        // Every row already in the group carries the same totals, so adding qty
                        // and mallfee to each keeps them equal, and the new row ends with that
                        // value. With a third row of qty 4 after the example above, A and B both
                        // become 9 and the new row also gets 9.
                        foreach (HashObject temp1 in hashObjectListTemp)
                        {
                            temp1["qtytotal"] = temp1.GetValue<decimal>("qtytotal") + temp.GetValue<decimal>("qty");
                            temp["qtytotal"] = temp1["qtytotal"];
                            temp1["mallfeetotal"] = temp1.GetValue<decimal>("mallfeetotal") + temp.GetValue<decimal>("mallfee");
                            temp["mallfeetotal"] = temp1["mallfeetotal"];
                        }
                        orderheader.GetValue<HashObjectList>(vchcode).Add(temp);
                    }
                }
                // Extra bill options: uploadcount is always true and ktypecount is 0 here.
                // zerocount and ktypeid are copied from the page parameters only when the page was
                // opened with uploadcount true.
                HashObject param = new HashObject();
                param["freightdown"] = false;
                param["uploadcount"] = true;
                param["ktypecount"] = 0;

                if (PageParams.GetValue<bool>("uploadcount"))
                {
                    param["zerocount"] = PageParams["zerocount"];
                    param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
                }
                // MakeBill answers 1 for success and 2 for success where a return or exchange
                // produced a new outbound bill not yet shipped. Any other value reports failure
                // and leaves the grid unchanged.
                this.Service.MakeBill(orderheader, param, (back) =>
                {
                    if (back == 1)
                    {
                        MessageBox.Show("操作完成");
                    }
                    else if (back == 2)
                    {
                        MessageBox.Show("操作完成!退换单中产生了新出库单，尚未发货，请及时在店账通中处理！");
                    }
                    else
                    {
                        MessageBox.Show("生成失败!");
                        return;
                    }
                    // Removes the rows that were just billed. After DeleteRow(i) the later rows
                    // shift down, so i is stepped back and the count reduced. Example: with four
                    // rows and rows 1 and 2 selected, i=1 deletes row 1, i returns to 1 and
                    // deletes the former row 2, and the count falls to 2.
                    var griddata = Form.grid.SaveData().Count;
                    for (int i = 0; i < griddata; i++)
                    {
                        IHashObject obj = Form.grid.GetRowData(i);
                        if (obj.GetValue<bool>("selected"))
                        {
                            Form.grid.DeleteRow(i);
                            i--;
                            griddata--;
                        }
                    }
                });
            }
            else
            {
                IList orderdatalist = Form.gridFreight.SaveData();
                // The server context entry "li" is read as a map from a freight company's outer id
                // to a local business unit id.
                HashObject wlcom = (HashObject)this.ServerContext["li"];
                HashObject orderheader = new HashObject();
                HashObjectList select = new HashObjectList();
                foreach (var data in orderdatalist)
                {
                    HashObject temp = data as HashObject;
                    var selected = temp.GetValue<bool>("selected", false);

                    if (selected)
                    {
                        // An empty map cannot match any row, so the first selected row aborts the
                        // whole operation with that row's freight company name.
                        if (wlcom.Count == 0)
                        {
                            MessageBox.Show("本地没有与物流公司【" + temp.GetValue<string>("freightfullname", string.Empty) + "】对应的往来单位!");
                            return;
                        }
                        if (wlcom.ContainsKey((temp.GetValue<string>("freightouterid"))))
                        {
                            // The matched business unit id goes on the row as btypeid before it is
                            // queued for DoMakeFreightBill.
                            temp["btypeid"] = wlcom[temp.GetValue<string>("freightouterid")];
                            select.Add(temp);
                        }
                        else
                        {
                            MessageBox.Show("本地没有与物流公司【" + temp.GetValue<string>("freightfullname", string.Empty) + "】对应的往来单位!");
                            return;
                        }

                    }
                }
                if (select.Count == 0)
                {
                    MessageBox.Show("请选择要生成的订单");
                    return;
                }
                // DoMakeFreightBill reports a boolean. Selected rows are removed only on success,
                // with the same step-back loop used for the order grid.
                this.Service.DoMakeFreightBill(select, (result) =>
                {
                    if (result)
                    {
                        var griddata = Form.gridFreight.SaveData().Count;
                        for (int i = 0; i < griddata; i++)
                        {
                            IHashObject obj = Form.gridFreight.GetRowData(i);
                            if (obj.GetValue<bool>("selected"))
                            {
                                Form.gridFreight.DeleteRow(i);
                                i--;
                                griddata--;
                            }
                        }
                        MessageBox.Show("生成成功");
                    }
                    else
                    { MessageBox.Show("生成失败"); }
                });
            }
        }
        /// <summary>
        /// Set by rowdelete when itemid and itemname were cleared. The next SelectorSelected
        /// callback in uploadcount mode consumes it, clears the item fields on the refreshed row,
        /// then resets it to false; the path without uploadcount does not reset it.
        /// </summary>
        bool isclearItem = false;
        /// <summary>
        /// 下拉框选中操作
        /// </summary>
        public void SelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // Index and row are captured before the asynchronous count lookup, so the callback
            // writes to the row that was selected when the event fired.
            int index = Form.grid.SelectedRowIndex;
            IHashObject selectdata = Form.grid.SelectedRowData;
            var btypeid = selectdata.GetValue<string>("usercode", string.Empty);
            string ktypeid = selectdata.GetValue<string>("kouterid", string.Empty);
            // The row is changed on a copy, with outerid set to the chosen usercode, and written
            // back through ModifyRowData so the grid refreshes it.
            IHashObject Newdata = new HashObject();
            selectdata.CopyTo(Newdata);
            Newdata["outerid"] = btypeid;
            if (PageParams.GetValue<bool>("uploadcount"))
            {
                // When ktypecount is false, the page-level ktypeid replaces the row's own kouterid
                // for the stock count.
                if (!PageParams.GetValue<bool>("ktypecount"))
                    ktypeid = PageParams.GetValue<string>("ktypeid");
                // The server returns the count and ptypeid for the chosen code. localqty and
                // oldqty are both set so that getCount can later restore localqty from oldqty.
                Service.GetCountByResetPtype(PageParams.GetValue<bool>("ktypecount"), btypeid, ktypeid, (obj) =>
                {
                    Newdata["localqty"] = obj["count"];
                    Newdata["oldqty"] = obj["count"];
                    Newdata["ptypeid"] = obj["ptypeid"];
                    // Rows without a customitemid have no free item, so any itemid or itemname
                    // left from an earlier product is cleared.
                    if (selectdata.GetValue<string>("customitemid","")=="" || (selectdata.GetValue<string>("customitemid", "")) == null)
                    {
                        Newdata["itemid"] = null;
                        Newdata["itemname"] = null;
                    }
                    if (isclearItem)
                    {
                        Newdata["itemid"] = null;
                        Newdata["itemname"] = null;
                    }
                    Form.grid.ModifyRowData(index, (object)Newdata, true);
                    isclearItem = false; 
                });
            }
            else
                Form.grid.ModifyRowData(index, (object)Newdata, true);
        }

        /// <summary>
        /// 已选中数据保存修改当前分录信息
        /// </summary>
        public void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            // Copies the selected row's "selected" flag to every other row with the same vchcode,
            // so a document is chosen as a whole, matching the vchcode grouping in
            // DoMakeLocalOrder. Rows with an empty vchcode affect only themselves.
            IHashObject selectdata = Form.grid.SelectedRowData as IHashObject;
            string vchcode = selectdata.GetValue<string>("vchcode", string.Empty);
            if (vchcode == string.Empty)
                return;
            for (int i = 0; i < Form.grid.DataSource.Count; i++)
            {
                IHashObject currentItem = Form.grid.GetRowData(i);
                if (vchcode == currentItem.GetValue<string>("vchcode") && Form.grid.SelectedRowIndex != i)
                {
                    IHashObject Newdata = new HashObject();
                    currentItem.CopyTo(Newdata);
                    Newdata["selected"] = selectdata.GetValue<bool>("selected");
                    Form.grid.ModifyRowData(i, (object)Newdata, true);
                }
            }
        }

        /// <summary>
        /// Decides whether the cell about to be edited may enter edit mode by setting e.Cancel.
        /// </summary>
        public void EnableSelector(object sender, DataGridCellBeginEditEventArgs e)
        {
            //如果当前编辑的是下拉框，后续的判断都不需要执行
            if (e.Column is MultiSelectColumn)
            {
                return;
            }
            var grid = (Galbenia.Windows.Controls.DataGrid)sender;
            IHashObject rowvalue = e.RowData as IHashObject;
            bool isenable = rowvalue.GetValue<bool>("isenable");
            IHashObject currentRowData = e.RowData as IHashObject;
            if (currentRowData == null)
            {
                currentRowData = new HashObject();
            }
            if (currentRowData == null) return;
            IHashObject hashObject = e.RowData as IHashObject;
            if (hashObject == null) return;
            // Only the itemid column goes on to the checks below; every other column keeps its
            // default editing behaviour.
            if (!AppUtils.CheckExists(e.Column.DataField, "itemid")) return;
            if (hashObject == null) return;
            // The region below assigns e.Cancel in both of its branches, so for the itemid column
            // its test decides the outcome.
            if (isenable || rowvalue == null)
            {
                e.Cancel = true;
            }
            
            #region 自由项物料为空的，物料不许编辑
            // itemid may be edited only when at least one of customitemid, customitemfrom or
            // customitemname is non-empty.
            if (!((hashObject.GetValue<string>("customitemid") != null && hashObject.GetValue<string>("customitemid") != "") || (hashObject.GetValue<string>("customitemfrom") != null && hashObject.GetValue<string>("customitemfrom") != "") || hashObject.GetValue<string>("customitemname") != null && hashObject.GetValue<string>("customitemname") != ""))
            {
                e.Cancel = true;
            }
            else
                e.Cancel = false;
            #endregion
        }

        /// <summary>
        /// 根据本地编码获得本地数量
        /// </summary>
        public void getCount(object sender, ColumnChangeEventArgs e)
        {
            // Rebuilds the row's outerid after a column change and works out localqty, either from
            // oldqty or from a server lookup.
            IHashObject selectdata = (IHashObject)(e.RowData);
            int index = Form.grid.SelectedRowIndex;
            IHashObject hashObj = (IHashObject)e.RowData;
            if (hashObj == null) return;
            //修改商品编码自由项商城匹配时的编码规则
            string outerid = hashObj.GetValue<string>("outerid", "");
            // Falls back to oldouterid when outerid is empty.
            if (outerid==null ||outerid == "")
            {
                  outerid = hashObj.GetValue<string>("oldouterid", "");
            }
            
            // When both ids are empty, localqty goes back to the quantity saved as oldqty.
            if (outerid == null || outerid == "")//如果是空的，则明默认未从商城导入时的outeerid
            {
                hashObj["localqty"] = hashObj["oldqty"];
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, (object)hashObj, true);
            }
            else//如果有值，则根据商城是否导入是否修改商品及自由项的不同规则匹配
            {
                // The first '_' segment is kept as the base code and rebuilt as
                // base_itemid_customitemfrom. Example: outerid "P01_7_9", itemid "8" and
                // customitemfrom "9" give "P01_8_9". An empty changed value gives just "P01".
                string[] outeriddata = outerid.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                string itemid = hashObj.GetValue<string>("itemid", string.Empty);
                string customitemid = hashObj.GetValue<string>("customitemfrom", string.Empty);
                hashObj["outerid"] = outeriddata[0] + "_" + itemid + "_" + customitemid;
                if (e.Value == "" || e.Value == null)
                    hashObj["outerid"] = outeriddata[0];
                Form.grid.ModifyRowData(index, (object)hashObj, true);
                selectdata["outerid"] = hashObj["outerid"];
                // RemoveEmptyEntries means "P01__", built with empty itemid and customitemfrom,
                // splits to a single part. A single part restores oldqty; more parts ask
                // GetCountService for the quantity using the up1 and up2 values.
                string[] newoutid = selectdata.GetValue<string>("outerid", "").Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (newoutid.Length == 1)//如果不修改同时商城导入，按照oldouterid判断
                {
                    selectdata["localqty"] = selectdata["oldqty"];
                    Form.grid.ModifyRowData(index, (object)selectdata, true);
                }
                else//如果修改了外部ID或者商城未导入，按照新的外部ID判断
                {
                    //客户端通过外部编码找本地编码
                    Service.GetCountService(selectdata, Form.up1.Value, Form.up2.Value, (qty) => { selectdata["localqty"] = qty; Form.grid.ModifyRowData(index, (object)selectdata, true); });
                }
            }
        }
        /// <summary>
        /// 清空本地编码下拉框
        /// </summary>
        public void rowdelete(object sender, ColumnChangeEventArgs e)
        {
            // Clears itemid and itemname and sets isclearItem when the row has no customitemid, or
            // when the edited value differs from the old one.
            IHashObject selectdata = Form.grid.SelectedRowData;
            if (selectdata.GetValue<string>("customitemid", "") == "" || (selectdata.GetValue<string>("customitemid", "")) == null)
            {
                selectdata["itemid"] = null;
                selectdata["itemname"] = null;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, (object)selectdata, true);
                isclearItem = true;
            }
            if (e.OldValue!=e.Value)
            {
                selectdata["itemid"] = null;
                selectdata["itemname"] = null;
                Form.grid.ModifyRowData(Form.grid.SelectedRowIndex, (object)selectdata, true);
                isclearItem = true;
            }
        }

        /// <summary>
        /// 单据界面切换操作
        /// </summary>
        public void onDisable(object sender, EventArgs e)
        {
            // Shows the grid that matches the chosen mode. The stock-upload checkbox is shown only
            // for orders, since DoDownLoad uses stock settings only in order mode.
            if (Form.OrderType.SelectedIndex == 0)
            {
                Form.grid.Visibility = Visibility.Visible;
                Form.gridFreight.Visibility = Visibility.Collapsed;
                Form.uploadcount.IsVisible = true;
            }
            else
            {
                Form.grid.Visibility = Visibility.Collapsed;
                Form.gridFreight.Visibility = Visibility.Visible;
                Form.uploadcount.IsVisible = false;
            }
           
        }

        /// <summary>
		/// 加载订单
		/// </summary>
        internal void DoDownLoad(object sender, EventArgs e)
        {
            // Ranges longer than 92 days are refused. Because end dates carry 23:59:59, a start at
            // day D with an end at D+92 gives about 92.99 days and is refused, while an end at
            // D+91 passes.
            var end= Convert.ToDateTime(Form.enddate.Value);//得到日期类型的数据
            var start =Convert.ToDateTime(Form.startdate.Value);
            var day = end - start;
            var times = day.TotalDays;
            if (times > 92)
            {
                MessageBox.Show("查询日期不能超过3个月");
                return;
            }
            if (Form.OrderType.SelectedIndex == 0)
            {
                // The form's filter values are extended with freightdown false and the checkbox
                // state. The stored stock settings are copied in after the checkbox value, then
                // the first page is requested through the pager.
                IHashObject obj = Form.SaveData(false);
                obj["freightdown"] = false;
                obj["uploadcount"] = Form.uploadcount.IsChecked;

                // Defaults are built on first use, when the stock dialog was never opened.
                if (UpdateStockParams == null)
                    InitUpdateStockParams();
                UpdateStockParams.CopyTo(obj);
                Form.grid.Pager.Refresh(obj);
            }
            else
            {
                IHashObject obj = Form.SaveData(false);
                // Freight queries take only the form's filter values, without stock settings.
                Form.gridFreight.Pager.Refresh(obj);
            }
        }

        internal void ItemConfigure(object sender, EventArgs e)
        {
            // Opens the item configuration page as a modal dialog.
            var action = ObjFty.New<EshopItemConfigureAction>();
            action.ExecuteModal();
        }

        internal void doDateTypeChange(object sender, EventArgs e)
        {
            // Indexes 1, 2 and 3 set the start to 1, 3 or 7 days before SysData.curdate (date
            // only) and the end to curdate at 23:59:59. Other indexes leave both dates as typed.
            // Example: case 2 with curdate day D gives start D-3 formatted yyyy-MM-dd.
            switch (Form.datetype.SelectedIndex)
            {
                case 1:
                    Form.startdate.Value = DateTime.Parse(SysData.curdate).AddDays(-1).ToString("yyyy-MM-dd");
                    Form.enddate.Value = SysData.curdate + " 23:59:59";
                    break;
                case 2:
                    Form.startdate.Value = DateTime.Parse(SysData.curdate).AddDays(-3).ToString("yyyy-MM-dd");
                    Form.enddate.Value = SysData.curdate + " 23:59:59";
                    break;
                case 3:
                    Form.startdate.Value = DateTime.Parse(SysData.curdate).AddDays(-7).ToString("yyyy-MM-dd");
                    Form.enddate.Value = SysData.curdate + " 23:59:59";
                    break;
            }
        }

        internal void FilterTypeChange(object sender, EventArgs e)
        {
            // Index 0 filters by order number and any other index by product name. The box being
            // shown is cleared, while the hidden one keeps its text.
            if (Form.FilterType.SelectedIndex == 0)
            {
                Form.orderno.Text = string.Empty;
                Form.pname.IsVisible = false;
                Form.orderno.IsVisible = true;
            }
            else
            {
                Form.pname.Text = string.Empty;
                Form.pname.IsVisible = true;
                Form.orderno.IsVisible = false;
            }
        }

        internal void doUploadVisible(object sender, EventArgs e)
        {
            // Checking the box opens the stock dialog modally. OK stores its Data as the stock
            // settings with uploadcount true, and Cancel unchecks the box again; unchecking falls
            // back to the defaults.
            if (Form.uploadcount.IsChecked)
            {
                //弹出是否拒绝 库存显示窗体
                var action = ObjFty.NewT<EshopOrderDownloadAction>();
                action.Form.Ok += (sender1, e1) =>
                    {
                        this.UpdateStockParams = action.Data;
                        this.UpdateStockParams["uploadcount"] = true;
                    };
                action.Form.Cancel += delegate(object s2, CancelEventArgs e2)
                {
                    Form.uploadcount.IsChecked = false;
                };
                action.ExecuteModal();
            }
            else
            {
                InitUpdateStockParams();
            }
        }
        private void InitUpdateStockParams()
        {
            // Default stock settings: no upload, no zero counts, ktypecount 1 and an empty
            // ktypeid.
            UpdateStockParams = new HashObject();
            UpdateStockParams["uploadcount"] = false;
            UpdateStockParams["zerocount"] = false;
            UpdateStockParams["ktypecount"] = 1;
            UpdateStockParams["ktypeid"] = "";
        }

        internal void doPre(object sender, EventArgs e)
        {
            // Step 2 is asked of the parent navigation action. When the parent form's action is
            // not an EshopNavigationAction, nothing happens.
            EshopNavigationAction navigationAction = this.Form.ParentForm.Action as EshopNavigationAction;
            if (navigationAction != null)
            {
                navigationAction.NextStep(2);
            }
        }

        internal void doNext(object sender, EventArgs e)
        {
            // Step 4 is asked of the parent navigation action, with the same check as doPre.
            EshopNavigationAction navigationAction = this.Form.ParentForm.Action as EshopNavigationAction;
            if (navigationAction != null)
            {
                navigationAction.NextStep(4);
            }
        }

        public EshopOrderBillDownloadDetailAction(EshopOrderBillDownloadDetailForm form) : base(form)
        {
        }


        public EshopOrderBillDownloadDetailAction()
        {
        }

        protected override EshopOrderBillDownloadDetailForm CreateForm()
        {
            // The form is built from its gaml layout file at the fixed relative path.
            return GamlReader.LoadForm<EshopOrderBillDownloadDetailForm>("ShopExchange/EshopOrderBillDownloadDetail.gaml");
        }
    }
}
