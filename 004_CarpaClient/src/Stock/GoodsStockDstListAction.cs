/*
 * Drives a stock-distribution query page whose form is loaded from a GAML file and whose queries
 * go through the page's service proxy. Initialize fills the price-type list, sets up the branch
 * and stock selectors and copies any group passed in page parameters. Choosing a branch, stock or
 * stock group changes shared form state: the branch selector adds or removes the last-price
 * option, and picking a stock or a group can clear the other after the user confirms. ShowData
 * queries the grid twice, adjusting the expand columns and the masking of total columns around
 * each refresh.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Galbenia.Windows;
using CarpaClient;
using CarpaClient.Selector;
using CarpaClient.Service;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.Stock
{
    public class GoodsStockDstListAction : PageAction<GoodsStockDstListForm, GoodsStockDstListServiceProxy>
    {
        /// <summary>
        /// One shared instance is added, checked with Contains and removed, so every change to the
        /// last-price option acts on this same object.
        /// </summary>
        ListItem lastPriceItem = new ListItem() { Text = "最近折后进价", Value = "recprice" };

        public GoodsStockDstListAction(GoodsStockDstListForm form)
            : base(form)
        {
        }

        public GoodsStockDstListAction()
        {
        }

        protected override GoodsStockDstListForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsStockDstListForm>("Stock/GoodsStockDstList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Average price is added first, so after the last-price item is removed, selecting the
            // last index picks whatever was added last, here the average-price item unless the
            // form already held others.
            this.Form.priceType.Items.Add(new ListItem() { Text = "库存均价", Value = "avgprice" });
            // Jm operators never get the last-price option, here or in doBranchSelectedPress.
            if (!AppUtils.IsJmOperator)
            {
                this.Form.priceType.Items.Add(lastPriceItem);
            }

            //如果有查看所有仓位的权限(区部经理)则默认查视图模块(区部)
            if ((bool)ServerContext["enableAllStocks"])
            {
                // Both the branch and the stock selectors get operator id "00000" only when the
                // server context flag enableAllStocks is true; the cast throws if that entry is
                // not a bool.
                SelectorUtils.SetSelectorOperatorId(this.Form.Branch, "00000");
                SelectorUtils.SetSelectorOperatorId(this.Form.mKtype,"00000");
            }
            //区部的组权限问题，需要重load selector
            ((this.Form.mKtype.Selector) as CarpaClient.Selector.ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            // The group id is checked as a string but read as an int, so a non-numeric id passed
            // in page parameters would fail in GetValue<int>.
            if (!string.IsNullOrEmpty(this.Form.PageParams.GetValue<string>("groupid", "")))
            {
                this.Form.Kgroup.Value = this.PageParams.GetValue<int>("groupid");
                this.Form.Kgroup.Text = this.PageParams.GetValue<string>("groupname", "");
            }

            // Characters in this list are filtered out of the entry-code box.
            this.Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";

            (this.Form.Branch.Selector as CarpaClient.Selector.ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (this.Form.Branch.Selector as CarpaClient.Selector.ReportSelector).AfterSelected = doBranchSelectedPress;

            //在进入刚开始时判断查询的机构是否仓库，如果是怎去掉最近折后进价的选项，再设置默认选中最后一项
            if (this.Form.Branch.Value != null && this.Form.Branch.Value.ToString().Length >= 5 && this.Form.Branch.Value.ToString().Substring(0, 5) == "00004")
            {
                // Same removal as in doBranchSelectedPress, applied to the branch value already
                // present when the page opens; values shorter than five characters are skipped
                // before Substring.
                ListItemCollection priceItem = this.Form.priceType.Items;
                foreach (ListItem li in priceItem)
                {
                    if (li.Value != null && li.Value.ToString() == "recprice")
                    {
                        this.Form.priceType.Items.Remove(lastPriceItem);
                        this.Form.priceType.SelectedIndex = this.Form.priceType.Items.Count - 1;
                        // Leaves the loop as soon as the collection has changed, so enumeration
                        // does not go on over a modified list.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Every returned row is checked in turn. A row whose bctypeid starts with "00004" removes
        /// the last-price option, and any other row adds it back (never for a Jm operator). With
        /// several rows, the last row decides.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e,IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            // The selector result is expected to hold its rows under "returndata"; a missing
            // bctypeid reads as "" and counts as a non-matching row.
            System.Collections.IList returnList = objReturn.GetValue<System.Collections.IList>("returndata");
            string strBCTypeId = "";
            foreach (IHashObject item in returnList)
            {
                strBCTypeId = item.GetValue<string>("bctypeid", "");
                // The length check keeps Substring from throwing on ids shorter than five
                // characters.
                if (strBCTypeId.Length >= 5 && strBCTypeId.Substring(0,5) == "00004")
                {
                    //仓库去掉最近折后进价选项
                    ListItemCollection priceItem = this.Form.priceType.Items;
                    foreach (ListItem li in priceItem)
                    {
                        if (li.Value != null && li.Value.ToString() == "recprice")
                        {
                            this.Form.priceType.Items.Remove(lastPriceItem);
                            this.Form.priceType.SelectedIndex = this.Form.priceType.Items.Count - 1;
                            break;
                        }
                    }
                }
                else
                {
                    //门店增加最近折后进价选项
                     if (!AppUtils.IsJmOperator && !this.Form.priceType.Items.Contains(lastPriceItem))
                     {
                         this.Form.priceType.Items.Add(lastPriceItem);
                     }
                }
            }
        }

        /// <summary>
        /// 设置默认仓位组
        /// </summary>
        private void SetDefaultStockGroup()
        {
            // Fills the group box from the service's default group, with 0 and "" when the reply
            // lacks them.
            Service.GetDefaultStockGroup((data) =>
                {
                    this.Form.Kgroup.Value = data.GetValue<int>("groupid",0);
                    this.Form.Kgroup.Text = data.GetValue<string>("groupname","");
                });
        }

        /// <summary>
        /// Runs before the stock selector opens. With no group set it returns true; with a group
        /// set it returns false and leaves the rest to the answer in the Confirm callback.
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            // Kgroup.Value is read with ToString, so this relies on it being a value such as ""
            // rather than null.
            if (!(this.Form.Kgroup.Value).ToString().Equals(""))
            {
                // The typed text is saved before Value is cleared so it can still be used as the
                // filter on Enter.
                string strCurText = ((sender as Galbenia.Windows.Controls.XWSelectorEdit).Text);
                Galbenia.Windows.Common.MessageBox.Confirm("选择仓库会清空仓库组，是否继续？", result =>
                {
                    if (result == true)
                    {
                        this.Form.Kgroup.Value = "";
                        this.Form.Kgroup.Text = "";
                        (sender as Galbenia.Windows.Controls.XWSelectorEdit).Value = null;
                        CarpaClient.Selector.ReportSelector selector = ((sender as Galbenia.Windows.Controls.XWSelectorEdit).Selector) as CarpaClient.Selector.ReportSelector;
                        // After the group is cleared the selector parameters are rebuilt; only if
                        // that succeeds does it try the quick query (Enter) or open the selector.
                        if (selector.SetSelectorParams())
                        {
                            if (IsEnterPress)
                            {
                                (sender as Galbenia.Windows.Controls.XWSelectorEdit).SelectorPageParams["filter"] = strCurText;
                                // A successful quick query on the typed text ends here, so the
                                // selector window is not shown.
                                if (selector.DoQuikQueryInfo(null))
                                    return;
                            }
                            (sender as Galbenia.Windows.Controls.XWSelectorEdit).ShowSelector();
                        }
                    }
                });
                return false;
            }
            else
                return true;

        }

        internal void ShowData(object sender, EventArgs e)
        {
            // A clone is taken so the later callback reads ToShowItems from the parameters of this
            // query.
            var QueryPara = this.Form.SaveData().Clone();
            // Both expand columns are shown before the first refresh, then hidden again in the
            // callback according to the query.
            this.Form.grid.Columns["qtyExpand"].DesignVisible = true;
            this.Form.grid.Columns["totalExpand"].DesignVisible = true;
            SetColumnsReplaceText();
            this.Form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").Pager.Refresh(QueryPara, () =>
                {
                    int toShowItems = QueryPara.GetValue<int>("ToShowItems");
                    // Example: ToShowItems equal to Operation.Count hides qtyExpand and keeps
                    // totalExpand; equal to Operation.Total does the reverse; any other value
                    // shows both.
                    this.Form.grid.Columns["qtyExpand"].DesignVisible = !(toShowItems == (int)Operation.Count);
                    this.Form.grid.Columns["totalExpand"].DesignVisible = !(toShowItems == (int)Operation.Total);
                    SetColumnsReplaceText();
                    // Refreshes again with no parameters so the grid redraws with the new column
                    // visibility.
                    this.Form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").Pager.Refresh();
                });
        }

        /// <summary>
        /// “用仓库组查询”点击事件
        /// </summary>
        /// <param name="sender">KGroup</param>
        /// <param name="e"></param>
        internal void KGroupClick(object sender, EventArgs e)
        {
            // Only asks for confirmation when a stock or branch is already chosen; otherwise the
            // group picker opens at once in the else branch.
            if (!(this.Form.mKtype.Value).ToString().Equals("") || !(this.Form.Branch.Value).ToString().Equals(""))
            {
                string mes = "选择仓库组会清空机构和仓库，是否继续?";
                string[] btns = new string[] { "    是    ", "    否     " };
                // Button index 0 is the first label, the yes button; any other answer leaves
                // everything unchanged.
                Galbenia.Windows.Common.MessageBox.Ask(mes, btns, (whitchbtn) =>
                {
                    if (whitchbtn == 0)
                    {
                        this.Form.mKtype.Value = "";
                        this.Form.mKtype.Text = "";
                        // A disabled branch box keeps its value; only the stock is cleared then.
                        if (((System.Windows.Controls.Control)this.Form.Branch).IsEnabled)
                        {
                            this.Form.Branch.Text = "";
                            this.Form.Branch.Value = "";
                        }

                        var action = new StockGroupAction();
                        var group = action.Form;
                        // The picker gets the enableAllStocks flag as isNeedPowerRange.
                        group.PageParams = new HashObject { { "isNeedPowerRange", ServerContext["enableAllStocks"] } };
                        action.ExecuteModal();

                        // Ok and Closed are wired after ExecuteModal; Ok copies the chosen id and
                        // name into the group box.
                        group.Ok += (form, cea) =>
                        {
                            group = form as StockGroupForm;
                            string groupid = group.groupidt.Value.ToString();
                            string groupname = group.groupname.Value.ToString();

                            this.Form.Kgroup.Value = groupid;
                            this.Form.Kgroup.Text = groupname;
                        };
                        group.Closed += (groupForm, ee) =>
                        {
                            group = groupForm as StockGroupForm;
                            // On close, the group box is cleared when its current id no longer
                            // appears among the ids in the picker's list. Example: Kgroup "12"
                            // with list ids "10" and "11" leaves found false and empties the box.
                            var sources = (group.groupid.DataSource) as System.Collections.IList;
                            string groupidold = this.Form.Kgroup.Value.ToString();
                            bool found = false;
                            foreach (IHashObject source in sources)
                            {
                                if (source.GetValue<string>("id", "").Equals(groupidold))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                this.Form.Kgroup.Text = "";
                                this.Form.Kgroup.Value = "";
                            }
                        };
                    }
                });
            }
            else
            {
                // Same picker flow as the confirmed branch above, with no stock or branch to
                // clear.
                var action = new StockGroupAction();
                var group = action.Form;
                group.PageParams = new HashObject { { "isNeedPowerRange", ServerContext["enableAllStocks"] } };
                action.ExecuteModal();

                group.Ok += (form, cea) =>
                {
                    group = form as StockGroupForm;
                    string groupid = group.groupidt.Value.ToString();
                    string groupname = group.groupname.Value.ToString();

                    this.Form.Kgroup.Value = groupid;
                    this.Form.Kgroup.Text = groupname;
                };
                group.Closed += (groupForm, ee) =>
                {
                    group = groupForm as StockGroupForm;
                    var sources = (group.groupid.DataSource) as System.Collections.IList;
                    string groupidold = this.Form.Kgroup.Value.ToString();
                    bool found = false;
                    foreach (IHashObject source in sources)
                    {
                        if (source.GetValue<string>("id", "").Equals(groupidold))
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        this.Form.Kgroup.Text = "";
                        this.Form.Kgroup.Value = "";
                    }
                };
            }
        }

        /// <summary>
        /// 售价和成本金额/最近折后进价显示4个*号
        /// </summary>
        private void SetColumnsReplaceText()
        {

            // Sets the masking text of numeric columns whose DataField contains "_total", matched
            // in lower case, so "Cost_Total" also counts. Columns without a DataField are skipped.
            if (AppUtils.IsJmOperator)
            {
                // A Jm operator viewing their own branch gets the server's ReplaceText for average
                // or last price and no masking for other price types.
                if (this.Form.Branch.Value.ToString() == AppUtils.branchid)
                {

                    foreach (Column column in this.Form.grid.Columns)
                    {
                        if (column is XWNumberColumn)
                        {
                            XWNumberColumn ss = (column as XWNumberColumn);
                            if (column.DataField == null)
                            {
                                continue;
                            }
                            else if (column.DataField.ToLower().Contains("_total"))
                            {
                                if (Convert.ToString(this.Form.priceType.Value) == "avgprice" || Convert.ToString(this.Form.priceType.Value) == "recprice")
                                {
                                    ss.ReplaceText = ServerContext["ReplaceText"].ToString();
                                }
                                else
                                {
                                    ss.ReplaceText = "";
                                }
                            }
                        }
                    }
                }
                else
                {

                    // A Jm operator viewing any other branch has every total column masked,
                    // whatever the price type.
                    foreach (Column column in this.Form.grid.Columns)
                    {
                        if (column is XWNumberColumn)
                        {
                            XWNumberColumn ss = (column as XWNumberColumn);
                            if (column.DataField == null)
                            {
                                continue;
                            }
                            else if (column.DataField.ToLower().Contains("_total"))
                                ss.ReplaceText = "****";
                        }
                    }
                }
            }
            else
            {
                // Other operators are masked only when the server sends a non-empty ReplaceText,
                // and then with "****" for average or last price; with an empty ReplaceText the
                // columns keep their current text.
                if (!string.IsNullOrEmpty(ServerContext["ReplaceText"].ToString()))
                {
                    foreach (Column column in this.Form.grid.Columns)
                    {
                        if (column is XWNumberColumn)
                        {
                            XWNumberColumn ss = (column as XWNumberColumn);
                            if (column.DataField == null)
                            {
                                continue;
                            }
                            else if (column.DataField.ToLower().Contains("_total"))
                            {
                                if (Convert.ToString(this.Form.priceType.Value) == "avgprice" || Convert.ToString(this.Form.priceType.Value) == "recprice")
                                {
                                    ss.ReplaceText = "****";
                                }
                                else
                                {
                                    ss.ReplaceText = "";
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SaveKtypeGroup(string groupID)
        {
            // Sends the group id to the service; the empty callback ignores the result.
            Service.SetDefaultStockGroup(groupID, (result) =>
            {

            });
        }
    }
}
