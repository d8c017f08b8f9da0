/*
 * Collects fixed-asset rows in a grid and sends them to a barcode printer. doSelectFixed opens a
 * fixed-asset selector and merges the rows it returns into the grid. Picked rows replace grid rows
 * with the same typeid, and the grid is capped at 200 rows. doPrint and doPrintSet both call
 * pritBar, which flattens each printable row into one string array in a fixed field order.
 * writeData then passes that array to BarcodePrint with matching column headings and widths. When
 * AppUtilsClient.produceName is "A8", a leading branch-name field is added in both places, so the
 * two orders have to change together. DoQtyChanged rejects an empty or zero copy count as it is
 * edited.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient.Plug;
using CarpaClient.Base;
using SelneFen.Base;

namespace CarpaClient.Common
{
    #region MultiFixedBarcodePrintAction
    /// <summary>
    /// 固定资产多张条码打印 MultiFixedBarcodePrintAction
    /// </summary>
    public class MultiFixedBarcodePrintAction : ReportBasePager<MultiFixedBarcodePrintForm,CarpaServer.Common.Proxy.MultiFixedBarcodePrintServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 权限控制 PrintLimit

        public override bool PrintLimit()
        {
            // Printing is allowed by a static permission flag.
            return CarpaClient.Limit.LIMIT_BARCODEM_PRINT;
        }

        #endregion
        #region 检查筛选选项
        /// <summary>
        /// 检查筛选选项
        /// </summary>
        public void checkConditions()
        {
            // This only shows a message when the grid is empty; it does not stop the caller.
            IList list = this.Form.grid.SaveData();
            if (list.Count < 1)
                MessageBox.Show("请先选择固定资产！");
        }
        #endregion

        #region 选择固定资产
        /// <summary>
        /// 选择固定资产  doSelectFixed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectFixed(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<FixedSelectorAction>(typeof(FixedSelectorAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The selector's saved data carries the chosen rows under the "list" key.
                IHashObject hash = action.Form.SaveData();
                IList refillData = this.Form.grid.SaveData();
                IList list = (IList)hash["list"];
                // Each picked row drops any grid row with the same typeid (compared as strings)
                // and is appended at the end. For example, grid [A,B] with picks [B,C] becomes
                // [A,B',C].
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    IHashObject t = (HashObject)list[i];
                    foreach (IHashObject h in refillData)
                    {
                        if (t["typeid"].ToString() == h["typeid"].ToString())
                        {
                            // The loop breaks right after Remove, because continuing a foreach
                            // over a list that was just changed would throw.
                            refillData.Remove(h);
                            break;
                        }
                    }
                    refillData.Add(t);
                    // The count is checked after each append. On reaching 200, the rows so far are
                    // shown and CheckError reports the maximum, so later picks are not merged.
                    if (refillData.Count == 200)
                    {
                        this.Form.grid.DataSource = refillData; 
                        UIUtils.CheckError(true, "已达到最大行数 " + 200);
                    }

                }
                // The grid is rebound once, after all picks are merged.
                this.Form.grid.DataSource = refillData;
            };
        }
        #endregion

        #region 打印设置
        /// <summary>
        /// 打印设置 doPrintSet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPrintSet(object sender, EventArgs e)
        {
            // An empty grid is reported before any print data is built.
            if (this.Form.grid.RecordCount == 0)
            {
                UIUtils.CheckError(true,"没有选择信息，无法打印");
            }
            BarcodePrint print= this.Form.barcodePrint;
            // Flag 1 keeps rows with no copy count and defaults their count to 1, so the layout
            // can be configured before counts are set.
            pritBar(print,1);
            // Config runs after the data has been written, so the configuration has rows to work
            // with.
            print.Config();
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印 doPrint
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPrint(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                UIUtils.CheckError(true, "没有选择信息，无法打印");
            }
            BarcodePrint print = this.Form.barcodePrint;
            // Flag 0 makes pritBar skip rows whose qty is missing or negative.
            pritBar(print);
            print.Print();
        }
        #endregion 

        /// <summary>
        /// Builds one flat array with all fields of row 1, then all fields of row 2, and so on: 10
        /// values per row, or 11 under "A8". Every value is turned into a string.
        /// </summary>
        private void pritBar(BarcodePrint print,int flag = 0) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            if (this.Form.grid.RecordCount > 0)
            {
                for (int i = 0; i < this.Form.grid.RecordCount; i++)
                {
                    IHashObject d = (IHashObject)this.Form.grid.GetRowData(i);
                    // A row is skipped if printbarcode is missing or empty. With flag 0 it is also
                    // skipped if qty is missing or negative; a qty of 0 still passes this check.
                    if (!d.ContainsKey("printbarcode") || string.IsNullOrEmpty(d.GetValue<string>("printbarcode")) || (flag == 0 && (!d.ContainsKey("qty") || d.GetValue<int>("qty", -1) < 0) ))
                    {
                        continue;
                    }
                    // Under "A8" the branch name goes first, matching the extra first heading in
                    // writeData.
                    if (AppUtilsClient.produceName == "A8")
                    {
                        list.Add(d.GetValue<string>("sfullname", ""));
                    }
                    list.Add(d.GetValue<string>("usercode", ""));
                    list.Add(d.GetValue<string>("fullname", ""));
                    list.Add(d.GetValue<string>("printbarcode", ""));
                    list.Add(d.GetValue<string>("dfullname", ""));
                    list.Add(d.GetValue<string>("size", ""));
                    list.Add(d.GetValue<string>("location", ""));
                    list.Add(d.GetValue<string>("units", ""));
                    list.Add(d.GetValue<string>("condition", ""));
                    list.Add(d.GetValue<string>("comment", ""));
                    // The copy count is always the last field of a row. Its fallback is 1 when
                    // configuring and 0 when printing.
                    list.Add(d.GetValue<int>("qty", flag == 1 ? 1 : 0));
                }

            }
            // No printable rows at all gives one combined message about empty barcodes or missing
            // copy counts.
            if (list.Count == 0)
            {
                UIUtils.CheckError(true, "所选择的固定资产‘打印的条码’都为空；\n或是没有设置打印份数；\n请检查！");
            }
            string[] data = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Null values become empty strings, so the printer always gets text.
                data[i] = (list[i] == null ? "" : list[i]).ToString();
            }
            writeData(print,data);
        }
        #region 打印写数据
        private void writeData(BarcodePrint print, string[] data)
        {
            string[] columns=new string[]{};
            string[] widths=new string[]{};
            if (AppUtilsClient.produceName == "A8")
            {
                // The heading order must match the order pritBar appends fields; the last heading
                // carries the copy count.
                columns = new string[] {
                    "分支机构名称" ,//sfullname  0
                    "固定资产编号" ,//usercode   1
                    "固定资产名称" ,//name       2
                    "固定资产条码" ,//printbarcode 3
                    "部门名称"     ,//departname 4
                    "规格型号" ,    //size       5
                    "存放地点" ,    //location   6
                    "计量单位" ,    //units      7
                    "使用情况" ,    //condition  8
                    "备注" ,        //comment    9
                    "nPrintFixedBarCount"};//打印份数 10
                // There are 11 widths for the 11 headings.
                widths = new string[] { "255", "255", "255", "255", "255", "255", "255", "255", "255", "255", "255" };
            }
            else {
                columns = new string[] {
                    "固定资产编号" ,//usercode   0
                    "固定资产名称" ,//name       1
                    "固定资产条码" ,//printbarcode 2
                    "部门名称"     ,//departname 3
                    "规格型号" ,    //size       4
                    "存放地点" ,    //location   5
                    "计量单位" ,    //units      6
                    "使用情况" ,    //condition  7
                    "备注" ,        //comment    8
                    "nPrintFixedBarCount"};//打印份数 9
                // There are 10 widths for the 10 headings.
                widths = new string[] { "255", "255", "255", "255", "255", "255", "255", "255", "255", "255" };
            }
            //写打印数据
            print.WriteData(columns, widths, data);
        }
        #endregion
     
        #region 删除
        /// <summary>
        /// 删除 doDelete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // With no row selected, delete does nothing.
            if (data == null)
                return;
            this.Form.grid.DeleteSelectedRow();
        }
        #endregion

        #region 刷新
        /// <summary>
        /// 刷新 doRefresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRefresh(object sender, EventArgs e)
        {
            // Clearing the data source empties the grid; nothing is reloaded from the server.
            this.Form.grid.DataSource = null ;
        }
        #endregion

        public void DoQtyChanged(object sender, ColumnChangeEventArgs e){
            IHashObject data = e.RowData as IHashObject;
            // A null or "0" value shows a message whose callback puts the old qty back into the
            // row. The AbortException cancels the edit. Other values, including negatives, pass
            // this check.
            if (e.Value == null || e.Value.ToString() == "0")
            {
                MessageBox.Show("打印份数必须是大于零的整数！", delegate() { data["qty"] = e.OldValue; this.Form.grid.ModifyRowData(e.RowIndex, data, true); });
                throw new AbortException();
            }

        }

        #region 构造函数

        public MultiFixedBarcodePrintAction(MultiFixedBarcodePrintForm form)
            : base(form)
        {
        }

        public MultiFixedBarcodePrintAction()
        { 
        }

        #endregion

        protected override MultiFixedBarcodePrintForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MultiFixedBarcodePrintForm>("Common/MultiFixedBarcodePrint.gaml");
        }
    }
    #endregion
}
