/*
 * Backs a colour-and-size quantity entry page for goods chosen elsewhere: one grid row per colour,
 * one quantity column per size. Initialize reads the caller's inputs from Form.XChangeData, then
 * adds a dynamic SID_<sizeid> column for each size. Each row's ColorTotal is recomputed from its
 * SID_ cells after data binding and after every column change. DoShowData flattens the grid into
 * one record per non-zero colour/size cell, stores them in ReturnData with their sum in Count, and
 * closes the page. These are the members a caller such as QtySelectorDemo reads through
 * IGoodsQtySelectorPageAction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Account;
using CarpaServer.Vch;
using CarpaServer.Base.Proxy;
using CarpaServer.Report.Proxy;

using CarpaClient.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// 商品明细界面，响应其它业务中的商品选择功能，显示一个商品当前选择款式的各颜色尺码数量录入界面，并返回输入结果。
    /// </summary>
    public class GoodsDetailAction : PageAction<GoodsDetailForm, GoodsDetailServiceProxy>,IGoodsQtySelectorPageAction
    {
        #region protect
        /// <summary>
        /// 商品信息
        /// </summary>
        protected IHashObject PInfo { get; set; }
        /// <summary>
        /// 尺码数据
        /// </summary>
        protected IList SizeList { get; set; }
        /// <summary>
        /// 颜色数据
        /// </summary>
        protected IList ColorList { get; set; }
        /// <summary>
        /// 换算率,比如:1件等于36双
        /// </summary>
        protected double UnitRate { get; set; }
        /// <summary>
        /// 传入的基本单位数据
        /// </summary>
        protected IList BasicUnitData { get; set; }
        /// <summary>
        /// 传入的辅助单位数据
        /// </summary>
        protected IList AssistUnitData { get; set; }
        #endregion

        #region public
        /// <summary>
        /// 返回数据列表
        /// </summary>
        public IList ReturnData { get; set; }

        /// <summary>
        /// 返回数量统计
        /// </summary>
        public decimal Count { get; set; }

        /// <summary>
        /// 传入的单价
        /// </summary>
        public decimal Price { get; set; }
        #endregion

        #region constructors
        public GoodsDetailAction(GoodsDetailForm form)
            : base(form)
        {
        }

        public GoodsDetailAction()
        {
        }

        protected override GoodsDetailForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsDetailForm>("Base/GoodsDetail.gaml");
        }
        #endregion

        #region initialize
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Order matters here. InitData must fill SizeList before ExpandForm builds the size
            // columns from it, and InitForm needs the PInfo that InitData sets.
            base.Initialize();
            InitData();
            InitForm();
            ExpandForm();
        }
        #endregion

        #region component event handlers
        /// <summary>
        /// 确定并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            // Closes through the form's Ok path without building ReturnData; in this class only
            // DoShowData fills ReturnData and Count.
            Form.DoOk();
        }
        #endregion

        #region datagridform
        /// <summary>
        /// 根据尺码列表扩展动态列属性
        /// </summary>
        private void ExpandForm()
        {
            // Maps each column key SID_<sizeid> to its size name. For example, sizes 01/S and 02/M
            // give SID_01→S and SID_02→M. A null SizeList makes the foreach throw, so the caller
            // must supply it.
            IHashObject qtyColumns = new HashObject();
            foreach (IHashObject rc in SizeList)
            {
                qtyColumns.Add("SID_" + rc.GetValue<string>("sizeid"), rc.GetValue<string>("sizename"));
            }
            // The map is applied to the grid under the qtyExpand column.
            Form.grid.ExpandColumn("qtyExpand", qtyColumns);
        }
        #endregion

        #region DataGrid event handlers
        public void DoColumnChange(object sender, ColumnChangeEventArgs e)
        {
            // The selected row's ColorTotal is recomputed and the row written back, so the total
            // cell reflects the edited quantity.
            IHashObject row = Form.grid.SelectedRowData;
            _CalcQtyTotal(row);
            Form.grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// 取得颜色尺码数量并保存，关闭窗口同时返回数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoShowData(object sender, EventArgs e)
        {
            IList grids = Form.grid.SaveData();
            IList result = new HashObjectList();
            decimal qtyTotal = 0;
            // Size names are looked up by size id, because grid rows carry only SID_ keys.
            IHashObject sizeDict = new HashObject();
            foreach (IHashObject sizeRow in SizeList)
            {
                sizeDict[sizeRow.GetValue<string>("sizeid")] = sizeRow.GetValue<string>("sizename");
            }
            foreach (IHashObject row in grids)
            {
                string colorid = row.GetValue<string>("colorid");
                string colorname = row.GetValue<string>("colorname");
                foreach (KeyValuePair<string, object> kv in row)
                {
                    // Only SID_ keys are quantity cells, and Substring(4) strips the
                    // four-character prefix to recover the size id.
                    if (kv.Key.StartsWith("SID_"))
                    {
                        string sizeid = kv.Key.Substring(4);
                        string sizename = sizeDict.GetValue<string>(sizeid);
                        if (kv.Value != null)
                        {
                            string val = kv.Value.ToString();
                            decimal qty = 0;
                            // Null, empty, non-numeric and zero cells produce no record. For
                            // example, a colour row with SID_01="2", SID_02="" and SID_03="0"
                            // yields one record for size 01 with qty 2 and adds 2 to Count.
                            if (!string.IsNullOrEmpty(val) && decimal.TryParse(val, out qty))
                            {
                                if (qty != 0)
                                {
                                    IHashObject ho = new HashObject();
                                    // The output keys come from DressClientSettings;
                                    // QtySelectorDemo maps these same keys back to colorid, sizeid
                                    // and the other plain names.
                                    ho[DressClientSettings.ColorIdField] = colorid;
                                    ho[DressClientSettings.ColorNameField] = colorname;
                                    ho[DressClientSettings.SizeIdField] = sizeid;
                                    ho[DressClientSettings.SizeNameField] = sizename;
                                    ho[DressClientSettings.QtyField] = qty;
                                    result.Add(ho);
                                    qtyTotal = qtyTotal + qty;
                                }
                            }
                        }
                    }
                }

            }
            // ReturnData and Count are assigned before DoOk closes the form.
            this.ReturnData = result;
            this.Count = qtyTotal;
            Form.DoOk();
        }

        #endregion

        #region methods
        /// <summary>
        /// 初始化传入的数据
        /// </summary>
        private void InitData()
        {
            // XChangeData.Value is expected to be a hash object. A missing key yields null for
            // that member instead of an exception.
            IHashObject data = Form.XChangeData.Value as IHashObject;
            // 商品基本信息，包括了基本、辅助单位信息
            //返回数据中不含有PInfo传入时，不要抛出异常
            PInfo = data.ContainsKey("PInfo") ? data.GetValue<IHashObject>("PInfo") : null;
            // 尺码数据
            SizeList = data.ContainsKey("SizeList") ? data.GetValue<IList>("SizeList") : null;
            // 颜色数据
            ColorList = data.ContainsKey("ColorList") ? data.GetValue<IList>("ColorList") : null;
        }
        /// <summary>
        /// 初始化窗口显示值
        /// </summary>
        private void InitForm()
        {
            if (PInfo != null)
            {
                string unit1 = PInfo.GetValue<string>("Unit1");
                string unit2 = PInfo.GetValue<string>("Unit2");
                // UnitRate is taken from the UnitRate1 entry of the goods info; without PInfo it
                // keeps its default.
                UnitRate = PInfo.GetValue<double>("UnitRate1");
            }
        }
        /// <summary>
        /// 根据颜色数据，生成空白数据
        /// </summary>
        /// <returns></returns>
        private IList GetEmptyDataSource()
        {
            // Builds a blank grid source: one row per colour, every size cell set to an empty
            // string and ColorTotal set to 0. Both ColorList and SizeList must be non-null.
            IList result = new HashObjectList();
            foreach (IHashObject row in ColorList)
            {
                IHashObject ho = new HashObject();
                ho["colorname"] = row.GetValue<string>("colorname");
                ho["colorid"] = row.GetValue<string>("colorid");
                foreach (IHashObject rc in this.SizeList)
                {
                    ho["SID_" + rc.GetValue<string>("sizeid")] = "";
                }
                ho["ColorTotal"] = 0;
                result.Add(ho);
            }
            return result;
        }

        #endregion

        #region private method

        internal void OnAfterDataBind(object sender, EventArgs e)
        {
            // After binding, every row's ColorTotal is recomputed and written back, so totals are
            // right for preloaded quantities too.
            for (int i = 0; i < Form.grid.RecordCount; i++ )
            {
                IHashObject row = Form.grid.GetRowData(i);
                _CalcQtyTotal(row);
                Form.grid.ModifyRowData(i, row, true);
            }
        }
        /// <summary>
        /// 颜色数量
        /// </summary>
        /// <param name="ho"></param>
        private void _CalcQtyTotal(IHashObject ho)
        {
            // Sums every SID_ cell of one row, counting null, empty or non-numeric cells as 0. For
            // example, cells "3", null and "x" total 3.
            decimal countTotal = 0;
            foreach (KeyValuePair<string, object> kv in ho)
            {
                if (kv.Key.StartsWith("SID_"))
                {
                    decimal tempQty;
                    if (kv.Value != null)
                    {
                        tempQty = 0;
                        if (!string.IsNullOrEmpty(kv.Value.ToString()))
                        {
                            if (!decimal.TryParse(kv.Value.ToString(),out tempQty))
                            {
                                tempQty = 0;
                            }
                        }
                    }
                    else
                    {
                        tempQty = 0;
                    }
                    countTotal = countTotal + tempQty;
                }
            }
            // The sum is stored under ColorTotal in the same row object, which the callers then
            // write back into the grid.
            ho["ColorTotal"] = countTotal;
        }
        #endregion
    }
}
