/*
 * Drives a stock distribution query page. Initialize fills the price-type list, wires the branch
 * and warehouse selector callbacks and loads the saved stock group from the server. ShowData
 * copies the form values, adds the price type, sets masking text on amount columns and refreshes
 * the grid pager; the pager callback then adjusts the expand columns and refreshes again. The
 * warehouse selector and the stock-group picker each ask before clearing the other's fields. The
 * list, detail and purchase-detail handlers open other page actions in MDI windows, with
 * parameters taken from the form or from the last grid query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Proxy=CarpaServer.Stock.Proxy;
using CarpaClient.Selector;
using Galbenia.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Controls;
using Carpa.Net;
using SD = System.Data;
using ST = System.Text;
using CarpaClient.Service;

namespace CarpaClient.Stock
{
    public class GoodsStockDstAction : PageAction<GoodsStockDstForm, Proxy.GoodsStockDstServiceProxy>
    {



         #region 构造函数
        public GoodsStockDstAction(GoodsStockDstForm form)
            : base(form)
        {
        }

        public GoodsStockDstAction()
        {
        }
        #endregion
        #region 生成界面
        protected override GoodsStockDstForm CreateForm()
        {
            // The loaded form supplies every control the action uses (priceType, Branch, mKtype,
            // Kgroup, grid, EntryCode).
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<GoodsStockDstForm>("Stock/GoodsStockDst.gaml");
        }
        #endregion
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            #region 进货价格类别
            // Average price is always added; the last-price item is added only for operators who
            // are not Jm operators.
            this.Form.priceType.Items.Add(new ListItem() { Text = "库存均价", Value = "avgprice" });
            if (!AppUtils.IsJmOperator)
            {
                this.Form.priceType.Items.Add(lastPriceItem);
                // Count - 2 points at the average-price item, because lastPriceItem was appended
                // right after it. For Jm operators, Count - 1 is that same item, so both branches
                // start on average price.
                this.Form.priceType.SelectedIndex = this.Form.priceType.Items.Count - 2;
            }
            else
            {
                this.Form.priceType.SelectedIndex = this.Form.priceType.Items.Count - 1;
            }
            #endregion
            (this.Form.Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (this.Form.Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
            // The direct cast needs the server context to hold a boolean under this key.
            if ((bool)this.ServerContext["enableAllStocks"])
            {
                SelectorUtils.SetSelectorOperatorId(this.Form.Branch, "00000");
                SelectorUtils.SetSelectorOperatorId(this.Form.mKtype, "00000");
            }
            (this.Form.mKtype.Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            //设置默认仓库组
            SetDefaultStockGroup();
            //增加过滤字符
            this.Form.EntryCode.FilterChars = "'\"~$%^&<>?|`×[]§";
        }


        /// <summary>
        /// 关闭筛选后代出来的机构选中时的回调，判断机构的类型
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // A null result leaves the price list unchanged.
            if (objReturn == null) return;
            IList list_Data = objReturn.GetValue<IList>("returndata");
            string bctypeid="";
            ListItemCollection items;
            // Rows are handled in order, and each one can undo the previous one: a later row
            // without the "00004" prefix adds the last-price option back (never for a Jm
            // operator). So the last matching row decides the final list.
            foreach (IHashObject row in list_Data)
            {
                bctypeid = row.GetValue<string>("bctypeid","");
                // The length check keeps Substring from throwing on short ids, including the ""
                // default for a row with no bctypeid.
                if (bctypeid.Length>=5 && bctypeid.Substring(0, 5) == "00004")
                {
                    items = this.Form.priceType.Items;
                    // The loop only checks whether the last-price item is still listed. The break
                    // matters because Remove changes the collection being enumerated. Example:
                    // [avgprice, recprice] becomes [avgprice], and SelectedIndex becomes 0.
                    foreach (ListItem o in items)
                    {
                        if(o.Value!=null && o.Value.ToString()=="recprice"){
                            this.Form.priceType.Items.Remove(lastPriceItem);
                            this.Form.priceType.SelectedIndex = this.Form.priceType.Items.Count-1;
                            break;
                        }
                    }
                   
                }
                else
                {
                    // The Contains check stops several non-matching rows from adding the item more
                    // than once.
                    if (!AppUtils.IsJmOperator && !this.Form.priceType.Items.Contains(lastPriceItem))
                    {
                        this.Form.priceType.Items.Add(lastPriceItem);
                    }
                }
            }
        }

        /// <summary>
        /// 设置默认仓库组
        /// </summary>
        private void SetDefaultStockGroup()
        {
            this.Service.GetDefaultStockGroup((IHashObject data) => 
            {
                // A groupid of 0 or a missing groupid becomes an empty Value. ShowData and
                // SelectorSetParams treat that as no stock group.
                this.Form.Kgroup.Value = data.GetValue<int>("groupid", 0) == 0 ? "" : data.GetValue<int>("groupid").ToString();
                this.Form.Kgroup.Text = data.GetValue<string>("groupname", "");
            });
        }

        /// <summary>
        /// Kept as a field so that Initialize and doBranchSelectedPress add, remove and test the
        /// same item object.
        /// </summary>
        ListItem lastPriceItem = new ListItem() { Text = "最近折后进价", Value = "recprice" };
        #endregion
        #region 查询数据
        internal void ShowData(object sender, EventArgs e)
        {

            // Working on a clone keeps the added pricetypeid out of the object that SaveData
            // returned.
            IHashObject QueryPara = this.Form.SaveData().Clone();
            QueryPara["pricetypeid"] = this.Form.priceType.Value;

            // Both expand columns are shown for the query. The pager callback then narrows them
            // according to ToShowItems.
            this.Form.grid.Columns["qtyExpand"].DesignVisible = true;
            this.Form.grid.Columns["totalExpand"].DesignVisible = true;

            SetColumnsReplaceText();
            // A chosen group is stored as the default for the next visit. An empty one deletes the
            // stored default. Both server results are ignored.
            if (!string.IsNullOrEmpty(this.Form.Kgroup.Value.ToString()))
            {
                SaveKtypeGroup(this.Form.Kgroup.Value.ToString());
            }
            else
            {
                this.Service.DeleteStockGroup((bool result) =>
                {

                });
            }

            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(QueryPara, () =>
            {
                // Example: ToShowItems 1 hides qtyExpand and shows totalExpand, 0 does the
                // opposite, and any other value such as 2 shows both.
                int toshow = QueryPara.GetValue<int>("ToShowItems");
                this.Form.grid.Columns["qtyExpand"].DesignVisible = (toshow != 1);
                this.Form.grid.Columns["totalExpand"].DesignVisible = (toshow != 0);
                SetColumnsReplaceText();
                // The second Refresh, without parameters, comes after the column and replace-text
                // changes so the grid shows them.
                this.Form.GetControl<DataGrid>("grid").Pager.Refresh();
            });
        }
        #endregion
        #region 设置库存隐藏替换文字事件
        /// <summary>
        /// 设置列的ReplaceText
        /// </summary>
        private void SetColumnsReplaceText()
        {
            // Only XWNumberColumns whose DataField contains "_total" (case-insensitive) are
            // changed; every other column keeps its ReplaceText.
            if (AppUtils.IsJmOperator) //判断是不是江门操作员
            {

                // When the chosen branch equals AppUtils.branchid, amount columns get the server's
                // ReplaceText for avgprice or recprice and no mask for other price types.
                if (this.Form.Branch.Value.ToString() == AppUtils.branchid)//判断是不是总部
                {
                    foreach (Column c in this.Form.grid.Columns)
                    {

                        if (c is XWNumberColumn)
                        {
                            XWNumberColumn xn = c as XWNumberColumn;
                            if (xn.DataField == null) continue;
                            if (xn.DataField.ToLower().Contains("_total")) //为库存金额的时候，判断用户价格设置是不是为进价。如果不是的话，就要隐藏
                            {
                                if (this.Form.priceType.Value.ToString() == "avgprice" || this.Form.priceType.Value.ToString() == "recprice")//判断是不是均价或者最近折后求价
                                {
                                    xn.ReplaceText = this.ServerContext["ReplaceText"].ToString();
                                }
                                else
                                {
                                    xn.ReplaceText = "";
                                }
                            }
                        }
                    }

                }
                else
                {
                    // For any other branch, every amount column is masked with "****" whatever the
                    // price type. Example: DataField "ptype_total" gets "****".
                    foreach (Column c in this.Form.grid.Columns)
                    {
                        if (c is XWNumberColumn)
                        {
                            XWNumberColumn xn = c as XWNumberColumn;
                            if (xn.DataField == null) continue;
                            if (xn.DataField.ToLower().Contains("_total")) xn.ReplaceText = "****";
                        }
                    }
                }
            }
            else
            {
                // If the server ReplaceText is empty, no column is touched, so masks set by an
                // earlier call stay in place.
                if (!string.IsNullOrEmpty(this.ServerContext["ReplaceText"].ToString()))
                {
                    foreach (Column c in this.Form.grid.Columns)
                    {

                        if (c is XWNumberColumn)
                        {
                            XWNumberColumn xn = c as XWNumberColumn;
                            if (xn.DataField == null) continue;
                            if (xn.DataField.ToLower().Contains("_total")) //为库存金额的时候，判断用户价格设置是不是为进价。如果不是的话，就要隐藏
                            {
                                if (this.Form.priceType.Value.ToString() == "avgprice" || this.Form.priceType.Value.ToString() == "recprice")//判断是不是均价或者最近折后求价
                                {
                                    xn.ReplaceText = "****";
                                }
                                else
                                {
                                    xn.ReplaceText = "";
                                }
                            }
                        }
                    }
                }

            }

        }
        #endregion
        #region 查看流水账
        internal void ShowList(object sender, EventArgs e)
        {
            // Uses the current form values, not the last query, plus the displayed stock-group
            // name.
            PageAction action = new GoodsStockDstListAction();
            IHashObject obj = this.Form.SaveData();
            obj["groupname"] = this.Form.Kgroup.Text;
            action.PageParams = obj;
            action.ExecuteMDI();
        }
        #endregion
        #region 查看明细账
        internal void ShowDetail(object sender, EventArgs e)
        {
            // Same parameters as ShowList: current form values plus the stock-group name text.
            PageAction action = new GoodsStockDstDetailAction();
            IHashObject obj = this.Form.SaveData();
            obj["groupname"] = this.Form.Kgroup.Text;
            action.PageParams = obj;
            action.ExecuteMDI();
        }
        #endregion
        #region 查看进货明细
        internal void ShowBillDetail(object sender, EventArgs e)
        {
            PageAction action = new GoodsStockDstForBillDetailAction();
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            // Without a selected grid row, nothing opens.
            if (rowdata == null) return;
            // These are the parameters of the last grid query, not the current form values, so the
            // purchase details match the rows on screen. ptypeid and cMode are written into a
            // clone, so later refreshes keep the query as it was.
            IHashObject para = this.Form.grid.Pager.QueryParams.Clone();

            para["ptypeid"] = rowdata["ptypeid"];
            para["cMode"] = "P";

            action.PageParams = para;
            action.ExecuteMDI();
        }
        #endregion

        /// <summary>
        /// 设置查询器参数事件
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {

            // Returning false stops the selector from opening while the confirmation is pending.
            // With no stock group set, it returns true and the selector opens normally.
            if (!this.Form.Kgroup.Value.ToString().Equals(""))
            {
                // The typed text is captured before the dialog, so it can still be used as the
                // quick-query filter after the selector value is cleared.
                string strCurText = (sender as XWSelectorEdit).Text;
                MessageBox.Confirm("选择仓库会清空仓库组，是否继续？", (bool result) =>
                {
                    if (result)
                    {
                        this.Form.Kgroup.Value = "";
                        this.Form.Kgroup.Text = "";
                        (sender as XWSelectorEdit).Value = null;
                        ReportSelector selector = (sender as XWSelectorEdit).Selector as ReportSelector;
                        // Since the original open was cancelled, the selector is reopened here. On
                        // Enter it first tries a quick query with the typed text and stops if that
                        // returns true; otherwise the full selector is shown. If SetSelectorParams
                        // fails, nothing opens.
                        if (selector.SetSelectorParams())
                        {
                            if (IsEnterPress)
                            {
                                (sender as XWSelectorEdit).SelectorPageParams["filter"] = strCurText;
                                if (selector.DoQuikQueryInfo(null)) return;
                            }
                            (sender as XWSelectorEdit).ShowSelector();
                        }
                    }
                   
                });
                return false;
            }
            else return true;
        }
        #region 仓库组查询器事件

        /// <summary>
        /// 仓库组查询器点击事件
        /// </summary>
        internal void KGroupClick(object sender, EventArgs e)
        {
            

            // The confirmation appears only when a warehouse or branch is already set; otherwise
            // the dialog opens directly in the else branch.
            if (!this.Form.mKtype.Value.ToString().Equals("") || !this.Form.Branch.Value.ToString().Equals(""))
            {
                MessageBox.Ask("选择仓库组会清空机构和仓库，是否继续?", new string[] { "    是    ", "    否     " }, (int whitchbtn) =>
                {
                    // Button index 0 is the first ("是") button; any other answer leaves every
                    // field as it was.
                    if (whitchbtn == 0)
                    {
                        this.Form.mKtype.Value = "";
                        this.Form.mKtype.Text = "";
                        // A disabled branch field keeps its value, so only an editable branch is
                        // cleared.
                        if (this.Form.Branch.IsEnabled)
                        {
                            this.Form.Branch.Text = "";
                            this.Form.Branch.Value = "";
                        }
                        StockGroupAction action = new StockGroupAction();
                        Form form = action.Form;
                        IHashObject obj = new HashObject();
                        // The dialog gets the same enableAllStocks flag that, in Initialize,
                        // decides the operator id set on the branch and warehouse selectors.
                        obj.Add("isNeedPowerRange",this.ServerContext["enableAllStocks"]);
                        form.PageParams = obj;
                        action.ExecuteModal();
                        // On OK, the dialog's groupidt value and groupname become the page's
                        // stock-group value and text.
                        form.Ok += delegate(object form1, System.ComponentModel.CancelEventArgs ce)
                        {
                            StockGroupForm group = form1 as StockGroupForm;
                            string groupid = group.groupidt.Value.ToString();
                            string groupname = group.groupname.Value.ToString();
                            this.Form.Kgroup.Value = groupid;
                            this.Form.Kgroup.Text = groupname;
                        };

                        // On close, the chosen group survives only if its id is still in the
                        // dialog's group list. Otherwise, for example when that group is no longer
                        // listed, both Kgroup fields are cleared.
                        form.Closed += delegate(object groupForm, EventArgs ee)
                            {
                                StockGroupForm group = groupForm as StockGroupForm;
                                IList list_Data = group.groupid.DataSource as IList;
                                string ID = this.Form.Kgroup.Value.ToString();
                                bool bAllow = false;
                                foreach (IHashObject row in list_Data)
                                {
                                    if (row.GetValue<string>("id", "").Equals(ID))
                                    {
                                        bAllow = true;
                                        break;
                                    }
                                }
                                if (!bAllow)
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
                // Same dialog flow as above, with no fields to clear first.
                StockGroupAction action = new StockGroupAction();
                Form form = action.Form;
                IHashObject obj = new HashObject();
                obj.Add("isNeedPowerRange", this.ServerContext["enableAllStocks"]);
                form.PageParams = obj;
                action.ExecuteModal();
                form.Ok += delegate(object form1, System.ComponentModel.CancelEventArgs ce)
                {
                    StockGroupForm group = form1 as StockGroupForm;
                    string groupid = group.groupidt.Value.ToString();
                    string groupname = group.groupname.Value.ToString();
                    this.Form.Kgroup.Value = groupid;
                    this.Form.Kgroup.Text = groupname;
                };

                // Same check as in the confirmed branch: a group id missing from the dialog's list
                // clears Kgroup.
                form.Closed += delegate(object groupForm, EventArgs ee)
                    {
                        StockGroupForm group = groupForm as StockGroupForm;
                        IList list_Data = group.groupid.DataSource as IList;
                        string ID = this.Form.Kgroup.Value.ToString();
                        bool bAllow = false;
                        foreach (IHashObject row in list_Data)
                        {
                            if (row.GetValue<string>("id", "").Equals(ID))
                            {
                                bAllow = true;
                                break;
                            }
                        }
                        if (!bAllow)
                        {
                            this.Form.Kgroup.Text = "";
                            this.Form.Kgroup.Value = "";
                        }
                    };
            }

        }
        #endregion

        /// <summary>
        /// 设置用户选择的仓库组ID
        /// </summary>
        private void SaveKtypeGroup(string groupID)
        {
            //保存这次查询使用的仓库组ID，方便下次查询时使用
            this.Service.SetDefaultStockGroup(groupID, (bool result) =>
            {

            });
        }


    }
}
