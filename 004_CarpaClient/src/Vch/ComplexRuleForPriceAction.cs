/*
 * Drives a price-rule bill page: it loads, saves, audits, voids and deletes rule bills through the
 * service proxy, and keeps the form's tabs, buttons and edit locks in step with the bill. Handlers
 * collect data with Form.SaveData, call the proxy, and in the callback reload the bill by id
 * through RefreshPageByIndex, then lock or unlock fields with _refreshUI. SetUIShowState rebuilds
 * all visibility and button states from BillState, the shared `state` edit flag, the `isPriority`
 * flag and the Limit permission flags. _refreshUI must run before SetUIShowState, because
 * SetUIShowState reads each grid's IsReadOnly to decide whether that grid's last column is shown.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CommonAttribute;
using Carpa.Collections;
using CarpaClient.Plug;
using System;
using Galbenia.Windows.Gaml;
using System.Collections;
using CarpaClient.Common;
using System.ComponentModel;
using Carpa.Net;
using System.Collections.Generic;

namespace CarpaClient.Vch
{
    [ExtendMap]
    public class ComplexRuleForPriceAction : PageAction<ComplexRuleForPriceForm,ComplexRuleForPriceServiceProxy>
    {
        /// <summary>
        /// Both warehouse selector columns get their own GoodsBillUI bound to this form. The gaml
        /// must define "ktypecode" and "ktypeid" as selector columns with a
        /// BillKtypeColumnSelector, otherwise an `as` cast yields null and the assignment throws.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            ((Form.GridKtypeTab.FindColumn("ktypecode") as XWSelectorColumn).Selector as BillKtypeColumnSelector).Pack
                = new GoodsBillUI(Form);
            ((Form.GridKtypeTab.FindColumn("ktypeid") as XWSelectorColumn).Selector as BillKtypeColumnSelector).Pack
                = new GoodsBillUI(Form);
        }

        /// <summary>
        /// Only the value 1 is checked, in SetUIShowState, where it locks the top panel and every
        /// grid and turns off every command button; any other value leaves the normal state rules
        /// in force.
        /// </summary>
        public int isPriority = 0;

        /// <summary>
        /// 适用会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FitVip(object sender, EventArgs e)
        {
            // SetUIShowState runs first so the tab for the current drop-down value is made visible
            // before it is selected.
            SetUIShowState();
            Form.Grids.SelectedTabIndex = 1;
        }

        /// <summary>
        /// 适用仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FitKtype(object sender, EventArgs e)
        {
            SetUIShowState();
            Form.Grids.SelectedTabIndex = 2;
        }

        /// <summary>
        /// 适用员工
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FitEmployee(object sender, EventArgs e)
        {
            SetUIShowState();
            Form.Grids.SelectedTabIndex = 3;
        }

        internal void FitBtype(object sender, EventArgs e)
        {
            // Unlike the other Fit handlers, this one always empties the business-unit grid, so
            // any change of the drop-down drops the rows picked earlier, even if the tab stays
            // visible.
            SetUIShowState();
            Form.GridBtypeTab.DataSource = null;
            Form.Grids.SelectedTabIndex = 1;
        }

        public void SetUIShowState()
        {
            // Null drop-down values are defaulted first so that every ToString() call below has a
            // value to work on; a fresh form therefore shows no detail tabs.
            if(Form.BillState.Value ==null)Form.BillState.Value = 0;
            if (Form.VipDrop.Value == null)
            {
                Form.VipDrop.Value = 0;
            }
            if (Form.KtypeDrop.Value == null)
            {
                Form.KtypeDrop.Value = 0;
            }
            if (Form.EmployeeDrop.Value == null)
            {
                Form.EmployeeDrop.Value = 0;
            }
            if (Form.PriceTableSelect.Value == null)
            {
                Form.PriceTableSelect.Value = "";
            }
            if (Form.BtypeDrop.Value == null)
            {
                Form.BtypeDrop.Value = 0;
            }

            // The member tab needs the value "2", while the warehouse and employee tabs appear for
            // any nonzero value, so a warehouse value of 1 or 2 both show the warehouse tab.
            Form.VipTab.IsVisible = Form.VipDrop.Value.ToString() == "2";
            Form.KtypeTab.IsVisible = Form.KtypeDrop.Value.ToString() != "0";
            Form.EmployeeTab.IsVisible = Form.EmployeeDrop.Value.ToString() != "0";
            // One drop-down feeds two tabs: value "1" shows the business-unit grid, "2" shows the
            // settlement-unit grid, and "0" shows neither.
            Form.BtypeTab.IsVisible = ( Form.BtypeDrop.Value??"0").ToString() == "1";
            Form.DealBtypeTab.IsVisible = ( Form.BtypeDrop.Value ?? "0").ToString() == "2";
            // Hiding a tab also empties its grid, so rows chosen under an earlier drop-down
            // setting are not kept once that setting no longer uses them.
            if (!Form.VipTab.IsVisible)
                Form.GridVipTab.DataSource = null;
            if (!Form.KtypeTab.IsVisible)
                Form.GridKtypeTab.DataSource = null;
            if (!Form.EmployeeTab.IsVisible)
                Form.GridEmployeeTab.DataSource = null;
            if (!Form.BtypeTab.IsVisible)
                Form.GridBtypeTab.DataSource = null;
            if (!Form.DealBtypeTab.IsVisible)
                Form.GridDealBtypeTab.DataSource = null;

            // States are compared as strings, so both the integer 0 set by NewPage and the string
            // "0" set by DeletePage match here. State 0 allows saving and auditing, 1 adds update
            // and delete, 2 leaves only the void button, and 3 leaves just New and Load.
            if (Form.BillState.Value.ToString() == "0")
            {
                Form.NewPage.IsEnabled = false;
                Form.SavePage.IsEnabled = true;
                Form.SaveNewPage.IsEnabled = true;
                Form.LoadPage.IsEnabled = true;
                Form.UpdatePage.IsEnabled = false;
                Form.DeletePage.IsEnabled = false;
                Form.PassPage.IsEnabled = true;
                Form.NotUsePage.IsEnabled = false;

                // The audit button's caption is reset only in states 0 and 1; states 2 and 3 leave
                // it as it was.
                Form.PassPage.Text = "审核";
            }
            else if (Form.BillState.Value.ToString() == "1")
            {
                Form.NewPage.IsEnabled = true;
                Form.SavePage.IsEnabled = false;
                Form.SaveNewPage.IsEnabled = false;
                Form.LoadPage.IsEnabled = true;
                Form.UpdatePage.IsEnabled = true;
                Form.DeletePage.IsEnabled = true;
                Form.PassPage.IsEnabled = true;
                Form.NotUsePage.IsEnabled = false;
                Form.PassPage.Text = "审核";
            }
            else if (Form.BillState.Value.ToString() == "2")
            {
                Form.NewPage.IsEnabled = true;
                Form.SavePage.IsEnabled = false;
                Form.SaveNewPage.IsEnabled = false;
                Form.LoadPage.IsEnabled = true;
                Form.UpdatePage.IsEnabled = false;
                Form.DeletePage.IsEnabled = false;
                Form.PassPage.IsEnabled = false;
                Form.NotUsePage.IsEnabled = true;
            }
            else if (Form.BillState.Value.ToString() == "3")
            {
                Form.NewPage.IsEnabled = true;
                Form.SavePage.IsEnabled = false;
                Form.SaveNewPage.IsEnabled = false;
                Form.LoadPage.IsEnabled = true;
                Form.UpdatePage.IsEnabled = false;
                Form.DeletePage.IsEnabled = false;
                Form.PassPage.IsEnabled = false;
                Form.NotUsePage.IsEnabled = false;
            }

            // Edit mode (state 1, set by UpdatePage) overrides the BillState buttons, so an
            // existing bill being changed can be saved, updated, deleted or audited.
            if (state == 1)
            {
                Form.NewPage.IsEnabled = false;
                Form.SavePage.IsEnabled = true;
                Form.LoadPage.IsEnabled = true;
                Form.SaveNewPage.IsEnabled = true;
                Form.UpdatePage.IsEnabled = true;
                Form.DeletePage.IsEnabled = true;
                Form.PassPage.IsEnabled = true;
                Form.NotUsePage.IsEnabled = false;
            }

            // The PriceDay value is a string of weekday digits, so "135" checks boxes 1, 3 and 5;
            // a null value is read as "", which clears all seven.
            for (int i = 1; i <= 7; i++)
            {
                ((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked = (Form.PriceDay.Value??"").ToString().Contains(i.ToString());
            }

            // This lockdown comes after the state and edit rules, so it wins over them; the grids
            // are made read-only directly, without _refreshUI.
            if (isPriority == 1)
            {
                Form.Toppanle.IsEnabled = false;


                Form.GridVipTab.IsReadOnly = true;
                Form.GridKtypeTab.IsReadOnly = true;
                Form.GridEmployeeTab.IsReadOnly = true;
                Form.GridBtypeTab.IsReadOnly = true;
                Form.GridDealBtypeTab.IsReadOnly = true;

                Form.rootpanle.IsEnabled = true;
                Form.NewPage.IsEnabled = false;
                Form.SavePage.IsEnabled = false;
                Form.SaveNewPage.IsEnabled = false;
                Form.LoadPage.IsEnabled = false;
                Form.UpdatePage.IsEnabled = false;
                Form.DeletePage.IsEnabled = false;
                Form.PassPage.IsEnabled = false;
                Form.NotUsePage.IsEnabled = false;


                // The grid container is hidden only when the member, warehouse and employee tabs
                // are all hidden; the two unit tabs are not part of this test.
                if (!Form.VipTab.IsVisible && !Form.KtypeTab.IsVisible && !Form.EmployeeTab.IsVisible)
                {
                    Form.Grids.IsVisible = false;
                }
                else
                {
                    Form.Grids.IsVisible = true;
                    Form.Grids.AutoHeight = false;
                    Form.GridVipTab.AutoHeight = false;
                    Form.GridKtypeTab.AutoHeight = false;
                    Form.GridEmployeeTab.AutoHeight = false;
                    Form.GridBtypeTab.AutoHeight = false;
                    Form.GridDealBtypeTab.AutoHeight = false;
                }

            }

            // Permissions are combined with AND after all state logic, so they can only turn a
            // button off and never on.
            Form.NewPage.IsEnabled = Form.NewPage.IsEnabled && Limit.LIMIT_PRICE_RULESET;
            Form.SaveNewPage.IsEnabled = Form.SaveNewPage.IsEnabled && Limit.LIMIT_PRICE_RULESET;
            Form.LoadPage.IsEnabled = Form.LoadPage.IsEnabled && Limit.LIMIT_PRICE_RULE_SEARCH;

            // When the user may not modify others' bills, a saved bill whose "checke" value
            // differs from the current user id loses update, delete, audit and void. An unsaved
            // bill (empty BillID) is never restricted by this rule.
            if (!Limit.LIMIT_PRICE_RULE_ALLROWOTHERMODIFY &&
                Form.BillID.Value != null && !(String.IsNullOrEmpty(Form.BillID.Value.ToString())) &&
                Form.checke.Value != null && Form.checke.Value.ToString() != UserInfo.UserID.ToString())
            {
                Form.UpdatePage.IsEnabled = false;
                Form.DeletePage.IsEnabled = false;
                Form.PassPage.IsEnabled = false;
                Form.NotUsePage.IsEnabled = false;
            }

            // These checks run after the ownership rule, so a button needs both the state rules
            // and the permission to stay enabled.
            Form.PassPage.IsEnabled = Form.PassPage.IsEnabled && Limit.LIMIT_PRICE_RULE_AUDIT;
            Form.NotUsePage.IsEnabled = Form.NotUsePage.IsEnabled && Limit.LIMIT_PRICE_RULE_STOPUSED;

            Form.GridKtypeTab.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;
            Form.GridEmployeeTab.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;
            Form.GridVipTab.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;
            Form.GridBtypeTab.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;
            Form.GridDealBtypeTab.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;

            Form.printGrid.AllowExport = Limit.LIMIT_PRICE_RULE_EXPORT;
            Form.printGrid.AllowPrint = Limit.LIMIT_PRICE_RULE_PRINT;

            // The last column of each grid is shown only while the grid is enabled and editable,
            // so it follows the IsReadOnly value that _refreshUI or the priority lockdown set
            // earlier. Each grid must have at least one column, or the index becomes -1.
            Form.GridVipTab.Columns[Form.GridVipTab.Columns.Count - 1].IsVisible = Form.GridVipTab.IsEnabled && !Form.GridVipTab.IsReadOnly;
            Form.GridKtypeTab.Columns[Form.GridKtypeTab.Columns.Count - 1].IsVisible = Form.GridKtypeTab.IsEnabled && !Form.GridKtypeTab.IsReadOnly;
            Form.GridEmployeeTab.Columns[Form.GridEmployeeTab.Columns.Count - 1].IsVisible = Form.GridEmployeeTab.IsEnabled && !Form.GridEmployeeTab.IsReadOnly;
            Form.GridBtypeTab.Columns[Form.GridBtypeTab.Columns.Count - 1].IsVisible = Form.GridBtypeTab.IsEnabled && !Form.GridBtypeTab.IsReadOnly;
            Form.GridDealBtypeTab.Columns[Form.GridDealBtypeTab.Columns.Count - 1].IsVisible = Form.GridDealBtypeTab.IsEnabled && !Form.GridDealBtypeTab.IsReadOnly;

            Form.GridVipTab.Columns[Form.GridVipTab.Columns.Count - 1].DesignVisible = Form.GridVipTab.IsEnabled && !Form.GridVipTab.IsReadOnly;
            Form.GridKtypeTab.Columns[Form.GridKtypeTab.Columns.Count - 1].DesignVisible = Form.GridKtypeTab.IsEnabled && !Form.GridKtypeTab.IsReadOnly;
            Form.GridEmployeeTab.Columns[Form.GridEmployeeTab.Columns.Count - 1].DesignVisible = Form.GridEmployeeTab.IsEnabled && !Form.GridEmployeeTab.IsReadOnly;
            Form.GridBtypeTab.Columns[Form.GridBtypeTab.Columns.Count - 1].DesignVisible = Form.GridBtypeTab.IsEnabled && !Form.GridBtypeTab.IsReadOnly;
            Form.GridDealBtypeTab.Columns[Form.GridDealBtypeTab.Columns.Count - 1].DesignVisible = Form.GridDealBtypeTab.IsEnabled && !Form.GridDealBtypeTab.IsReadOnly;

            // This runs after the checkbox enabled states are final, because it copies
            // VipCardActive's enabled flag onto the double-discount box.
            RefreshDoubleDiscountUI();

            // Outside the A8 version the subsite field is hidden and given a fixed value, so saves
            // still carry a subsite.
            if (!AppUtilsClient.IsA8Version())
            {
                Form.Subsite.IsVisible = false;
                Form.Subsite.Value = "00001";
            }

            // The print binding is rebuilt last, once tab visibility is settled, so only grids
            // that are visible get printed.
            bindPrint();
        }

        /// <summary>
        /// 往来单位改变时，商品规则清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BTChange(object sender, ColumnChangeEventArgs e)
        {
            // Clearing the unit in a row wipes that whole row, so no goods rule stays attached to
            // an empty unit.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                (sender as XWSelectorColumn).OwningGrid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// 单据调出功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void LoadPage(object sender, EventArgs e)
        {
            // Opens the rule-selection dialog with fixed parameters; these must be copied into
            // PageParams before ExecuteModal so the dialog can read them.
            var action = ObjectFactory.Create<CarpaClient.Common.SelectPriceRuleBillAction>(typeof(CarpaClient.Common.SelectPriceRuleBillAction), new object[0]);
            HashObject param = new HashObject();

            param.Add("billType", 1);
            param.Add("stypeid", 1);
            param.CopyTo(action.PageParams);
            action.ExecuteModal();

            // The choice reaches this page only through the Ok handler, which is subscribed after
            // ExecuteModal returns.
            action.Form.Ok += (sendere, ee) =>
            {
                Form.Grids.SelectedTabIndex = 0;
                var returndata = action.returndata;
                // The bill is fetched asynchronously; everything below runs in the callback once
                // the server replies.
                Service.LoadBill(returndata.GetValue<string>("priceruleid"), result =>
                {
                    // Fields are unlocked while the loaded data is bound, then locked again with
                    // state 0, so a loaded bill opens read-only until UpdatePage is used.
                    _refreshUI(true, true);
                    Form.DataSource = result;
                    for (int i = 1; i <= 7; i++)
                    {
                        ((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked = result.GetValue<string>("priceday").Contains(i.ToString());
                    }
                    state = 0;
                    _refreshUI(false, true);
                    SetUIShowState();
                    // Rebuilds PriceDay and its weekday caption from the checkboxes that were just
                    // set.
                    pricedayfresh();
                });
            };
        }

        /// <summary>
        /// 0 means viewing or creating a bill; 1 means editing a saved bill. SetUIShowState and
        /// PageOnLoaded read it, and RefreshPageByIndex writes it in its callback.
        /// </summary>
        public int state = 0;

        public void RefreshPageByIndex(string billid,int state)
        {
            
            // An empty id does nothing, so neither the form nor `state` changes.
            if (!String.IsNullOrEmpty(billid))
            {

                Service.LoadBill(billid,result =>
                {
                    Form.DataSource = result;
                    for (int i = 1; i <= 7; i++)
                    {
                        ((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked = result.GetValue<string>("priceday").Contains(i.ToString());
                    }
                    // The parameter has the same name as the field, so `this.` is needed to store
                    // it; it is set before SetUIShowState so the button rules see the new mode.
                    this.state = state;
                    SetUIShowState();
                });
            }
        }

        public void SavePage(object sender, EventArgs e)
        {
            // The three save handlers build the same payload and differ only in the flag and in
            // the follow-up: 0 saves, 1 audits.
            IHashObject data = Form.SaveData();

            data["details"] = new HashObjectList();
            data["pricetablefullname"] = Form.PriceTableSelect.Text;
            data["flag"] = 0;

            // When no business units were chosen but settlement units were, the settlement rows
            // are sent under "detailsBT", so the server gets the chosen units under that one key.
            // Both lists must be present in the saved data for the Count checks.
            if (data.GetValue<ArrayList>("detailsBT").Count==0
                && data.GetValue<ArrayList>("detailsDealBT").Count!=0)
            {
                data["detailsBT"] = data["detailsDealBT"];
            }
            // Validation reads the grids and date fields from the form, not from `data`.
            VailidData();
            Service.SaveBill(data, result =>
            {
                // The reply's first entry carries "type", "message" and "billnumberid". On "ok"
                // the bill is reloaded by its id and locked for viewing.
                IHashObject datan = (IHashObject)result[0];
                if (datan.GetValue<string>("type", string.Empty) == "ok")
                {
                    RefreshPageByIndex(datan.GetValue<string>("billnumberid"), 0);
                    _refreshUI(false, true);
                }
                // CheckError is used here with the server's message when the type is "error" and
                // with the success text when it is "ok".
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "error", datan.GetValue<string>("message", string.Empty));
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "ok", "保存成功！");
            });
        }

        public void UpdatePage(object sender, EventArgs e)
        {
            // Edit mode is set and the fields are unlocked before the reload, so the reload's
            // callback shows the edit-mode buttons.
            state = 1;
            _refreshUI(true, true);
            // Uses the same bill type value as InitData.
            Form.BillType.Value = 217;
            RefreshPageByIndex(Form.BillID.Value.ToString(), 1);
        }

        public void DeletePage(object sender, EventArgs e)
        {
            // Needs confirmation and a non-empty bill id; otherwise nothing happens.
            if (System.Windows.MessageBox.Show("取价规则将被删除，确定继续？", "确认", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
            {
                if (Form.BillID.Value != null && !String.IsNullOrEmpty(Form.BillID.Value.ToString()))
                {
                    string stypeid = "";
                    string stypename = "";
                    // Only the A8 version sends the bill's stype id and name; other versions send
                    // empty strings.
                    if (AppUtilsClient.IsA8Version())
                    {
                        stypeid = Form.SaveData().GetValue<string>("stypeid");
                        stypename = Form.SaveData().GetValue<string>("sfullname");
                    }
                    // DeleteBill returns its result at once, and only 1 is treated as success. The
                    // form is then cleared and reset to a new, editable bill.
                    if (Service.DeleteBill(Form.BillID.Value.ToString(), stypeid, stypename) == 1)
                    {
                        state = 0;
                        Galbenia.Windows.Common.MessageBox.Show("删除成功！");
                        Form.DataSource = null;
                        Form.BillState.Value = "0";
                        _refreshUI(true, true);
                        // SetUIShowState runs before InitData here, so the drop-downs it reads are
                        // still null and get defaulted to 0 before InitData sets them again.
                        SetUIShowState();
                        InitData();
                    }
                }
            }
        }

        public void PassPage(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);
            data["details"] = new HashObjectList();
            VailidData();
            if (data.GetValue<ArrayList>("detailsBT").Count == 0
                && data.GetValue<ArrayList>("detailsDealBT").Count != 0)
            {
                data["detailsBT"] = data["detailsDealBT"];
            }
            // Flag 1 marks the save as an audit.
            data["flag"] = 1;
            Service.SaveBill(data, result =>
            {
                // The callback always goes back to view mode and reloads by the returned id,
                // whether the server reported "ok" or "error".
                state = 0;
                IHashObject datan = (IHashObject)result[0];
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "error", datan.GetValue<string>("message", string.Empty));
                RefreshPageByIndex(datan.GetValue<string>("billnumberid"), 0);
                _refreshUI(false, true);
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "ok", "审核成功！");
            });
        }

        public void NotUsePage(object sender, EventArgs e)
        {
            if (System.Windows.MessageBox.Show("取价规则将被作废，确定继续？", "确认", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
            {
                // This payload is built but only the bill id and the stype values are passed to
                // NotUseBill.
                IHashObject data = Form.SaveData(false,true);
                data["details"] = new HashObjectList();
                data["flag"] = 2;
                VailidData();
                string stypeid = "";
                string stypename = "";
                if (AppUtilsClient.IsA8Version())
                {
                    stypeid = Form.SaveData().GetValue<string>("stypeid");
                    stypename = Form.SaveData().GetValue<string>("sfullname");
                }
                // NotUseBill returns at once; 1 means success, after which the bill is reloaded
                // read-only.
                if (Service.NotUseBill(Form.BillID.Value.ToString(), stypeid, stypename) == 1)
                {
                    RefreshPageByIndex(Form.BillID.Value.ToString(), 0);
                    _refreshUI(false, true);
                    UIUtils.CheckAlert(true, "作废成功！");
                }
            }
        }

        public void PriceDaySum(object sender, EventArgs e)
        {
            pricedayfresh();
        }

        /// <summary>
        /// Builds the weekday digits in ascending order from the checked boxes, stores them in
        /// PriceDay, and returns a readable label that is also shown in Showpriceday. For example,
        /// boxes 1 and 3 give "13", which becomes the first and third weekday labels each followed
        /// by "/", and the trailing "/" is then cut off. The digit replacements do not interfere
        /// with each other because the labels contain no digits. When no box is checked, PriceDay
        /// stays "" but the label lists all seven days.
        /// </summary>
        public string pricedayfresh()
        {
            string pricedaystr = string.Empty;
            for (int i = 1; i <= 7; i++)
            {

                if (((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked)
                {
                    pricedaystr += i.ToString();
                }
            }
            Form.PriceDay.Value = pricedaystr;
            string temp = "";
            if (!string.IsNullOrEmpty(Form.PriceDay.Value.ToString()))
                temp = Form.PriceDay.Value.ToString()
                    .Replace("1", "周一/")
                    .Replace("2", "周二/")
                    .Replace("3", "周三/")
                    .Replace("4", "周四/")
                    .Replace("5", "周五/")
                    .Replace("6", "周六/")
                    .Replace("7", "周日/");
            else
                temp = "1234567"
                    .Replace("1", "周一/")
                    .Replace("2", "周二/")
                    .Replace("3", "周三/")
                    .Replace("4", "周四/")
                    .Replace("5", "周五/")
                    .Replace("6", "周六/")
                    .Replace("7", "周日/");

            temp = temp.Substring(0, temp.Length - 1);
            Form.Showpriceday.Value = temp;
            return temp;
        }

        /// <summary>
        /// Same payload and validation as SavePage, without the price-table name; on "ok" the page
        /// is cleared for the next new bill instead of showing the saved one.
        /// </summary>
        public void SaveNewPage(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);
            data["details"] = new HashObjectList();
            data["flag"] = 0;
            VailidData();
            if (data.GetValue<ArrayList>("detailsBT").Count == 0
                && data.GetValue<ArrayList>("detailsDealBT").Count != 0)
            {
                data["detailsBT"] = data["detailsDealBT"];
            }
            Service.SaveBill(data, result =>
            {
                IHashObject datan = (IHashObject)result[0];
                if (datan.GetValue<string>("type", string.Empty) == "ok")
                {
                    state = 0;
                    Form.BillState.Value = 0;
                    _refreshUI(true, true);
                    InitData();
                    SetUIShowState();
                }
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "error", datan.GetValue<string>("message", string.Empty));
                UIUtils.CheckError(datan.GetValue<string>("type", string.Empty) == "ok", "保存成功！");
            });
        }

        /// <summary>
        /// Save and SaveNew are set after SetUIShowState, so they end up enabled whatever
        /// SetUIShowState worked out.
        /// </summary>
        public void NewPage(object sender, EventArgs e)
        {
            _refreshUI(true, true);
            InitData();
            Form.BillState.Value = 0;
            SetUIShowState();
            Form.SavePage.IsEnabled = true;
            Form.SaveNewPage.IsEnabled = true;
        }

        /// <summary>
        /// Resets every header field to new-bill defaults. Equal start and end times of "00:00"
        /// pass the time check in VailidData. The creator and date labels are filled from the
        /// current user and clock.
        /// </summary>
        public void InitData()
        {
            Form.DataSource = null;
            Form.PriceDay.Value = "";
            Form.PriceDay1.IsChecked = false;
            Form.PriceDay2.IsChecked = false;
            Form.PriceDay3.IsChecked = false;
            Form.PriceDay4.IsChecked = false;
            Form.PriceDay5.IsChecked = false;
            Form.PriceDay6.IsChecked = false;
            Form.PriceDay7.IsChecked = false;
            Form.Subsite.Value = null;
            Form.Subsite.Text = null;
            Form.VipDrop.Value = 0;
            Form.KtypeDrop.Value = 0;
            Form.EmployeeDrop.Value = 0;
            Form.BtypeDrop.Value = 0;
            Form.PriceTableSelect.Value = "";
            Form.BillType.Value = 217;
            Form.billstatename.Text = "新增";
            Form.checknaner.Text = UserInfo.UserName;
            Form.createdater.Text = DateTime.Now.ToString("yyyy-MM-dd");
            Form.StartTime.Value = "00:00";
            Form.EndTime.Value = "00:00";
            Form.VipCardActive.IsChecked = false;
            Form.BtypeDiscountActive.IsChecked = false;
            Form.DoubleDiscountActive.IsChecked = false;
        }

        /// <summary>
        /// The controls listed here are the bill's header fields; the five detail grids are locked
        /// or unlocked along with them. The isshow argument is not read.
        /// </summary>
        void _refreshUI(bool enabled, bool isshow)
        {
            ComplexRuleForPriceForm form = Form;
            IControl[] controls = new IControl[] 
            {
                 form.UserCode                            
                 ,form.Fullname
                 , form.Subsite
                 , form.PriceTableSelect
                 ,form.StartDate
                 ,form.EndDate
                 ,form.StartTime
                 ,form.EndTime
                 , form.VipDrop
                ,form.KtypeDrop
                ,form.EmployeeDrop
                ,form.BtypeDrop
                , form.PriceDay1
                ,form.PriceDay2
                ,form.PriceDay3
                ,form.PriceDay4
                ,form.PriceDay5
                ,form.PriceDay6
                ,form.PriceDay7
                ,form.Comment
                ,form.VipCardActive
                ,form.BtypeDiscountActive
                ,form.DoubleDiscountActive
            };

            BatchEnabled(controls, enabled);

            form.GridVipTab.IsReadOnly = !enabled;
            form.GridKtypeTab.IsReadOnly = !enabled;
            form.GridEmployeeTab.IsReadOnly = !enabled;
            form.GridBtypeTab.IsReadOnly = !enabled;
            form.GridDealBtypeTab.IsReadOnly = !enabled;
        }

        /// <summary>
        /// Text edits are made read-only, except NumberEdit controls, which are disabled instead. A
        /// non-text control named "BillDate" is forced read-only without the date permission,
        /// whatever `enabled` is; every other control just has IsEnabled set.
        /// </summary>
        protected void BatchEnabled(IControl[] controls, bool enabled)
        {
            foreach (var item in controls)
            {
                if (item is ITextEditControl)
                {
                    if ((item) is NumberEdit)
                    {
                        item.IsEnabled = enabled;
                    }
                    else

                        (item as ITextEditControl).IsReadOnly = !enabled;
                }
                else if (item.Name == "BillDate" && !Limit.LIMIT_UPDATE_BILLDATE)
                {
                    (item as DateEdit).IsReadOnly = true;
                }
                else
                    item.IsEnabled = enabled;
            }

        }

        /// <summary>
        /// A saved bill opens locked, and edit mode unlocks it again. A user without entry
        /// permission cannot open a blank form: the page alerts and closes. The closing
        /// confirmation is attached on each load.
        /// </summary>
        public void PageOnLoaded(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(Form.BillID.Value == null ? "" : Form.BillID.Value.ToString()))
            {
                _refreshUI(false, true);
            }
            if (state == 1)
            {
                _refreshUI(true, true);
            }
            SetUIShowState();
            if (!Limit.LIMIT_PRICE_RULESET && String.IsNullOrEmpty(Form.BillID.Value == null ? "" : Form.BillID.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "没有录入权限，不允许做单！");
                Form.Close();
            }
            Form.Closing += new EventHandler<CancelEventArgs>(Form_Closing);
        }

        /// <summary>
        /// Closing is cancelled unless the user confirms.
        /// </summary>
        void Form_Closing(object sender, CancelEventArgs e)
        {
            if (!UIUtils.Confirm("是否要关闭价取价规则设置？"))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Each visible detail tab must hold at least one row. Dates and times are compared as
        /// strings, so the values must share a format such as "HH:mm" for the order to hold. An
        /// empty end date skips the date check, and an empty start time compares lower than any end
        /// time.
        /// </summary>
        public void VailidData()
        {
            UIUtils.CheckError(Form.VipTab.IsVisible && Form.GridVipTab.SaveData().Count == 0, "没有选择任何部分适用会员卡！");
            UIUtils.CheckError(Form.KtypeTab.IsVisible && Form.GridKtypeTab.SaveData().Count == 0, "没有选中任何部分适用仓库！");
            UIUtils.CheckError(Form.EmployeeTab.IsVisible && Form.GridEmployeeTab.SaveData().Count == 0, "没有选中任何部分适用操作员！");
            UIUtils.CheckError(Form.BtypeTab.IsVisible && Form.GridBtypeTab.SaveData().Count == 0, "没有选中任何部分适用往来单位！");
            UIUtils.CheckError(Form.DealBtypeTab.IsVisible && Form.GridDealBtypeTab.SaveData().Count == 0, "没有选中任何部分适用结算单位！");
            string startdate = Form.StartDate.Value == null ? "" : Form.StartDate.Value.ToString();
            string enddate = Form.EndDate.Value == null ? "" : Form.EndDate.Value.ToString();
            string starttime = Form.StartTime.Value == null ? "" : Form.StartTime.Value.ToString();
            string endtime = Form.EndTime.Value == null ? "" : Form.EndTime.Value.ToString();
            if (!string.IsNullOrEmpty(enddate) && startdate.CompareTo(enddate) > 0)
            {
                UIUtils.CheckError(true, "开始日期大于结束日期，请重新设置日期！");
            }
            if (starttime.CompareTo(endtime) > 0)
            {
                UIUtils.CheckError(true, "开始时间大于结束时间，请重新设置时间！");
            }
        }

        /// <summary>
        /// Changing the stype clears the price-table choice; SetUIShowState then sets its null
        /// Value back to "".
        /// </summary>
        public void StypeChange(object sender, EventArgs e)
        {
            Form.PriceTableSelect.Text = null;
            Form.PriceTableSelect.Value = null;
            SetUIShowState();
        }

        /// <summary>
        /// Lists the visible grids by name, comma-separated, for the print component. For example,
        /// with the member and business-unit tabs visible it gives "GridVipTab,GridBtypeTab"; with
        /// none visible it stays "".
        /// </summary>
        public void bindPrint()
        {
            string grid = "";

            if (Form.VipTab.IsVisible)
                grid += "GridVipTab,";
            if (Form.KtypeTab.IsVisible)
                grid += "GridKtypeTab,";
            if (Form.EmployeeTab.IsVisible)
                grid += "GridEmployeeTab,";
            if (Form.BtypeTab.IsVisible)
                grid += "GridBtypeTab,";
            if (Form.DealBtypeTab.IsVisible)
                grid += "GridDealBtypeTab,";

            if (grid.Length >= 1)
                grid = grid.Substring(0, grid.Length - 1);

            Form.printGrid.Grid = grid;
        }

        public void PrintOnGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Writes the rule summary and weekday label into two master fields by index.
            // pricedayfresh also rewrites PriceDay and Showpriceday from the checkboxes as a side
            // effect.
            e.MasterFields[25].value = GetRuleConfigString();
            e.MasterFields[27].value = pricedayfresh();
        }

        /// <summary>
        /// Joins the display texts of the four rule drop-downs with "/", in the order member,
        /// warehouse, employee, business unit.
        /// </summary>
        public string GetRuleConfigString()
        {
            string configstr = string.Empty;
            configstr = configstr + ((Form.VipDrop.Text).ToString()) + "/";
            configstr = configstr + ((Form.KtypeDrop.Text).ToString()) + "/";
            configstr = configstr + ((Form.EmployeeDrop.Text).ToString()) + "/";
            configstr =configstr+((Form.BtypeDrop.Text).ToString());
            return configstr;
        }

        /// <summary>
        /// 选择规则时不能重复选择同一种卡类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void vipcardChange(object sender, ColumnChangeEventArgs e)
        {
            // An emptied card type clears the whole row. The rows are then saved, and those
            // sharing the selected row's type id are counted; the selected row counts itself, so a
            // count above 1 means a duplicate.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                (sender as DropDownColumn).OwningGrid.ClearSelectedRowData();
            }
            var data = e.Column.OwningGrid.SaveData();
            int count = 0;
            foreach (IHashObject item in data)
            {
                if (((e.Column.OwningGrid)).SelectedRowData.GetValue<int>("viptypeid") == item.GetValue<int>("viptypeid"))
                {
                    count++;
                }
            }
            if (count > 1)
            {
                // The server context holds "id=name" pairs separated by commas; the name whose id
                // equals the new value goes into the message, and it stays "" if none matches.
                string[] vipTypes = this.ServerContext["viptypes"].ToString().Split(',');
                string viptypestring = "";
                for (int j = 0; j < vipTypes.Length; j++)
                {
                    string vip = vipTypes[j];
                    if (vip.Split('=')[0] == e.Value.ToString())
                    {
                        viptypestring = vipTypes[j].Split('=')[1];
                    }
                }
                Galbenia.Windows.Common.MessageBox.Show(string.Format("卡类型{0}不能重复选择", viptypestring));
                e.Cancel = true;
            }
            else
                Form.Dispatcher.BeginInvoke(() =>
            {
                e.Column.OwningGrid.DataSource = data;
            });
        }

        /// <summary>
        /// Wraps a form that already exists; the parameterless constructor below leaves the form to
        /// the base class.
        /// </summary>
        public ComplexRuleForPriceAction(ComplexRuleForPriceForm form)
            : base(form)
        {
        }

        public ComplexRuleForPriceAction()
        {
        }

        protected override ComplexRuleForPriceForm CreateForm()
        {
            // Builds the form from its gaml definition at the path shown.
            return GamlReader.LoadForm<ComplexRuleForPriceForm>("Vch/ComplexRuleForPrice.gaml");
        }

        internal void VipCardActiveChange(object sender, EventArgs e)
        {
            RefreshDoubleDiscountUI();
        }

        internal void BtypeDiscountActiveChange(object sender, EventArgs e)
        {
            RefreshDoubleDiscountUI();
        }

        /// <summary>
        /// Double discount needs the member card or the business-unit discount to be active; if
        /// both are off, it is unchecked. It is only enabled while VipCardActive is enabled, so it
        /// stays disabled whenever _refreshUI has locked the header.
        /// </summary>
        public void RefreshDoubleDiscountUI()
        {
            bool isActive = Form.VipCardActive.IsChecked || Form.BtypeDiscountActive.IsChecked;
            if (!isActive)
                Form.DoubleDiscountActive.IsChecked = isActive;
            Form.DoubleDiscountActive.IsEnabled = isActive && Form.VipCardActive.IsEnabled;
        }
    }
}
