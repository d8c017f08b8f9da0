/*
 * Builds a page that lists serial-numbered goods passed in from an approval page, lets the user
 * filter, delete or clear rows, and prints barcode labels for what remains in the grid. Initialize
 * enriches every incoming row with cached product details and binds the list to the grid. The
 * filter handler opens a screening dialog and rebinds the grid to a filtered subset of that same
 * incoming list. Both print paths first run PritBar, which flattens every grid row into one string
 * array and hands it to writeData. writeData pairs the array with column titles and widths before
 * passing everything to the barcode printer control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaServer.Serial.Proxy;
using CarpaServer.Common.Proxy;
using System.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.Serial
{
    using Math = System.Math;
    /// <summary>
    /// 序列号打印
    /// </summary>
    public class SerialPrintAction : PageAction<SerialPrintForm, SerialPrintServiceProxy>
    {
        /// <summary>
        /// Initialize 
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first so that Form and PageParams are available to the code
            // below.
            base.Initialize();

            //往表格添加数据(审核页面传递)
            IList data = PageParams.GetValue<IList>("data");

            // Caches product details by ptypeid, so each distinct product is looked up once. With
            // rows whose ids are A, A, B, the cache is queried for A and B only, and the second A
            // row copies from the dictionary.
            IDictionary<string, IHashObject> hashDic = new Dictionary<string, IHashObject>();
            foreach (IHashObject row in data)
            {
                // A row without a ptypeid falls back to the empty string, so all such rows share
                // one cache entry under that key.
                var ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                if (hashDic == null || !hashDic.ContainsKey(ptypeid))
                {
                    //调用单页面自带的机制，得到详细的ptype信息
                    IHashObject rs = XWClientBaseInfoCache.GetRowData("ptype", ptypeid);
                    // Copies the product fields into the incoming row object itself. The same row
                    // objects stay in PageParams, so later filtering sees the enriched fields too.
                    rs.CopyTo(row);
                    hashDic.Add(ptypeid, rs);
                }
                else
                {
                    hashDic[ptypeid].CopyTo(row);
                }
            }
            // Binds the enriched list to the grid. Everything the print path reads comes from the
            // rows bound here or by the filter.
            Form.grid.DataSource = data;
        }

        /// <summary>
        /// 单行删除操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            // SelectedRowIndex is negative when no row is selected; the check reports the prompt
            // message in that case.
            int index = this.Form.grid.SelectedRowIndex;
            UIUtils.CheckError(index < 0, "请先选中一行数据");

            // Only the grid row is removed. The filter rebuilds its results from the page's
            // original "data" list.
            Form.grid.DeleteRow(index);
        }

        /// <summary>
        /// 筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoScreen(object sender, EventArgs e)
        {
            // Creates the screening dialog and shows it modally. The Ok handler below reads the
            // criteria from its ReturnRowData.
            var action = ObjectFactory.Create<SerialPrintScreenAction>(typeof(SerialPrintScreenAction));
            action.ExecuteModal();
            // Every filter run starts again from the full incoming list rather than from the
            // current grid contents. Rows deleted earlier can therefore reappear, and successive
            // filters do not narrow each other.
            action.Form.Ok += (sender1, e2) =>
            {
                IHashObject rowData = action.ReturnRowData;//序列号查询界面中的值

                // Missing criteria default to the empty string. The whitespace checks below treat
                // that as "no filter on this field".
                string serial = rowData.GetValue<string>("serial", string.Empty);
                string ptypecode = rowData.GetValue<string>("ptypecode", string.Empty);
                string ptypename = rowData.GetValue<string>("ptypename", string.Empty);

                IList data1 = PageParams.GetValue<IList>("data");
                //根据行中序列号的值筛选
                IList<IHashObject> ihash = new List<IHashObject>();
                // The three criteria are applied one after another, each stage narrowing the
                // previous stage's result. A blank criterion passes the previous list through
                // unchanged.
                if (!string.IsNullOrWhiteSpace(serial))
                {
                    for (int i = 0; i < data1.Count; i++)
                    {
                        string serial1 = ((IHashObject)data1[i]).GetValue<string>("serial", string.Empty);
                        // This is a substring match that is case-sensitive: a criterion of "12"
                        // keeps a row whose serial is "SN123" but not one whose serial is
                        // "sn012x".
                        if (serial1.Contains(serial))
                        {
                            ihash.Add(data1[i] as IHashObject);
                        }
                    }
                }
                else
                {
                    // No serial criterion was given, so the whole incoming list is reused as the
                    // stage's input.
                    ihash = data1 as List<IHashObject>;
                }

                //根据行中商品编码的值筛选
                IList<IHashObject> ihash1 = new List<IHashObject>();
                if (!string.IsNullOrWhiteSpace(ptypecode))
                {
                    for (int i = 0; i < ihash.Count; i++)
                    {
                        // The product-code stage reads the row's ptypecode field, which may have
                        // been filled in by the cached product details copied in Initialize.
                        string ptypecode1 = ihash[i].GetValue<string>("ptypecode", string.Empty);
                        if (ptypecode1.Contains(ptypecode))
                        {
                            ihash1.Add(ihash[i]);
                        }
                    }
                }
                else
                {
                    ihash1 = ihash;
                }

                //根据商品名称筛选
                IList<IHashObject> ihash2 = new List<IHashObject>();
                if (!string.IsNullOrWhiteSpace(ptypename))
                {
                    for (int i = 0; i < ihash1.Count; i++)
                    {
                        // The name criterion is compared with the row's ptypefullname field, not a
                        // field called ptypename.
                        string ptypename1 = ihash1[i].GetValue<string>("ptypefullname", string.Empty);
                        if (ptypename1.Contains(ptypename))
                        {
                            ihash2.Add(ihash1[i]);
                        }
                    }
                }
                else
                {
                    ihash2 = ihash1;
                }

                // The grid shows the result of the last stage. When all three criteria are blank,
                // that result is the original incoming list.
                Form.grid.DataSource = ihash2 as IList;
            };
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoEmpty(object sender, EventArgs e)
        {
            // Clearing unbinds the grid, so RecordCount becomes 0 and both print handlers then
            // report that there is nothing to print.
            Form.grid.DataSource = null;
        }

        /// <summary>
        /// 条码打印设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSerialOption(object sender, EventArgs e)
        {
            // CheckError is called with a constant true, so the empty-grid message is reported
            // whenever the grid has no records.
            if (Form.grid.RecordCount == 0)
            {
                UIUtils.CheckError(true, "页面没有信息，无法打印");
            }
            BarcodePrint print = Form.barcodePrint;
            // Loads the titles and row data into the printer control before its configuration is
            // opened.
            PritBar(print);
            print.Config();
        }
        /// <summary>
        /// 打印
        /// </summary>
        public void PritBar(BarcodePrint print)
        {

            // Holds every value of every row in one flat list, row after row. Each row contributes
            // its fields in the same order as the titles built in writeData.
            ArrayList list = new ArrayList();
            if (Form.grid.RecordCount > 0)
            {
                // Each row adds 20 fixed fields, or 21 when the free-item option is on. After
                // those come one value per enabled price permission and then the values of the
                // product's custom info.
                for (int j = 0; j < Form.grid.RecordCount; j++)
                {
                    IHashObject rowData = Form.grid.GetRowData(j);
                    list.Add(rowData.GetValue<string>("usercode", string.Empty));
                    list.Add(rowData.GetValue<string>("fullname", string.Empty));
                    list.Add(rowData.GetValue<string>("name", string.Empty));
                    list.Add(rowData.GetValue<string>("ptypeentrycode", string.Empty));
                    list.Add(rowData.GetValue<string>("standard", ""));
                    //产地
                    list.Add(rowData.GetValue<string>("area", ""));
                    //型号
                    list.Add(rowData.GetValue<string>("type", ""));
                    //有效期
                    list.Add(rowData.GetValue<string>("usefullifeday", ""));

                    // The free-item value is inserted between the shelf-life field and the unit
                    // field. This matches the position of "自由项" in the free-item title list in
                    // writeData.
                    if (SysData.IsFreeItem)
                    {
                        //自由项
                        list.Add(rowData.GetValue<string>("efullname", string.Empty) == null ? "" : rowData.GetValue<string>("efullname", string.Empty));
                    }
                    //计量单位
                    list.Add(rowData.GetValue<string>("unit", ""));
                    //货位全名
                    list.Add(rowData.GetValue<string>("cargofullname", ""));
                    //分销商名称
                    list.Add(rowData.GetValue<string>("btypename", ""));
                    //录单日期
                    list.Add(rowData.GetValue<string>("billdate", ""));
                    //仓库名称
                    list.Add(rowData.GetValue<string>("kfullname", ""));
                    //批号
                    list.Add(rowData.GetValue<string>("goodsnumber", ""));
                    //入库时间
                    list.Add(rowData.GetValue<string>("inktypetime", string.Empty));
                    //往来单位
                    list.Add(rowData.GetValue<string>("nxfullname", string.Empty));
                    //往来单位编号
                    list.Add(rowData.GetValue<string>("nxusercode", string.Empty));
                    //出库时间
                    list.Add(rowData.GetValue<string>("outktypetime", string.Empty) == null ? "" : rowData.GetValue<string>("outktypetime", string.Empty));
                    //终端用户
                    list.Add(rowData.GetValue<string>("user", string.Empty));
                    //序列号
                    list.Add(rowData.GetValue<string>("serial", string.Empty));
                    // Each price is added only when its permission flag is set, so the number of
                    // values per row depends on which flags are on.
                    if (Limit.LIMIT_DEFAULT_BUYPRICE1)
                    {
                        //价格采购价
                        double preBuyPrice1 = Math.Round(rowData.GetValue<double>("prebuyprice1"), 4);
                        // Prices are rounded to four decimals before being turned into text; for
                        // example, 12.345678 becomes 12.3457.
                        list.Add(preBuyPrice1.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_BUYPRICE2)
                    {

                        //采购定价2
                        double preBuyPrice2 = Math.Round(rowData.GetValue<double>("prebuyprice2"), 4);
                        list.Add(preBuyPrice2.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_BUYPRICE3)
                    {
                        //采购定价3
                        double preBuyPrice3 = Math.Round(rowData.GetValue<double>("prebuyprice3"), 4);
                        list.Add(preBuyPrice3.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_BUYPRICE4)
                    {
                        //采购定价4
                        double preBuyPrice4 = Math.Round(rowData.GetValue<double>("prebuyprice4"), 4);
                        list.Add(preBuyPrice4.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_BUYPRICE5)
                    {
                        //采购定价5
                        double preBuyPrice5 = Math.Round(rowData.GetValue<double>("prebuyprice5"), 4);
                        list.Add(preBuyPrice5.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                    {
                        //采购最高限价
                        double TOPBUYPRICE = Math.Round(rowData.GetValue<double>("topbuyprice"), 4);
                        list.Add(TOPBUYPRICE.ToString());

                    }
                    if (Limit.LIMIT_DEFAULT_SALEPRICE1)
                    {
                        //销售定价一
                        double saleprice1 = Math.Round(rowData.GetValue<double>("presaleprice1"), 4);
                        list.Add(saleprice1.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE2)
                    {
                        //销售定价二
                        double saleprice2 = Math.Round(rowData.GetValue<double>("presaleprice2"), 4);
                        list.Add(saleprice2.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE3)
                    {
                        //销售定价三
                        double saleprice3 = Math.Round(rowData.GetValue<double>("presaleprice3"), 4);
                        list.Add(saleprice3.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE4)
                    {
                        //销售定价四
                        double saleprice4 = Math.Round(rowData.GetValue<double>("presaleprice4"), 4);
                        list.Add(saleprice4.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE5)
                    {
                        //销售定价五
                        double saleprice5 = Math.Round(rowData.GetValue<double>("presaleprice5"), 4);
                        list.Add(saleprice5.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE6)
                    {
                        //销售定价六
                        double saleprice6 = Math.Round(rowData.GetValue<double>("presaleprice6"), 4);
                        list.Add(saleprice6.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE7)
                    {
                        //销售定价七
                        double saleprice7 = Math.Round(rowData.GetValue<double>("presaleprice7"), 4);
                        list.Add(saleprice7.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE8)
                    {
                        //销售定价八
                        double saleprice8 = Math.Round(rowData.GetValue<double>("presaleprice8"), 4);
                        list.Add(saleprice8.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE9)
                    {
                        //销售定价九
                        double saleprice9 = Math.Round(rowData.GetValue<double>("presaleprice9"), 4);
                        list.Add(saleprice9.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_SALEPRICE10)
                    {
                        //销售定价十
                        double saleprice10 = Math.Round(rowData.GetValue<double>("presaleprice10"), 4);
                        list.Add(saleprice10.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_RETAILPRICE)
                    {
                        //标签价
                        double retailprice = Math.Round(rowData.GetValue<double>("retailprice"), 4);
                        list.Add(retailprice.ToString());
                    }
                    if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
                    {
                        //最高限价
                        double topsaleprice = Math.Round(rowData.GetValue<double>("topsaleprice"), 4);
                        list.Add(topsaleprice.ToString());
                    }

                    if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                    {
                        //最低限价
                        double lowsaleprice = Math.Round(rowData.GetValue<double>("lowsaleprice"), 4);
                        list.Add(lowsaleprice.ToString());
                    }
                    // The server is queried once per row, even when several rows share a product.
                    // The returned entries are appended in the dictionary's enumeration order.
                    IHashObject data = Service.GetCustomInfoByPtype(rowData["ptypeid"].ToString());
                    foreach (KeyValuePair<string, object> info in data)
                    {
                        list.Add(info.Value);
                    }
                }

            }
            // The list stays empty only when the grid has no records, since each row adds at least
            // its fixed fields.
            if (list.Count == 0)
            {
                UIUtils.CheckError(true, "所选择的商品‘打印的序列号’都为空，请检查！");
            }
            // ArrayList.CopyTo casts each element into the string array, so every custom-info
            // value added above has to be a string.
            string[] strArray = new string[list.Count];
            list.CopyTo(strArray);
            // The flat value array is passed on together with the print control. writeData
            // supplies the matching titles and widths.
            writeData(print, strArray);
        }
        /// <summary>
        /// data:打印的配置信息
        /// </summary>
        private void writeData(BarcodePrint print, string[] data)
        {
            // dicts is filled only for the three product names checked below. The "colTitles" and
            // "colWidths" entries read at the end come from BuySaleColDeal.
            Dictionary<string, List<string>> dicts = new Dictionary<string, List<string>>();
            // The price titles come from the server and are handed to BuySaleColDeal together with
            // the fixed titles.
            IHashObject priceTitles = new MultiBarcodePrintServiceProxy().getPriceTitleList();
            if (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V1")
            {
                string[] col;
                string[] colw;
                // The free-item branch adds the "自由项" title, giving 21 fixed titles against 20
                // otherwise. This matches the per-row field count in PritBar.
                if (SysData.IsFreeItem)
                {
                    col = new string[] { "编号", "品名", "简称", "条码", "规格", "产地", "型号", "有效期", "自由项",
                                         "计量单位", "货位", "供货商名称", "录单日期", "仓库", "批号", "入库时间",
                                         "往来单位", "往来单位编号", "出库时间", "终端用户", "序列号" };
                    // Every fixed column is given the same width text, "255".
                    colw = new string[] { "255", "255", "255", "255", "255", "255", "255", "255", "255", "255", "255",
                                          "255", "255", "255", "255", "255", "255", "255", "255", "255", "255", "255" };
                }
                else
                {
                    col = new string[] { "编号", "品名", "简称", "条码", "规格", "产地", "型号", "有效期",
                                         "计量单位", "货位", "供货商名称", "录单日期", "仓库", "批号", "入库时间",
                                         "往来单位", "往来单位编号", "出库时间", "终端用户", "序列号" };
                    colw = new string[] { "255", "255", "255", "255", "255", "255", "255", "255", "255", "255", "255",
                                          "255", "255", "255", "255", "255", "255", "255", "255", "255", "255" };
                }
                MultiBarcodePrintAction mbpa = ObjFty.NewT<MultiBarcodePrintAction>();
                // BuySaleColDeal combines the fixed titles and widths with the price titles. Its
                // result supplies the final title and width lists under the keys "colTitles" and
                // "colWidths".
                dicts = mbpa.BuySaleColDeal(col, colw, priceTitles);
            }

            string[] t = dicts["colTitles"].ToArray();
            string[] tw = dicts["colWidths"].ToArray();
            // Titles, widths and the flat value array all reach the printer control in one call.
            print.WriteData(t, tw, data);
        }

        /// <summary>
        /// 条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SerialPrint(object sender, EventArgs e)
        {

            // Same empty-grid check as the settings handler; it runs before the confirmation
            // dialog is shown.
            if (Form.grid.RecordCount == 0)
            {
                UIUtils.CheckError(true, "页面没有信息，无法打印");
            }
            BarcodePrint print = Form.barcodePrint;
            string str1 = "点此按钮后，系统将默认打印当前查询结果集里的所有库存中的序列号，如果结果集很多，那么所需时间会比较长，请确认是否继续？";
            // Printing happens only inside the confirmation callback. If the user declines,
            // nothing is built or printed.
            Galbenia.Windows.Common.MessageBox.Confirm(str1, new MessageBoxConfirmClosedHandler((ok) =>
            {
                if (ok)
                {
                    // The print data is rebuilt from the current grid at confirmation time, so
                    // rows filtered out or deleted before confirming are not printed.
                    PritBar(print);
                    print.Print();
                }
                else
                {

                }
            }));

        }



        /// <summary>
        /// 构造
        /// </summary>
        public SerialPrintAction(SerialPrintForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 创建无参构造
        /// </summary>
        public SerialPrintAction()
            : base()
        {
        }
        /// <summary>
        /// The page layout is loaded from the gaml resource at "Serial/SerialPrint.gaml".
        /// </summary>
        protected override SerialPrintForm CreateForm()
        {
            return GamlReader.LoadForm<SerialPrintForm>("Serial/SerialPrint.gaml");
        }
    }
}
