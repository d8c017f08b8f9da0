/*
 * Runs a page where quantities are entered in a colour-by-size grid and returned as a flat list
 * plus a total count. Initialize reads product, size and colour data from the form's XChangeData.
 * It then labels the unit choices and adds one grid column per size. The grid is loaded from
 * server rows or from blank rows, one per colour. DoColumnChange keeps each row's colour total up
 * to date. DoShowData turns every non-zero cell into an item, sets ReturnData and Count, and
 * closes the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

using CarpaServer.Demo.Proxy;
using CarpaClient;
using CarpaClient.Controls;

namespace CarpaClient.Demo
{
    /// <summary>
    /// ::选择数量页面
    /// </summary>
    public class QtySelectorPageDemoAction : PageAction<QtySelectorPageDemoForm, QtySelectorPageDemoServiceProxy>, IQtySelectorPageAction
    {
        #region 逻辑方法

        /// <summary>
        /// Product info from XChangeData. InitForm reads Unit1, Unit2 and UnitRate1 from it.
        /// </summary>
        protected IHashObject PInfo { get; set; }

        protected IList SizeList { get; set; }

        protected IList ColorList { get; set; }

        /// <summary>
        /// Taken from UnitRate1 and used only in the unit label.
        /// </summary>
        protected double UnitRate { get; set; }

        protected IList BasicUnitData { get; set; }

        protected IList AssistUnitData { get; set; }

        /// <summary>
        /// ReturnData and Count are filled by DoShowData just before the page closes, for the
        /// caller to read.
        /// </summary>
        public IList ReturnData { get; set; }

        public decimal Count { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // InitData must run first, because InitForm, ExpandForm and GetEmptyDataSource read
            // the values it sets.
            InitData();
            
            InitForm();
            ExpandForm();
            // The server's colour rows carry the quantities already entered for this product;
            // blank rows stand in when it sends none.
            Form.grid.DataSource = ServerContext.GetValue<IList>("list") ?? GetEmptyDataSource();
        }

        private void ExpandForm()
        {
            IHashObject expandItems = new HashObject();
            foreach (IHashObject sizeItem in SizeList)
            {
                // Each size becomes an expanded column keyed "SID_" plus its id, with the size
                // name as its header. A size with id S1 and name M gives column SID_S1 headed M.
                expandItems.Add("SID_" + sizeItem.GetValue<string>("sizeid"), sizeItem.GetValue<string>("sizename"));
            }

            Form.grid.ExpandColumn("qtyExpand", expandItems);
        }

        public void DoColumnChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            decimal total = 0;
            // The total adds only the size cells. For example, cells "3", "" and "x" add to 3 + 0
            // + 0 = 3.
            foreach (KeyValuePair<string, object> kvp in row)
            {
                if (kvp.Key.StartsWith("SID_"))
                {
                    total += GetObjectValue(kvp);
                }
            }
            row["ColorTotal"] = total;
            Form.grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// Null values, empty text and text that is not a decimal all count as 0.
        /// </summary>
        private static decimal GetObjectValue(KeyValuePair<string, object> kvp)
        {
            decimal qty;
            if (kvp.Value != null)
            {
                qty = 0;
                if (!string.IsNullOrEmpty(kvp.Value.ToString()))
                {
                    if (!decimal.TryParse(kvp.Value.ToString(), out qty))
                    {
                        qty = 0;
                    }
                }
            }
            else
            {
                qty = 0;
            }
            return qty;
        }

        public void DoShowData(object sender, EventArgs e)
        {
            IList list = Form.grid.SaveData();
            IList returnList = new HashObjectList();
            decimal count = 0;
            // The map turns a size id from a column key back into its display name.
            IHashObject sizeIDNAMEMap = new HashObject();
            foreach (IHashObject item in SizeList)
            {
                sizeIDNAMEMap[item.GetValue<string>("sizeid")] = item.GetValue<string>("sizename");
            }
            foreach (IHashObject row in list)
            {
                string colorid = row.GetValue<string>("colorid");
                string colorname = row.GetValue<string>("colorname");
                foreach (KeyValuePair<string, object> kvp in row)
                {
                    if (kvp.Key.StartsWith("SID_"))
                    {
                        // Substring(4) removes the four-character "SID_" prefix, which leaves the
                        // size id.
                        string sizeid = kvp.Key.Substring(4);
                        string sizename = sizeIDNAMEMap.GetValue<string>(sizeid);
                        string strQty = kvp.Value.ToString();
                        decimal qty = 0;
                        if (!string.IsNullOrEmpty(strQty))
                        {
                            // Empty, non-numeric and zero cells produce no item. A row with SID_S1
                            // = "2" and SID_S2 = "" gives one item with qty 2 and adds 2 to count.
                            if (decimal.TryParse(strQty, out qty) && qty != 0)
                            {
                                IHashObject item = new HashObject();
                                item[DressClientSettings.ColorIdField] = colorid;
                                item[DressClientSettings.ColorNameField] = colorname;
                                item[DressClientSettings.SizeIdField] = sizeid;
                                item[DressClientSettings.SizeNameField] = sizename;
                                item[DressClientSettings.QtyField] = qty;
                                returnList.Add(item);
                                count = count + qty;
                            }
                        }
                    }
                }
            }
            ReturnData = returnList;
            Count = count;
            // DoOk runs only after ReturnData and Count are assigned, so the selector reads final
            // values.
            Form.DoOk();
        }

        /// <summary>
        /// Only writes a trace entry. It does not change UnitRate or the grid.
        /// </summary>
        public void DoUnitChange(object sender, EventArgs e)
        {
            DebugUtils.TraceDump("DoUnitChange");
        }
        #endregion 逻辑方法
        #region 初始化
        private void InitData()
        {
            // Any key missing from the exchange data leaves its property null.
            IHashObject changeData = Form.XChangeData.Value as IHashObject;
            PInfo = changeData.ContainsKey("PInfo") ? changeData.GetValue<IHashObject>("PInfo") : null;
            SizeList = changeData.ContainsKey("SizeList") ? changeData.GetValue<IList>("SizeList") : null;
            ColorList = changeData.ContainsKey("ColorList") ? changeData.GetValue<IList>("ColorList") : null;
        }

        private void InitForm()
        {
            if (PInfo != null)
            {
                string assUnit = PInfo.GetValue<string>("Unit1");
                string basicUnit = PInfo.GetValue<string>("Unit2");
                UnitRate = PInfo.GetValue<double>("UnitRate1");
                ((ListItem)Form.rblUnit.Items[0]).Text = assUnit + "（基本单位）";
                ((ListItem)Form.rblUnit.Items[1]).Text = basicUnit + "（辅助单位）";
                // The label shows the rate between units. Unit2 "box", rate 12 and Unit1 "piece"
                // give "1box = 12piece".
                Form.lblUnit.Text = string.Format("{0}{1} = {2}{3}", 1, basicUnit, UnitRate, assUnit);
            }

        }

        private IList GetEmptyDataSource()
        {
            IList items = new HashObjectList();
            foreach (IHashObject colorItem in ColorList)
            {
                IHashObject item = new HashObject();
                item["colorname"] = colorItem.GetValue<string>("colorname");
                item["colorid"] = colorItem.GetValue<string>("colorid");
                foreach (IHashObject sizeItes in SizeList)
                {
                    item["SID_" + sizeItes.GetValue<string>("sizeid")] = "";
                }
                item["ColorTotal"] = 0;
                items.Add(item);
            }
            return items;
        }


        #endregion
        #region 构造函数

        public QtySelectorPageDemoAction() { }
        public QtySelectorPageDemoAction(QtySelectorPageDemoForm form) : base(form) { }
        protected override QtySelectorPageDemoForm CreateForm()
        {
            return GamlReader.LoadForm<QtySelectorPageDemoForm>("Demo/QtySelectorPageDemo.gaml");
        }

        #endregion 构造函数
    }
}
