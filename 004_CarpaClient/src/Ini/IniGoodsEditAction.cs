/*
 * Lets the user enter quantities for one product as a colour-by-size grid and returns them as flat
 * records. Initialize takes PInfo, SizeList and ColorList from the form's exchange data. It then
 * adds one grid column per size, keyed "SID_" plus the size id. Each row's ColorTotal is
 * recalculated after data binding and whenever a cell changes. DoShowData turns every non-zero
 * cell into a colour, size and quantity record. It also sets ReturnData, Count, Price and Total
 * before closing the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;
using CarpaServer;
using CarpaServer.Ini.Proxy;

namespace CarpaClient.Ini
{
    /// <summary>
    /// 进货单库存明细对话框页面行为类。
    /// </summary>
    public class IniGoodsEditAction : PageAction<IniGoodsEditForm, IniGoodsEditServiceProxy>, IGoodsQtySelectorPageAction
    {
        /// <summary>
        /// 传递进来的PInfo对象数据。
        /// </summary>
        protected IHashObject PInfo { get; set; }
        /// <summary>
        /// 传递进来的SizeList对象数据。
        /// </summary>
        protected IList SizeList { get; set; }
        /// <summary>
        /// 传递进来的ColorList对象数据。
        /// </summary>
        protected IList ColorList { get; set; }
        /// <summary>
        /// 传递进来的换算率。
        /// </summary>
        protected double UnitRate { get; set; }
        /// <summary>
        /// 传递进来的基本计量单位。
        /// </summary>
        protected IList BasicUnitData { get; set; }
        /// <summary>
        /// 传递进来的辅助计量单位。
        /// </summary>
        protected IList AssistUnitData { get; set; }
        /// <summary>
        /// 从窗体接收的返回值。
        /// </summary>
        public IList ReturnData { get; set; }
        /// <summary>
        /// 从窗体接收的返回值。
        /// </summary>
        public decimal Count { get; set; }
        /// <summary>
        /// 从窗体接收的返回值。
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 从窗体接收的返回值。
        /// </summary>
        public decimal Total { get; set; }
        /// <summary>
        /// 页面初始化后被直接调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // InitData must run first, because InitForm reads PInfo and ExpandForm enumerates
            // SizeList.
            InitData();
            InitForm();
            ExpandForm();
        }


        private void ExpandForm()
        {
            HashObject ho = new HashObject();

            // SizeList must be present in the exchange data. Otherwise it is null and this foreach
            // throws.
            foreach (IHashObject hoSize in SizeList)
            {
                // The "SID_" prefix is how _CalcQtyTotal and DoShowData tell quantity cells apart
                // from other columns, so all three must use the same prefix.
                ho.Add("SID_" + hoSize.GetValue<string>("sizeid"), hoSize.GetValue<string>("sizename"));
            }
            Form.grid.ExpandColumn("qtyExpand", ho);
        }
        /// <summary>
        /// 数量列内容被改变导致重新结算合计列的值。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoColumnChange(object sender, ColumnChangeEventArgs e)
        {
            // The selected row is recalculated and written back so its ColorTotal follows the
            // edited cell.
            IHashObject hoRow = Form.grid.SelectedRowData;
            _CalcQtyTotal(hoRow);
            Form.grid.ModifySelectedRowData(hoRow);
        }

        public void DoShowData(object sender, EventArgs e)
        {

            // Works on the grid's saved data rather than the original ColorList, so it picks up
            // the user's edits.
            IList list = Form.grid.SaveData();
            IList listReturn = new HashObjectList();

            decimal totalQty = 0;
            decimal totalTotal = 0;

            HashObject hoMap = new HashObject();
            // Builds a map from size id to size name, so each output record can carry the size
            // name recovered from the column key.
            foreach (IHashObject ho in SizeList)
            {
                hoMap[ho.GetValue<string>("sizeid")] = ho.GetValue<string>("sizename");
            }
            // Price is read once from the price field and applies to every cell.
            Price = Convert.ToDecimal(Form.price.Value);
            foreach (IHashObject currentHo in list)
            {
                string colorid = currentHo.GetValue<string>("colorid");
                string colorname = currentHo.GetValue<string>("colorname");
                foreach (KeyValuePair<string, object> kv in currentHo)
                {
                    if (kv.Key.StartsWith("SID_"))
                    {
                        string sizeid = kv.Key.Substring("SID_".Length);
                        string sizename = hoMap.GetValue<string>(sizeid);
                        if (kv.Value != null)
                        {
                            string str = kv.Value.ToString();
                            decimal result = 0;
                            // Empty, unparseable and zero cells are dropped. For example, a row
                            // with SID_S "2", SID_M "" and SID_L "0" yields only one record, for
                            // size S with quantity 2.
                            if (!String.IsNullOrEmpty(str) && decimal.TryParse(str, out result) && result != 0)
                            {
                                IHashObject newHo = new HashObject();
                                newHo[DressClientSettings.ColorIdField] = colorid;
                                newHo[DressClientSettings.ColorNameField] = colorname;
                                newHo[DressClientSettings.SizeIdField] = sizeid;
                                newHo[DressClientSettings.SizeNameField] = sizename;
                                newHo[DressClientSettings.QtyField] = result;
                                listReturn.Add(newHo);
                                totalQty += result;
                                // Each line amount, quantity times Price, goes through
                                // AppUtils.FormatNumberZero with the "total" setting before it is
                                // added. Total can therefore differ from Count times Price.
                                totalTotal += AppUtils.FormatNumberZero(result * Price, "total", 0);
                            }
                        }
                    }
                }
            }
            // All return values are set before DoOk, because the caller reads them once the form
            // closes.
            ReturnData = listReturn;
            Count = totalQty;
            Total = totalTotal;
            Form.DoOk();
        }
        /// <summary>
        /// 根据传递进来的参数初始化数据。
        /// </summary>
        private void InitData()
        {
            // XChangeData must hold an IHashObject. Otherwise hoData is null and the ContainsKey
            // calls below throw.
            IHashObject hoData = Form.XChangeData.Value as IHashObject;
            // Each missing key leaves its property null rather than empty.
            PInfo = hoData.ContainsKey("PInfo") ? hoData.GetValue<IHashObject>("PInfo") : null;
            SizeList = hoData.ContainsKey("SizeList") ? hoData.GetValue<IList>("SizeList") : null;
            ColorList = hoData.ContainsKey("ColorList") ? hoData.GetValue<IList>("ColorList") : null;
        }
        /// <summary>
        /// 初始化窗体。
        /// </summary>
        private void InitForm()
        {
            if (PInfo != null)
            {
                string unit1 = PInfo.GetValue<string>("Unit1");
                string unit2 = PInfo.GetValue<string>("Unit2");
                // UnitRate keeps its default of 0 when no PInfo was passed.
                UnitRate = PInfo.GetValue<double>("UnitRate1");
            }
        }
        /// <summary>
        /// Builds one row per colour, with an empty string in every size cell and a ColorTotal of
        /// 0. It needs both ColorList and SizeList to be set.
        /// </summary>
        private IList GetEmptyDataSource()
        {
            IList result = new HashObjectList();

            foreach (IHashObject chVColor in ColorList)
            {
                IHashObject row = new HashObject();
                row["colorname"] = chVColor.GetValue<string>("colorname");
                row["colorid"] = chVColor.GetValue<string>("colorid");
                foreach (IHashObject size in SizeList)
                {
                    row["SID_" + size.GetValue<string>("sizeid")] = "";
                }

                row["ColorTotal"] = 0;
                result.Add(row);
            }
            return result;
        }

        internal void OnAfterDataBind(object sender, EventArgs e)
        {
            // Rows are fetched, recalculated and written back by index, because the totals are not
            // stored in the bound data.
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject ho = Form.grid.GetRowData(i);
                _CalcQtyTotal(ho);
                Form.grid.ModifyRowData(i, ho, true);
            }
        }


        /// <summary>
        /// Sums every "SID_" cell of a row into ColorTotal, counting null, empty and unparseable
        /// cells as 0. For example, SID_S "2", SID_M "" and SID_L "x" give 2.
        /// </summary>
        private void _CalcQtyTotal(IHashObject ho)
        {
            decimal result = 0;
            foreach (KeyValuePair<string, object> kv in ho)
            {
                if (!kv.Key.StartsWith("SID_"))
                {
                    continue;
                }
                else
                {
                    decimal qty;
                    if (kv.Value != null)
                    {
                        qty = 0;
                        if (!String.IsNullOrEmpty(kv.Value.ToString()))
                        {
                            if (!decimal.TryParse(kv.Value.ToString(), out qty))
                            {
                                qty = 0;
                            }
                        }
                    }
                    else
                    {
                        qty = 0;
                    }

                    result += qty;
                }
            }
            // ColorTotal has no "SID_" prefix, so an old total left in the row is never added into
            // the new one.
            ho["ColorTotal"] = result;
        }

        public IniGoodsEditAction(IniGoodsEditForm form)
            : base(form)
        { }

        public IniGoodsEditAction()
        { }

        #region 覆写/实现基类方法
        /// <summary>
        /// 读取并初始化窗体（Gaml）。
        /// </summary>
        /// <returns>窗体（Gaml）</returns>
        protected override IniGoodsEditForm CreateForm()
        {
            // The form definition is loaded from this Gaml path.
            return GamlReader.LoadForm<IniGoodsEditForm>("Ini/IniGoodsEdit.gaml");
        }
        #endregion

    }
}
