/*
 * Shows the paged multi-warehouse stock ledger for one product and lets the user merge rows by a
 * chosen grouping, undo the merge, or open the detail conditions for a row. The merged state is
 * kept in PageParams as group and proot, and doShowDetail refuses to drill down while group is 1.
 * Price and total columns are masked without the cost-check right.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using SelneFen.Stock;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 多仓库库存台账
    /// </summary>
    public class MultStockLineAction : ReportBasePager<MultStockLineForm, MultStockLineServiceProxy>
    {
        #region Override
        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Columns["price"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_MULTISTOCK_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_MULTISTOCK_SEARCH_PRINT;
        }
        #endregion
        /// <summary>
        /// 鼠标移动 显示 明细业务
        /// </summary>
        public void doRowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e); 
        }
        /// <summary>
        /// 双击，打开库存明细条件窗口
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            // DoShowGrop stores group as an int, so it is compared through ToString; a missing key
            // skips the check.
            if (PageParams.GetValue<string>("group") != null)
            {
                if (PageParams["group"].ToString() == "1")
                {
                    MessageBox.Show("已进行合并操作，不能查看明细");
                    return;
                }
            }
            IHashObject sel = Form.grid.SelectedRowData;
            if (sel == null) return;
            // The selected row's data receives the page's ptypeid and the keys set below, then
            // becomes the condition window's parameters.
            sel["ptypeid"] = PageParams["ptypeid"];
            // An empty typeid means the row's warehouse holds no product, so detail is refused.
            if (string.IsNullOrEmpty(sel["typeid"].ToString()))
            {
                MessageBox.Show("当前仓库没有商品，不能查看明细");
                return;
            }
            if (sel != null)
                Form.grid.Pager.QueryParams["configid"] = sel.GetValue<int>("sonnum", 0) > 0 ? 1 : 0;
            else
                Form.grid.Pager.QueryParams["configid"] =  0;


            // Rows without their own stypeid take the one from the current query, and a null
            // ktypeid becomes an empty string.
            if (!sel.ContainsKey("stypeid"))
            {
                sel["stypeid"] = Form.grid.Pager.QueryParams["stypeid"];
            }

            if (sel.GetValue<string>("ktypeid") == null)
            {
                sel["ktypeid"] = "";
            }
            sel["isshowstop"] = 0;
            // showstockstop is passed on from the page, defaulting to 0, while isshowstop is
            // always 0.
            sel["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            PageAction page = ObjectFactory.Create<PageAction>(typeof(MultStockDetailConditionAction));
            page.PageParams = sel;
            page.ExecuteModal();
        }
        /// <summary>
        /// 过滤条件
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(MultStockInputAction));
            page.ExecuteModal();
        }
        /// <summary>
        /// 根据选择条件进行库存台账信息合并
        /// </summary>
        public void DoShowGrop(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowGroupConditionAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                // On Ok, the chosen grouping value goes into proot with group = 1, sorting is
                // turned off while the rows are merged, and the pager refreshes with the changed
                // page parameters.
                IHashObject pageParams=PageParams;
                IHashObject obj = action.Form.SaveData(false, true);
                pageParams["proot"] = obj["value"];
                pageParams["group"] = 1;
                Form.grid.AllowSort = false;
                Form.grid.Pager.Refresh(pageParams);
            };
        }
        /// <summary>
        /// 单击，还原统计信息
        /// </summary>
        public void DoCancelShowGrop(object sender, EventArgs e)
        {
            // Clearing group and proot and then refreshing restores the unmerged ledger; sorting
            // is re-enabled only after the refresh.
            IHashObject obj = PageParams;
            obj["group"] = 0;
            obj["proot"] = "";
            Form.grid.Pager.Refresh(obj);
            Form.grid.AllowSort = true;
        }

        public MultStockLineAction(MultStockLineForm form)
            : base(form)
        {

        }

        public MultStockLineAction() { }

        #region CreateForm
        protected override MultStockLineForm CreateForm()
        {
            return GamlReader.LoadForm<MultStockLineForm>("Stock/MultStockLine.gaml");
        }

        #endregion
    }
}
