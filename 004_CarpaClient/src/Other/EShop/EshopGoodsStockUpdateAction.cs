/*
 * Pushes stock quantities for online-shop goods up to the shop. The user picks a shop, which loads
 * its goods classes, and picks one or more warehouses through a multi-select selector that writes
 * comma-joined ids and names back into the form. A query fills the grid with shop quantity, local
 * quantity and status per item. Update then sends, for each selected row, the local quantity plus
 * the entered increment, rounded down. While the asynchronous update runs the form is disabled,
 * and the result is shown either as a success message or as an error-list page.
 */
using CarpaServer.Other.EShop.Proxy;
using CarpaServer.ShopExchange.Proxy;
using SelneFen.Other.EShop;
using System;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using System.Windows;

namespace CarpaClient.Other.EShop
{
    using Math = System.Math;
    public class EshopGoodsStockUpdateAction : PageAction<EshopGoodsStockUpdateForm, EshopGoodsStockUpdateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The increment defaults to 1 and is limited to 0 through 1,000,000,000; DoUpdate
            // rejects values of 1,000,000,000 or more.
            Form.UpdataCount.Text = "1";
            Form.UpdataCount.MaxValue = 1000000000;
            Form.UpdataCount.MinValue = 0;
            Tc.GraspSelector tcSelector = (Tc.GraspSelector)Form.StockName.Selector;
            // The warehouse selector reports its picked rows through bindDataSelf instead of its
            // normal binding, so TcSelectorSelected does the write-back for multiple selections.
            tcSelector.bindDataSelf += TcSelectorSelected;
        }

        /// <summary>
        /// Joins the picked rows' ktypeid and kfullname values with commas, e.g. ids "A" and "B"
        /// become "A,B". It writes them to the editor and to any bound data fields. An empty list
        /// leaves the editor unchanged.
        /// </summary>
        internal void TcSelectorSelected(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count > 0)
            {
                string tcId = "";
                string tcName = "";
                foreach (var o in list)
                {
                    tcId += o.GetValue<string>("ktypeid", string.Empty) + ",";
                    tcName += o.GetValue<string>("kfullname", string.Empty) + ",";
                }
                // Every row appends a comma, so this strips the single trailing one.
                if (tcId.Substring(tcId.Length - 1, 1) == ",")
                {
                    tcId = tcId.Substring(0, tcId.Length - 1);
                }
                if (tcName.Substring(tcName.Length - 1, 1) == ",")
                {
                    tcName = tcName.Substring(0, tcName.Length - 1);
                }
                // If the joined ids equal the current value, it returns early so the unchanged
                // selection is not written back again.
                if (Convert.ToString(edit.Value) == Convert.ToString(tcId))
                {
                    return;
                }
                edit.Value = tcId;
                edit.Text = tcName;
                if (((SelectorEdit)edit).DisplayField != null)
                {
                    edit.Form.DataController.SetValue(((SelectorEdit)edit).DisplayField, tcName);
                }
                if (edit.DataField != null)
                {
                    edit.Form.DataController.SetValue(edit.DataField, tcId);
                }

            }
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            // The column fields added here are the keys that DoUpdate reads back from SaveData
            // rows ("selected", "myqty", "mystatus").
            Form.Grid.ConfigID = 974;
            Form.Grid.Columns.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true, false));
            Form.Grid.Columns.Add(HHColumn.TextColumn("商家编码", "outerid", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.TextColumn("网店商品名称", "title", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.TextColumn("网店商品属性", "propsname", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.NumberColumn("网店数量", "qty", true, true));
            Form.Grid.Columns.Add(HHColumn.NumberColumn("本地数量", "myqty", true, true));
            Form.Grid.Columns.Add(HHColumn.TextColumn("状态", "mystatus", true, true, HorizontalAlignment.Left, 0));
        }

        internal void DoShopNameChange(object sender, EventArgs e)
        {
            if (Form.ShopName.SelectedIndex < 0)
            {
                return;
            }
            string eshopid = Form.ShopName.Value.ToString();
            // Goods classes load asynchronously per shop; the callback replaces the class list and
            // selects its first entry.
            Service.GetSakeType(eshopid, delegate(System.Collections.IList SaleTypeHashList)
            {
                Form.GoodsClass.DataSource = SaleTypeHashList;
                Form.GoodsClass.SelectedIndex = 0;
            });
        }
        internal void DoQuery(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.ShopName.SelectedIndex < 0, "请选择网店！");
            IHashObject CondParam = new HashObject();
            CondParam["eshopid"] = Form.ShopName.Value.ToString();
            CondParam["title"] = Form.GoodsName.Text;
            CondParam["outerid"] = Form.GoodsCode.Text;
            // The first state entry maps to on-sale goods and any other entry to goods in stock.
            CondParam["status"] = Form.GoodsState.SelectedIndex == 0 ? "onsale" : "instock" ;
            // A class index of 0 or less sends an empty sellercid, so the first class entry adds
            // no class filter.
            CondParam["sellercid"] = Form.GoodsClass.SelectedIndex <= 0 ? string.Empty : Form.GoodsClass.Value.ToString();
            CondParam["ktypeid"] = Form.StockName.Value.ToString();
            Service.GetGridData(CondParam, delegate(System.Collections.IList List)
                {
                    Form.Grid.DataSource = List;
                    // New grid data arrives unselected, so the toggle button is reset to its
                    // select-all caption.
                    Form.ChoseAll.Text = "全选";
                });
            
        }
        /// <summary>
        /// The button caption holds the toggle state: "全选" means the next click selects every row
        /// and "取消全选" means it clears them. The caption flips before the row checks run.
        /// </summary>
        internal void DoChoseAll(object sender, EventArgs e)
        {
            
            if (Form.Grid.SaveData().Count == 0)
            {
                return;
            }
            if (Form.ChoseAll.Text == "全选")
            {
                Form.ChoseAll.Text = "取消全选";
                IHashObject Item = Form.Grid.SelectedRowData;
                if (Item == null)
                {
                    return;
                }
                if (Form.Grid.SaveData().Count == 0)
                {
                    return;
                }
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    Form.Grid.SetRowSelected(i, true);
                    
                }
            }
            else if (Form.ChoseAll.Text == "取消全选")
            {
                Form.ChoseAll.Text = "全选";
                IHashObject Item = Form.Grid.SelectedRowData;
                if (Item == null)
                {
                    return;
                }
                if (Form.Grid.SaveData().Count == 0)
                {
                    return;
                }
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    Form.Grid.SetRowSelected(i, false);
                    
                }
            }
        }
        internal void DoUpdate(object sender, EventArgs e)
        {
            // SaveData returns every grid row, so the loop below filters on each row's "selected"
            // flag.
            System.Collections.IList UpdateList = Form.Grid.SaveData(); //更改数据
            if (UpdateList.Count == 0)
            {
                return;
            }
            // An empty increment box counts as 0; DoUpdataCountChange also replaces empty text
            // with "0".
            double iGoodsCount = 0;
            if (!string.IsNullOrEmpty(Form.UpdataCount.Text))
            {
                iGoodsCount = Convert.ToDouble(Form.UpdataCount.Text);
            }
            UIUtils.CheckError(iGoodsCount >= 1000000000, "更新数量超大");
            IHashObjectList SubmitList = new HashObjectList();
            foreach (IHashObject Item in UpdateList)
            {
                if (!Item.GetValue<bool>("selected", false))
                {
                    continue;
                }
                // Any selected row whose status is "异常" (no local goods mapping, or a non-unique
                // one) is reported before it can be submitted.
                UIUtils.CheckError(Item.GetValue<string>("mystatus", string.Empty) == "异常", "警告：勾选中的商品编号异常，网店商品未对应本地商品编号或对应本地商品编号不唯一。 \n请在\"商品对应关系设置\"中设置后再次更新！");
                double count = FormatData.GetHashObject<double>(Item, "myqty", 0);
                // The submitted quantity is local quantity plus increment, rounded down; e.g.
                // myqty 12.7 with increment 1 gives 13.7, which is sent as 13.
                double total = count + iGoodsCount;
                // With NoZero checked, rows with zero local stock are skipped even when the
                // increment is non-zero.
                if (Form.NoZero.IsChecked && count == 0)
                {
                    continue;
                }
                IHashObject submitItem = new HashObject();
                submitItem["eshopid"] = Item.GetValue<string>("eshopid", string.Empty);  //网店编码
                // The grid row's num_iid and skuid identify the shop item and its variant for the
                // update call.
                submitItem["numiid"] = Item.GetValue<string>("num_iid", string.Empty);
                submitItem["qty"] = Math.Floor(total);
                submitItem["props"] = Item.GetValue<string>("props", string.Empty);
                submitItem["skuid"] = Item.GetValue<string>("skuid", string.Empty);
                SubmitList.Add(submitItem);   
            }
            UIUtils.CheckError(SubmitList.Count == 0, "没有选择符合条件的商品进行同步！");
            // The form stays disabled until the asynchronous UpdateQty callback re-enables it,
            // which blocks a second submission while one is pending.
            Form.IsEnabled = false;
            Service.UpdateQty(SubmitList, Form.ShopName.Value.ToString(), delegate(IHashObject returnData)
            {
                Form.IsEnabled = true;
                if (returnData.GetValue<bool>("issuccess"))
                {
                    GraspMessageBox.Show("更新宝贝数量到网店成功！");
                    return;
                }
                string mess = returnData.GetValue<string>("msg", string.Empty);
                // A failure reason is shown through CheckError; the per-item failures returned in
                // "errorlist" are then opened in the error-list page, with type "s".
                UIUtils.CheckError(!string.IsNullOrEmpty(mess), "更新宝贝数量到网店失败或部分失败！原因:" + mess);
                GoodsBaseInfoErrorListAction action = new GoodsBaseInfoErrorListAction();
                action.PageParams["errorlist"] = returnData.GetValue<System.Collections.IList>("errorlist");
                action.PageParams["type"] = "s";
                action.ExecuteModal();
            });
        }

        #region 构造
        public EshopGoodsStockUpdateAction(EshopGoodsStockUpdateForm form)
            : base(form)
        { }
        public EshopGoodsStockUpdateAction()
        { }
        protected override EshopGoodsStockUpdateForm CreateForm()
        {
            return GamlReader.LoadForm<EshopGoodsStockUpdateForm>("Other/EShop/EshopGoodsStockUpdate.gaml");
        }
        #endregion

        /// <summary>
        /// Keeps the increment box from staying empty, so it always holds a number for DoUpdate to
        /// parse.
        /// </summary>
        internal void DoUpdataCountChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.UpdataCount.Text))
            {
                Form.UpdataCount.Text = "0";
            }
        }
    }
}
