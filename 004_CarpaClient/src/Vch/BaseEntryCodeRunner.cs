/*
 * Turns a typed or scanned product code into rows on a goods bill. Each entry method first sets up
 * which grid and stock the input control belongs to, then queries the bill service and passes each
 * returned product row through a caller-supplied delegate. When several products match, a picker
 * opens; a single match goes straight into GridLoadData. GridLoadData fills stock, employee and
 * date fields, runs the discount-coupon delegate, and then either adds one to an existing matching
 * row or appends a new row through AddData. Electronic-scale barcodes are split by ConvertBarCode
 * and priced from the total and weight inside them. DoContrastEnter, DoContrastClick and
 * AppedParams count scans per row against the row quantity.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CarpaClient.AC;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.OtherInOutBill.Proxy;
using Math = CarpaClient.Math;
using ArrayList = System.Collections.ArrayList;
using Hashtable = System.Collections.Hashtable;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The instance is kept across scans, so _tempgrid, _currentgrid and currentstockid always
    /// reflect the most recent InitBaseControlData call. Every entry method must make that call
    /// before it loads a row.
    /// </summary>
    public class BaseEntryCodeRunner
    {
        /// <summary>
        /// The bill UI supplies the grids, the stock edits, the service proxy and the bill type.
        /// Almost every branch in this class depends on it.
        /// </summary>
        private GoodsBillUI _pack;
        /// <summary>
        /// Holds the grid object that _pack.Grid pointed to at construction. The contrast methods
        /// and AppedParams read and write this grid, not whichever grid the last entry targeted.
        /// </summary>
        private DataGrid _grid;
        //暂存的grid名，用以判断是否为调拨出库grid
        public string _tempgrid;
        //textEdit控件所在grid
        public DataGrid _currentgrid;
        /// <summary>
        /// InitBaseData sets this from the stock edit that matches the input control. It is set to
        /// an empty string when the form has no stockEdit.
        /// </summary>
        private string currentstockid;
        public object sender;

        /// <summary>
        /// AddData invokes this with the row passed as both arguments, after it derives a goods
        /// number or produce date from the bill date. It is called without a null check, so it must
        /// be assigned whenever those config options can fire.
        /// </summary>
        private RowDataAccountQtyAndVirtualStockQty rowDataAccountQtyAndVirtualStockQty;
        public RowDataAccountQtyAndVirtualStockQty RowDataAccountQtyAndVirtualStockQty
        {
            get { return rowDataAccountQtyAndVirtualStockQty; }
            set { rowDataAccountQtyAndVirtualStockQty = value; }
        }

        /// <summary>
        /// GridLoadData calls this on every row before the merge check, with no null check, so it
        /// must be set before any row is loaded. Because rowData is passed by ref, the delegate may
        /// replace the row object.
        /// </summary>
        private GetDiscountCouponComputeFunction discountCouponComputeFunction;
        public GetDiscountCouponComputeFunction DiscountCouponComputeFunction
        {
            get { return discountCouponComputeFunction; }
            set { discountCouponComputeFunction = value; }
        }

        /// <summary>
        /// DoContrastEnter uses this as scratch space for grid rows whose code list contains the
        /// scanned text. It is cleared at the start of each scan and again after a row has been
        /// counted.
        /// </summary>
        public ArrayList list = new ArrayList();
        /// <summary>
        /// The keys are "typeid,multentrycode,flag" strings and the values are int scan counters.
        /// DoContrastEnter prunes the table on each matching scan and then adds to or resets the
        /// counter for the row it counts.
        /// </summary>
        public Hashtable dianptypes = new Hashtable();

        /// <summary>
        /// Only the form is stored, and the main grid reference is taken from it once. The two
        /// delegate properties must be assigned separately before rows are loaded.
        /// </summary>
        public BaseEntryCodeRunner(GoodsBillUI form)
        {
            _pack = form;
            _grid = _pack.Grid;
        }

        //添加条码输入方法
        public IHashObject QueryPtypeEntryCodeData(object sender, EnterPressEventArgs e)
        {
            var txt = ((EditBase)sender).Text;
            // Runs before the parameters are built, so that _currentgrid already points at the
            // grid that owns the input control when it is passed to MakeParams.
            InitBaseControlData(sender, e);
            HashObject hash = PTypeUserCodeEnterPressRunner.MakeParams(_pack, "entrycode", txt, _currentgrid);
            // This is a synchronous service call. A null reply, meaning no product or more than
            // one, makes CheckError show the message and stops the method before the box is
            // cleared.
            IHashObject result = _pack.Service.QueryPtypeEntryCode(hash);
            UIUtils.CheckError(result == null, "商品条码不存在或不唯一，请检查！");
            ((EditControl)sender).Value = "";
            ((Control) sender).Focus(true);
            // The input box has already been emptied and refocused by this point, so the next scan
            // can start while the caller handles the returned product.
            return result;
        }

        /// <summary>
        /// Looks up a barcode together with the product extension data, asynchronously. All work
        /// happens in the callback: several results open the picker, and one result is loaded
        /// directly. The input box is cleared afterwards, and focus is sent back through the
        /// dispatcher so that it lands after the grid update.
        /// </summary>
        public void DoQueryPtypeEntryCodeAndPtypeExt(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun)
        {
            string txt = ((EditBase)sender).Text;
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeEntryCodeAndPtypeExt(hash, resultByCodeAndExt =>
            {
                // An empty result raises the error inside the callback. Nothing is loaded, and the
                // box keeps its text.
                UIUtils.CheckError(resultByCodeAndExt.Count == 0, "商品条码无效！");
                IHashObjectList dataList = new HashObjectList();
                if (resultByCodeAndExt.Count > 1)
                {

                    for (int i = 0; i < resultByCodeAndExt.Count; i++)
                    {
                        IHashObject row = resultByCodeAndExt[i] as HashObject;
                        // If any candidate is flagged iscombinationproduct = 1, the whole scan is
                        // rejected with this error, even when the other candidates are plain
                        // products.
                        UIUtils.CheckError(row.ContainsKey("iscombinationproduct") && row.GetValue<int>("iscombinationproduct",0).Equals(1),
                            "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                        // Marks the source row as having come from a barcode before fun reshapes
                        // it.
                        if (row != null && row.Count > 0) row["isentrycode"] = 1;
                        // fun maps the service row to the row shape the grid expects. Its result,
                        // not the original row, is what gets shown or loaded.
                        var tempRow = fun(row);
                        // When fun leaves the cost price blank, the cost price of the
                        // source row is used instead.
                        if (string.IsNullOrEmpty(tempRow.GetValue<string>("costprice", string.Empty)))
                        {
                            tempRow["costprice"] = row.GetValue<decimal>("costprice",0);
                        }
                        dataList.Add(tempRow);
                    }
                    // The picker is modal. The row the user picks reaches the grid through Form_Ok
                    // and GridLoadData, using the same event args.
                    ShowData(dataList, e);
                }
                else
                {
                    IHashObject row = resultByCodeAndExt[0] as HashObject;
                    UIUtils.CheckError(row.ContainsKey("iscombinationproduct") && row.GetValue<int>("iscombinationproduct", 0).Equals(1),
                       "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                    if (row != null && row.Count > 0) row["isentrycode"] = 1;
                    var tempRow = fun(row);
                    if (string.IsNullOrEmpty(tempRow.GetValue<string>("costprice", string.Empty)))
                    {
                        tempRow["costprice"] = row.GetValue<decimal>("costprice", 0);
                    }
                    // e is passed by ref so that the loading chain works on the caller's event
                    // args.
                    GridLoadData(tempRow, ref e);
                }
                e.FocusNext = false; //不走下一个控件
                ((EditControl)sender).Value = "";
                ((EditBase)sender).Dispatcher.BeginInvoke(() =>
                {
                    ((EditBase)sender).Focus();
                });
            });
        }

        /// <summary>
        /// 组合品子品号录入方法
        /// </summary>
        /// <param name="hash"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="fun"></param>
        public void DoQueryPtypeEntryCodeAndPtypeExt(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun,AfterCombinationEntryCodeEnter afterRun)
        {
            // This overload is for combination sub-product codes. fun runs on every result row
            // first, so the picker gets transformed rows. The single-match branch then also calls
            // afterRun when the combination-style box is ticked.
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeEntryCodeAndPtypeExt(hash, resultByCodeAndExt =>
            {
                UIUtils.CheckError(resultByCodeAndExt.Count == 0, "商品条码无效！");
                IHashObjectList dataList = new HashObjectList();
                // This loop fills dataList for the picker branch. With one result, the single-row
                // branch below builds its own row.
                for (int i = 0; i < resultByCodeAndExt.Count; i++)
                {
                    IHashObject row = resultByCodeAndExt[i] as HashObject;
                    UIUtils.CheckError(row.ContainsKey("iscombinationproduct") && row.GetValue<int>("iscombinationproduct", 0).Equals(1),
                        "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                    if (row != null && row.Count > 0) row["isentrycode"] = 1;
                    var tempRow = fun(row);
                    dataList.Add(tempRow);
                }
                if (resultByCodeAndExt.Count > 1)
                {
                    ShowData(dataList, e);
                }
                else
                {
                    IHashObject row = resultByCodeAndExt[0] as HashObject;
                    UIUtils.CheckError(row.ContainsKey("iscombinationproduct") && row.GetValue<int>("iscombinationproduct", 0).Equals(1),
                       "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                    if (row != null && row.Count > 0) row["isentrycode"] = 1;
                    var tempRow = fun(row);
                    GridLoadData(tempRow, ref e);
                    // afterRun receives a one-element list that holds the row just loaded. It runs
                    // only when the combination-style box is checked and a delegate was supplied.
                    if (_pack.chkCombinationStyle.IsChecked && afterRun != null)
                    {
                        IList dataListTemp = new HashObjectList();
                        dataListTemp.Add(tempRow);
                        afterRun(dataListTemp);
                    }
                }
                e.FocusNext = false; //不走下一个控件
                ((EditControl)sender).Value = "";
                ((EditBase)sender).Dispatcher.BeginInvoke(() =>
                {
                    ((EditBase)sender).Focus();
                });
            });
        }

        /// <summary>
        /// This lookup is aware of goods numbers. It reads the goods number from the query hash and
        /// checks it against each candidate with the server, so a scanned goods-number barcode is
        /// not lost when several products match. afterRun is optional and is only used for the bill
        /// types listed below.
        /// </summary>
        public void DoQueryPtypeBaseInfoByAllData(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun, AfterCombinationEntryCodeEnter afterRun = null)
        {
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeBaseInfoByAllData(hash, resultByCodeAndExt =>
            {
                UIUtils.CheckError(resultByCodeAndExt.Count == 0, "商品条码不存在或不唯一，请检查！");
                IHashObjectList dataList = new HashObjectList();
                // The goods number is kept before the loop. Each candidate checks it separately, so
                // a candidate without it does not clear it for later rows.
                var goodsNumber = hash.GetValue<string>("goodsnumber", string.Empty);   //先缓存一下货号，因为这个功能如果市同时启用了 商品多计量条码、商品货号条码 则如果直接扫多计量条码的话 用FullInputSelectTool中的方法进行多个货号的返回并选择时会丢失货号信息
                // With more than one candidate the user picks from a list. Otherwise the
                // single-result branch loads every row, which is at most one.
                if (resultByCodeAndExt.Count > 1) //=1代表是精确查找
                {
                    for (int i = 0; i < resultByCodeAndExt.Count; i++)
                    {
                        IHashObject data = resultByCodeAndExt[i] as HashObject;
                        // Each candidate starts from the cached input. Example: with input "A1", a
                        // candidate the server confirms keeps "A1", while one it rejects gets
                        // null, and the next candidate still starts from "A1".
                        var rowGoodsNumber = goodsNumber;
                        if (!string.IsNullOrEmpty(goodsNumber)) //如果已经扫描到了货号条码
                        {
                            rowGoodsNumber = GetGoodsNumber(data as HashObject, goodsNumber);  //查询返回货号信息
                        }
                        data["goodsnumber"] = rowGoodsNumber;
                        // Flags that the row was built after a code lookup. The single-result
                        // branch sets the same flag, along with isentrycode.
                        data["isafterentrycode"] = 1;
                        var tempData = fun(data);
                        // For bill types whose numeric code is in 12,46,313, the
                        // combination-product check is skipped. Other bill types reject rows that
                        // fun returns with iscombinationproduct = 1.
                        if (!AppUtils.CheckExists(((int)_pack.BillType).ToString(), "12,46,313"))
                        {
                            UIUtils.CheckError(tempData.ContainsKey("iscombinationproduct") && tempData.GetValue<int>("iscombinationproduct", 0).Equals(1), 
                                "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                        }
                        if (!string.IsNullOrEmpty(rowGoodsNumber))
                        {
                            // The server is asked again with the row as fun left it, and the
                            // answer replaces the goods number. A rejected number becomes null.
                            tempData["goodsnumber"] = GetGoodsNumber(tempData, goodsNumber);    //再次查询反灌货号条码中的数量和批发价信息
                        }
                        dataList.Add(tempData);
                    }
                    ShowData(dataList, e);
                }
                else
                {
                    // Here goodsNumber itself is overwritten by the check. That is harmless
                    // because this branch only runs for a single result.
                    for (int i = 0; i < resultByCodeAndExt.Count; i++)
                    {
                        IHashObject row = resultByCodeAndExt[i] as HashObject;
                        if (!AppUtils.CheckExists(((int)_pack.BillType).ToString(), "12,46,313"))
                        {
                            UIUtils.CheckError(row.ContainsKey("iscombinationproduct") && row.GetValue<int>("iscombinationproduct", 0).Equals(1), 
                                "您所输入的条码是组合品的组合条码，组合品不支持组合条码，请重新输入！");
                        }
                        if (row != null && row.Count > 0) row["isentrycode"] = 1;
                        if (!string.IsNullOrEmpty(goodsNumber))
                        {
                            goodsNumber = GetGoodsNumber(row as HashObject, goodsNumber);    //货号条码中的数量和批发价信息
                        }
                        row["goodsnumber"] = goodsNumber;
                        row["isafterentrycode"] = 1;
                        var tempRow = fun(row);
                        if (!string.IsNullOrEmpty(goodsNumber))
                        {
                            tempRow["goodsnumber"] = GetGoodsNumber(tempRow, goodsNumber);    //再次查询反灌货号条码中的数量和批发价信息
                        }
                        dataList.Add(tempRow);
                    }
                    // Rows are loaded one by one. Each goes through the merge check in
                    // GridLoadData, so a repeat scan adds to an existing row instead of adding a
                    // new one.
                    for (int i = 0; i < dataList.Count; i++)
                    {
                        HashObject tempRow = (HashObject)dataList[i];
                        GridLoadData(tempRow, ref e);
                    }
                    // afterRun only fires for bill types 12,46,313, and it gets every row that was
                    // loaded.
                    if (afterRun != null && AppUtils.ListContains("12,46,313", ((int) _pack.BillType).ToString()))
                    {
                        afterRun(dataList);
                    }
                }
                e.FocusNext = false; //不走下一个控件
                ((EditControl)sender).Value = "";
                ((EditBase) sender).Dispatcher.BeginInvoke(() =>
                {
                    ((EditBase) sender).Focus();    //修改转货号时页面乱跳
                });
            });
        }

        //刷货可以货号录入、扫描货号商品条码，取得货号提交给服务端
        public string GetGoodsNumber(HashObject rowData, string inputGoodsNumber)
        {
            rowData["goodsnumber"] = inputGoodsNumber;
            //查询服务端给予返回（如果是输入的货号的话需要客户端返回 需要重新得到批发价）
            IHashObject result = ((GoodsBillServiceProxy)_pack.Form.Service).GetGoodsNumber(rowData);
            if (result == null) return null;
            if (result.GetValue<string>("hasgoodsnumber", string.Empty) == "1") //如果真是存在货号
            {
                return inputGoodsNumber; 
            }
            return null;
        }

        /// <summary>
        /// 零售单根据条码录入
        /// </summary>
        /// <param name="hash">传入的条码参数</param>
        /// <param name="sender">控件参数</param>
        /// <param name="e">界面参数</param>
        /// <param name="fun">需要特殊设置的方法参数</param>
        /// <param name="afterQuery">查询windows.textbox后执行的方法，例如chrome执行需要根据条码查询来添加记录，chrome只异步执行FindText，不会等待查询结果</param>
        public void DoQueryPtypeBaseInfoByAllDataRetail(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun, GetPtypeByEntryCode afterQuery)
        {
            // This retail variant reports its outcome through afterQuery instead of raising an
            // error. The boolean tells the caller whether a product was found and added.
            string txt = ((EditBase)sender).Text;
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeBaseInfoByAllData(hash, resultByCodeAndExt =>
            {
                    // No match is not treated as an error here. afterQuery(false) is queued on the
                    // dispatcher, and the box keeps its text for the caller to handle.
                    if (resultByCodeAndExt.Count == 0)
                    {
                        ((EditBase)sender).Dispatcher.BeginInvoke(afterQuery, false);
                    }
                    else
                    {
                        IHashObjectList dataList = new HashObjectList();
                        if (resultByCodeAndExt.Count > 1)  //=1代表是精确查找
                        {
                            for (int i = 0; i < resultByCodeAndExt.Count; i++)
                            {
                                // Rows from a multi-candidate result are not marked isentrycode
                                // before fun runs. Only the single-match branch sets that flag.
                                HashObject tempRow = fun((IHashObject)resultByCodeAndExt[i]);
                                dataList.Add(tempRow);
                            }
                            ShowData(dataList, e);
                        }
                        else
                        {
                            for (int i = 0; i < resultByCodeAndExt.Count; i++)
                            {
                                IHashObject row = resultByCodeAndExt[i] as HashObject;
                                if (row != null && row.Count > 0) row["isentrycode"] = 1;
                                HashObject tempRow = fun(row);
                                dataList.Add(tempRow);
                            }
                            // Each loaded row passes through the merge check. afterQuery(true) is
                            // queued after the focus call, so the caller runs after focus is
                            // restored.
                            for (int i = 0; i < dataList.Count; i++)
                            {
                                HashObject tempRow = (HashObject)dataList[i];
                                GridLoadData(tempRow, ref e);
                            }
                            if (_pack.BillType == BillType.Sale && _pack.chkCombinationStyle.IsChecked)
                            {
                                hash = (HashObject)dataList[0];
                            }
                        }
                        e.FocusNext = false; //不走下一个控件
                        ((EditControl)sender).Value = "";
                        ((EditBase)sender).Dispatcher.BeginInvoke(new Action(() =>
                        {
                            ((EditBase)sender).Focus(true);
                        }));
                        ((EditControl)sender).Dispatcher.BeginInvoke(afterQuery, true);
                    }
            });
        }
        /// <summary>
        /// 零售单根据条码录入
        /// </summary>
        /// <param name="hash">传入的条码参数</param>
        /// <param name="sender">控件参数</param>
        /// <param name="e">界面参数</param>
        /// <param name="fun">需要特殊设置的方法参数</param>
        /// <param name="afterQuery">查询windows.textbox后执行的方法，例如chrome执行需要根据条码查询来添加记录，chrome只异步执行FindText，不会等待查询结果</param>
        public void DoQueryPtypeBaseInfoByAllDataRetail(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun, GetPtypeByEntryCode afterQuery,AfterCombinationEntryCodeEnter afterRun)
        {
            // This is the same retail flow with an extra afterRun hook, which gets the loaded rows
            // on sale bills in combination style.
            string txt = ((EditBase)sender).Text;
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeBaseInfoByAllData(hash, resultByCodeAndExt =>
            {
                if (resultByCodeAndExt.Count == 0)
                {
                    ((EditBase)sender).Dispatcher.BeginInvoke(afterQuery, false);
                }
                else
                {
                    IHashObjectList dataList = new HashObjectList();
                    if (resultByCodeAndExt.Count > 1)  //=1代表是精确查找
                    {
                        for (int i = 0; i < resultByCodeAndExt.Count; i++)
                        {
                            HashObject tempRow = fun((IHashObject)resultByCodeAndExt[i]);
                            dataList.Add(tempRow);
                        }
                        ShowData(dataList, e);
                    }
                    else
                    {
                        for (int i = 0; i < resultByCodeAndExt.Count; i++)
                        {
                            IHashObject row = resultByCodeAndExt[i] as HashObject;
                            if (row != null && row.Count > 0) row["isentrycode"] = 1;
                            HashObject tempRow = fun(row);
                            dataList.Add(tempRow);
                        }
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            HashObject tempRow = (HashObject)dataList[i];
                            GridLoadData(tempRow, ref e);
                        }
                        // afterRun is called without a null check, so callers must supply it
                        // whenever a sale bill may have the combination-style box ticked.
                        if (_pack.BillType == BillType.Sale && _pack.chkCombinationStyle.IsChecked)
                        {
                            afterRun(dataList);
                        }
                    }
                    e.FocusNext = false; //不走下一个控件
                    ((EditControl)sender).Value = "";
                    ((EditBase)sender).Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ((EditBase)sender).Focus(true);
                    }));
                    ((EditControl)sender).Dispatcher.BeginInvoke(afterQuery, true);
                }
            });
        }

        /// <summary>
        /// Loads a product from a price-embedded scale barcode. In code, item 1 is the price digits
        /// in hundredths and item 2 is the weight digits, as returned by ConvertBarCode. Exactly
        /// one product must match.
        /// </summary>
        public void DoQueryPtypeBaseInfoByAllDataRetailWeight(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun, List<string> code)
        {
            string txt = ((EditBase)sender).Text;
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeBaseInfoByAllData(hash, resultByCodeAndExt =>
            {
                // Any count other than exactly one raises the error, so both an empty result and
                // an ambiguous result stop here.
                UIUtils.CheckError(resultByCodeAndExt.Count == 0 || resultByCodeAndExt.Count != 1, "商品条码不存在或不唯一，请检查！");
                var row = (HashObject)resultByCodeAndExt[0];
                // decimal.Parse throws on non-numeric digits. A zero price or zero weight only
                // shows an alert, and nothing is loaded.
                if (decimal.Parse(code[2]) == 0 || decimal.Parse(code[1]) == 0)
                {
                    UIUtils.CheckAlert(true, "商品数量或商品总价不能为0!");
                }
                else
                {
                    // With scaleweighttype 1 the weight digits are used as they are. Otherwise
                    // they are divided by 1000. Example: price "01250" gives 12.50. Weight "00500"
                    // gives a quantity of 500 and a price of 0.0250 under type 1, or a quantity of
                    // 0.5 and a price of 25.0000 otherwise.
                    if (row.GetValue<int>("scaleweighttype") == 1)
                    {
                        row["promoteprice"] = ((decimal.Parse(code[1]) / 100).roundTo(2) / decimal.Parse(code[2])).roundTo(4);
                        row = fun(row);
                        row["mqty"] = decimal.Parse(code[2]);
                        // Recalculates from the new quantity first. ntotal is then overwritten
                        // with the scale total, and NTotalChange derives the remaining values from
                        // that total, so the line amount matches the barcode.
                        new GridCalcRunnerNew(_pack).MQtyChange(row);
                        row["ntotal"] = (decimal.Parse(code[1]) / 100).roundTo(2);
                    }
                    else
                    {
                        row["promoteprice"] = ((decimal.Parse(code[1]) / 100).roundTo(2) / (decimal.Parse(code[2]) / 1000)).roundTo(4);
                        row = fun(row);
                        row["mqty"] = decimal.Parse(code[2]) / 1000;
                        new GridCalcRunnerNew(_pack).MQtyChange(row);
                        row["ntotal"] = (decimal.Parse(code[1]) / 100).roundTo(2);
                    }
                    // Labels where the price came from. The label is written after fun, so it is
                    // the value stored on the loaded row.
                    row["pricesource"] = "电子秤条码";
                    new GridCalcRunnerNew(_pack).NTotalChange(row);
                    GridLoadData(row, ref e);
                    e.FocusNext = false; //不走下一个控件
                    ((EditControl)sender).Value = "";
                    ((EditBase)sender).Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ((EditBase)sender).Focus(true);
                    }));
                }
            });
        }

        /// <summary>
        /// Scale-barcode loading that also accepts barcodes without a weight part, then applies
        /// member price or discount settings. iselectronic is set on the query hash before it is
        /// sent.
        /// </summary>
        public void DoQueryPtypeBaseInfoByAllDataRetailWeight(HashObject hash, object sender, EnterPressEventArgs e, GetToRowDataFunciion fun, List<string> code, AfterCombinationEntryCodeEnter afterRun)
        {
            string txt = ((EditBase)sender).Text;
            hash["iselectronic"] = 1;
            InitBaseControlData(sender, e);
            _pack.Service.QueryPtypeBaseInfoByAllData(hash, resultByCodeAndExt =>
            {
                // The error fires only for a non-null result whose count is not one. A null result
                // passes this check.
                UIUtils.CheckError(resultByCodeAndExt != null && resultByCodeAndExt.Count != 1, "商品条码不存在或不唯一，请检查！");                
                // && binds tighter than ||, so this reads as (a weight is present and it is zero)
                // or (the price is zero). Example: an empty weight part with price "00000" still
                // alerts, while an empty weight with a non-zero price goes on.
                if (code[2].Length != 0 && decimal.Parse(code[2]) == 0 || decimal.Parse(code[1]) == 0)  //解決當是計價的秤時，沒有重量時仍會彈出窗提示的bug
                {
                    UIUtils.CheckAlert(true, "商品数量或商品总价不能为0!");
                }
                else
                {
                    var row = resultByCodeAndExt.Cast<IHashObject>().FirstOrDefault();
                    var gridCalcRunner = new GridCalcRunnerNew(_pack);
                    decimal VipDiscount = row.GetValue<decimal>("vipdiscount", 0);   //会员批发价和折扣
                    decimal VipPrice = row.GetValue<decimal>("vipprice", 0);
                    // Scale total in currency. Example: price digits "01250" divided by 100 gives
                    // 12.50.
                    decimal scaleTotal = (decimal.Parse(code[1]) / 100).roundTo(2);   //电子秤扫过来的金额
                    decimal retailPrice = row.GetValue<decimal>("baseretailprice", 0);    //基本单位的零售价 兼容没有重量的秤
                    // Divisor for the weight digits: 1 when scaleweighttype is 1, otherwise 1000.
                    int value = row.GetValue<int>("scaleweighttype") == 1 ? 1 : 1000;   //1是重量，其他的新版是1000
                    // A barcode without a weight needs the base retail price to work out a
                    // quantity. Without one, the method alerts and returns before the input box is
                    // cleared.
                    if (code[2].Length == 0 && retailPrice == 0)
                    {
                        UIUtils.CheckAlert(true, "商品[{0}]未设置基本单位零售价！", row.GetValue<string>("fullname", string.Empty));    //提示
                        return;
                    }
                    else
                    {
                        // With a weight: price = total / (weight / divisor), rounded to 4 places.
                        // Example: 12.50 / (500 / 1000) = 25.0000. Without a weight, the base
                        // retail price is used.
                        row["promoteprice"] = (code[2].Length != 0) ? ((decimal.Parse(code[1]) / 100).roundTo(2) / (decimal.Parse(code[2]) / value)).roundTo(4) : retailPrice;
                        row["pricesource"] = "电子秤条码";  //商品条码
                        // fun may replace the row, so the fields below are written to the returned
                        // row.
                        row = fun(row);
                        if (code[2].Length != 0)
                        {
                            row["mqty"] = decimal.Parse(code[2]) / value;
                        }
                        else
                        {
                            //临时处理扫电子秤条码中无重量的时候，添加数量为1
                            row["mqty"] = scaleTotal / retailPrice;
                            // Example of the no-weight case: a total of 12.50 and a base retail
                            // price of 2.50 give a quantity of 5, with discount set to 1.
                            row["discount"] = 1;     //折扣
                        }
                        // Prices and totals are cleared before the quantity recalculation below,
                        // so that the recalculation does not start from values already on the row.
                        gridCalcRunner.ClearAllHashPrice(row);  //清空批发价，新零售价，折扣，价格计算来源，销售单位批发价
                        gridCalcRunner.ClearAllHashTotal(row);   //清空批发价，新零售价，销售单位总价
                    }
                    // Recalculates from the quantity. The member-price handling then adjusts the
                    // totals, and pricesource is written again afterwards so the loaded row keeps
                    // this label.
                    gridCalcRunner.MQtyChange(row);
                    //取出会员批发价和折扣 
                    HandleRetailElectronicScalePrice(gridCalcRunner, row, VipPrice, VipDiscount, scaleTotal);     //修改以下问题：电子秤计价商品，设置为批发或者批发折扣后，不能带出设置的值。
                    //以上处理条码价格为批发折扣
                    row["pricesource"] = "电子秤条码";

                    GridLoadData(row, ref e);
                    // In combination style afterRun gets a clone of the row, not the row itself.
                    // Otherwise the selected grid row, if there is one, is overwritten with the
                    // row.
                    if (_pack.chkCombinationStyle.IsChecked && afterRun != null)
                    {
                        IList dataList = new HashObjectList();
                        dataList.Add(row.Clone(true));
                        afterRun(dataList);
                    }
                    else
                    {
                        if (_pack.Grid.SelectedRowIndex != -1)
                        {
                            _pack.Grid.ModifyRowData(_pack.Grid.SelectedRowIndex, row, true);
                        }
                    }
                    e.FocusNext = false; //不走下一个控件
                    // If the sender is not a TextEdit, the box is neither cleared nor refocused.
                    var textInput = sender as TextEdit;
                    if (textInput != null)
                    {
                        textInput.Value = string.Empty;
                        textInput.Dispatcher.BeginInvoke(new Action(() =>  //焦点返回来
                        {
                            textInput.Focus(true);
                        }));
                    }
                }
            });
        }

        //处理零售单扫电子秤条码设置为批发价和批发折扣时，带出条码数值和计价方式不对的问题
        private void HandleRetailElectronicScalePrice(GridCalcRunnerNew computeHandler, IHashObject ptypeInfo, decimal vipPrice, decimal vipDiscount, decimal scaleTotal)
        {
            if (UserConfig.VipPriceSet == "1")
            {
                if (vipDiscount != 0)  //如果是设置为批发折扣
                {
                    // Setting the discount before the sale total lets NSaleTotalChange work back
                    // from the scale total using that discount.
                    ptypeInfo["discount"] = vipDiscount;   //借助此步骤，带出相应的批发数据。
                    ptypeInfo["nsaletotal"] = scaleTotal;
                    computeHandler.NSaleTotalChange(ptypeInfo);
                    return;  //折扣设置优先，故设置这之后则提前返回不走下面的代码。
                }
                if (vipPrice != 0)   //如果是设置为批发价
                {
                    // The exchange rate is parsed from the control value's string, so a
                    // non-numeric value throws here.
                    decimal exchangeRate = decimal.Parse(_pack.ExchangeRate.Value.ToString());
                    decimal? newMoneyDiscountPrice = new CurrencyRateUse().GetOriginalMoney(vipPrice, exchangeRate);   //批发价折算
                    ptypeInfo["nsaletotal"] = scaleTotal;   //将电子秤条码的总计带出来
                    computeHandler.NSaleTotalChange(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = newMoneyDiscountPrice;
                    // Discounted total = converted member price × quantity. Example: a price of 20
                    // and a quantity of 0.5 give 10 before ToTotal rounding.
                    ptypeInfo["ndiscountotal"] = (newMoneyDiscountPrice * ptypeInfo.GetValue<decimal>("mqty", 0)).ToTotal();   //借助此步骤，带出相应的批发数据。
                    computeHandler.CurmDiscountPriceChange(ptypeInfo);
                    return;
                }
            }
            // Reached when member pricing is off, or when both the member price and the member
            // discount are zero.
            if (UserConfig.WeightPriceSet == "1")
            {
                ptypeInfo["ntotal"] = scaleTotal;    //最后都设置为扫出来的金额
                computeHandler.NTotalChange(ptypeInfo);
            }
        }

        //初始化
        private void InitBaseControlData(object sender, EnterPressEventArgs e)
        {
            string txt = ((EditBase)sender).Text;
            var controlname = ((TextEdit)sender).Name;
            _tempgrid = "Grid";
            if (_pack.BillType == BillType.Sale && _pack.chkCombinationStyle.IsChecked)
            {
                _tempgrid = "GridCombination";
            }
            if (AppUtils.ListContains("12,46,313", ((int)_pack.BillType).ToString()))
            {
                _tempgrid = "GridCombination";
            }
            // _currentgrid defaults to the main grid. InitBaseData replaces it only for the
            // stock-out and stock-in entry controls.
            _currentgrid = _pack.Grid;
            InitBaseData(controlname);
        }
        //判断当前输入的grid区域
        private void InitBaseData(string controlname)
        {
            // Only the control names entryCodeOut and entryCodeIn select the out or in grids.
            // Their stock edit must hold a value, because Value.ToString() is called on it.
            if (controlname == "entryCodeOut")
            {
                _tempgrid = "GridOut";
                _currentgrid = _pack.GridOut;
                currentstockid = _pack.stockOutEdit.Value.ToString();

            }
            else if (controlname == "entryCodeIn")
            {
                _tempgrid = "GridIn";
                _currentgrid = _pack.GridIn;
                currentstockid = _pack.stockInEdit.Value.ToString();

            }
            else
            {
                // Other controls use the main stock edit. Forms without one get an empty stock id.
                if (_pack.stockEdit == null)
                    currentstockid = string.Empty;
                else
                    currentstockid = _pack.stockEdit.Value.ToString();
            }
        }

        //装载携带数据
        public void GridLoadData(IHashObject rowData, ref EnterPressEventArgs e)
        {
            XWClientBaseInfoCache.UpdateCache("ptype", "typeid", rowData["typeid"]);
            //检查grid
            ExecData(rowData);
            if (rowData != null)
            {
                if (_pack.BillType == BillType.Sale
                    || _pack.BillType == BillType.BringLadingBill)
                {
                    rowData["etypeid"] = _pack.Employee.Value;
                    rowData["efullname"] = _pack.Employee.Text;
                    //查询用户代码
                    IList lis = ((GoodsBillServiceProxy)_pack.Form.Service).GetEmployeeInfo(_pack.Employee.Value.ToString());
                    if (lis.Count > 0)
                    {
                        rowData["eusercode"] = (lis[0] as IHashObject).GetValue<string>("usercode", "");
                    }
                    else
                    {
                        rowData["eusercode"] = "";
                    }
                }
                // Costing mode 3 fills date-driven fields, and only when the BillDate control
                // holds a value.
                if (SysData.Costing == 3)
                {
                    var dateEdit = (DateEdit)_pack.Form.FindControl("BillDate");   //引用出已声明的单据日期
                    if (dateEdit != null && dateEdit.Value != null && !string.IsNullOrEmpty(dateEdit.Value.ToString()))   //如果单据日期不为空
                    {
                        if (_pack.BillType == BillType.SalesAdviceBill)
                        {

                        }
                        else if (_pack.BillType == BillType.NoSaleApplyBill)
                        {

                        }
                        else if(_pack.BillType == BillType.Buy && _tempgrid=="GridIn")
                        {
                            // Applies to purchase bills entering the in-grid when goods numbers
                            // are enabled and the server confirms that the product uses them. The
                            // goods number becomes the bill date in yyMMdd form: six digits for
                            // year, month and day.
                            if (UserConfig.IfUseGoodsNumber &&
                                (_pack.Form.Service as GoodsBillServiceProxy).CheckPtypeIsUseGoodsnumber(rowData))
                            {
                                var date = Convert.ToDateTime(dateEdit.Value);
                                if (date != DateTime.MaxValue && date != DateTime.MinValue)
                                    rowData["goodsnumber"] = date.ToString("yyMMdd");
                            }
                        }

                        if (_pack.BillType == BillType.Buy && _tempgrid == "GridIn")
                        {
                            
                            var cdate = Convert.ToDateTime(dateEdit.Value);
                            // This return leaves GridLoadData entirely. With a MinValue or
                            // MaxValue date, neither the coupon delegate nor the append runs, so
                            // no row is added.
                            if (cdate == DateTime.MaxValue || cdate == DateTime.MinValue) return;
                            if (UserConfig.IfUseProduceDate && (SysData.Costing == 3 || SysData.Costing == 0))
                                rowData["producedate"] = cdate.Date.ToShortDateString();
                            if (UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate && (SysData.Costing == 3 || SysData.Costing == 0))
                            {
                                // Valid date = bill date + usefullifeday days. Example: a shelf
                                // life of 30 gives the date 30 days after the bill date. int.Parse
                                // throws if the value is not an integer.
                                if (rowData.GetValue<string>("usefullifeday","0") != "0")
                                {
                                    rowData["validdate"] = cdate.Date.AddDays(int.Parse(rowData["usefullifeday"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            // Runs before the merge check, so a merged row and a newly appended row both come from
            // the row as the delegate left it.
            DiscountCouponComputeFunction(ref rowData);
            // A false result means the scan was merged into an existing row or dropped, so NewData
            // only sees rows that need to be added.
            if (UpdateRowDataIsOk(rowData))
            {
                NewData(rowData, ref e);
            }
        }

        /// <summary>
        /// Fills the stock id and name from the stock edit of the target grid, but only when the
        /// row lacks either one. The row must contain non-null ktypeid and kfullname values,
        /// because ToString() is called on both.
        /// </summary>
        private void ExecData(IHashObject rowData)
        {
            // With no grid selected by InitBaseControlData, the row is left unchanged.
            if (_tempgrid == null) return;
            if (rowData["ktypeid"].ToString().Length == 0 || rowData["kfullname"].ToString().Length == 0)
            {
                if (_tempgrid == "GridOut")
                {
                    rowData["ktypeid"] = _pack.stockOutEdit.Value;
                    rowData["kfullname"] = _pack.stockOutEdit.Text;
                }
                else if (_tempgrid == "GridIn")
                {
                    rowData["ktypeid"] = _pack.stockInEdit.Value;
                    rowData["kfullname"] = _pack.stockInEdit.Text;
                }
                else
                {
                    if (_pack.stockEdit == null)
                        return;

                    rowData["ktypeid"] = _pack.stockEdit.Value;
                    rowData["kfullname"] = _pack.stockEdit.Text;
                }
            }
        }

        //生成	
        private void NewData(IHashObject rowData, ref EnterPressEventArgs e)
        {
            if (rowData != null)
            {
                if (_pack.BillType == BillType.SalesAdviceBill
                    || _pack.BillType == BillType.BuyOrder)
                {
                    _pack.chkBorrowToBuy.IsEnabled = false;
                    _pack.chkLendToSale.IsEnabled = false;
                }
            }

            if (_tempgrid == null) return;
            if (_tempgrid == "GridOut")
            {
                _pack.GridOut.CheckCanAppend();
                AddData(rowData, ref e);


            }
            else if (_tempgrid == "GridIn")
            {
                _pack.GridIn.CheckCanAppend();
                AddData(rowData, ref e);
            }
            else if (_tempgrid == "GridCombination")
            {
                _pack.GridCombination.CheckCanAppend();
                AddData(rowData, ref e);
            }
            else
            {
                // Sale bills with electronic weighing enabled take the scale path on the main
                // grid, which skips AddData's pricing rules and the goods-number prompt.
                if (UserConfig.UseRelectronWeigh && _pack.BillType == BillType.Sale)
                {
                    _pack.Grid.CheckCanAppend();
                    AddDataByWeighBeam(rowData, ref e);
                }
                else
                {
                    _pack.Grid.CheckCanAppend();
                AddData(rowData, ref e);
                }
            }
        }

        /// <summary>
        /// 转换新的条码类型值得列表
        /// </summary>
        /// <param name="BarCode"></param>
        /// <returns></returns>
        public static List<string> ConvertBarCode(IHashObject config, string BarCode)
        {
            // The config values are parsed outside the try, so a missing or non-numeric setting
            // throws to the caller instead of returning null.
            int recogniseamount = int.Parse(config["recogniseamount"].ToString()); //前辨识码长度
            String recognisecode = Convert.ToString(config["recognisecode"]); //辨识码（如20）
            int codingamount = int.Parse(config["codingamount"].ToString()); //码半部分长度
            int priceamount = int.Parse(config["priceamount"].ToString()); //价值部分长度
            int weightamount = int.Parse(config["weightamount"].ToString()); //重量部分长度
            int xiaoyanamount = int.Parse(config["xiaoyanamount"].ToString()); //校验部分长度
            //条码长度
            int codeLength = codingamount + priceamount + weightamount + xiaoyanamount + recogniseamount;
            try
            {
                // A prefix mismatch or a wrong total length means the code is not a scale barcode,
                // and null tells the caller to treat it as an ordinary code.
                if (recognisecode != BarCode.Substring(0, recogniseamount) || codeLength != BarCode.Length)
                {
                    //根据前辨识码盘符来 不一样则认为不是电子秤码；条码长度
                    return null;
                }
                return new List<string>
                           {
                               BarCode.Substring(recogniseamount, codingamount),
                               BarCode.Substring(recogniseamount + codingamount, priceamount),
                               BarCode.Substring(recogniseamount + codingamount + priceamount, weightamount)
                           };
            }
            catch
            {
                // Substring failures, such as a code shorter than the prefix length, also come
                // back as null.
                return null;
            }
        }

        //组合处理row
        public IHashObject ChangeDetail(IHashObject detail)
        {
            //组合处理qty
            if (detail.GetValue<string>("ifserial", "0") == "0")
            {
                if (!detail.ContainsKey("mqty"))
                    detail.Add("mqty", 1);
                if (detail["mqty"] == null)
                    detail["mqty"] = 0;
                if (detail.GetValue<string>("mqty", "").Length > 0)
                {
                    detail["mqty"] = Convert.ToDecimal(detail["mqty"]) + 1;
                }
                else
                {
                    detail["mqty"] = 1;
                }
                new GridCalcRunnerNew(_pack).MQtyChange(detail);
            }
            else
            {
                if (!detail.ContainsKey("qty"))
                    detail.Add("qty", 1);
                if (detail["qty"] == null)
                    detail["qty"] = 0;
                if (detail.GetValue<string>("qty", "").Length > 0)
                {
                    detail["qty"] = Convert.ToDecimal(detail["qty"]) + 1;
                }
                else
                {
                    detail["qty"] = 1;
                }
                new GridCalcRunnerNew(_pack).QtyChange(detail);
            }
            //处理价格
            if (_pack.BillType == BillType.LoseBill)
            {
                IHashObject price = ((LoseBillServiceProxy)_pack.Form.Service).LoadPrice(detail);
                // On loss bills the total is recomputed as price × qty after the quantity change.
                detail["total"] = detail.GetValue<decimal>("price") * detail.GetValue<decimal>("qty");
            }
            //盘点单的旧盘点数量
            if (_pack.BillType == BillType.DoStockCheckBill)
            {
                // flag is false when the stock check method is empty or "0", and true otherwise.
                // It is passed to the stock-quantity lookup.
                bool flag = (_pack.stockCheckWay.Value == null || string.IsNullOrEmpty(_pack.stockCheckWay.Value.ToString()) || _pack.stockCheckWay.Value.ToString() == "0") ? false : true;
                new DoStockCheckBillServiceProxy().GetRowStockQty(detail, _pack.stockEdit.Value.ToString(), _pack.IfWx.IsChecked, _pack.StockQtyEndDate.Value.ToString(), flag);
                // Nullable subtraction: if either side is null, the difference is null. Example: a
                // qty of 5 against a stockqty of 3 gives a countqty of 2.
                detail["countqty"] = detail.GetValue<decimal?>("qty", null) - detail.GetValue<decimal?>("stockqty", null);
                detail["countmqty"] = detail.GetValue<decimal?>("mqty", null) - detail.GetValue<decimal?>("stockmqty", null);
                detail["countnqty"] = detail.GetValue<decimal?>("nqty", null) - detail.GetValue<decimal>("stocknqty", 1);
                // Count differences are rounded to 4 decimal places after subtraction.
                Math._round(detail, "countqty", 4);
                Math._round(detail, "countmqty", 4);
                Math._round(detail, "countnqty", 4);

            }
            //转储单
            if (_pack.BillType == BillType.TranLogisticsIn || _pack.BillType == BillType.TranLogisticsOut)
            {
                // Transfer bills keep the cost total at costprice × qty.
                detail["costtotal"] = detail.GetValue<decimal>("costprice") * detail.GetValue<decimal>("qty");
            }
            //进货退货库存管理的成本模式
            if (_pack.BillType == BillType.BuyBack)
            {
                if (SysData.Costing == 3)   //如果是进销
                {
                    // The second unit scales the goods-number price by unitrate, which defaults to
                    // 1. Example: a unitrate of 12 and a goodsnumberprice of 3.5 give 42. Without
                    // a positive goods-number price, the price is 0.
                    decimal unitrate = detail.GetValue<string>("isunittwo") == "1" ? detail.GetValue<decimal>("unitrate", 1) : 1;
                    detail["price"] = unitrate * (detail.ContainsKey("goodsnumber") && detail.GetValue<decimal>("goodsnumberprice", 0) > 0 ? detail.GetValue<decimal>("goodsnumberprice") : 0);
                    detail["total"] = detail.GetValue<decimal>("price", 0) * detail.GetValue<decimal>("qty", 0);
                    new GridCalcRunnerNew(_pack).SetAssistantUnit(detail);
                }
                else
                {
                    // Outside costing mode 3, the form's service must be an
                    // OtherOutBillServiceProxy or the cast throws. The reply's fields are copied
                    // onto the row.
                    IHashObject price = ((OtherOutBillServiceProxy)_pack.Form.Service).LoadPrice(detail);   //其他出库单的客户端加载批发价和折扣等信息的方法
                    //将返回的这些数据赋值到单据中
                    price.CopyTo(detail);
                    AssistantUnitRunner.Run(detail);   //借助辅助单位放回动作
                }
            }
            //处理出库单仓库转调拨出入
            if (_pack.BillType == BillType.OtherOutBill)
            {
                // Other-out bills with an in-stock chosen copy that stock and the base unit and
                // quantity onto the row. ChangeDetail and AddData both do this.
                if (_pack.stockInEdit.Value != null && !string.IsNullOrEmpty(_pack.stockInEdit.Text))
                {
                    detail["inktypeid"] = _pack.stockInEdit.Value;
                    detail["inkfullname"] = _pack.stockInEdit.Text;
                    detail["baseunit"] = detail.GetValue<string>("unit", string.Empty);
                    detail["baseqty"] = detail.GetValue<decimal?>("qty", null);
                }
            }
            // Unit quantities are refreshed last, after every bill-type adjustment.
            ClientBillUtils.CalcUnitQty(detail);
            return detail;
        }
        //对当前数据彻查 看是否需要合并
        private bool UpdateRowDataIsOk(IHashObject rowData)
        {
            if (_tempgrid == null) return false;
            bool isMergeQty = false;
            //判断是否有重复的数据项
            if (_pack.BillType == BillType.DoStockCheckBill)
            {
                //这里进行盘点合并		
                isMergeQty = _pack.DoStockCheckBillMergeQty.IsChecked;   //判断进行盘点合并的选择框是否被复选
                // On stock-check bills, costing mode 3, cargo space management, goods numbers,
                // free items, or an unticked merge box all mean the row is appended without
                // looking for a match.
                if (SysData.Costing == 3)
                    return true;   //如果启用了进销存某些场景不能盘点合并
                if (SysData.Costing != 3 && (UserConfig.mngcargospace || UserConfig.IfUseGoodsNumber || SysData.IsFreeItem))
                    return true;
                if (!isMergeQty) return true;
            }
            DataGrid tgrid;
            if (_tempgrid == "GridOut")
            {
                tgrid = _pack.GridOut;
            }
            else if (_tempgrid == "GridIn")
            {
                tgrid = _pack.GridIn;
            }
            else if (_tempgrid == "GridCombination")
            {
                tgrid = _pack.GridCombination;
            }
            else
            {
                tgrid = _pack.Grid;
            }
            string typeid = rowData.GetValue<string>("typeid");
            string munit = rowData.GetValue<string>("munit");
            string kfullname = rowData.GetValue<string>("kfullname");
            string curmsaleprice = rowData.GetValue<string>("curmsaleprice");
            string nsaleprice = rowData.GetValue<string>("nsaleprice");
            string entrycode = rowData.GetValue<string>("entrycode");
            string itemid = rowData.GetValue<string>("itemid");
            string goodsnumber = rowData.GetValue<string>("goodsnumber", string.Empty);
            // These fields are read before the early returns, but electronic-weighing sale bills
            // and the bill type below always append without merging.
            if (UserConfig.UseRelectronWeigh && _pack.BillType == BillType.Sale)
                return true;
            //扫描自动生成组合
            if (_pack.BillType == BillType.KeWaiPeiChuan)
                return true;
            IHashObject firstObj = null;
            int firstIndex = 0;
            int count = tgrid.RecordCount;
            for (int i = 0; i < count; i++)
            {
                IHashObject obj = tgrid.GetRowData(i);
                // Rows whose pricesource is 兑换券 are never merge targets.
                if (obj.GetValue<string>("pricesource", "") == "兑换券")
                    continue;
                if (_pack.BillType == BillType.DoStockCheckBill)
                {
                    if (obj == null
                        || typeid != obj.GetValue<string>("typeid")
                        || munit != obj.GetValue<string>("munit")
                        || kfullname != obj.GetValue<string>("kfullname"))
                        continue;
                }
                else
                {
                    // Outside stock checks, rows that carry an itemname are also excluded from
                    // matching.
                    if (obj == null
                        || typeid != obj.GetValue<string>("typeid")
                        || munit != obj.GetValue<string>("munit")
                        || kfullname != obj.GetValue<string>("kfullname")
                        || !string.IsNullOrEmpty(obj.GetValue<string>("itemname")))
                        continue;
                }
                // A same-product row with a different entry code is remembered for the prompt. If
                // there are several, the last one wins.
                if ((obj != null
                    && typeid == obj.GetValue<string>("typeid")
                    && munit == obj.GetValue<string>("munit")
                    && kfullname == obj.GetValue<string>("kfullname")
                    && entrycode != obj.GetValue<string>("entrycode")))
                {
                    firstObj = obj;
                    firstIndex = i;
                }
                // Goods numbers must be equal for an automatic merge. Example: "A1" against "" is
                // skipped even when every other field matches.
                if (goodsnumber != obj.GetValue<string>("goodsnumber", string.Empty)) //有货号，那么货号码必须相等 才可以合并
                    continue;

                if ((obj != null
                    && typeid == obj.GetValue<string>("typeid")
                    && munit == obj.GetValue<string>("munit")
                    && kfullname == obj.GetValue<string>("kfullname")
                    && entrycode == obj.GetValue<string>("entrycode")))
                {
                    //盘点检查
                    if (_pack.BillType == BillType.DoStockCheckBill && !isMergeQty)
                    {
                        return false;
                    }
                    // The first exact match takes one more unit and is rewritten in place, and no
                    // new row is added.
                    ChangeDetail(obj);
                    tgrid.ModifyRowData(i, obj, true);
                    return false;
                }
                else if (firstObj != null)
                {
                    continue;
                }
                else
                {
                    ChangeDetail(obj);
                    tgrid.ModifyRowData(i, obj, true);
                    return false;
                }
            }
            // Example: the grid has product T, unit U, stock K with entry code E1, and a scan of
            // the same product arrives with code E2. The user is asked to merge. Yes adds one to
            // that row; No appends a new row. Stock-check bills skip the prompt and append.
            if (firstObj != null)
            {
                if (!(_pack.BillType == BillType.DoStockCheckBill))
                {
                    if (UIUtils.Confirm("是否合并相同信息的商品吗？"))
                    {
                        ChangeDetail(firstObj);
                        tgrid.ModifyRowData(firstIndex, firstObj, true);
                        return false;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// 扫描条码商品录入零售销售直接 表格中自动增加一行
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="e"></param>
        private void AddDataByWeighBeam(IHashObject rowData, ref EnterPressEventArgs e)
        {
            var gridcalc = new GridCalcRunnerNew(_pack); //表格计算类

            if (rowData["mqty"] == null)
            {
                rowData["mqty"] = 1;
            }

            rowData["entrycodeNum"] = 0;

            //电子秤判断
            if (UserConfig.UseRelectronWeigh && _pack.BillType == BillType.Sale)
            {
                //如果是保留客户端价格因为已经在前面某个地方计算了
                if (rowData.GetValue<string>("nsaletotal", string.Empty).IsNullOrEmpty() ||
                    rowData.GetValue<decimal>("nsaletotal", 0) == 0)
                {
                    gridcalc.MQtyChange(rowData);   //利用此方法计算出相关的价格等信息
                }
            }
            else
            {
                var gridCalc = new GridCalcRunner(_pack);
                gridCalc.calcAllTotal(rowData);
            }

            ClientBillUtils.CalcUnitQty(rowData);
            _pack.Grid.AppendRowData(rowData);
        }

        /// <summary>
        /// Makes sure the quantity field used by the row is present. Missing, null or empty values
        /// become 1, and then prices are recalculated. Rows with ifserial "0" use mqty and the
        /// others use qty.
        /// </summary>
        private IHashObject CheckRow(IHashObject rowData)
        {
            var gridcalc = new GridCalcRunnerNew(_pack);
            //检查qty和mqty不能为空
            if (rowData.GetValue<string>("ifserial", "0") == "0")
            {
                if (!rowData.ContainsKey("mqty"))
                    rowData.Add("mqty", 1);
                if (rowData["mqty"] == null)
                    rowData["mqty"] = 1;
                if (rowData.GetValue<string>("mqty", "").Length == 0)
                {
                    rowData["mqty"] = 1;
                }
                gridcalc.MQtyChange(rowData);   //利用此方法计算出相关的价格等信息
            }
            else
            {
                if (!rowData.ContainsKey("qty"))
                    rowData.Add("qty", 1);
                if (rowData["qty"] == null)
                    rowData["qty"] = 1;
                if (rowData.GetValue<string>("qty", "").Length == 0)
                {
                    rowData["qty"] = 1;
                }
                gridcalc.QtyChange(rowData);
            }
            return rowData;
        }

        //生成新的
        private void AddData(IHashObject rowData, ref EnterPressEventArgs e)
        {
            decimal curmsaleprice = 0;
            var gridcalc = new GridCalcRunnerNew(_pack); //表格计算类

            //检查qty和mqty不能为空
            if (rowData.GetValue<string>("ifserial", "0") == "0")
                if (rowData.GetValue<decimal>("curmsaleprice", 0) != 0)
                    curmsaleprice = rowData.GetValue<decimal>("curmsaleprice");
                else
                    curmsaleprice = rowData.GetValue<decimal>("nsaleprice");
            CheckRow(rowData);

            // nqty defaults to 0 so the recalculations do not meet a missing value. It is cleared
            // later when the row has no nunit.
            if (!rowData.ContainsKey("nqty"))
                rowData.Add("nqty", 0);
            if (rowData["nqty"] == null)
                rowData["nqty"] = 0;
            // New rows start with no counted scans, which DoContrastEnter and AppedParams rely on.
            rowData["entrycodeNum"] = 0;

            rowData["ischangeserialsel"] = 1;
            rowData["xxx"] = 1;   //是否第一次加载

            // This synchronous call happens on every append and decides whether the weighing
            // branch below applies.
            var weighbeamsource = new BillPublicServiceProxy().GetWeighBeamSource();

            if (UserConfig.UseRelectronWeigh && _pack.BillType == BillType.Sale && weighbeamsource != null)
            {
                if (rowData.GetValue<string>("ifserial", "0") == "0")
                {
                    gridcalc.CurmSalePriceChange(rowData);
                }
                else
                {
                    gridcalc.NSalePriceChange(rowData);
                }
            }
            else
            {
                if (rowData.GetValue<string>("ifserial", "0") == "0")
                {
                    if (curmsaleprice != 0)
                        gridcalc.CurmSalePriceChange(rowData);
                    else
                        gridcalc.PriceChange(rowData);
                }
                else
                {
                    gridcalc.NSalePriceChange(rowData);
                }
            }
            // The else if belongs to the inner bill-type chain. The cost-price rules run only when
            // costprice is non-zero.
            if (rowData.GetValue<decimal>("costprice", 0) != 0)
                if (_pack.BillType == BillType.LoseBill
                    || _pack.BillType == BillType.OverflowBill)
                {
                    if (!(_pack.IfWx.IsChecked))
                    {
                        // price = costprice and total = costprice × qty. qty must be present and
                        // numeric or decimal.Parse throws. When IfWx is ticked, prices and cargo
                        // are cleared instead.
                        rowData["price"] = decimal.Parse(rowData["costprice"].ToString());
                        rowData["total"] = decimal.Parse(rowData["costprice"].ToString()) * decimal.Parse(rowData["qty"].ToString());
                    }
                    else
                    {
                        rowData["price"] = null;
                        rowData["total"] = null;
                        rowData["cargoid"] = 0;
                        rowData["cargofullname"] = string.Empty;
                    }

                }
                else if (_pack.BillType == BillType.Buy)
                {
                    // Purchase bills outside costing mode 3 start from the cost price. In mode 3
                    // the price starts at zero.
                    if (SysData.Costing != 3)
                    {
                        rowData["price"] = decimal.Parse(rowData["costprice"].ToString());
                        rowData["total"] = decimal.Parse(rowData["costprice"].ToString()) * decimal.Parse(rowData["qty"].ToString());
                        gridcalc.PriceChange(rowData);
                    }
                    else
                    {
                        rowData["price"] = 0;
                        rowData["total"] = 0;
                        gridcalc.PriceChange(rowData);
                    }
                }

            // Return bills always clear the cargo space on new rows.
            if (_pack.BillType == BillType.BuyReturnBill
                || _pack.BillType == BillType.SaleReturnBill)
            {
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = string.Empty;
            }

            if (_tempgrid == null) return;

            // The price captured on arrival is written back after CheckRow and the handlers above,
            // so the row ends with that price.
            if (curmsaleprice != 0)
            {
                if (rowData.GetValue<string>("ifserial", "0") == "0")
                {
                    rowData["curmsaleprice"] = curmsaleprice;
                    gridcalc.CurmSalePriceChange(rowData);
                }
                else
                {
                    rowData["nsaleprice"] = curmsaleprice;
                    gridcalc.NSalePriceChange(rowData);
                }
            }

            // When the cost-sale box exists and is ticked, the sale price is forced to 0 and
            // recalculated. This overrides the restored price.
            var chk = (CheckBox)_pack.Form.FindControl("costSaleCheck");
            if (chk != null)
            {
                if (chk.IsChecked)
                {
                    rowData["curmsaleprice"] = 0;
                    gridcalc.CurmSalePriceChange(rowData);

                }
            }
            rowData["ischangeserialsel"] = 1;

            // The lose-bill service is tried first. If the cast or the call throws, the
            // overflow-bill service supplies the price. In either case the finally step zeros
            // price and total when IfWx is ticked.
            if (_pack.BillType == BillType.LoseBill
                || _pack.BillType == BillType.OverflowBill)
            {
                try
                {

                    IHashObject price = ((LoseBillServiceProxy)_pack.Form.Service).LoadPrice(rowData);
                    rowData["price"] = price["price"];
                    rowData["total"] = price["total"];
                }
                catch
                {
                    IHashObject price = ((OverFlowBillServiceProxy)_pack.Form.Service).LoadPrice(rowData);
                    rowData["price"] = price["price"];
                    gridcalc.PriceChange(rowData);
                }
                finally
                {
                    if (_pack.IfWx.IsChecked)
                    {
                        rowData["price"] = 0;
                        rowData["total"] = 0;
                    }
                }
            }
            // In costing mode 3, purchase prices are reset to zero again after the earlier rules.
            if (_pack.BillType == BillType.Buy)
            {
                if (SysData.Costing == 3)
                {
                    rowData["price"] = 0;
                    rowData["total"] = 0;
                    gridcalc.PriceChange(rowData);

                }
            }

            if (_pack.BillType == BillType.BuyBack)
            {
                if (SysData.Costing == 3)    //是进销模式，借助这两句代码计算相应的价格
                {
                    decimal unitrate = rowData.GetValue<string>("isunittwo") == "1" ? rowData.GetValue<decimal>("unitrate", 1) : 1;
                    rowData["price"] = unitrate * (rowData.ContainsKey("goodsnumber") && rowData.GetValue<decimal>("goodsnumberprice", 0) > 0 ? rowData.GetValue<decimal>("goodsnumberprice") : 0);
                    rowData["total"] = rowData.GetValue<decimal>("price", 0) * rowData.GetValue<decimal>("qty", 0);
                    new GridCalcRunnerNew(_pack).SetAssistantUnit(rowData);
                }
                else
                {
                    IHashObject price = ((OtherOutBillServiceProxy)_pack.Form.Service).LoadPrice(rowData);  //其他出库单的客户端加载批发价和折扣等信息的方法
                    price.CopyTo(rowData);   //将返回的这些数据赋值到单据中
                    AssistantUnitRunner.Run(rowData);   //借助辅助单位放回动作
                }
            }

            // A row without nunit cannot have a second-unit quantity, so unitrate and nqty are
            // cleared.
            if (rowData.GetValue<string>("nunit", "") == "" || rowData.GetValue<string>("nunit") == null)
            {
                rowData["unitrate"] = null;
                rowData["nqty"] = null;
            }



            var chkIsPriceFromPromo = (CheckBox)_pack.Form.FindControl("costSaleCheck");
            // A barcode unit price labels the row 条码信息. A ticked cost-sale box below overrides
            // that label with 成本价, because it is written later.
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("unitprice")))
            {
                if (!rowData.ContainsKey("pricesource"))
                    rowData.Add("pricesource", "条码信息");
                else
                    rowData["pricesource"] = "条码信息";

                if (rowData["pricesource"] == null)
                    rowData["pricesource"] = "条码信息";
                else
                    rowData["pricesource"] = "条码信息";
            }
            if (chkIsPriceFromPromo != null)
            {
                if (chkIsPriceFromPromo.IsChecked)
                {
                    if (!rowData.ContainsKey("pricesource"))
                        rowData.Add("pricesource", "成本价");
                    else
                        rowData["pricesource"] = "成本价";

                    if (rowData["pricesource"] == null)
                        rowData["pricesource"] = "成本价";
                    else
                        rowData["pricesource"] = "成本价";
                }
            }
            //盘点单的新增
            if (_pack.BillType == BillType.DoStockCheckBill)
            {
                if (!rowData.ContainsKey("countnqty") || rowData["countnqty"] == null)
                    if (!rowData.ContainsKey("nqty") || rowData["nqty"] == null)
                        rowData["countnqty"] = null;
                    else
                        rowData["countnqty"] = Convert.ToDecimal(rowData["nqty"]) - Convert.ToDecimal(rowData["stocknqty"]);

                if (!rowData.ContainsKey("countmqty") || rowData["countmqty"] == null)
                    if (!rowData.ContainsKey("mqty") || rowData["mqty"] == null)
                        rowData["countmqty"] = null;
                    else
                        rowData["countmqty"] = Convert.ToDecimal(rowData["mqty"]) - Convert.ToDecimal(rowData["stockmqty"]);

                if (!rowData.ContainsKey("countqty") || rowData["countqty"] == null)
                    if (!rowData.ContainsKey("qty") || rowData["qty"] == null)
                        rowData["countqty"] = null;
                    else
                        rowData["countqty"] = Convert.ToDecimal(rowData["qty"]) - Convert.ToDecimal(rowData["stockqty"]);

                rowData["cauqty"] = ClientBillUtils.GetAssistantUnitSpecial(rowData.GetValue<decimal>("qty", 0), rowData);
                rowData["countcauqty"] = ClientBillUtils.GetAssistantUnitSpecial(rowData.GetValue<decimal>("countqty", 0), rowData);
            }

            // Clears nqty again if a step above filled it for a row without nunit.
            if ((rowData.GetValue<string>("nunit") == "" || rowData.GetValue<string>("nunit") == null) &&
                (rowData.GetValue<string>("nqty") != null && rowData.GetValue<string>("nqty") != ""))
                rowData["nqty"] = null;

            //买货单写号并自动根据单据日期写入生产日期和有效日期
            if (UserConfig.BuybillNumUseBilldate && AppUtils.CheckExists(((int)_pack.BillType).ToString(), "34,144,126,400,161,403,215,45,160,142,188,201,306,14,16,301,174"))
            {
                if (rowData.GetValue<int>("ifusegoodsnum") == 1)
                {
                    if (_pack.BillType == BillType.Allocation
                        && _tempgrid == "GridOut")
                    {
                    }
                    else if (_pack.BillType == BillType.Adjust
                        && _tempgrid == "GridOut")
                    {
                    }
                    else if (_pack.BillType == BillType.Buy && _tempgrid == "GridOut")
                    {
                    }
                    else
                    {
                        if (_pack.BillDate.Value != null)
                        {
                            var date = Convert.ToDateTime(_pack.BillDate.Value);
                            // "yy-MM-dd" with the dashes removed gives the same six digits as
                            // yyMMdd.
                            rowData["goodsnumber"] = date.ToString("yy-MM-dd").Replace("-", "");
                            RowDataAccountQtyAndVirtualStockQty.Invoke(rowData, rowData);
                        }
                    }
                }
            }

            // When produce dates follow the bill date, the date is written as yyyy-MM-dd and read
            // back. Valid date = produce date + usefullifeday days, if that is non-zero and valid
            // dates are in use.
            if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate && AppUtils.CheckExists(((int)_pack.BillType).ToString(), "34,144,126,400,161,403,215,45,160,142,188,201,306,14,16,301,174"))
            {
                if (_pack.BillType == BillType.Allocation && _tempgrid == "GridOut")
                {
                }
                else if (_pack.BillType == BillType.Adjust && _tempgrid == "GridOut")
                {
                }
                else if (_pack.BillType == BillType.Buy && _tempgrid == "GridOut")
                {
                }
                else
                {
                    if (_pack.BillDate.Value != null)
                    {
                        var date = Convert.ToDateTime(_pack.BillDate.Value);
                        rowData["producedate"] = date.ToString("yyyy-MM-dd");
                        var usefullifeday = rowData.GetValue<int?>("usefullifeday");
                        var proDate = !string.IsNullOrEmpty(rowData.GetValue<string>("producedate"))
                                          ? rowData.GetValue<DateTime?>("producedate")
                                          : default(DateTime?);
                        if (!AppUtils.IsNullOrZero(usefullifeday) && proDate != null && UserConfig.IfUseValidDate)
                        {
                            rowData["validdate"] = proDate.Value.AddDays(usefullifeday.Value);
                        }

                        RowDataAccountQtyAndVirtualStockQty.Invoke(rowData, rowData);

                    }
                }
            }

            if (_pack.BillType == BillType.OtherOutBill)
            {
                if (_pack.stockInEdit.Value != null && !string.IsNullOrEmpty(_pack.stockInEdit.Text))
                {
                    rowData["inktypeid"] = _pack.stockInEdit.Value;
                    rowData["inkfullname"] = _pack.stockInEdit.Text;
                    rowData["baseunit"] = rowData.GetValue<string>("unit", string.Empty);
                    rowData["baseqty"] = rowData.GetValue<decimal?>("qty", null);
                }
            }

            // tegrid keeps the grid that received the row for the goods-number prompt below.
            DataGrid tegrid = null;
            string goodsnumber = rowData.GetValue<string>("goodsnumber");
            // Unit quantities are recalculated just before the append, after all field changes.
            ClientBillUtils.CalcUnitQty(rowData);
            if (_tempgrid == "GridOut")
            {
                tegrid = _pack.GridOut;
                _pack.GridOut.AppendRowData(rowData);
            }
            else if (_tempgrid == "GridIn")
            {
                tegrid = _pack.GridIn;
                _pack.GridIn.AppendRowData(rowData);
            }
            else if (_tempgrid == "GridCombination")
            {
                tegrid = _pack.GridCombination;
                _pack.GridCombination.AppendRowData(rowData);
            }
            else
            {
                tegrid = _pack.Grid;
                _pack.Grid.AppendRowData(rowData);
            }
            // The goods-number prompt is skipped when the page parameter isini is "1", for sale
            // bills in combination style, and for bill types 12,46,313.
            if (!_pack.Form.PageParams.ContainsKey("isini") || (_pack.Form.PageParams.GetValue<string>("isini") ?? "") != "1")//如果来自月结异常类单据就不显示货号
            {
                if (_pack.BillType == BillType.Sale && _pack.chkCombinationStyle.IsChecked)     //扫描条码合并商品不用弹窗输入货号
                    return;
                //组合品子品不带出货号
                if (AppUtils.ListContains("12,46,313", ((int)_pack.BillType).ToString()))
                {
                    return;
                }
                // The prompt's selection is applied to the grid's currently selected row index,
                // which is expected to be the row just appended.
                GoodsNumberRunner.Run(tegrid, rowData, true, _pack, (_rowData, GoodsNumberdataList, isFillQty) =>
                {
                    GoodsNumberRunner.AfterGoodsNumberSelected(_pack, tegrid, _rowData, GoodsNumberdataList, tegrid.SelectedRowIndex, 0, isFillQty);
                });
            }
        }

        public delegate void GetDataHasObject(IHashObject data);
        /// <summary>
        /// Maps a raw service row to the grid row used by the entry methods. It may return a new
        /// object or the same one.
        /// </summary>
        public delegate Carpa.Collections.HashObject GetToRowDataFunciion(IHashObject data);
        /// <summary>
        /// Receives true when a retail lookup found and loaded a product, and false when nothing
        /// matched.
        /// </summary>
        public delegate void GetPtypeByEntryCode(bool result);
        /// <summary>
        /// Applied to every row in GridLoadData, by ref, so it may substitute the row.
        /// </summary>
        public delegate void GetDiscountCouponComputeFunction(ref IHashObject rowdata);
        /// <summary>
        /// Receives the rows just loaded, for combination-style follow-up.
        /// </summary>
        public delegate void AfterCombinationEntryCodeEnter(IList data);

        /// <summary>
        /// Opens the product picker as a modal. The unit column shows the buy, sale or stock unit
        /// name depending on which code list holds the bill type, or the plain unit otherwise. The
        /// Ok handler is attached before the modal runs, and it sends the chosen row through
        /// GridLoadData with the same event args.
        /// </summary>
        public void ShowData(IList list, EnterPressEventArgs e)
        {
            var sh = ObjectFactory.Create<ShowDataAction>(typeof(ShowDataAction));
            sh.Form.GridShow.DataSource = list;
            TextColumn column = (TextColumn)sh.Form.GridShow.FindColumn("unitname");
            var billType = ((int)_pack.BillType).ToString();
            if (AppUtils.ListContains("34,161,6,144,145,146,147,185,204,301,126", billType))
                column.DataField = "buyunitname";
            else if (AppUtils.ListContains("11,160,45,140,141,142,143,305,184,300,139", billType))
                column.DataField = "saleunitname";
            else if (AppUtils.ListContains("17,21,187,188,202,201,9,14", billType))
                column.DataField = "stockunitname";
            else
                column.DataField = "unit";
            sh.Form.Ok += (sender1, e1) => Form_Ok(sh.Form, e);
            sh.ExecuteModal();
        }

        /// <summary>
        /// Loads the picked row and then focuses the control named entryCode, if the form has one.
        /// That may be a different control from the one that started the scan.
        /// </summary>
        private void Form_Ok(ShowDataForm frm, EnterPressEventArgs e)
        {
            var obj = ((ShowDataAction)frm.Action).obj;
            GridLoadData(obj, ref e);
            var entryCode = (TextEdit)_pack.Form.FindControl("entryCode");
            if (entryCode != null)
                entryCode.Focus();
        }

        //扫单据检查自己是否 有连客商品
        public void DoContrastEnter(object sender, EnterPressEventArgs e)
        {
            list.Clear();
            string txt = string.Empty; //条码输入框中的值
            // An empty box returns at once, and list has already been cleared.
            if (((EditBase)sender).Text == "")
                return;
            txt = ((EditBase)sender).Text;
            int flag = 0;
            int index = 0;
            IHashObject hash = new HashObject();
            int count = _pack.Grid.RecordCount;
            for (int i = 0; i < count; i++)
            {
                IHashObject data = _pack.Grid.GetRowData(i);
                var multyENtrycode = data.GetValue<string>("multentrycode", string.Empty);
                if (data == null || data.Count <= 0 || string.IsNullOrEmpty(multyENtrycode)) //当前条码为空行或者没有值 不做任何处理
                    continue;
                if (multyENtrycode.Trim().ToLower().Split(';').ToList().Contains(txt.Trim().ToLower()))
                {
                    flag = flag + 1; //记数判断是不是这个单据已经有这个商品了
                    index = i;       //在某行下添加对货计数
                    hash = data;
                    // The grid index is stored on the row object so the update below can write
                    // back to the right row.
                    hash["index"] = i; //用于后面的update方法

                    if (!list.Contains(hash))
                    {
                        list.Add(hash);
                    }

                }
            }
            ((EditControl)sender).Value = "";
            ((EditBase)sender).Focus(true);
            if (flag > 0)	//单据上有一个这样的商品 就进行 商品加1和对货次数记录
            {
                // Prunes dianptypes. A key is removed when a grid row with that key has
                // entrycodenumflag 0, or when no grid row produces that key.
                var templist = new ArrayList();

                //遍历单据上商品对货count 不等于0则进行对货完成后列表移除
                foreach (string key in dianptypes.Keys)
                {
                    flag = 0;
                    for (int i = 0; i < count; i++)
                    {
                        IHashObject data = _pack.Grid.GetRowData(i);
                        if (key == data.GetValue<string>("typeid", "") + "," + data.GetValue<string>("multentrycode", "") + "," + data.GetValue<decimal>("entrycodenumflag", 0)
                            && data.GetValue<decimal>("entrycodenumflag", 0) == 0)
                        {
                            templist.Add(key);
                        }
                        if (key == data.GetValue<string>("typeid", "") + "," + data.GetValue<string>("multentrycode", "") + "," + data.GetValue<decimal>("entrycodenumflag", 0))
                        {
                            flag = 1;
                        }
                    }
                    if (flag == 0)
                    {
                        templist.Add(key);
                    }
                }
                for (int j = 0; j < templist.Count; j++)
                {
                    dianptypes.Remove(templist[j].ToString());
                }

                // Chooses the row to count. A match that is already full (mqty equals entrycodeNum
                // and is non-zero) is skipped unless it is the last match. Otherwise the first
                // match with room, a row with mqty 0, or the last match takes +1. Example: rows
                // with mqty 2 and 3 have counts of 2 and 1, so the second row goes to 2.
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject data2 = (IHashObject)list[i];
                    if (data2.GetValue<string>("multentrycode").Trim().ToLower().Split(';').ToList().Contains(txt.ToLower()))
                    {
                        if (i != list.Count - 1 && data2.GetValue<decimal>("mqty") == data2.GetValue<decimal>("entrycodeNum", 0) && data2.GetValue<decimal>("mqty") != 0)
                            continue;

                        // The per-key counter grows when the key is already present. Otherwise any
                        // stale entry with flag 1 is replaced by a fresh counter starting at 1.
                        if (dianptypes.ContainsKey(data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + data2.GetValue<decimal>("entrycodenumflag", 0)))
                        {
                            dianptypes[data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + 1] = (int)dianptypes[data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + 1] + 1;//商品编码对应的值等于源值+1
                        }
                        else
                        {
                            if (dianptypes.ContainsKey(data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + 1))
                                dianptypes.Remove(data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + 1);
                            dianptypes.Add(data2.GetValue<string>("typeid") + "," + data2.GetValue<string>("multentrycode") + "," + 1, 1);//初始为1
                        }
                        //只有当你的商品对货次数小于你的商品个数时 才能 +1
                        if (data2.GetValue<decimal>("mqty") > data2.GetValue<decimal>("entrycodeNum", 0))
                        {
                            data2["entrycodeNum"] = data2.GetValue<decimal>("entrycodeNum", 0) + 1;
                            data2["entrycodenumflag"] = 1;
                            // Selects and rewrites the counted row, then clears list and returns,
                            // so one scan counts one row.
                            _pack.Grid.SelectedRowIndex = data2.GetValue<int>("index");
                            _pack.Grid.ModifyRowData(data2.GetValue<int>("index"), data2, true);
                            list.Clear();
                            return;
                        }
                        //iif 为了兼容买货
                        else if (data2.GetValue<decimal>("mqty") == 0)
                        {
                            data2["entrycodeNum"] = data2.GetValue<decimal>("entrycodeNum", 0) + 1;
                            data2["entrycodenumflag"] = 1;
                            _pack.Grid.SelectedRowIndex = data2.GetValue<int>("index");
                            _pack.Grid.ModifyRowData(data2.GetValue<int>("index"), data2, true);
                            list.Clear();
                            return;
                        }

                        else if (i == list.Count - 1)
                        {
                            data2["entrycodeNum"] = data2.GetValue<decimal>("entrycodeNum", 0) + 1;
                            data2["entrycodenumflag"] = 1;
                            _pack.Grid.SelectedRowIndex = data2.GetValue<int>("index");
                            _pack.Grid.ModifyRowData(data2.GetValue<int>("index"), data2, true);
                            list.Clear();
                            return;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                // No row holds the scanned code, so an error is raised. The box was already
                // emptied above.
                UIUtils.CheckError(true, "商品条码不存在，请检查！");
            }
        }
        /// <summary>
        /// Commits pending edits first, so that AppedParams reads current quantities. If no row has
        /// a count that differs from its quantity, the error message ends the action. Otherwise the
        /// comparison dialog opens with those rows, and its Ok result goes to ModifyGridData.
        /// </summary>
        public void DoContrastClick(object sender, EventArgs e)
        {
            _grid.SaveData();
            IHashObject hash = new HashObject();
            UIUtils.CheckError(AppedParams() == null || !(AppedParams().Count > 0), "经核对，单据上所有记录的对货数量与录入数量相等!");
            hash.Add("details", AppedParams());
            var action = new EntryCodeContrastAction { PageParams = hash };
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => ModifyGridData((Form)action.Form);
        }
        /// <summary>
        /// 通过FormOk传的值 修改当前界面上的Grid中的数据
        /// </summary>
        /// <param name="frm"></param>
        private void ModifyGridData(Form frm)
        {
            // Only when radioqty is 1 does each listed row take its counted quantity as both mqty
            // and entrycodeNum, after which it is recalculated. Other choices leave the grid
            // unchanged.
            IHashObject data = frm.SaveData();
            if (data.GetValue<int>("radioqty", 0) == 1)
            {
                ArrayList list = (ArrayList)data["details"];
                foreach (HashObject row in list)
                {
                    if (!row.ContainsKey("currindex"))
                        continue;
                    // currindex is 1-based, as AppedParams writes it. Example: a currindex of 3
                    // refers to grid row 2.
                    var currindex = row.GetValue<int>("currindex") - 1;
                    var obj = _grid.GetRowData(currindex);
                    obj["mqty"] = row["entrycodeqty"];
                    obj["entrycodeNum"] = row["entrycodeqty"];
                    new GridCalcRunnerNew(_pack).MQtyChange(obj);
                    _grid.ModifyRowData(currindex, obj, true);
                }
                // For bill types 12,46,313, the prices of every combination product are
                // recalculated once after the quantities change.
                if (AppUtils.ListContains("12,46,313", ((int)_pack.BillType).ToString()))
                {
                    var combinationPtypePriceCalRunner = new CombinationPtypePriceCalRunner(_pack, new GridCalcRunnerNew(_pack));//组合品
                    combinationPtypePriceCalRunner.PtypeTaxTotalChangeAll();   //手动执行一次所有的价格计算
                }

            }
        }
        /// <summary>
        /// Lists the rows that have a code list and whose scan count differs from their quantity.
        /// Example: mqty 5 with a count of 3 is listed, and 5 with 5 is not. Each entry carries its
        /// 1-based grid position in currindex.
        /// </summary>
        private HashObjectList AppedParams()
        {
            var list = new HashObjectList();
            var result = new HashObjectList();

            int count = _grid.RecordCount;
            for (int i = 0; i < count; i++)
            {
                IHashObject data = _grid.GetRowData(i);

                if (data == null || data.Count <= 0 || data.GetValue<string>("multentrycode") == null || data.GetValue<string>("multentrycode", "") == "")
                    continue;
                if (data.GetValue<decimal>("entrycodeNum", 0) == data.GetValue<decimal>("mqty", 0))
                    continue;
                IHashObject row = new HashObject();
                row["typeid"] = data.GetValue<string>("typeid", "");
                row["usercode"] = data.GetValue<string>("usercode", "");
                row["fullname"] = data.GetValue<string>("fullname", "");
                row["multentrycode"] = data.GetValue<string>("multentrycode", "");
                row["mqty"] = data.GetValue<decimal>("mqty", 0);
                row["entrycodeqty"] = data.GetValue<decimal>("entrycodeNum", 0);
                // Stored as 1-based, and ModifyGridData subtracts 1 to get back to the grid index.
                row["currindex"] = i + 1;
                row["entrycodenumflag"] = data.GetValue<decimal>("entrycodenumflag", 0);
                list.Add(row);
            }

            return list;
        }
    }
}
