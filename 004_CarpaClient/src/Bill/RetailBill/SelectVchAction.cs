/*
 * Runs a two-step picker that pulls goods from earlier vouchers into a retail bill. Grid lists
 * candidate vouchers, and DoSelect asks the service for the chosen voucher's detail rows and shows
 * them in Grid2, whose columns FormLoading builds. DoOk gathers the checked Grid2 rows into
 * SelectPtypeList, stores the source voucher in SelectVchIndex and writes the stored-value card id
 * back to retailAction before closing. retailAction must be set before Initialize runs, because
 * Initialize reads its nSaveCardID. When only one voucher is offered, Initialize skips the voucher
 * list and goes straight to the goods step.
 */
using System;

using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using Carpa.Net;
using System.ComponentModel;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public class SelectVchAction : PageAction<SelectVchForm, SelectVchServiceProxy>
    {
        /// <summary>
        /// Owning retail bill action: its nSaveCardID and vchType are read, nSaveCardID is written
        /// back on OK, and its InputCode text is cleared when the picker closes.
        /// </summary>
        public RetailBillAction retailAction { get; set; }
        /// <summary>
        /// Working copy of the stored-value card id, seeded in Initialize; it reaches retailAction
        /// only at the end of DoOk, so a closed picker leaves the bill's id as it was.
        /// </summary>
        private int saveCardIdTem;

        /// <summary>
        /// Checked goods rows, each tagged with its source voucher code; filled by DoOk.
        /// </summary>
        public IList SelectPtypeList { get; set; }
        /// <summary>
        /// The voucher row the goods were taken from, set by DoOk alongside SelectPtypeList.
        /// </summary>
        public IHashObject SelectVchIndex { get; set; }

        public SelectVchAction(SelectVchForm form)
            : base(form)
        {
        }

        public SelectVchAction()
        {
        }

        protected override SelectVchForm CreateForm()
        {
            return GamlReader.LoadForm<SelectVchForm>("Bill/RetailBill/SelectVch.gaml");
        }

        #region  表单初始化时触发的方法
        public override void Initialize()
        {
            base.Initialize();
            #region 控件动作处理
            // Start from the bill's current card id so DoOk can keep it when the picked voucher
            // adds no card.
            saveCardIdTem = retailAction.nSaveCardID;


            // Enter on a goods row confirms the pick just like the OK button.
            Form.Grid2.RowEnterPress += (sender, e) =>
            {
                DoOk(sender, e);
            };
            #endregion
            // One voucher: show the goods grid and fire Select to load its goods at once; several:
            // show the voucher list; none: neither grid is made visible here.
            if (Form.Grid.DataSource.Count == 1)
            {
                Form.Grid2.IsVisible = true;

                Form.Select.DoClick();

            }
            else if (Form.Grid.DataSource.Count > 1)
            {
                Form.Grid.IsVisible = true;
            }
        }
        #endregion
        #region 按钮点击事件
        /// <summary>
        /// 选择买/卖单对应的所有单据下的商品
        /// </summary>
        internal void DoSelect(object sender, System.EventArgs e)
        {

            // With a single voucher it is taken whatever the selection is; otherwise the
            // highlighted row is used, and nothing happens if there is none.
            IHashObject hashVchData = Form.Grid.DataSource.Count == 1 ? Form.Grid.DataSource[0] as IHashObject : Form.Grid.SelectedRowData;
            //调用web服务
            if (hashVchData == null) { return; }
            // The callback runs when the service answers and swaps the voucher panel for the goods
            // panel, moving focus to Grid2.
            Service.GetRetailVchDly(hashVchData.GetValue<int>("vchcode", 0), (int)retailAction.vchType, list =>
            {
                Form.Grid2.Refresh(list);
                Form.Grid2.IsVisible = true;
                Form.panel2.IsVisible = true;
                Form.Grid.IsVisible = false;
                Form.panel1.IsVisible = false;
                Form.Grid2.Focus();
                Form.Title = "选择商品";
            });
        }
        /// <summary>
        /// Sets the checked state of every Grid2 row; does nothing when Grid2 has no current row,
        /// such as when it is empty.
        /// </summary>
        private void CheckedRow(bool selected)
        {
            IHashObject selectedRowData = Form.Grid2.SelectedRowData;
            if (selectedRowData == null)
            {
                return;
            }
            for (int i = 0; i < Form.Grid2.RowCount; i++)
            {
                Form.Grid2.SetRowSelected(i, selected);
            }
        }
        internal void DoAll(object sender, System.EventArgs e)
        {
            CheckedRow(true);
        }
        internal void DoNotAll(object sender, System.EventArgs e)
        {
            CheckedRow(false);
        }

        internal void DoOk(object sender, System.EventArgs e)
        {
            //单行选择商品
            IHashObject hashPtypeData = Form.Grid.SelectedRowData;
            //判断是单张单据还是多张单据
            if (Form.Grid.DataSource.Count == 1 && !Form.Grid.IsVisible)
            {
                // In the single-voucher path Grid stays hidden and may have no selected row, so
                // the only voucher is used directly.
                hashPtypeData = Form.Grid.DataSource[0] as IHashObject;
            }

            int nSaveCardID = hashPtypeData.GetValue<int>("savecardid", 0);
            // Only one voucher paid by stored-value card may be pulled into a bill. Example: the
            // bill already holds card 5 and this voucher has card 7, which is an error; if the
            // voucher has 0, the check passes and saveCardIdTem keeps 5 from Initialize.
            if (retailAction.nSaveCardID > 0)
            {
                UIUtils.CheckError(!(nSaveCardID == 0), "已经调了一张刷了储值卡的单据，不能再调刷储值卡的单据！");
            }
            else
            {
                // With no card on the bill yet, adopt the voucher's card id, which is 0 when the
                // voucher has none.
                if (nSaveCardID != 0)
                {
                    saveCardIdTem = nSaveCardID;
                }
                else
                {
                    saveCardIdTem = 0;
                }
            }

            //新加一个局部变量，用于防止多订单拉调后原始数据被覆盖
            IList hashVchDetail = new HashObjectList();

            // Reads the rows back from Grid2 with the columns FormLoading defined, including the
            // "selected" flag of the multi-select column.
            IList ssList = Form.Grid2.SaveData();

            //注：因为要过滤选中数据而且修改grid2内容，所以不直接取DataSet的值。而且Grid2的columns为本地自定义，存的名与DataSet字段名不尽相同，所以这里不直接取DataSet
            foreach (IHashObject hash in ssList)
            {
                if (hash.GetValue<bool>("selected", false))
                {
                    // Each picked row remembers the voucher it came from.
                    hash["oldvchcode"] = hashPtypeData["vchcode"];
                    #region 
                    if (hash.ContainsKey("pgdetailstr"))
                    {
                        // The stored detail string is passed through GetInputDetail, and the
                        // displayed pgdetail text is rebuilt from that result.
                        string JsonStr = ClientBillUtils.GetInputDetail(hash.GetValue<string>("pgdetailstr"));

                        hash["pgdetailstr"] = JsonStr;

                        hash["pgdetail"] = CarpaClient.Vch.ClientBillUtils.GetDisplaypgDetail(JsonStr, 3, "");

                    }
                    #endregion
                    hashVchDetail.Add(hash);
                }
            }
            // Reports an error when no goods row was checked, before any results are stored.
            UIUtils.CheckError(hashVchDetail.Count == 0, "请您选择一条或多条商品！");
            SelectPtypeList = hashVchDetail;
            if (Form.Grid.DataSource.Count == 1)
            {
                SelectVchIndex = Form.Grid.DataSource[0] as IHashObject;
            }
            else
            {
                SelectVchIndex = Form.Grid.SelectedRowData;//保存选中的单据    
            }
            // The card id is committed only here, after a successful pick.
            retailAction.nSaveCardID = saveCardIdTem;
            Form.DoOk();
        }


        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default close is cancelled so this method can choose between closing and
            // stepping back.
            e.Cancel = true;

            //以下为改进计划，比如单张单据拉调则跳转回条码输入，多张单据则跳转回选择单据界面，而不是关闭选单界面
            if (Form.Grid2.IsVisible)
            {
                // On the goods step with one voucher there is no list to return to, so the bill's
                // code input is cleared and the form closes; with several vouchers the view
                // returns to the voucher list.
                if (Form.Grid.DataSource.Count == 1)
                {
                    retailAction.Form.InputCode.Text = string.Empty;

                    Form.Close(true);
                }
                else
                {
                    Form.Grid2.IsVisible = false;
                    Form.panel2.IsVisible = false;
                    Form.Grid.IsVisible = true;
                    Form.panel1.IsVisible = true;
                    Form.Grid.Focus();
                    Form.Title = "选择单据";
                }
            }
            else
            {
                // Leaving from the voucher step clears the bill's code input and closes the form.
                retailAction.Form.InputCode.Text = string.Empty;

                Form.Close(true);
            }




        }
        /// <summary>
        /// Flips the checked state of the current Grid2 row; returns early when Grid2 holds no
        /// rows.
        /// </summary>
        internal void DoSelected(object sender, System.EventArgs e)
        {
            IList list = Form.Grid2.SaveData();

            if (list == null || list.Count == 0) { return; }

            int rowIndex = Form.Grid2.SelectedRowIndex;//获取当前点击行的row
            if (Form.Grid2.GetRowSelected(rowIndex))
            {
                Form.Grid2.SetRowSelected(rowIndex, false);

            }
            else
            {
                Form.Grid2.SetRowSelected(rowIndex, true);
            }

        }
        #endregion
        internal void FormLoading(object sender, System.EventArgs e)
        {
            // The columns are rebuilt on each load. Visible columns come first; the hidden ones
            // after them are bound to the remaining detail fields with visibility turned off.
            Form.Grid2.Columns.Clear();
            Form.Grid2.Columns.Add(HHColumn.MultSelectColumn(false, "选中", "selected", true, false));
            Form.Grid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            Form.Grid2.Columns.Add(HHColumn.QtyColumn("数量", "assqty", true, true));
            // The location column is added only when SysData.TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)//没有货位信息默认不显示货位
            {
                Form.Grid2.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }


			// Discount and discounted unit price are shown next to quantity so the user can check
			// what each row was sold at.
			Form.Grid2.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
			Form.Grid2.Columns.Add(HHColumn.PriceColumn("折扣单价", "assdiscountprice", true, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
            Form.Grid2.Columns.Add(HHColumn.TextColumn("商品条码", "barcode", true, true, HorizontalAlignment.Left, 0));
			
            // From here on, each column is added with visibility off.
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("dlyorder", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("sideqty", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("assprice", false, true));//最近一次交易 自定义类型：E0000000
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("total", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("discounttotal", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("costmode", false, true));//成本计价方式 自定义类型：E0000001
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("costprice", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("costtotal", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("preprice4", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("prodate", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("usefulenddate", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("blockno", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("goodsno", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("standard", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("type", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("area", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("ucode", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("unitrate", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("comment", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pstutas", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("promovchcode", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("promotype", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pgmancode", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("snmancode", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("kwmancode", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pgholqty", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pgholinqty", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pgdetailstr", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("pgdetaildisstr", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("snnoidstr", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("snnodemostr", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("sltypeid", false, true));
            Form.Grid2.Columns.Add(HHColumn.TextColumnVis("sltypeid2", false, true));
        }

    }
}
