using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Serial.Proxy;
using CarpaServer.Vch.Proxy;
using CommonAttribute;

namespace CarpaClient.Common
{
    // written after MultiBarcodePrintAction: the label printing that it and SingleBarcodePrintAction share, moved here from it
    /// <summary>
    /// Turns product rows into the barcode printer's string list and writes it with its titles.
    /// </summary>
    public abstract class BarcodePrintActionBase<TForm, TService> : ReportBasePager<TForm, TService>
        where TForm : Form
        where TService : PageServiceProxy, new()
    {
        //是否使用条码规则打印
        protected bool isUse;

        //条码规则id
        protected int barcodeid;

        //标志是否有值为空
        protected bool isError = false;

        /// <summary>
        /// Rule entries of the selected barcode rule, filled asynchronously by initialBarCodeList.
        /// Until that callback runs, it is null.
        /// </summary>
        protected IList ilist = null;

        /// <summary>
        /// Holds the sourceid of each rule entry by position, with room for five entries.
        /// </summary>
        protected int[] arr = new int[5];

        /// <summary>
        /// Maps each sourceid used by the current rule to the grid field its segment is read from.
        /// </summary>
        protected Dictionary<int, string> dic = new Dictionary<int, string>();

        protected BarcodePrintActionBase(TForm form)
            : base(form)
        {
        }

        protected BarcodePrintActionBase()
        {
        }

        /// <summary>
        /// The price titles from the page's own service.
        /// </summary>
        protected abstract IHashObject GetPriceTitleList();

        /// <summary>
        /// The product custom columns from the page's own service.
        /// </summary>
        protected abstract IList GetCustonColumnByPtype();

        /// <summary>
        /// Writes the rows that have a printbarcode to the printer, with their images, permitted
        /// prices and custom values.
        /// </summary>
        protected void pritRows(BarcodePrint print, IList rows)
        {
            // Flattens every row that has a barcode into one string list. The list holds the fixed
            // fields, the permitted prices and then that product's custom values. Rows without a
            // barcode add nothing.
            ArrayList datalist = new ArrayList();
            if (rows.Count > 0)
            {
                string typeids = string.Empty;
                IList printlist = new HashObjectList();
                for (int i = 0; i < rows.Count; i++)
                {
                    IHashObject data = (IHashObject)rows[i];

                    if (data.ContainsKey("printbarcode") && !string.IsNullOrEmpty(data.GetValue<string>("printbarcode")))
                    {
                        // Builds a quoted, comma-separated id list for the image lookup, such as
                        // "'a','b',". The trailing comma is cut below.
                        typeids += string.Format("'{0}',", data.GetValue<string>("typeid"));
                    }
                }
                // Stops here when no row has a barcode, before the trailing comma is cut from an
                // empty string.
                Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(typeids), string.Format("请确认所选商品是否具有条码信息！"));
                typeids = typeids.Substring(0, typeids.Length - 1);
                printlist = new BillPublicServiceProxy().GetPtypeImage(typeids);
                Dictionary<string, string> dir = new Dictionary<string, string>();
                if (printlist.Count > 0)
                {
                    foreach (IHashObject item in printlist)
                    {
                        if (dir.ContainsKey(item.GetValue<string>("ptypeid"))) continue;
                        // Image paths are resolved against the folder above the application's host
                        // source. Only the first image per product is kept.
                        dir.Add(item.GetValue<string>("ptypeid"), new Uri(System.Windows.Application.Current.Host.Source, @"../").ToString() + item.GetValue<string>("url"));
                    }
                }
                if (rows.Count > 0)
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        IHashObject data = (IHashObject)rows[i];
                        if (!data.ContainsKey("printbarcode") || string.IsNullOrEmpty(data.GetValue<string>("printbarcode"))) continue;
                        datalist.Add(data["usercode"].ToString());
                        datalist.Add(data["fullname"].ToString());
                        datalist.Add(data["name"] == null ? "" : data.GetValue<string>("name"));
                        datalist.Add(data["price"] == null ? "" : data.GetValue<string>("price"));
                        datalist.Add(data["printbarcode"] == null ? "" : data.GetValue<string>("printbarcode"));

                        // These editions print the standard column. It must stay in step with the
                        // title sets in writeData.
                        if (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V1")
                        {
                            datalist.Add(data["standard"] == null ? "" : data["standard"].ToString());
                            datalist.Add(data["area"] == null ? "" : data["area"].ToString());
                            datalist.Add(data["qty"] == null ? "0" : data["qty"].ToString());
                        }
                        else
                        {
                            datalist.Add(data["area"] == null ? "" : data["area"].ToString());
                            datalist.Add(data["qty"] == null ? "0" : data["qty"].ToString());
                        }

                        datalist.Add(data.GetValue<string>("type", ""));
                        datalist.Add(data.GetValue<string>("usefullifeday", ""));
                        // The item name value is written only when free items are on, matching the
                        // title set that includes the free item column.
                        if (Convert.ToBoolean(ServerContext["IfUserFreeCustom"]))
                        {
                            if (data.GetValue<string>("itemname", "") == null)
                            {
                                datalist.Add("");
                            }
                            else
                            {
                                datalist.Add(data.GetValue<string>("itemname", ""));//自由项名称
                            }
                        }
                        datalist.Add(data.GetValue<string>("cargofullname", ""));
                        datalist.Add(data.GetValue<string>("billdate", ""));
                        datalist.Add(data.GetValue<string>("goodsnumber", ""));
                        datalist.Add(data.GetValue<string>("pricklename", ""));

                        datalist.Add(data.GetValue<string>("producedate", ""));
                        datalist.Add(data.GetValue<string>("validdate", ""));

                        datalist.Add(dir.ContainsKey(data.GetValue<string>("typeid")) ? dir[data.GetValue<string>("typeid", "")] : "");
                        // Prices are rounded to 4 places and written only when the user holds the
                        // matching right. The same rights decide the titles in BuySaleColDeal.
                        if (Limit.LIMIT_DEFAULT_BUYPRICE1)
                        {
                            double prebuyprice1 = System.Math.Round(data.GetValue<double>("prebuyprice1"), 4);
                            datalist.Add(prebuyprice1.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_BUYPRICE2)
                        {
                            double prebuyprice2 = System.Math.Round(data.GetValue<double>("prebuyprice2"), 4);
                            datalist.Add(prebuyprice2.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_BUYPRICE3)
                        {
                            double prebuyprice3 = System.Math.Round(data.GetValue<double>("prebuyprice3"), 4);
                            datalist.Add(prebuyprice3.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_BUYPRICE4)
                        {
                            double prebuyprice4 = System.Math.Round(data.GetValue<double>("prebuyprice4"), 4);
                            datalist.Add(prebuyprice4.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_BUYPRICE5)
                        {
                            double prebuyprice5 = System.Math.Round(data.GetValue<double>("prebuyprice5"), 4);
                            datalist.Add(prebuyprice5.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
                        {
                            double topbuyprice = System.Math.Round(data.GetValue<double>("topbuyprice"), 4);
                            datalist.Add(topbuyprice.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE1)
                        {
                            double presaleprice1 = System.Math.Round(data.GetValue<double>("presaleprice1"), 4);
                            datalist.Add(presaleprice1.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE2)
                        {
                            double presaleprice2 = System.Math.Round(data.GetValue<double>("presaleprice2"), 4);
                            datalist.Add(presaleprice2.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE3)
                        {
                            double presaleprice3 = System.Math.Round(data.GetValue<double>("presaleprice3"), 4);
                            datalist.Add(presaleprice3.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE4)
                        {
                            double presaleprice4 = System.Math.Round(data.GetValue<double>("presaleprice4"), 4);
                            datalist.Add(presaleprice4.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE5)
                        {
                            double presaleprice5 = System.Math.Round(data.GetValue<double>("presaleprice5"), 4);
                            datalist.Add(presaleprice5.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE6)
                        {
                            double presaleprice6 = System.Math.Round(data.GetValue<double>("presaleprice6"), 4);
                            datalist.Add(presaleprice6.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE7)
                        {
                            double presaleprice7 = System.Math.Round(data.GetValue<double>("presaleprice7"), 4);
                            datalist.Add(presaleprice7.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE8)
                        {
                            double presaleprice8 = System.Math.Round(data.GetValue<double>("presaleprice8"), 4);
                            datalist.Add(presaleprice8.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE9)
                        {
                            double presaleprice9 = System.Math.Round(data.GetValue<double>("presaleprice9"), 4);
                            datalist.Add(presaleprice9.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_SALEPRICE10)
                        {
                            double presaleprice10 = System.Math.Round(data.GetValue<double>("presaleprice10"), 4);
                            datalist.Add(presaleprice10.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_RETAILPRICE)
                        {
                            double retailprice = System.Math.Round(data.GetValue<double>("retailprice"), 4);
                            datalist.Add(retailprice.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
                        {
                            double topsaleprice = System.Math.Round(data.GetValue<double>("topsaleprice"), 4);
                            datalist.Add(topsaleprice.ToString());
                        }
                        if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                        {
                            double lowsaleprice = System.Math.Round(data.GetValue<double>("lowsaleprice"), 4);
                            datalist.Add(lowsaleprice.ToString());
                        }

                        SerialPrintServiceProxy proxy = new SerialPrintServiceProxy();
                        // The custom values are appended in the order the server returns them,
                        // after the price values.
                        IHashObject cloumns = proxy.GetCustomInfoByPtype(data["typeid"].ToString());
                        foreach (KeyValuePair<string, object> pair in cloumns)
                        {
                            datalist.Add(pair.Value);
                        }
                    }
                }
            }
            if (datalist.Count == 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "所选择的商品‘打印的条码’都为空，请检查！");
            }
            string[] strs = new string[datalist.Count];
            

            for (int i = 0; i < datalist.Count; i++)
            {
               strs[i]= datalist[i].ToString();
            }
            writeData(print, strs);
        }

        /// <summary>
        /// Opens the company picker; the picked company goes into PageParams and then to picked.
        /// </summary>
        protected void selectStype(Action<IHashObject> picked)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            action.PageParams["SingleSel"] = 1;
            action.PageParams["input"] = "MoreSel";
            action.Form.Ok += new EventHandler<CancelEventArgs>((obj, cancel) =>
            {
                var data = action.Form.SaveData();

                this.PageParams["stypeid"] = data.GetValue<string>("stypeid");
                this.PageParams["sfullname"] = data.GetValue<string>("sfullname");
                picked(data);
            });
            action.ExecuteModal();
        }

        /// <summary>
        /// Loads the entries of the rule in barcodeid and rebuilds what depends on them.
        /// </summary>
        protected abstract void initialBarCodeList();

        /// <summary>
        /// The rule is matched by its display name. The first rule with that name wins.
        /// </summary>
        public void dropOnChange(object sender, EventArgs e)
        {
            string caption = (sender as DropDownEdit).SelectedText;
            if (string.IsNullOrEmpty(caption)) return;
            foreach (IHashObject item in (object[])ServerContext["drpDataSource"])
            {
                if (item["fullname"].ToString() == caption)
                {
                    barcodeid = Convert.ToInt16(item["id"]);
                    break;
                }
            }
            initialBarCodeList();
        }

        /// <summary>
        /// Rebuilds dic and arr from the current rule entries and returns the hint that lists the
        /// fields the rule needs. sourceid codes are 1 unit, 2 product code, 3 product barcode, 4
        /// warehouse and 5 price. Each code also indexes valuesStr at sourceid - 1.
        /// </summary>
        protected string lipsWords()
        {
            dic.Clear();
            string param = string.Empty;
            string[] valuesStr = { "计量单位", "商品编码", "商品条码", "仓库", "单价" };
            for (int j = 0; j < ilist.Count; j++)
            {
                IHashObject i = (IHashObject)ilist[j];
                arr[j] = Convert.ToInt16(i["sourceid"].ToString());
                switch (i["sourceid"].ToString())
                {
                    case "1": dic.Add(1, "prickleusercode"); break;
                    case "2": dic.Add(2, "usercode"); break;
                    case "3": dic.Add(3, "entrycode"); break;
                    case "4": dic.Add(4, "stockusercode"); break;
                    case "5": dic.Add(5, "price"); break;
                    default: break;
                }
                param = param + valuesStr[Convert.ToInt16(i["sourceid"].ToString()) - 1] + ",";
            }
            if (param.Length > 0)
            {
                return "当前条码规则必填项:" + param.Substring(0, param.Length - 1) + "。";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true when any field required by the current rule is missing or null in the row.
        /// arr holds the rule's sourceids in rule order, and dic maps each one to its field. Zero
        /// entries in arr are skipped. Once flag is true it stays true.
        /// </summary>
        public bool dataIsNullOrEmpty(IHashObject data)
        {
            bool flag = false;
            for (int i = 0; i < dic.Count; i++)
            {
                if (arr[i] != 0)
                {
                    if (!flag) flag = data.ContainsKey(dic[arr[i]].ToString()) && data[dic[arr[i]]] != null ? false : true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds the printable barcode by joining one segment per rule entry in ilist, in the
        /// order the rule lists them. Each segment is taken from the row field that dic maps its
        /// sourceid to. If any segment fails, the whole result is empty, so a row never gets a
        /// partial barcode. When a is 1, the first failing segment is reported for the current row.
        /// When a is 0, the failure is left in isError for checkBarCode to report once.
        /// </summary>
        public string printBarCode(IHashObject data, int a)
        {
            IHashObject ihashobject = null;
            string result = "";
            string value = "";
            int count = 0;
            var str = new[] { "'计量单位'", "'商品编码'", "'商品条码'", "'仓库编码'", "'单价编码'" };
            for (int j = 0; j < ilist.Count; j++)
            {
                // isError is reset for each segment, so it only reflects the segment just
                // processed.
                isError = false;
                ihashobject = (IHashObject)ilist[j];
                // Segment width comes from the rule's start and end positions, both inclusive. For
                // example, startnum 3 and endnum 8 give 6 characters.
                count = Convert.ToInt16(ihashobject["endnum"]) - Convert.ToInt16(ihashobject["startnum"]) + 1;
                // The row must hold the field for every sourceid in the rule. dic must already be
                // filled by lipsWords for the current rule.
                string makevalue = data[dic[Convert.ToInt16(ihashobject["sourceid"])]].ToString();
                if (Convert.ToInt16(ihashobject["sourceid"]) == 5)
                {
                    // Only a price with a decimal point is accepted for the price segment. A whole
                    // number such as "12" fails at once.
                    if (makevalue.Contains("."))
                    {
                        value = subPriceBarCode(makevalue, ref count);
                    }
                    else
                    {
                        isError = true;
                        return "";
                    }
                }
                else
                {
                    // Non-price values are never padded or cut. They must already be exactly the
                    // segment width, or the segment is empty and flagged as an error.
                    value = makevalue.Length == count ? makevalue.Substring(0, count) : "";
                    isError = value.Length == 0 ? true : false;

                }
                if (a == 1 && isError)
                {
                    Galbenia.Windows.Common.MessageBox.Show("当前行" + str[Convert.ToInt16(ihashobject["sourceid"]) - 1] + "值长度与'条码规则'中的设置不匹配,请检查!");

                    isError = false;
                    return "";
                }

                if (value.Length == 0)
                {
                    return "";
                }
                result += value;
            }
            isError = false;

            return result;
        }


        /// <summary>
        /// Turns a price into a fixed-width digit string for the price segment of a barcode rule.
        /// It formats the price to the configured price digits and removes thousands separators. It
        /// pads the integer part with leading zeros so that integer digits plus fraction digits
        /// fill len, with the decimal point dropped. For example, with 4 price digits, len 8 and
        /// price 12.5, the price formats to "12.5000" and the integer part pads to "0012", giving
        /// "00125000". If the fraction length differs from the price digits, or the digits without
        /// the point exceed len, it sets isError and returns an empty string.
        /// </summary>
        public string subPriceBarCode(string str_price, ref int len)
        {
            str_price = DigitConfig.FormattingData(Convert.ToDecimal(str_price), DigitType.Price).ToString("f" + DigitConfig.GetRountDigit(DigitType.Price));
            if (str_price.Contains(","))
            {
                str_price = str_price.Replace(",", "");
            }

            string[] str = str_price.Split('.');
            // The length check ignores the decimal point, hence Length - 1. For example,
            // "123.4500" counts as 7 digits, so it fits a segment of 7 or more.
            isError = str[1].Length == DigitConfig.GetRountDigit(DigitType.Price) && str_price.Length - 1 <= len ? false : true;
            // A zero price in the 4-digit form "0.0000" yields no segment, so the row gets no
            // barcode.
            if (str[0] == "0" && str[1] == "0000" || isError) return "";
            if (str[0].Length < (len - DigitConfig.GetRountDigit(DigitType.Price)))
            {
                string zero = string.Empty;
                for (int j = 0; j < (len - DigitConfig.GetRountDigit(DigitType.Price) - str[0].Length); j++)
                {
                    zero += "0";
                }
                str[0] = zero + str[0];
            }
            // When the whole segment is as long as the fraction and the integer part is "0", only
            // the fraction digits are returned.
            if (str[0].ToString() == "0" && len == DigitConfig.GetRountDigit(DigitType.Price))
            {
                return str[1];
            }
            return str[0] + str[1];
        }

        #region 款号选择器
        //款号的选择
        public void doOpenCardnoSeletor(object sender, EventArgs e)
        {
            SelectorEdit editControl = sender as SelectorEdit;
            IHashObject tempdata = new HashObject();
            string valuetext = "";
            // Filter text is used only when Enter was pressed after the text changed. Otherwise
            // the picker opens unfiltered.
            if (!editControl.IsEnterPressed || !editControl.IsTextChanged)
                valuetext = "";
            else
                valuetext = editControl.Text;
            tempdata["filterstr"] = valuetext;
            tempdata["stypeid"] = PageParams["stypeid"];
            tempdata["strflag"] = "KS";
            tempdata["typeid"] = "ktype";
            tempdata["durl"] = "";
            tempdata["dbilltypeflag"] = "";
            tempdata["btypelx"] = "3";
            tempdata["tag"] = "del";

            editControl.SelectorPageParams = tempdata;
            editControl.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";
        }

        #endregion

        #region 条码打印
        /// <summary>
        /// Chooses the fixed title set by product edition and by whether free items are on. These
        /// same two conditions decide in pritBar whether the standard and item name values are
        /// written.
        /// </summary>
        protected void writeData(BarcodePrint print, string[] data)
        {
            string[] colTitles;
            string[] colWidths;

            Dictionary<string, List<string>> cols = new Dictionary<string, List<string>>();

            IHashObject priceTitleList = GetPriceTitleList();

            if (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V1")
            {

                if (Convert.ToBoolean(ServerContext["IfUserFreeCustom"]))
                {
                    colTitles = new string[]{
                        "编号"//0
                        ,"品名"//1
                        ,"简称"//2
                        ,"单价"//3
                        ,"条码"//4
                        ,"规格"//5
                        ,"产地"//6
                        ,"nPrintFixedBarCount"//7
                        ,"型号"//8
                        ,"有效期"//9
                        ,"自由项"//10
                        ,"货位"//11
                        ,"录单日期"//12
                        ,"批号"//13
                        ,"计量单位"//14
                        ,"生产日期"//15
                        ,"效期至"//16
                        ,"图片"};//17

                    colWidths = new string[]{
                        "255"
                        ,"255"
                        ,"255"//简称
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"};
                    cols = BuySaleColDeal(colTitles, colWidths, priceTitleList);
                }
                else
                {
                    colTitles = new string[]{
                        "编号"//0
                        ,"品名"//1
                        ,"简称"//2
                        ,"单价"//3
                        ,"条码"//4
                        ,"规格"//5
                        ,"产地"//6
                        ,"nPrintFixedBarCount"//7
                        ,"型号"//8
                        ,"有效期"//9
                        ,"货位"//10
                        ,"录单日期"//11
                        ,"批号"//12
                        ,"计量单位"//13
                        ,"生产日期"//14
                        ,"效期至"//15
                        ,"图片"};//16

                    colWidths = new string[]{
                        "255"
                        ,"255"
                        ,"255"//简称
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"};
                    cols = BuySaleColDeal(colTitles, colWidths, priceTitleList);
                }

            }
            else
            {

                if (Convert.ToBoolean(ServerContext["IfUserFreeCustom"]))
                {
                    colTitles = new string[]{
                        "编号"//0
                        ,"品名"//1
                        ,"英文"//2
                        ,"单价"//3
                        ,"条码"//4
                        ,"产地"//5
                        ,"nPrintFixedBarCount"//6
                        ,"型号"//7
                        ,"有效期"//8
                        ,"自由项"//9
                        ,"计量单位"//10
                        ,"生产日期"//11
                        ,"效期至"//12
                        ,"图片"};//13 
                    colWidths = new string[]{
                        "255"
                        ,"255"
                        ,"255"//英文
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"};

                    cols = BuySaleColDeal(colTitles, colWidths, priceTitleList);
                }
                else
                {
                    colTitles = new string[]{
                        "编号"//0
                        ,"品名"//1
                        ,"英文"//2
                        ,"单价"//3
                        ,"条码"//4
                        ,"产地"//5
                        ,"nPrintFixedBarCount"//6
                        ,"型号"//7
                        ,"有效期"//8
                        ,"计量单位"//9
                        ,"生产日期"//10
                        ,"效期至"//11
                        ,"图片"};//12 

                    colWidths = new string[]{
                        "255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"
                        ,"255"};
                    cols = BuySaleColDeal(colTitles, colWidths, priceTitleList);
                }
            }
            // Titles are the fixed columns, then the permitted price columns, then 20 custom
            // columns. This order must match the order pritBar appends each row's values in,
            // because the printer pairs them by position.
            string[] printCols = cols["colTitles"].ToArray();
            string[] printWidths = cols["colWidths"].ToArray();
            print.WriteData(printCols, printWidths, data);
        }

        /// <summary>
        /// Appends a title and width for each price the user may see, in the same flag order
        /// pritBar uses for the values. It then always appends exactly 20 product custom columns.
        /// </summary>
        public Dictionary<string, List<string>> BuySaleColDeal(string[] colTitles, string[] colWidths, IHashObject priceTitleList)
        {
            List<string> colTitlesList = new List<string>(colTitles);
            List<string> colWidthsList = new List<string>(colWidths);
            if (Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("prebuyprice1"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("prebuyprice2"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("prebuyprice3"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("prebuyprice4"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("prebuyprice5"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("topbuyprice"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice1"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice2"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice3"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice4"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice5"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice6"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice7"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice8"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice9"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("presaleprice10"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("retailprice"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("topsaleprice"));
                colWidthsList.Add("255");
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                colTitlesList.Add(priceTitleList.GetValue<string>("lowsaleprice"));
                colWidthsList.Add("255");
            }

            IList outCustom = GetCustonColumnByPtype();

            IHashObject colsObj = new HashObject();
            // Custom column i takes its caption from the i-th configured column only when that
            // column's customerorder equals i. Otherwise a generic title is used. Past the end of
            // outCustom, colsObj keeps the last configured entry, which then usually does not
            // match.
            for (int i = 1; i <= 20; i++)
            {
                if (i <= outCustom.Count) colsObj = (IHashObject)outCustom[i - 1];
                if (colsObj.GetValue<int>("customerorder", 0) == i)
                {
                    colTitlesList.Add("(商品)" + colsObj.GetValue<string>("customercaption", "（商品）自定义" + i));
                }
                else
                {
                    colTitlesList.Add("（商品）自定义" + i);
                }
                colWidthsList.Add("255");
            }

            Dictionary<string, List<string>> cols = new Dictionary<string, List<string>>();
            cols["colTitles"] = colTitlesList;
            cols["colWidths"] = colWidthsList;

            return cols;
        }
        #endregion
    }
}
