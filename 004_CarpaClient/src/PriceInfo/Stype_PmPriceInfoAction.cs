/*
 * Drives a paged price-information grid for one stypeid, using a form loaded from a gaml layout
 * and a service proxy for every server call. Initialize sets control visibility from Limit flags,
 * and OnLoaded can start an import straight away. Selecting a row and calling doModify fills the
 * edit panel and unit list; onUnitsChange reloads those fields for another unit, and doSave writes
 * them back. Several handlers open a modal child action and act only inside its Ok handler,
 * reading the child form's data and then refreshing the grid. The current stypeid is shared
 * through PageParams and the pager's QueryParams.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceInfo.Proxy;
using System.Collections.Generic;
using CarpaClient.ImportOCX;

using CarpaClient.Plug;
using System.Collections;
namespace CarpaClient.PriceInfo
{
    //分支机构物价信息
    public class Stype_PmPriceInfoAction : ReportBasePager<Stype_PmPriceInfoForm, Stype_PmPriceInfoServiceProxy>
    {
        /// <summary>
        /// Hands an already built form to the base pager.
        /// </summary>
        public Stype_PmPriceInfoAction(Stype_PmPriceInfoForm form)
            : base(form)
        {
        }

        public Stype_PmPriceInfoAction()
        {
        }

        protected override Stype_PmPriceInfoForm CreateForm()
        {
            // Builds the form from the gaml layout at this relative path.
            return GamlReader.LoadForm<Stype_PmPriceInfoForm>("PriceInfo/Stype_PmPriceInfo.gaml");
        }

        public override void Initialize()
        {
            // The base setup runs before anything else because every following line reads
            // base.Form or PageParams.
            base.Initialize();
           
            // Starts the unit selector on its first entry; doModify later clears and refills this
            // list for each row.
            base.Form.unittypeid.SelectedIndex = 0;
            // When sfullname is the empty string the label shows the fixed fallback text,
            // otherwise the name itself; doSelSType updates the same label after a new selection.
            base.Form.repLabel.Text = PageParams["sfullname"].ToString() == ""?"所辖分支机构":PageParams["sfullname"].ToString();
            
            // The label is shown only when SysData.IfSType is true.
            base.Form.repLabel.IsVisible = SysData.IfSType;
            // Whether the print panel shows is decided by AppUtils from the print button.
            base.Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(base.Form.btnPrint);
            // Each control below is shown or enabled by one Limit flag, so a permission change
            // affects only that control.
            base.Form.btnImport.IsVisible = Limit.LIMIT_STYPEPRICE_IMPORT;

            base.Form.btnCopy.IsVisible = Limit.LIMIT_STYPEPRICE_COPY;
            base.Form.btnDeleteInof.IsVisible = Limit.LIMIT_STYPE_PRICE_MANAGE_INFO_DELETE;
            base.Form.GeneratePriceBill.IsEnabled = Limit.LIMIT_PRICE_DATANEW;
            base.Form.btnDataImport.IsVisible = Limit.LIMIT_SALEREPORT_STYPEPRICEEXPORTIN;
            base.Form.savebtn.IsVisible = Limit.LIMIT_SALEREPORT_STYPEPRICEMODIFY;

        }
        internal void OnLoaded(object sender, EventArgs e)
        {
            // Imports only when PageParams has the key dr and its string value is exactly "dr";
            // checking ContainsKey first lets pages opened without that key skip the lookup.
            if (PageParams.ContainsKey("dr") && PageParams.GetValue<string>("dr") == "dr")
            {
                doImport(sender, e);
            } 
        }


        public override bool ExportLimit()
        {
            // Export permission comes from a page-specific flag in place of the base rule.
            return Limit.LIMIT_STYPE_PRICE_MANAGE_INFO_EXPORT;

        }
        public override bool PrintLimit()
        {
            // Printing is allowed by its own page-specific flag.
            return Limit.LIMIT_STYPE_PRICE_MANAGE_INFO_PRINT;
        }
        public void doTextChanged(object sender, EventArgs e)
        {
            NumberEdit a = sender as NumberEdit;
        }
        /// <summary>
        /// Copies the selected grid row into the edit panel: code and name, the unit list from the
        /// service, and every price field. It writes OperatorId, stypeid and ptypeid into the row
        /// object itself before passing it to InitUnits, so the grid row carries those keys
        /// afterwards.
        /// </summary>
        public void doModify(object sender, EventArgs e)
        {
            IHashObject row = base.Form.grid.SelectedRowData;
            IHashObject record = new HashObject();
            // With no selected row nothing in the panel changes.
            if (row == null)
                return;
            base.Form.usercode.Text = row["usercode"].ToString();
            base.Form.fullnane.Text = row["fullname"].ToString();
            row["OperatorId"] = UserInfo.UserID;
            row["stypeid"] = PageParams["stypeid"];
            row["ptypeid"] = row["typeid"];
            // Each returned record supplies fullname, unitsid and isdefaultunit for one unit of
            // this row's product.
            IList ms = base.Service.InitUnits(row);
            ListItem element = new ListItem();
            // The list and its selection are cleared before refilling, so if no returned unit
            // matches the row's unitsid the selector ends with nothing selected.
            base.Form.unittypeid.Items.Clear();
            base.Form.unittypeid.SelectedText = "";
            base.Form.unittypeid.SelectedIndex = -1;
            string defaultUnitid = string.Empty;
            // Each unit becomes a new item at index i. Example: units box (u1) and piece (u2,
            // default) with row unitsid u2 give SelectedIndex 1 and defaultUnitid u2, so the
            // reference price field below is shown.
            for (int i = 0; i < ms.Count; i++)
            {
                record = (IHashObject)ms[i];
                element.Text = record["fullname"].ToString();
                element.Value = record["unitsid"];
                base.Form.unittypeid.Items.Add(new ListItem());
                base.Form.unittypeid.Items[i].Text = element.Text;
                base.Form.unittypeid.Items[i].Value = element.Value;
                if (record["unitsid"].ToString() == row["unitsid"].ToString())
                {
                    base.Form.unittypeid.SelectedIndex = i;
                }
                // If more than one record is flagged as default, the last one seen wins.
                if (record.GetValue<bool>("isdefaultunit")) defaultUnitid = record["unitsid"].ToString();
            }
            if (base.Form.unittypeid.Items.Count == 0) base.Form.unittypeid.SelectedIndex = -1;
            // Each price shows "0" when its decimal value is zero, so 0.0000 appears as a plain 0,
            // while a value such as 12.50 keeps the stored value's own ToString text.
            base.Form.edprebuyprice1.Text = Convert.ToDecimal(row["prebuyprice1"]) == 0 ? "0" : row["prebuyprice1"].ToString();
            base.Form.edprebuyprice2.Text = Convert.ToDecimal(row["prebuyprice2"]) == 0 ? "0" : row["prebuyprice2"].ToString();
            base.Form.edprebuyprice3.Text = Convert.ToDecimal(row["prebuyprice3"]) == 0 ? "0" : row["prebuyprice3"].ToString();
            base.Form.edprebuyprice4.Text = Convert.ToDecimal(row["prebuyprice4"]) == 0 ? "0" : row["prebuyprice4"].ToString();
            base.Form.edprebuyprice5.Text = Convert.ToDecimal(row["prebuyprice5"]) == 0 ? "0" : row["prebuyprice5"].ToString();
            base.Form.edpresaleprice1.Text = Convert.ToDecimal(row["presaleprice1"]) == 0 ? "0" : row["presaleprice1"].ToString();
            base.Form.edpresaleprice2.Text = Convert.ToDecimal(row["presaleprice2"]) == 0 ? "0" : row["presaleprice2"].ToString();
            base.Form.edpresaleprice3.Text = Convert.ToDecimal(row["presaleprice3"]) == 0 ? "0" : row["presaleprice3"].ToString();
            base.Form.edpresaleprice4.Text = Convert.ToDecimal(row["presaleprice4"]) == 0 ? "0" : row["presaleprice4"].ToString();
            base.Form.edpresaleprice5.Text = Convert.ToDecimal(row["presaleprice5"]) == 0 ? "0" : row["presaleprice5"].ToString();
            base.Form.edpresaleprice6.Text = Convert.ToDecimal(row["presaleprice6"]) == 0 ? "0" : row["presaleprice6"].ToString();
            base.Form.edpresaleprice7.Text = Convert.ToDecimal(row["presaleprice7"]) == 0 ? "0" : row["presaleprice7"].ToString();
            base.Form.edpresaleprice8.Text = Convert.ToDecimal(row["presaleprice8"]) == 0 ? "0" : row["presaleprice8"].ToString();
            base.Form.edpresaleprice9.Text = Convert.ToDecimal(row["presaleprice9"]) == 0 ? "0" : row["presaleprice9"].ToString();
            base.Form.edpresaleprice10.Text = Convert.ToDecimal(row["presaleprice10"]) == 0 ? "0" : row["presaleprice10"].ToString();
            base.Form.recprice.Text = Convert.ToDecimal(row["recprice"]) == 0 ? "0" : row["recprice"].ToString();
            base.Form.retailprice.Text = Convert.ToDecimal(row["retailprice"]) == 0 ? "0" : row["retailprice"].ToString();
            base.Form.topsaleprice.Text = Convert.ToDecimal(row["topsaleprice"]) == 0 ? "0" : row["topsaleprice"].ToString();
            base.Form.lowsaleprice.Text = Convert.ToDecimal(row["lowsaleprice"]) == 0 ? "0" : row["lowsaleprice"].ToString();
            base.Form.topbuyprice.Text = Convert.ToDecimal(row["topbuyprice"]) == 0 ? "0" : row["topbuyprice"].ToString();
            base.Form.referprice.Text = Convert.ToDecimal(row["referprice"]) == 0 ? "0" : row["referprice"].ToString();
            //如果参考售价所在的计量单位是基本计量单位，则将其显示出来，否则将其隐藏
            if (defaultUnitid == row["unitsid"].ToString()) base.Form.referpricey.IsVisible = true;
            else base.Form.referpricey.IsVisible = false;
        }
        

        /// <summary>
        /// Reloads the price fields when another unit is picked: it looks up the unit id by typeid
        /// and the selected text, stores unitname, typeid and unitid in PageParams and sends the
        /// whole PageParams to ChangeUnits. Those three keys stay in PageParams afterwards.
        /// </summary>
        public void onUnitsChange(object sender, EventArgs e)
        {
            
            IHashObject row = base.Form.grid.SelectedRowData;
            IHashObject record = base.Service.GetUnitIdByfullname(row["typeid"].ToString(), base.Form.unittypeid.SelectedText.ToString());
            // If no unit matches the selected name, the fields keep the values of the previous
            // unit.
            if(record == null) return;
            PageParams["unitname"] = base.Form.unittypeid.SelectedText.ToString();
            PageParams["typeid"] = row["typeid"].ToString();
            PageParams["unitid"] = record["unitsid"];
            IList retVal = base.Service.ChangeUnits(PageParams);
            // Only the first returned record is used to fill the fields.
            HashObject obj = (HashObject)retVal[0];
            // Same zero-to-"0" display rule as in doModify.
            base.Form.edprebuyprice1.Text = Convert.ToDecimal(obj["prebuyprice1"]) == 0 ? "0" : (obj["prebuyprice1"]).ToString();
            base.Form.edprebuyprice2.Text = Convert.ToDecimal(obj["prebuyprice2"]) == 0 ? "0" : (obj["prebuyprice2"]).ToString();
            base.Form.edprebuyprice3.Text = Convert.ToDecimal(obj["prebuyprice3"]) == 0 ? "0" : (obj["prebuyprice3"]).ToString();
            base.Form.edprebuyprice4.Text = Convert.ToDecimal(obj["prebuyprice4"]) == 0 ? "0" : (obj["prebuyprice4"]).ToString();
            base.Form.edprebuyprice5.Text = Convert.ToDecimal(obj["prebuyprice5"]) == 0 ? "0" : (obj["prebuyprice5"]).ToString();
            base.Form.edpresaleprice1.Text = Convert.ToDecimal(obj["presaleprice1"]) == 0 ? "0" : (obj["presaleprice1"]).ToString();
            base.Form.edpresaleprice2.Text = Convert.ToDecimal(obj["presaleprice2"]) == 0 ? "0" : (obj["presaleprice2"]).ToString();
            base.Form.edpresaleprice3.Text = Convert.ToDecimal(obj["presaleprice3"]) == 0 ? "0" : (obj["presaleprice3"]).ToString();
            base.Form.edpresaleprice4.Text = Convert.ToDecimal(obj["presaleprice4"]) == 0 ? "0" : (obj["presaleprice4"]).ToString();
            base.Form.edpresaleprice5.Text = Convert.ToDecimal(obj["presaleprice5"]) == 0 ? "0" : (obj["presaleprice5"]).ToString();
            base.Form.edpresaleprice6.Text = Convert.ToDecimal(obj["presaleprice6"]) == 0 ? "0" : (obj["presaleprice6"]).ToString();
            base.Form.edpresaleprice7.Text = Convert.ToDecimal(obj["presaleprice7"]) == 0 ? "0" : (obj["presaleprice7"]).ToString();
            base.Form.edpresaleprice8.Text = Convert.ToDecimal(obj["presaleprice8"]) == 0 ? "0" : (obj["presaleprice8"]).ToString();
            base.Form.edpresaleprice9.Text = Convert.ToDecimal(obj["presaleprice9"]) == 0 ? "0" : (obj["presaleprice9"]).ToString();
            base.Form.edpresaleprice10.Text = Convert.ToDecimal(obj["presaleprice10"]) == 0 ? "0" : (obj["presaleprice10"]).ToString();
            base.Form.recprice.Text = Convert.ToDecimal(obj["recprice"]) == 0 ? "0" : (obj["recprice"]).ToString();
            base.Form.retailprice.Text = Convert.ToDecimal(obj["retailprice"]) == 0 ? "0" : (obj["retailprice"]).ToString();
            base.Form.topsaleprice.Text = Convert.ToDecimal(obj["topsaleprice"]) == 0 ? "0" : (obj["topsaleprice"]).ToString();
            base.Form.lowsaleprice.Text = Convert.ToDecimal(obj["lowsaleprice"]) == 0 ? "0" : (obj["lowsaleprice"]).ToString();
            base.Form.topbuyprice.Text = Convert.ToDecimal(obj["topbuyprice"]) == 0 ? "0" : (obj["topbuyprice"]).ToString();
            base.Form.referprice.Text = Convert.ToDecimal(obj["referprice"]) == 0 ? "0" : (obj["referprice"]).ToString();


                // Here the reference price is hidden only when isdefaultunit holds the literal
                // text "否"; any other text shows it, whereas doModify decides by comparing unit
                // ids.
                if (obj["isdefaultunit"].ToString() == "否") base.Form.referpricey.IsVisible = false;
                else base.Form.referpricey.IsVisible = true;


        }
        /// <summary>
        /// Opens the input page in mode "1" to pick another stypeid; the Ok handler is attached
        /// after ExecuteModal is called, and the new choice is applied only when that form raises
        /// Ok.
        /// </summary>
        public void doSelSType(object sender, EventArgs e)
        {
            var selAction = ObjectFactory.Create<PageAction>(typeof(Stype_PmPriceInfoInputAction), new object[0]);
            selAction.PageParams["resel"] = "1";
            selAction.ExecuteModal();
            EventHandler<System.ComponentModel.CancelEventArgs> onOk = delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = selAction.Form.SaveData();
                // Storing the new stypeid and sfullname in PageParams keeps later calls such as
                // doModify on the chosen value.
                PageParams["stypeid"] = data.GetValue<string>("stypeid");
                PageParams["sfullname"] = data.GetValue<string>("sfullname");
                
                // The grid reloads with the dialog's data as its query, and the label text is
                // changed in the completion callback once the new page is back.
                base.Form.grid.Pager.RefreshPage(data,delegate { base.Form.repLabel.Text = data["sfullname"].ToString(); });
            };
            selAction.Form.Ok += onOk;
        }
        /// <summary>
        /// Copies price information from the stypeid in the pager's current query to the one chosen
        /// in the dialog opened in mode "2".
        /// </summary>
        public void doCopySType(object sender, EventArgs e)
        {
            var selAction = ObjectFactory.Create<PageAction>(typeof(Stype_PmPriceInfoInputAction), new object[0]);
            selAction.PageParams["resel"] = "2";
            selAction.ExecuteModal();
            EventHandler<System.ComponentModel.CancelEventArgs> onOk = delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Cloning keeps the pager's own query parameters unchanged while fstypeid is read
                // from them.
                IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();
                IHashObject data = selAction.Form.SaveData();
                data["fstypeid"] = queryParams["stypeid"];
                data["tstypeid"] = data["stypeid"];
                int result = base.Service.CopyPriceInfoToOther(data);

                // The code list "0,1" and the message list line up by position, so result 0 shows
                // the first text and 1 the second; the grid is then refreshed.
                new ShowAlertMessage(result, "0,1", "复制物价信息成功,复制物价信息失败").doShowMessageRefreshPage(0,base.Form.grid);
            };
            selAction.Form.Ok += onOk;
        }

        /// <summary>
        /// Pulls price information into the current stypeid from a source picked in the selection
        /// page.
        /// </summary>
        public void doPmInfo(object sender, EventArgs e)
        {
            // The query is captured before the dialog opens, so the handler uses the stypeid that
            // was current at that moment.
            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();
            var selAction = ObjectFactory.Create<PageAction>(typeof(Stype_PmPriceSelPriceAction), new object[0]);
            selAction.PageParams["stypeid"] = queryParams["stypeid"];
            selAction.ExecuteModal();
            EventHandler<System.ComponentModel.CancelEventArgs> onOk = delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = selAction.Form.SaveData();
                data["fstypeid"] = queryParams["stypeid"];
                data["tstypeid"] = data["stypeid"];
                // ntype is "0" only when radioname is "0"; any other value becomes "1".
                data["ntype"] = data["radioname"].ToString() == "0" ? "0" : "1";
                int result = base.Service.ImportPriceInfo(data);
                new ShowAlertMessage(result, "0,1", "引用物价信息成功,引用物价信息失败").doShowMessageRefreshPage(0, base.Form.grid);

            };
            selAction.Form.Ok += onOk;
        }

        /// <summary>
        /// Saves the edit panel for the selected row by combining the form's data with ptypeid from
        /// the row, stypeid from the pager query, the unit and the reference price.
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IHashObject row = base.Form.grid.SelectedRowData;
            if (row == null)
                return;
            IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();
            IHashObject record = base.Form.SaveData();
            record["ptypeid"] = row["typeid"];
            record["stypeid"] = queryParams["stypeid"];
            // With UserConfig.DoubleUnit the unit chosen in the list is saved; otherwise the row's
            // own unitsid is used and the list is ignored.
            record["unittypeid"] = UserConfig.DoubleUnit ? base.Form.unittypeid.Value : row["unitsid"];
            // When the reference price field is hidden, the row's existing referprice is kept, so
            // a value in the hidden field is not saved.
            record["referprice"] = base.Form.referpricey.IsVisible == true ? record["referprice"] :row.GetValue<decimal>("referprice");
            int result = base.Service.SavePriceInfo(record);
            // Only 0 counts as success; after the message closes, the grid row with this typeid is
            // refreshed through PagerModifyRowData.
            if (result == 0)
            {
                string msg = "保存物价信息成功！";
                MessageBoxShowClosedHandler onClosed = delegate()
                {
                    base.Form.grid.PagerModifyRowData("typeid", row["typeid"]);
                };
                MessageBox.Show(msg, onClosed);
            }
            else
            {
                MessageBox.Show("保存物价信息失败！");
            }
        }

        public void doFilterPType(object sender, EventArgs e)
        {
            // Applies the ptype filter to the grid through FilterTraveler.
            FilterTraveler traveler = new FilterTraveler("ptype");
            traveler.PtypeNoEntryCodeFilter(base.Form.grid);
        }
        public void doPTypeFilter(object sender, EventArgs e)
        {
            // Opens the product filter page with typename "rmptype" and reloads the grid for the
            // chosen product.
            var action = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoFilterPTypeAction), new object[0]);
            action.PageParams["typename"] = "rmptype";
            action.ExecuteModal();
            EventHandler<System.ComponentModel.CancelEventArgs> onOk = delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject hash = new HashObject();

                // These bounds are written into the pager's live QueryParams, so they remain for
                // later refreshes, not only this one.
                base.Form.grid.Pager.QueryParams["min"] = "-999999999";
                base.Form.grid.Pager.QueryParams["max"] = "999999999";

                // The dialog's hptypeid becomes the ptypeid of the refresh query.
                hash["ptypeid"] = action.Form.SaveData()["hptypeid"].ToString();
                base.Form.grid.Pager.Refresh(hash);
            };
            action.Form.Ok += onOk;
           
        }

        /// <summary>
        /// Checks the grid's right-click filters before opening the batch update page: more than 10
        /// are rejected, any filter containing "costom" is rejected, and each other filter must
        /// contain one of the listed column names.
        /// </summary>
        public void doGenPrice(object sender, EventArgs e)
        {
            List<String> filters = base.Form.grid.Filters;
            if(filters!=null && filters.Count>10){
                // The error is raised through UIUtils.CheckError with a true condition, so the
                // batch page is not opened.
                UIUtils.CheckError(true, "右键过滤条件不能大于10个！");
            }else{
                // Matching is by substring on the lowercased filter text: "presaleprice3 > 5"
                // passes, while a filter naming none of these columns is rejected as a custom
                // formula.
                String[] validFilterColumns = {"typeid_", "cost", "recprice", "prebuyprice1", "prebuyprice2", "prebuyprice3", "prebuyprice4", "prebuyprice5",
                    "presaleprice1", "presaleprice2", "presaleprice3", "presaleprice4", "presaleprice5", "presaleprice6", "presaleprice7", "presaleprice8",
                    "presaleprice9", "presaleprice10", "retailprice", "topsaleprice", "lowsaleprice", "topbuyprice", "referprice"};
                // A null filter list is treated as empty, so the loop is skipped and the page
                // still opens.
                foreach(String col in filters ?? new List<String>()){
                    if(col.ToLower().Contains("costom")){
                        UIUtils.CheckError(true, "右键过滤条件包含自定义字段, 请删除后重试！");
                        return;
                    }else{
                        Boolean isOk = false;
                        foreach(String validCol in validFilterColumns){
                            if (col.ToLower().Contains(validCol)){
                                isOk = true;
                                break;
                            }
                        }
                        if(!isOk){
                            UIUtils.CheckError(true, "右键过滤条件包含自定义公式, 请删除后重试！");
                            return;
                        }
                    }
                }
             
            var action = ObjectFactory.Create<PageAction>(typeof(Stype_PmPriceInfoBatchUpdateAction), new object[0]);
            IHashObject hash = base.Form.grid.Pager.QueryParams.Clone();
            // The batch page receives a clone of the query plus the filter list and the zero-stock
            // switch as 0 or 1.
            hash["platformfilters"] = filters;
            hash["displayzero"] = Convert.ToInt32(base.Form.DisplayZero.Value);
            
            action.PageParams = hash;
            action.ExecuteModal();
            // The grid is refreshed once the batch page is confirmed.
            new ActionFormEvent().doOkRefreshPage(base.Form.grid,action);
            }
        }

        public void doDelete(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms.
            MessageBox.Confirm("此操作将删除当前分支机构所有物价信息，是否要继续！", result =>
            {
                if (!result)
                    return;
                IHashObject queryParams = base.Form.grid.Pager.QueryParams.Clone();
                // The stypeid comes from the pager's current query, with the empty string when it
                // is missing.
                int list = base.Service.DeletePriceInfo(queryParams.GetValue<string>("stypeid", ""));
                // A nonzero return shows the success message and refreshes the page after it
                // closes; a zero return shows nothing.
                if (list != 0)
                {
                    MessageBoxShowClosedHandler onClosed = () =>
                    {
                        base.Form.grid.Pager.RefreshPage();
                    };
                    MessageBox.Show("删除物价信息成功！", onClosed);

                }
            });
        }

        public void doGeneratePriceBill(object sender, EventArgs e)
        {
            // Stops here when the user lacks the LIMIT_PRICE_BASEINFO permission.
            UIUtils.CheckError(!Limit.LIMIT_PRICE_BASEINFO, "没有价格表录入权限");
            IList records = base.Form.grid.SaveData();
            var action = ObjectFactory.Create<PageAction>(typeof(ProductPriceUpdateForBillAction), new object[0]);
            // The bill page gets a clone of the grid query with generatetype "stype" and the
            // zero-stock switch as 0 or 1.
            IHashObject hash = base.Form.grid.Pager.QueryParams.Clone();
            hash["generatetype"] = "stype";
            hash["displayzero"] = Convert.ToInt32(base.Form.DisplayZero.Value);
            action.PageParams = hash;
            action.ExecuteModal();
        }

        //机构物价信息 deleted为BeNew的是没有生成单据的分支机构价格生成和导入时产生的记录
        public void docellrender(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject record = e.RowData as HashObject;
            // Rows whose deleted value reads as true get blue text; all others keep the default
            // color.
            if (record.GetValue<bool>("deleted"))
            {
                e.TextColor = "blue";
            }
        }

        internal void btnZeroToggleClick(object sender, EventArgs e)
        {
            // Flips DisplayZero between 1 and 0 and sets the button to offer the opposite choice:
            // starting at 1, the value becomes 0 and the text offers to show zero-stock items.
            int displayzero = Convert.ToInt32(base.Form.DisplayZero.Value);
            if (displayzero == 1)
            {
                base.Form.DisplayZero.Value = 0;
                base.Form.btnZeroToggle.Text = "显示0库存商品";
            }
            else
            {
                base.Form.DisplayZero.Value = 1;
                base.Form.btnZeroToggle.Text = "不显示0库存商品";
            } 
            IHashObject hash = new HashObject();

            // The refresh query holds only displayzero, reflecting the value just set.
            hash["displayzero"] = Convert.ToInt32(base.Form.DisplayZero.Value);
            base.Form.grid.Pager.Refresh(hash);
        }
        public void doImport(object sender, EventArgs e)
        {

            // Import runs only with the import permission; the grid is refreshed right after
            // SendConfigData returns with the named template.
            if (Limit.LIMIT_SALEREPORT_STYPEPRICEEXPORTIN)
            {
                ImportUtils.SendConfigData("分支机构物价信息导入模板.xml",null);
                base.Form.grid.Pager.Refresh();
            }
        }
        
    }
}
