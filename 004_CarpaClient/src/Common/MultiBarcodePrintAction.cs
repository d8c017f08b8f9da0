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
    /// <summary>
    /// Multi-product barcode label screen. It keeps the grid rows, the selected barcode rule and
    /// the generated printbarcode values in step, then sends the rows to the barcode printer.
    /// </summary>
    public class MultiBarcodePrintAction : ReportBasePager<MultiBarcodePrintForm, MultiBarcodePrintServiceProxy>
    {
        private Galbenia.Windows.Controls.XWSelectorEdit subsite;

        //是否使用条码规则打印
        private bool isUse;

        //条码规则id
        private int barcodeid;

        //打印不使用条码规则
        private bool isUnits;


        //标志是否有值为空
        private bool isError = false;

        /// <summary>
        /// Rule entries of the selected barcode rule, filled asynchronously by initialBarCodeList.
        /// Until that callback runs, it is null.
        /// </summary>
        private IList ilist = null;

        /// <summary>
        /// Holds the sourceid of each rule entry by position, with room for five entries.
        /// </summary>
        private int[] arr = new int[5];

        /// <summary>
        /// Maps each sourceid used by the current rule to the grid field its segment is read from.
        /// </summary>
        Dictionary<int, string> dic = new Dictionary<int, string>();

        public MultiBarcodePrintAction(MultiBarcodePrintForm form)
            : base(form)
        {

        }


        public MultiBarcodePrintAction()
        {

        }

        protected override MultiBarcodePrintForm CreateForm()
        {
            return GamlReader.LoadForm<MultiBarcodePrintForm>("Common/MultiBarcodePrint.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnprint.IsVisible = Limit.LIMIT_BARCODEM_PRINT_PRINT;
            Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.query.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            Form.makeupBarCodeSkip.IsVisible = UserConfig.IfUseGoodsNumber;
            this.Form.stypename.Text = PageParams.GetValue<string>("sfullname");
            this.Form.stype.Value = PageParams.GetValue<string>("stypeid");
            // The company panel shows only when a company name is passed in.
            this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname"));
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")))
            {
                subsite = Form.CreateControl<XWSelectorEdit>();
                subsite.Name = "Subsite";
                subsite.Value = PageParams.GetValue<string>("stypeid");
                subsite.TypeName = "stype";
                subsite.IsVisible = false;
            }

            isUse = SysData.IfUseEntryCodeEXT; //根据系统参数设置决定
            isUnits = UserConfig.DoubleUnit;
            //公司品牌
            Form.stypename.IsVisible = AppUtilsClient.produceName == "V3" ? false : true;

            // With neither rules nor double units, the barcode, unit and warehouse are typed by
            // hand.
            if (!isUse && !isUnits)
            {
                Form.grid.Columns["printbarcode"].IsReadOnly = false;
                ((SelectorColumn)Form.grid.Columns["prickle"]).AllowHandInput = true;
                ((SelectorColumn)((XWSelectorColumn)Form.grid.Columns["ktypeid"])).AllowHandInput = true;
            }

            if (AppUtilsClient.produceName == "V1")
            {
                Form.stypename.IsVisible = false;
            }

            isUseBarCode();

        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BARCODEM_PRINT;
        }

        /// <summary>
        /// Only shows messages and does not stop the caller.
        /// </summary>
        public void checkConditions()
        {
            //判断是否有商品信息   获取商品信息并装配
            IList griddata = this.Form.grid.SaveData();
            if (griddata.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择商品！");
            }
            else if (string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }
        }

        /// <summary>
        /// Adds the picked products to the grid, skipping products already present by typeid. With
        /// rules, only products flagged to use entry codes are added. New rows start at quantity 1
        /// with the base unit, and barcodes are generated afterwards.
        /// </summary>
        public void doSelectProduct(object sender, EventArgs e)
        {
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            PageAction action = ObjectFactory.Create<PageAction>(typeof(ProductSelectorAction));

            action.PageParams["stypeid"] = this.Form.stype.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject targetdata = action.Form.SaveData();
                IList griddata = this.Form.grid.SaveData();
                IList selectitems = targetdata["list"] as IList;

                bool isrecord = false;
                for (int i = 0, l = selectitems.Count; i < l; i++)
                {
                    isrecord = false;
                    IHashObject item = selectitems[i] as HashObject;
                    foreach (IHashObject innerdata in griddata)
                    {
                        if (item["typeid"].ToString() == innerdata["typeid"].ToString())
                        {
                            isrecord = true;
                            break;
                        }
                    }

                    if (isUse)
                    {
                        if (!isrecord && (bool)item["ifuseentrycode"])
                        {
                            // The grid is capped at 200 rows. Rows added so far are shown before
                            // the limit is reported.
                            if (griddata.Count == 200)
                            {
                                this.Form.grid.DataSource = griddata;
                                UIUtils.CheckError(true, String.Format("已超过最大行数 {0}", 200));
                            }
                            else
                            {
                                item["price"] = string.IsNullOrEmpty(item.GetValue<string>("nprice")) ? "0.0000" : item.GetValue<string>("nprice");
                                item["qty"] = 1;
                                // With rules, the barcode starts empty and is filled by
                                // checkBarCode(0) after binding.
                                item["printbarcode"] = isUse ? "" : item["entrycode"];
                                item["prickleusercode"] = item["baseunitusercode"];
                                item["prickle"] = item["baseunitid"];
                                item["pricklename"] = item["baseunitfullname"];
                                griddata.Add(item);
                            }
                        }
                    }
                    else
                    {
                        if (!isrecord)
                        {
                            if (griddata.Count == 200)
                            {
                                this.Form.grid.DataSource = griddata;
                                UIUtils.CheckError(true, String.Format("已超过最大行数 {0}", 200));
                            }
                            else
                            {
                                item["price"] = string.IsNullOrEmpty(item.GetValue<string>("nprice")) ? "0.0000" : item.GetValue<string>("nprice");
                                item["qty"] = 1;
                                item["printbarcode"] = isUse ? "" : item["entrycode"];
                                item["prickleusercode"] = item["baseunitusercode"];
                                item["prickle"] = item["baseunitid"];
                                item["pricklename"] = item["baseunitfullname"];
                                griddata.Add(item);
                            }
                        }
                    }
                }

                this.Form.grid.DataSource = griddata;
                if (isUse) checkBarCode(0);
            };
        }

        /// <summary>
        /// Applies default unit, warehouse and price to every row. The settings page shows price,
        /// stock and unit inputs only when the current rule has segments 5, 4 and 1.
        /// </summary>
        public void doInputSettings(object sender, EventArgs e)
        {
            var griddata = this.Form.grid.SaveData();
            if (griddata.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择商品！");
                return;
            }
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(InputSettingAction));
            int[] array = new int[5];
            if (isUse)
            {
                // Collects the sourceids of the current rule, with at most five entries, so the
                // settings page can tell which inputs the rule needs.
                for (int i = 0; i < ilist.Count; i++)
                {
                    IHashObject data = (IHashObject)ilist[i];
                    array[i] = Convert.ToInt16(data["sourceid"].ToString());
                }
            }
            action.PageParams["IsShowPrice"] = ((IList)array).Contains(5) ? 1 : 0;
            action.PageParams["IsShowStock"] = ((IList)array).Contains(4) ? 1 : 0;
            action.PageParams["IsShowPrickle"] = ((IList)array).Contains(1) ? 1 : 0;
            action.PageParams["SorM"] = "m";
            action.PageParams["isUnits"] = isUnits ? 1 : 0;
            action.PageParams["stypeid"] = this.Form.stype.Value;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
                                                            {
                                                                //打印默认设定
                                                                var data = action.Form.SaveData();
                                                                for (int i = 0, l = griddata.Count; i < l; i++)
                                                                {
                                                                    IHashObject item = (HashObject)griddata[i];
                                                                    if (data.ContainsKey("unitsid") && data["unitsid"] != null)
                                                                    {
                                                                        // unitsid indexes this array, so it must be 0 to 3.
                                                                        string[] unitsArr = { "baseunit", "buyunit", "saleunit", "stockunit" };
                                                                        var field = unitsArr[int.Parse(data.GetValue<string>("unitsid"))];
                                                                        if (item[field + "id"] != null)
                                                                        {
                                                                            item["prickle"] = item[field + "id"];
                                                                            item["pricklename"] = item[field + "fullname"];
                                                                            IHashObject priceModer = Service.searchPrickle(item.GetValue<string>("typeid"), item.GetValue<string>(field + "id"));
                                                                            try
                                                                            {
                                                                                item["price"] = convertPrice(priceModer, item);
                                                                            }
                                                                            catch (Exception)
                                                                            {

                                                                                // On a price failure, the grid is cleared after the
                                                                                // message so no stale prices are printed.
                                                                                MessageBox.Show("出现了并发或者其他问题,请重新选择商品再操作", () => { this.Form.grid.DataSource = null; });
                                                                            }
                                                                            if (isUse)
                                                                            {
                                                                                item["prickleusercode"] = item[field + "usercode"];
                                                                            }
                                                                            else if (!isUse && isUnits)
                                                                            {
                                                                                // In double-unit mode without rules, the chosen
                                                                                // unit's barcode becomes the printed barcode. With
                                                                                // no price record, it becomes empty.
                                                                                item["prickleusercode"] = priceModer == null ? "" : priceModer["entrycode"];
                                                                                item["printbarcode"] = item["prickleusercode"];
                                                                            }
                                                                            else
                                                                            {
                                                                                item["prickleusercode"] = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    if (!string.IsNullOrEmpty(data.GetValue<string>("ktypeid")))
                                                                    {
                                                                        item["ktypeid"] = data["ktypeid"];
                                                                        item["kfullname"] = data["kfullname"];
                                                                        item["stockusercode"] = Service.getStorageInfo(data.GetValue<string>("ktypeid"))["usercode"];
                                                                    }
                                                                }

                                                                this.Form.grid.DataSource = griddata;
                                                                this.Form.associate.Value = "1";
                                                                this.Form.preprice.Value = data["price"];
                                                                if (isUse) checkBarCode(0);
                                                            });
        }

        /// <summary>
        /// Applies the saved input setting to every row. "0" clears all prices, "11" to "13" pick
        /// retail, top and low sale price, and other values pick presaleprice plus the code.
        /// </summary>
        void HandlePriceSetting()
        {
            IList griddata = this.Form.grid.SaveData();

            Service.GetInputSetting(result =>
            {
                var prickle = result["price"].ToString();
                if (prickle != "0")
                {
                    string price = "preprice" + prickle;
                    if (prickle == "11") price = "retailprice";
                    else if (prickle == "12") price = "topsaleprice";
                    else if (prickle == "13") price = "lowsaleprice";
                    else price = "presaleprice" + prickle;
                    foreach (IHashObject item in griddata)
                    {
                        item["price"] = item[price];
                    }
                }
                else
                {
                    foreach (IHashObject item in griddata)
                    {
                        item["price"] = "";
                    }
                }
                this.Form.grid.DataSource = griddata;
                if (isUse) checkBarCode(0);
            });
        }

        /// <summary>
        /// Loads the label data into the printer before opening its settings, so the layout sees
        /// the current columns.
        /// </summary>
        public void doPrintSet(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "没有选择信息，无法打印");
            }
            BarcodePrint print = this.Form.barcodePrint;
            pritBar(print);
            print.Config();
        }

        private void pritBar(BarcodePrint print)
        {
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            // Flattens every row that has a barcode into one string list. The list holds the fixed
            // fields, the permitted prices and then that product's custom values. Rows without a
            // barcode add nothing.
            ArrayList datalist = new ArrayList();
            if (this.Form.grid.RecordCount > 0)
            {
                string typeids = string.Empty;
                IList printlist = new HashObjectList();
                for (int i = 0; i < this.Form.grid.RecordCount; i++)
                {
                    IHashObject data = this.Form.grid.GetRowData(i);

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
                if (this.Form.grid.RecordCount > 0)
                {
                    for (int i = 0; i < this.Form.grid.RecordCount; i++)
                    {
                        IHashObject data = this.Form.grid.GetRowData(i);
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

        public void doPrint(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "没有选择信息，无法打印");
            }
            BarcodePrint print = this.Form.barcodePrint;
            pritBar(print);
            print.Print();
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;
            this.Form.grid.DeleteSelectedRow();
        }

        public void doRefresh(object sender, EventArgs e)
        {
            this.Form.grid.DataSource = null;
        }

        #region 条码打印
        /// <summary>
        /// Chooses the fixed title set by product edition and by whether free items are on. These
        /// same two conditions decide in pritBar whether the standard and item name values are
        /// written.
        /// </summary>
        private void writeData(BarcodePrint print, string[] data)
        {
            string[] colTitles;
            string[] colWidths;

            Dictionary<string, List<string>> cols = new Dictionary<string, List<string>>();

            IHashObject priceTitleList = Service.getPriceTitleList();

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

            IList outCustom = Service.GetCustonColumnByPtype();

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

        /// <summary>
        /// Rejects a print count of zero or empty. The old value is restored after the message, and
        /// AbortException ends the edit.
        /// </summary>
        public void DoQtyChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (e.Value == null || e.Value.ToString() == "0")
            {
                MessageBox.Show("打印份数必须是大于零的整数！", () =>
                {
                    data["qty"] = e.OldValue;
                    this.Form.grid.ModifyRowData(e.RowIndex, data);
                });
                throw new AbortException();
            }
        }

        public void doStypeSelect(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            action.PageParams["SingleSel"] = 1;
            action.PageParams["input"] = "MoreSel";
            action.Form.Ok += new EventHandler<CancelEventArgs>((obj, cancel) =>
            {
                var data = action.Form.SaveData();

                this.Form.stype.Value = data.GetValue<string>("stypeid");
                this.Form.stypename.Text = data.GetValue<string>("sfullname");
                this.PageParams["stypeid"] = data.GetValue<string>("stypeid");
                this.PageParams["sfullname"] = data.GetValue<string>("sfullname");
                this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(data.GetValue<string>("sfullname"));
                this.Form.grid.DataSource = null;
            });
            action.ExecuteModal();
        }

        public void isUseBarCode()
        {
            if (isUse)
            {
                Form.barcode.IsVisible = true;
                initial_dropDown();
            }
            else
            {
                Form.GetControl<DropDownEdit>("barcode").IsVisible = false;
            }
        }

        /// <summary>
        /// Selects the rule marked isdefault, where i is its position in the dropdown. If none is
        /// marked, barcodeid is left unchanged. With rules on and no rules defined, every button in
        /// the button panel is disabled.
        /// </summary>
        public void initial_dropDown()
        {
            int i = 0;
            IHashObject data = null;

            // This local list is separate from the ilist field, which holds the rule entries.
            IList ilist = (IList)ServerContext["drpDataSource"];
            if (ilist.Count == 0 && isUse)
            {
                MessageBox.Show("当前'条码规则'可选项为空，请先设置条码规则！", () =>
                {
                    foreach (var item in Form.btnVpanel.Items)
                    {
                        if (item is Galbenia.Windows.Controls.HPanel)
                        {
                            var panelc = item as Galbenia.Windows.Controls.HPanel;
                            foreach (var item2 in panelc.Items)
                            {
                                if (item2 is Button)
                                {
                                    var btn = item2 as Button;
                                    btn.IsEnabled = false;
                                }
                            }
                        }
                    }
                    this.Form.barcode.Focus();
                });
                return;
            }

            for (int j = 0; j < ilist.Count; j++)
            {
                data = (IHashObject)ilist[j];
                if (Convert.ToInt16(data["isdefault"]) == 1)
                {
                    this.Form.GetControl<DropDownEdit>("barcode").SelectedIndex = i;
                    barcodeid = Convert.ToInt16(data["id"]);
                    break;
                }
                else
                {
                    i++;
                }
            }

            initialBarCodeList();
        }

        /// <summary>
        /// barcodeid 0 means no rule is chosen. The entries arrive asynchronously, then the hint
        /// and all barcodes are rebuilt.
        /// </summary>
        private void initialBarCodeList()
        {
            if (isUse && barcodeid != 0)
            {
                Service.searchBarRules(barcodeid, alist =>
                                                {
                                                    ilist = alist;
                                                    this.Form.lipslable.Text = lipsWords();
                                                    checkBarCode(0);
                                                });//根据条码规则id获取相关信息
            }
        }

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
        private string lipsWords()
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
                this.Form.lipslable.IsVisible = true;
                return "当前条码规则必填项:" + param.Substring(0, param.Length - 1) + "。";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Opens the unit picker for the selected row. It requires at least one batch price setting
        /// to exist.
        /// </summary>
        public void onButtonClick(object sender, SelectorButtonClickEventArgs e)
        {
            if (string.IsNullOrEmpty(this.Form.barcode.Text) && isUse)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            int index = this.Form.grid.SelectedRowIndex;
            int count = Service.searchOpearConfig();
            if (count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("系统中'批量设置条码--单价设置'为空,无法选择'计量单位',请设置！");
                return;
            }

            SelectUnitAction action = ObjectFactory.Create<SelectUnitAction>(typeof(SelectUnitAction));
            IHashObject data = this.Form.grid.SelectedRowData;
            action.PageParams["ptypeid"] = data["typeid"];
            action.PageParams["isUse"] = isUse;
            action.ExecuteModal();
            action.Form.Ok += (sender3, cancele) =>
            {

                IHashObject target = this.Form.grid.SelectedRowData;
                IHashObject returnData = action.ReturnData;

                // In double-unit mode without rules, only units that have their own barcode can be
                // chosen, because that barcode becomes the printed one.
                if (!isUse && string.IsNullOrEmpty(returnData.GetValue<string>("entrycode")) && isUnits)
                {
                    Galbenia.Windows.Common.MessageBox.Show("当前'计量单位'没有条码,不能选择,请设置！");
                    return;
                }
                target["pricklename"] = returnData["fullname"];
                target["prickle"] = returnData["unitsid"];
                // With rules, the unit code feeds the unit segment. Otherwise the unit's barcode
                // is used.
                target["prickleusercode"] = isUse ? returnData["usercode"] : returnData["entrycode"];
                target["price"] = convertPrice(returnData, target);
                if (isUse)
                {
                    checkBarCode(1);
                }
                else if (!isUse && isUnits)
                {
                    target["printbarcode"] = returnData["entrycode"];
                }
                this.Form.grid.ModifyRowData(index, target, true);
            };
        }

        /// <summary>
        /// Picks the label price for the chosen unit from the price setting in preprice. 0 gives
        /// zero, 1 to 10 give presaleprice1 to presaleprice10, 11 gives retailprice, 12 gives
        /// topsaleprice and 13 gives lowsaleprice. When CalcMunitPrePriceByBaseWhenNone is on and
        /// the unit price has integer part 0 or cannot be read, the row's own price of that kind is
        /// multiplied by the unit rate. For example, a row retailprice of 10 with rate 12 gives
        /// 120. The result is always formatted to the configured price digits.
        /// </summary>
        public string convertPrice(IHashObject data, IHashObject girddata)
        {
            var priceCol = "presaleprice" + data["preprice"];
            var price = string.Empty;
            if (Convert.ToInt16(data["preprice"]) == 0)
            {
               
                price = "0.0000";
            }


            if (Convert.ToInt16(data["preprice"]) > 0 && Convert.ToInt16(data["preprice"]) < 11)
            {
                if (!UserConfig.CalcMunitPrePriceByBaseWhenNone)
                {
                    try
                    {
                        var str = "{0:N" + DigitConfig.GetRountDigit(DigitType.Price) + "}";
                        price = data.GetValue<string>("presaleprice" + data["preprice"],"");
                    }
                    catch
                    {
                        price = "0.0000";
                    }
                }
                else
                {
                    try
                    {
                        var str = "{0:N" + DigitConfig.GetRountDigit(DigitType.Price) + "}";
                        price = data.GetValue<string>("presaleprice" + data["preprice"],"");
                        // Only the integer part is tested. A unit price such as 0.5 also falls
                        // back to the row price times rate.
                        if (Convert.ToInt16(price.Split('.')[0]) == 0)
                            price = Convert.ToString(girddata.GetValue<double>(priceCol) * data.GetValue<double>("rate"));
                    }
                    catch
                    {
                        price = Convert.ToString(girddata.GetValue<double>(priceCol) * data.GetValue<double>("rate"));
                    }
                }
            }
            if (Convert.ToInt16(data["preprice"]) == 11)
            {
                if (!UserConfig.CalcMunitPrePriceByBaseWhenNone)
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["retailprice"].ToString()), DigitType.Price);
                    }
                    catch
                    {
                        price = "0.0000";
                    }
                }
                else
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["retailprice"].ToString()), DigitType.Price);
                        if (Convert.ToInt32(price.Split('.')[0]) == 0)
                        {
                            price = Convert.ToString(girddata.GetValue<double>("retailprice") * data.GetValue<double>("rate"));
                        }
                    }
                    catch
                    {
                        price = Convert.ToString(girddata.GetValue<double>("retailprice") * data.GetValue<double>("rate"));
                    }
                }
            }
            if (Convert.ToInt16(data["preprice"]) == 12)
            {
                if (!UserConfig.CalcMunitPrePriceByBaseWhenNone)
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["topsaleprice"].ToString()), DigitType.Price);
                    }
                    catch
                    {
                        price = "0.0000";
                    }
                }
                else
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["topsaleprice"].ToString()), DigitType.Price);
                        if (Convert.ToInt32(price.Split('.')[0]) == 0) price = Convert.ToString(girddata.GetValue<double>("topsaleprice") * data.GetValue<double>("rate"));
                    }
                    catch
                    {
                        price = Convert.ToString(girddata.GetValue<double>("topsaleprice") * data.GetValue<double>("rate"));
                    }
                }
            }
            if (Convert.ToInt16(data["preprice"]) == 13)
            {
                if (!UserConfig.CalcMunitPrePriceByBaseWhenNone)
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["lowsaleprice"].ToString()), DigitType.Price);
                    }
                    catch
                    {
                        price = "0.0000";
                    }
                }
                else
                {
                    try
                    {
                        price = DigitConfig.FormaDigit(Convert.ToDecimal(data["lowsaleprice"].ToString()), DigitType.Price);
                        if (Convert.ToInt16(price.Split('.')[0]) == 0) price = Convert.ToString(girddata.GetValue<double>("lowsaleprice") * data.GetValue<double>("rate"));

                    }
                    catch
                    {
                        price = Convert.ToString(girddata.GetValue<double>("lowsaleprice") * data.GetValue<double>("rate"));
                    }
                }
            }
            // Settings outside 0 to 13 leave price empty, and they end up as zero.
            if (string.IsNullOrEmpty(price)) price = "0.0000";
            return Convert.ToString(DigitConfig.FormattingData(Convert.ToDecimal(price), DigitType.Price));
        }

        /// <summary>
        /// In hand-input mode, with neither rules nor double units, the unit column holds typed
        /// text, so the text is copied as the name. Otherwise, clearing the unit also clears the
        /// unit fields. If the barcode rule uses the unit segment, the barcode is cleared as well.
        /// </summary>
        public void onPrickleChange(object sender, ColumnChangeEventArgs e)
        {
            int index = this.Form.grid.SelectedRowIndex;
            IHashObject target = this.Form.grid.SelectedRowData;

            if (!isUnits && !isUse)//打印时不动单位
            {
                target["pricklename"] = target.GetValue<string>("prickle");
                this.Form.grid.ModifyRowData(index, target);
            }
            else if (string.IsNullOrEmpty(target["prickle"].ToString()) && !string.IsNullOrEmpty(target.GetValue<string>("printbarcode")))
            {
                if (isUse)
                {
                    target["printbarcode"] = dic.ContainsKey(1) ? "" : target.GetValue<string>("printbarcode");
                }
                else
                {
                    // Without rules, the product barcode is restored as the printed barcode once
                    // the unit is cleared.
                    target["printbarcode"] = target["entrycode"];
                }

                target["prickle"] = "";
                target["prickleusercode"] = "";
                target["pricklename"] = "";
                this.Form.grid.ModifyRowData(index, target);
            }
        }
        public void onStockChange(object sender, ColumnChangeEventArgs e)
        {
            int rowid = this.Form.grid.SelectedRowIndex;
            if (string.IsNullOrEmpty(this.Form.barcode.Text) && isUse)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }
            IHashObject data = this.Form.grid.SelectedRowData;
            // A cleared warehouse also clears the barcode when the rule uses the warehouse
            // segment.
            if (string.IsNullOrEmpty(data["ktypeid"].ToString()))
            {
                data["stockusercode"] = "";
                data["printbarcode"] = isUse && dic.ContainsKey(4) ? "" : data.GetValue<string>("printbarcode");
                this.Form.grid.ModifyRowData(rowid, data);
                return;
            }
            Service.getStorageInfo(data["ktypeid"].ToString(), result =>
            {
                // In hand-input mode, an unknown warehouse keeps the typed text as its name.
                if (!isUnits && !isUse && result == null)
                {
                    data["kfullname"] = data.GetValue<string>("ktypeid");
                    this.Form.grid.ModifyRowData(rowid, data);
                }
                else
                {
                    data["stockusercode"] = result.GetValue<string>("usercode");
                    if (isUse)
                    {
                        checkBarCode(1);
                    }
                    this.Form.grid.ModifyRowData(rowid, data);
                }

            });
        }
        public void onPriceChange(object sender, ColumnChangeEventArgs e)
        {
            int rowid = this.Form.grid.SelectedRowIndex;
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }
            IHashObject data = this.Form.grid.SelectedRowData;
            // A cleared price also clears the barcode when the rule uses the price segment.
            if (data["price"] == null)
            {
                data["printbarcode"] = isUse && dic.ContainsKey(5) ? "" : data.GetValue<string>("printbarcode");
                this.Form.grid.ModifyRowData(rowid, data);
            }
            else
            {
                data["price"] = data["price"];
                if (isUse)
                {
                    checkBarCode(1);
                }
                this.Form.grid.ModifyRowData(rowid, data);
            }
        }

        /// <summary>
        /// Regenerates printbarcode from the current barcode rule. When a is 1, only the selected
        /// row is handled and the caller writes it back to the grid. Any other value handles every
        /// row and rebinds the grid. Rows missing a required field get an empty barcode rather than
        /// an error.
        /// </summary>
        public void checkBarCode(int a)
        {
            IHashObject griddata = null;
            IList griddataList = null;
            if (a == 1)
            {
                griddata = this.Form.grid.SelectedRowData;

                griddata["printbarcode"] = dataIsNullOrEmpty(griddata) ? "" : printBarCode(griddata, 1);
            }
            else
            {
                griddataList = this.Form.grid.SaveData();
                if (griddataList.Count < 1)
                {
                    return;
                }
                else
                {
                    for (int i = 0; i < griddataList.Count; i++)
                    {
                        griddata = (IHashObject)griddataList[i];
                        if (dataIsNullOrEmpty(griddata))
                        {
                            griddata["printbarcode"] = "";
                        }
                        else griddata["printbarcode"] = printBarCode(griddata, 0);
                    }
                    this.Form.grid.DataSource = griddataList;
                }
            }
            // Reports length mismatches from batch generation, then clears the flag so the next
            // run starts clean.
            if (isError)
            {
                Galbenia.Windows.Common.MessageBox.Show("批量设置条码完毕,部分商品规则项与'条码规则'项设置的长度不匹配，未生成'打印的条码',请检查!");
                isError = false;
            }
            isError = false;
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
        public void doOpenCardnoSeletor(object sender, SelectorButtonClickEventArgs e)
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

        #region 单元格编辑控制
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            var rowdata = (e as DataGridCellBeginEditEventArgs).RowData as IHashObject;

            if (rowdata == null)
            {
                rowdata = new HashObject();
            }

            if (rowdata == null) return;
            IHashObject data = (IHashObject)((DataGridCellBeginEditEventArgs)e).RowData;
            if (data == null) return;
            string typeid = data.GetValue<string>("typeid");
            // The order number cell can be edited only for products that use order numbers.
            if (!string.IsNullOrEmpty(typeid) && (e as DataGridCellBeginEditEventArgs).Column.DataField == "goodsnumber")
            {
                if (!Service.CheckPtypeIsUseGoodsnumber(typeid))
                {
                    e.Cancel = true;
                }
            }
            // The item cell can be edited only when the row carries custom item data.
            if (!AppUtils.CheckExists((e as DataGridCellBeginEditEventArgs).Column.DataField, "itemid")) return;
            if (data == null) return;
            if (data.GetValue<string>("customitemid") == null
                && data.GetValue<string>("customitemfrom") == null
                && data.GetValue<string>("customitemname") == null)
            {
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Same as doSelectProduct, but the products come from a category picker.
        /// </summary>
        public void doSelectProductByType(object sender, EventArgs e)
        {
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            PageAction action = ObjectFactory.Create<PageAction>(typeof(GoodsBigTypeSelectAction));

            action.PageParams["stypeid"] = this.PageParams.GetValue<string>("stypeid");
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                var list = (action as GoodsBigTypeSelectAction).ReturnRowDataList;

                IList griddata = this.Form.grid.SaveData();

                bool isrecord = false;
                for (int i = 0, l = list.Count; i < l; i++)
                {
                    isrecord = false;
                    IHashObject item = list[i] as HashObject;
                    foreach (IHashObject innerdata in griddata)
                    {
                        if (item["typeid"].ToString() == innerdata["typeid"].ToString())
                        {
                            isrecord = true;
                            break;
                        }
                    }
                    if (isUse)
                    {
                        // The same flag is compared as the text "1" here, while the product
                        // selector's flag is cast to bool.
                        if (!isrecord && item["ifuseentrycode"].ToString() == "1")
                        {
                            if (griddata.Count == 200)
                            {
                                this.Form.grid.DataSource = griddata;
                                UIUtils.CheckError(true, String.Format("已超过最大行数 {0}", 200));
                            }
                            else
                            {
                                item["price"] = string.IsNullOrEmpty(item.GetValue<string>("nprice")) ? "0.0000" : item.GetValue<string>("nprice");
                                item["qty"] = 1;
                                item["printbarcode"] = isUse ? "" : item["entrycode"];
                                item["prickleusercode"] = item["baseunitusercode"];
                                item["prickle"] = item["baseunitid"];
                                item["pricklename"] = item["baseunitfullname"];
                                griddata.Add(item);
                            }
                        }
                    }
                    else
                    {
                        if (!isrecord)
                        {
                            if (griddata.Count == 200)
                            {
                                this.Form.grid.DataSource = griddata;
                                UIUtils.CheckError(true, String.Format("已超过最大行数 {0}", 200));
                            }
                            else
                            {
                                item["price"] = string.IsNullOrEmpty(item.GetValue<string>("nprice")) ? "0.0000" : item.GetValue<string>("nprice");
                                item["qty"] = 1;
                                item["printbarcode"] = isUse ? "" : item["entrycode"];
                                item["prickleusercode"] = item["baseunitusercode"];
                                item["prickle"] = item["baseunitid"];
                                item["pricklename"] = item["baseunitfullname"];
                                griddata.Add(item);
                            }
                        }
                    }
                }

                this.Form.grid.DataSource = griddata;
                if (isUse) checkBarCode(0);
            };
        }

        /// <summary>
        /// Keeps only rows whose barcode is non-blank after trimming.
        /// </summary>
        public void doDeleteBlank(object sender, EventArgs e)//删除没有打印条码的商品
        {
            if (this.Form.grid.RecordCount <= 0) return;
            IHashObjectList griddataList = new HashObjectList();

            IList griddata = this.Form.grid.SaveData();

            foreach (IHashObject data in griddata)
            {
                if (data.GetValue<string>("printbarcode") != null)
                {
                    if (((Object)data.GetValue<string>("printbarcode")).ToString().Trim() != "")
                    {
                        griddataList.Add(data);
                    }
                }
            }

            this.Form.grid.DataSource = griddataList;

        }

        #region 条码打印中加入订货号的功能
        public void GoodsBumberChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            if (this.Form.makeupBarCodeSkip.IsChecked && UserConfig.IfUseGoodsNumber &&
                !string.IsNullOrEmpty(data.GetValue<string>("printbarcode")))
            {
                string value = data.GetValue<string>("printbarcode");
                if (string.IsNullOrEmpty(value)) return;
                if (value.Trim().Contains(" "))
                {
                    data["printbarcode"] = value.Remove(value.IndexOf(' '));
                }
                // The order number goes after the barcode, separated by one space. Any earlier
                // suffix from the first space on is dropped first. For example, "6901 A12" with a
                // new value "B7" becomes "6901 B7".
                data["printbarcode"] = data["printbarcode"] + " " + e.Value;
                this.Form.grid.ModifySelectedRowData(data);
            }
        }
        /// <summary>
        /// Adds or removes the order number suffix on every row that has a barcode when the
        /// checkbox changes. Rows with an empty barcode are skipped.
        /// </summary>
        public void makeupBCChange(object sender, EventArgs e)
        {
            var count = this.Form.grid.SaveData().Count;
            if (!UserConfig.IfUseGoodsNumber) return;

            if ((sender as CheckBox).IsChecked)
            {
                for (int i = 0; i < count; i++)
                {
                    var griddata = this.Form.grid.GetRowData(i);
                    if (griddata == null || !griddata.ContainsKey("printbarcode") ||
                        string.IsNullOrEmpty(griddata["printbarcode"].ToString())) continue;
                    {
                        griddata["printbarcode"] = griddata.GetValue<string>("printbarcode") + " " +
                                                   griddata.GetValue<string>("goodsnumber");
                        this.Form.grid.ModifyRowData(i, griddata);
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    var griddata = this.Form.grid.GetRowData(i);
                    if (griddata == null || !griddata.ContainsKey("printbarcode") ||
                        string.IsNullOrEmpty(griddata["printbarcode"].ToString())) continue;
                    {
                        string temp = griddata.GetValue<string>("printbarcode");
                        if (temp.Trim().Contains(" "))
                        {
                            // Removes everything from the first space on, which leaves the bare
                            // barcode.
                            griddata["printbarcode"] = temp.Remove(temp.IndexOf(' '));
                            this.Form.grid.ModifyRowData(i, griddata);
                        }
                    }
                }
            }
        }
        #endregion
    }

}
