/*
 * Drives a stock distribution detail report page: it loads the form layout, fills the price basis
 * list, wires the branch and warehouse selectors, and masks total columns before each query.
 * Initialize must run first, because it installs doBranchSelectedPress and SelectorSetParams as
 * selector callbacks. Those callbacks, ShowData and KGroupClick all share the form's priceType
 * list, the single lastPriceItem instance, and the Kgroup, Branch and mKtype fields. Picking a
 * warehouse clears any chosen warehouse group, and picking a group clears the chosen warehouse
 * and, when the form is enabled, the branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaClient.Service;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Carpa.Net;
using ListItem = Galbenia.Windows.Controls.ListItem;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ListItemCollection = Galbenia.Windows.Controls.ListItemCollection;


namespace CarpaClient.Stock
{
    /// <summary>
    /// Page action that binds GoodsStockDstDetailForm to its service proxy, which is reached here
    /// through Service.
    /// </summary>
    public class GoodsStockDstDetailAction :
        Galbenia.Windows.Controls.PageAction<GoodsStockDstDetailForm,

            CarpaServer.Stock.Proxy.GoodsStockDstDetailServiceProxy>
    {
        #region Constructors

        public GoodsStockDstDetailAction(GoodsStockDstDetailForm form)
            : base(form)
        {
        }

        public GoodsStockDstDetailAction()
            : base()
        {
        }

        #endregion

        #region Non-public Methods

        /// <summary>
        /// Builds the form from the layout at Stock/GoodsStockDstDetail.gaml.
        /// </summary>
        protected override GoodsStockDstDetailForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsStockDstDetailForm>("Stock/GoodsStockDstDetail.gaml");
        }

        /// <summary>
        /// 成本价权限
        /// </summary>
        private static WebServiceSucceedEventHandler<bool> _abilityQueryCbj;

        /// <summary>
        /// The same instance is added, removed and looked up by Contains, so every list change acts
        /// on this one object.
        /// </summary>
        private ListItem lastPriceItem = new ListItem() { Text = "最近折后进价", Value = "recprice" };
        #endregion

        public override void Initialize()
        {
            // The base class runs first, and then the price basis items are appended to the form's
            // list.
            base.Initialize();
            //加载进价、成本价类型
            Form.priceType.Items.Add(new ListItem() { Text = "库存均价", Value = "avgprice" });

            // One operator kind never gets the latest purchase price basis, and
            // doBranchSelectedPress does not add it back for that kind either.
            if (!AppUtils.IsJmOperator)
               Form.priceType.Items.Add(lastPriceItem);

            //1.是否打开全部仓库权限
            if ((bool)ServerContext["enableAllStocks"])
            {
                //选择分拨库存的时候，也带出全部的机构与仓库
                SelectorUtils.SetSelectorOperatorId(Form.Branch, "00000");
                // With the all-stocks setting on, both selectors get the same fixed operator id
                // "00000" in place of the current operator.
                SelectorUtils.SetSelectorOperatorId(Form.mKtype, "00000");
            }

            (Form.mKtype.Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            //2.从其他单据传递进来的参数：仓库组名称ID
            if (!string.IsNullOrEmpty(Form.PageParams.GetValue("groupid", "")))
            {
                // A non-empty groupid page parameter is read as an int, and the group name
                // defaults to an empty string when it is missing.
                Form.Kgroup.Value = PageParams.GetValue<int>("groupid");
                Form.Kgroup.Text = PageParams.GetValue("groupname", "");
            }

            //控制增加成本价项
            (Form.Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Form.Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
        }

        /// <summary>
        /// Runs after a branch is picked by Enter or by selection, and adds or removes the latest
        /// discounted purchase price option for each returned row. A later row can undo an earlier
        /// one: rows "0000401" then "00012" first remove the item, then add it back.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e,Carpa.Collections.IHashObject objReturn)
        {
            // A null result means nothing was picked, so the list is left as it is.
            if (objReturn == null)
                return;
            System.Collections.IList dt = objReturn.GetValue<System.Collections.IList>("returndata");
            string bctypeid = "";
            foreach(Carpa.Collections.IHashObject drC in dt)
            {
                bctypeid = drC.GetValue<string>("bctypeid", "");
                // The length check keeps Substring(0, 5) from throwing on ids shorter than five
                // characters.
                if (bctypeid.Length >= 5 && bctypeid.Substring(0, 5) == "00004")
                {
                    ListItemCollection itemcoll = Form.priceType.Items;
                    foreach (ListItem item in itemcoll)
                    {
                        // The item is removed only if an item whose value is "recprice" is
                        // present, so a list without it stays unchanged.
                        if (item.Value!=null && item.Value.ToString() == "recprice")
                        {
                            Form.priceType.Items.Remove(lastPriceItem);
                            // After the removal, the selection moves to the last remaining item.
                            Form.priceType.SelectedIndex = Form.priceType.Items.Count - 1;
                            // Leaves the loop right after the removal, so enumeration does not go
                            // on over the changed collection.
                            break;
                        }
                    }
                }
                else
                {
                    // Only a branch whose bctypeid starts with "00004" loses the latest discounted
                    // purchase price option; any other branch puts the shared lastPriceItem back,
                    // except for the operator kind that Initialize left it out for.
                    // The Contains check keeps it from being added twice.
                    if (!AppUtils.IsJmOperator && !Form.priceType.Items.Contains(lastPriceItem))
                    {
                        Form.priceType.Items.Add(lastPriceItem);
                    }
                }

            }
        }

        /// <summary>
        /// Asks the service for the user's default warehouse group and writes its id (0 when
        /// absent) and name into Kgroup.
        /// </summary>
        private void SetDefaultStockGroup()
        {
            Service.GetDefaultStockGroup((data) =>
            {
                //如果服务器端没有该用户配置，显示为空
                Form.Kgroup.Value = data.GetValue("groupid", 0);
                Form.Kgroup.Text = data.GetValue("groupname", "");
            });
        }


        //显示按钮事件：
        internal void ShowData(object sender, EventArgs e)
        {

            // Queries use a copy of the form's saved data, and the pager is handed that copy.
            Carpa.Collections.IHashObject QueryPara = Form.SaveData().Clone();
            Form.GetControl<Galbenia.Windows.Controls.XWGrid>("grid").Clear();
            // Both expand columns are shown before the first refresh; the callback then narrows
            // them down.
            Form.grid.Columns["qtyExpand"].DesignVisible = true;
            Form.grid.Columns["totalExpand"].DesignVisible = true;
            SetColumnsReplaceText();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara, () =>
            {
                int toShowItems = QueryPara.GetValue<int>("ToShowItems");
                // ToShowItems 1 hides the quantity expansion and keeps the total expansion, 0 does
                // the opposite, and any other value shows both.
                Form.grid.Columns["qtyExpand"].DesignVisible = toShowItems != 1;
                Form.grid.Columns["totalExpand"].DesignVisible = toShowItems != 0;
                SetColumnsReplaceText();
                // Refreshes again so the grid uses the visibility and mask text just set.
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            });


        }

        /// <summary>
        /// Sets the mask text on number columns whose data field contains "_total", matched
        /// case-insensitively, so "Cost_Total" matches too. Columns that are not number columns or
        /// have no data field are skipped.
        /// </summary>
        private void SetColumnsReplaceText()
        {
            if (AppUtils.IsJmOperator)
            {
                // For this operator kind, only the operator's own branch gets the server's
                // ReplaceText, and only under the average or latest purchase price bases.
                if (Form.Branch.Value.ToString() == AppUtils.branchid)
                {
                    foreach (Column column in Form.grid.Columns)
                    {
                        if (!(column is XWNumberColumn)) continue;
                        XWNumberColumn numcolumn = column as XWNumberColumn;
                        if (numcolumn.DataField == null) continue;
                        if (numcolumn.DataField.ToLower().Contains("_total"))
                        {
                            if ((Convert.ToString(Form.priceType.Value) == "avgprice") || (Convert.ToString(Form.priceType.Value) == "recprice"))
                            {
                                // Applies the server-supplied mask text, not the fixed "****".
                                numcolumn.ReplaceText = ServerContext["ReplaceText"].ToString();
                            }else
                            {
                                numcolumn.ReplaceText ="";
                            }
                        }
                    }
                }

                else
                {
                    // Any other branch masks every total column with "****", whatever the price
                    // basis.
                    foreach (Column column in Form.grid.Columns)
                    {
                        if (!(column is XWNumberColumn)) continue;
                        XWNumberColumn numcolumn = column as XWNumberColumn;
                        if (numcolumn.DataField == null) continue;
                        if (numcolumn.DataField.ToLower().Contains("_total"))
                            numcolumn.ReplaceText = "****";
                    }
                }
            }
            else
            {
                // For other operators, masking happens only when the server sends a non-empty
                // ReplaceText. Otherwise the columns keep whatever mask text they already have.
                if (!string.IsNullOrEmpty((ServerContext["ReplaceText"]).ToString()))//没有权限加密
                {

                    foreach (Column column in Form.grid.Columns)
                    {
                        if (!(column is XWNumberColumn)) continue;
                        XWNumberColumn numcolumn = column as XWNumberColumn;
                        if (numcolumn.DataField == null) continue;
                        if (numcolumn.DataField.ToLower().Contains("_total"))
                        {
                            if ((Convert.ToString(Form.priceType.Value) == "avgprice") || (Convert.ToString(Form.priceType.Value) == "recprice"))
                            {
                                // Under the average or latest purchase price bases, totals are
                                // masked; under any other basis, the mask is cleared.
                                numcolumn.ReplaceText = "****";
                            }
                            else
                            {
                                numcolumn.ReplaceText = "";
                            }
                        }

                    }
                }
            }

        }

        /// <summary>
        /// 保存仓库组
        /// </summary>
        /// <param name="groupID"></param>
        private void SaveKtypeGroup(string groupID)
        {
            // Sends the group id to the service and ignores the result.
            Service.SetDefaultStockGroup(groupID, result => { });
        }

        #region 仓库组
        /// <summary>
        /// 设置仓库组，为空表示没有做仓库组权限，全部都可以选
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            // When a group is set, the confirm dialog starts and false is returned at once; the
            // confirmed branch reopens the selector itself. With no group set, true is returned.
            if (!Form.Kgroup.Value.ToString().Equals(""))
            {
                var sender_Selector = sender as XWSelectorEdit;
                // The typed text is captured before the selector value is cleared, so it can serve
                // as the quick-query filter.
                string strCurText = sender_Selector.Text;
                MessageBox.Confirm("选择仓库会清空仓库组，是否继续？", (result) =>
                {
                    if (result)
                    {
                        Form.Kgroup.Value = "";
                        Form.Kgroup.Text = "";

                        ((XWSelectorEdit)sender).Value = null;
                        ReportSelector sselector = ((XWSelectorEdit)sender).Selector as ReportSelector;
                        if (sselector.SetSelectorParams())
                        {
                            if (IsEnterPress)
                            {
                                sender_Selector.SelectorPageParams["filter"] = strCurText;
                                // On an Enter press, a successful quick query ends here, and only
                                // a failed one opens the full selector.
                                if (sselector.DoQuikQueryInfo(null)) return;
                            }
                            ((XWSelectorEdit)sender).ShowSelector();
                        }

                    }
                });
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Opens the warehouse group picker. If a warehouse or branch is already set, the user must
        /// first confirm clearing them.
        /// </summary>
        internal void KGroupClick(object sender, EventArgs e)
        {
            if (!Convert.ToString(Form.mKtype.Value).Equals("") || !Form.Branch.Value.ToString().Equals(""))
            {
                MessageBox.Ask("选择仓库组会清空机构和仓库，是否继续?", new string[] { "    是    ", "    否     " }, whitchbtn =>
                {
                    // Button 0 is the first, "是", button; any other answer leaves everything
                    // unchanged.
                    if (whitchbtn == 0)
                    {
                        Form.mKtype.Value = "";
                        Form.mKtype.Text = "";

                        //只在分公司账套使用的情况下，判断是不是真的不可用，从而在分拨的时候不会清除
                        if (Form.IsEnabled)
                        {
                            Form.Branch.Text = "";
                            Form.Branch.Value = "";
                        }

                        StockGroupAction action = new StockGroupAction();
                        //传参1：是否需要按权限，如果为是，则需要判断；否，则不需要
                        Form page = action.Form;
                        Carpa.Collections.IHashObject para = new HashObject();
                        // The all-stocks setting is passed as isNeedPowerRange, which tells the
                        // picker whether to limit groups by permission.
                        para.Add("isNeedPowerRange", ServerContext["enableAllStocks"]);
                        page.PageParams = para;

                        action.ExecuteModal();
                        // On OK, the picker's chosen id and name are copied into Kgroup.
                        page.Ok += (form, ce) =>
                        {
                            StockGroupForm group = form as StockGroupForm;
                            var groupid = group.groupidt.Value.ToString();
                            var groupname = group.groupname.Value.ToString();
                            Form.Kgroup.Value = groupid;
                            Form.Kgroup.Text = groupname;
                        };

                        // On close, Kgroup is cleared unless its value matches an "id" in the
                        // picker's list. An empty value therefore stays empty, and a group missing
                        // from the list is dropped.
                        page.Closed += (groupForm, ee) =>
                        {
                            StockGroupForm group = groupForm as StockGroupForm;
                            System.Collections.IList groupidList = group.groupid.DataSource as System.Collections.IList;
                            string groupValue = Form.Kgroup.Value.ToString();
                            bool hasId = false;
                            foreach (Carpa.Collections.IHashObject groupidHo in groupidList)
                            {
                                if (groupidHo.GetValue<string>("id", "").Equals(groupValue))
                                {
                                    hasId = true;
                                    break;
                                }
                            }

                            if (!hasId)
                            {
                                Form.Kgroup.Text = "";
                                Form.Kgroup.Value = "";
                            }
                        };
                    }
                });
            }
            else
            {
                // Same picker flow without the confirmation, since there is no warehouse or branch
                // to clear.
                StockGroupAction action = new StockGroupAction();
                //传参1：是否需要按权限，如果为是，则需要判断；否，则不需要
                Form page = action.Form;
                Carpa.Collections.IHashObject para = new HashObject();
                para.Add("isNeedPowerRange", ServerContext["enableAllStocks"]);
                page.PageParams = para;

                action.ExecuteModal();
                page.Ok += (form, ce) =>
                {
                    StockGroupForm group = form as StockGroupForm;
                    var groupid = group.groupidt.Value.ToString();
                    var groupname = group.groupname.Value.ToString();
                    Form.Kgroup.Value = groupid;
                    Form.Kgroup.Text = groupname;
                };

                // Same check as above: a Kgroup value not found among the picker's ids is cleared
                // when the picker closes.
                page.Closed += (groupForm, ee) =>
                {
                    StockGroupForm group = groupForm as StockGroupForm;
                    System.Collections.IList groupidList = group.groupid.DataSource as System.Collections.IList;
                    string groupValue = Form.Kgroup.Value.ToString();
                    bool hasId = false;
                    foreach (Carpa.Collections.IHashObject groupidHo in groupidList)
                    {
                        if (groupidHo.GetValue<string>("id", "").Equals(groupValue))
                        {
                            hasId = true;
                            break;
                        }
                    }

                    if (!hasId)
                    {
                        Form.Kgroup.Text = "";
                        Form.Kgroup.Value = "";
                    }
                };
            }
        }
        #endregion
    }

}
