/*
 * Runs a batch barcode-printing page. The user fills a grid with products, either picked one by
 * one or picked by big type, and can then adjust each row's unit, stock, price and print quantity
 * before configuring or printing. Initialize must run first because it sets isUse (entry-code
 * barcode rules, from a system parameter) and isUnits (double-unit config), and every handler
 * branches on these two flags. In rule mode a barcode rule is chosen from a drop-down, and
 * checkBarCode regenerates printbarcode for the selected row or for all rows from the rule items.
 * Outside rule mode, printbarcode is the product's or unit's entrycode, or text the user types.
 * Printing copies every grid row into the BarcodePrint control through pritRows, then calls Config
 * or Print.
 */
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
    /// Page action for multi-product barcode printing; the generic arguments type Form as
    /// MultiBarcodePrintForm and Service as MultiBarcodePrintServiceProxy, so the form controls and
    /// server calls below are strongly typed.
    /// </summary>
    public class MultiBarcodePrintAction : BarcodePrintActionBase<MultiBarcodePrintForm, MultiBarcodePrintServiceProxy>
    {
        /// <summary>
        /// Hidden selector named Subsite that carries the page's stypeid; Initialize creates it
        /// only when that parameter is non-empty, so otherwise it stays null.
        /// </summary>
        private Galbenia.Windows.Controls.XWSelectorEdit subsite;



        //打印不使用条码规则
        private bool isUnits;



        /// <summary>
        /// Takes a form that has already been built and hands it to the base action.
        /// </summary>
        public MultiBarcodePrintAction(MultiBarcodePrintForm form)
            : base(form)
        {

        }


        /// <summary>
        /// Builds the action without a form; CreateForm below is the override that supplies the
        /// layout.
        /// </summary>
        public MultiBarcodePrintAction()
        {

        }

        protected override MultiBarcodePrintForm CreateForm()
        {
            // Loads the page layout from its Gaml definition, typed as MultiBarcodePrintForm so
            // the named controls used below are reachable as fields.
            return GamlReader.LoadForm<MultiBarcodePrintForm>("Common/MultiBarcodePrint.gaml");
        }

        /// <summary>
        /// Sets control visibility from permissions and config, seeds the subsite from the page
        /// parameters, fixes the two mode flags, and finally prepares the barcode-rule drop-down.
        /// </summary>
        public override void Initialize()
        {
            // Base initialization runs first, before any of the Form controls below are touched.
            base.Initialize();
            // The print button appears only for users who hold the barcode print permission.
            this.Form.btnprint.IsVisible = Limit.LIMIT_BARCODEM_PRINT_PRINT;
            // stypePanel visibility is assigned several times in this method; the last assignment,
            // based on whether sfullname is non-empty, is the one that takes effect.
            Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.query.IsVisible = SysData.IfSType;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // The goods-number checkbox is shown under the same config that makeupBCChange and
            // GoodsBumberChanged check before they act.
            Form.makeupBarCodeSkip.IsVisible = UserConfig.IfUseGoodsNumber;
            // The subsite name and id come from the page parameters; doSelectProduct later passes
            // stype.Value on to the product selector.
            this.Form.stypename.Text = PageParams.GetValue<string>("sfullname");
            this.Form.stype.Value = PageParams.GetValue<string>("stypeid");
            this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname"));
            // The hidden subsite selector is created only when a stypeid was passed in.
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")))
            {
                subsite = Form.CreateControl<XWSelectorEdit>();
                subsite.Name = "Subsite";
                subsite.Value = PageParams.GetValue<string>("stypeid");
                subsite.TypeName = "stype";
                subsite.IsVisible = false;
            }

            // isUse has to be set before isUseBarCode runs at the end of this method, because that
            // method reads it.
            isUse = SysData.IfUseEntryCodeEXT; //根据系统参数设置决定
            // In double-unit mode the printed barcode follows the chosen unit's entrycode, not a
            // rule.
            isUnits = UserConfig.DoubleUnit;
            //公司品牌
            Form.stypename.IsVisible = AppUtilsClient.produceName == "V3" ? false : true;

            // With neither rules nor double units, the printed barcode, the unit and the stock
            // columns accept typed text; onPrickleChange and onStockChange then copy the typed
            // unit or stock text into the display name fields.
            if (!isUse && !isUnits)
            {
                Form.grid.Columns["printbarcode"].IsReadOnly = false;
                ((SelectorColumn)Form.grid.Columns["prickle"]).AllowHandInput = true;
                ((SelectorColumn)((XWSelectorColumn)Form.grid.Columns["ktypeid"])).AllowHandInput = true;
            }

            // Runs after the V3 check above, so stypename is hidden for both V1 and V3 and visible
            // for any other product name.
            if (AppUtilsClient.produceName == "V1")
            {
                Form.stypename.IsVisible = false;
            }

            // Last step: in rule mode this fills the drop-down and starts the asynchronous rule
            // load, which then regenerates the barcodes.
            isUseBarCode();

        }

        /// <summary>
        /// Printing on this page is gated by the multi-barcode print permission.
        /// </summary>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BARCODEM_PRINT;
        }

        /// <summary>
        /// Price titles come straight from the page's service proxy.
        /// </summary>
        protected override IHashObject GetPriceTitleList()
        {
            return Service.getPriceTitleList();
        }

        /// <summary>
        /// Custom product columns also come from the service proxy, without any local filtering.
        /// </summary>
        protected override IList GetCustonColumnByPtype()
        {
            return Service.GetCustonColumnByPtype();
        }

        /// <summary>
        /// Checks that products are in the grid and that a barcode rule is chosen; it reports a
        /// failed check by showing a message and returns nothing to the caller.
        /// </summary>
        public void checkConditions()
        {
            //判断是否有商品信息   获取商品信息并装配
            IList griddata = this.Form.grid.SaveData();
            // SaveData returns the current grid rows; an empty list means no product has been
            // picked yet.
            if (griddata.Count < 1)
            {
                // The rule check below runs only when the grid is non-empty, so at most one
                // message is shown.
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
        /// Opens the product selector for the current subsite and merges the chosen products into
        /// the grid, skipping products already present and capping the grid at 200 rows.
        /// </summary>
        public void doSelectProduct(object sender, EventArgs e)
        {
            // In rule mode no product may be added before a rule is chosen, because checkBarCode
            // needs one.
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            // The selector is created through ObjectFactory and sees the subsite id currently
            // shown on the form.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ProductSelectorAction));

            action.PageParams["stypeid"] = this.Form.stype.Value;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal and does all the merging once the user
            // confirms.
            action.Form.Ok += (sender1, e1) =>
            {
                // The selector's data holds the chosen rows under the key "list".
                IHashObject targetdata = action.Form.SaveData();
                IList griddata = this.Form.grid.SaveData();
                IList selectitems = targetdata["list"] as IList;

                // A product counts as already present when its typeid string equals that of some
                // grid row; example: picking typeids A and B while A is already in the grid adds
                // only B.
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

                    // In rule mode only products with ifuseentrycode set are added; this code
                    // casts the value to bool, while doSelectProductByType compares it to "1".
                    if (isUse)
                    {
                        if (!isrecord && (bool)item["ifuseentrycode"])
                        {
                            // The cap compares for exactly 200 rows; the grid is first rebound
                            // with the rows merged so far, then the row-limit error is raised.
                            if (griddata.Count == 200)
                            {
                                this.Form.grid.DataSource = griddata;
                                UIUtils.CheckError(true, String.Format("已超过最大行数 {0}", 200));
                            }
                            else
                            {
                                // A new row gets its price from nprice (or "0.0000" when blank), a
                                // quantity of 1, and the product's base unit as its print unit.
                                item["price"] = string.IsNullOrEmpty(item.GetValue<string>("nprice")) ? "0.0000" : item.GetValue<string>("nprice");
                                item["qty"] = 1;
                                // Inside this branch isUse is true, so printbarcode starts empty
                                // and checkBarCode fills it in after the merge.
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
                        // Outside rule mode every new product is added, whatever its
                        // ifuseentrycode flag.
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
                                // Here isUse is false, so printbarcode takes the product's
                                // entrycode directly.
                                item["printbarcode"] = isUse ? "" : item["entrycode"];
                                item["prickleusercode"] = item["baseunitusercode"];
                                item["prickle"] = item["baseunitid"];
                                item["pricklename"] = item["baseunitfullname"];
                                griddata.Add(item);
                            }
                        }
                    }
                }

                // The grid is rebound once after the loop, and in rule mode all barcodes are then
                // regenerated for the merged rows.
                this.Form.grid.DataSource = griddata;
                if (isUse) checkBarCode(0);
            };
        }

        /// <summary>
        /// Opens the batch input settings dialog and applies the chosen unit, stock and default
        /// price to every grid row.
        /// </summary>
        public void doInputSettings(object sender, EventArgs e)
        {
            var griddata = this.Form.grid.SaveData();
            if (griddata.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择商品！");
                return;
            }
            // The rule guard comes after the empty-grid check, so an empty grid is reported first.
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }
            var action = ObjectFactory.Create<PageAction>(typeof(InputSettingAction));
            // Holds up to five rule-item source ids; outside rule mode it stays all zeros, so
            // every Show flag passed below becomes 0.
            int[] array = new int[5];
            if (isUse)
            {
                // ilist holds the items of the current barcode rule, loaded by initialBarCodeList.
                for (int i = 0; i < ilist.Count; i++)
                {
                    IHashObject data = (IHashObject)ilist[i];
                    array[i] = Convert.ToInt16(data["sourceid"].ToString());
                }
            }
            // Source id 5 turns on the price field, 4 the stock field and 1 the unit field;
            // example: rule sources {1, 5} give IsShowPrice 1, IsShowStock 0 and IsShowPrickle 1.
            action.PageParams["IsShowPrice"] = ((IList)array).Contains(5) ? 1 : 0;
            action.PageParams["IsShowStock"] = ((IList)array).Contains(4) ? 1 : 0;
            action.PageParams["IsShowPrickle"] = ((IList)array).Contains(1) ? 1 : 0;
            // "m" marks the dialog as opened from the multi-product page.
            action.PageParams["SorM"] = "m";
            action.PageParams["isUnits"] = isUnits ? 1 : 0;
            action.PageParams["stypeid"] = this.Form.stype.Value;
            action.ExecuteModal();
            // griddata is captured before the dialog opens, so the handler updates the rows as
            // they were when the button was pressed.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
                                                            {
                                                                //打印默认设定
                                                                var data = action.Form.SaveData();
                                                                for (int i = 0, l = griddata.Count; i < l; i++)
                                                                {
                                                                    IHashObject item = (HashObject)griddata[i];
                                                                    // unitsid is an index into unitsArr; example: "2"
                                                                    // selects saleunit, so the row reads saleunitid,
                                                                    // saleunitfullname and saleunitusercode.
                                                                    if (data.ContainsKey("unitsid") && data["unitsid"] != null)
                                                                    {
                                                                        string[] unitsArr = { "baseunit", "buyunit", "saleunit", "stockunit" };
                                                                        var field = unitsArr[int.Parse(data.GetValue<string>("unitsid"))];
                                                                        // A product that has no unit of the chosen kind
                                                                        // keeps its current unit and price.
                                                                        if (item[field + "id"] != null)
                                                                        {
                                                                            item["prickle"] = item[field + "id"];
                                                                            item["pricklename"] = item[field + "fullname"];
                                                                            // A server lookup runs for each row to fetch the
                                                                            // price record of the product in that unit;
                                                                            // convertPrice reads its preprice code and prices.
                                                                            IHashObject priceModer = Service.searchPrickle(item.GetValue<string>("typeid"), item.GetValue<string>(field + "id"));
                                                                            try
                                                                            {
                                                                                // When the price cannot be converted, a message is
                                                                                // shown and the grid is cleared once the user closes
                                                                                // it; the loop itself carries on to the next row.
                                                                                item["price"] = convertPrice(priceModer, item);
                                                                            }
                                                                            catch (Exception)
                                                                            {

                                                                                MessageBox.Show("出现了并发或者其他问题,请重新选择商品再操作", () => { this.Form.grid.DataSource = null; });
                                                                            }
                                                                            // The unit code depends on the mode: rule mode
                                                                            // stores the unit usercode for checkBarCode,
                                                                            // double-unit mode uses the unit's entrycode as the
                                                                            // printed barcode, and plain mode clears it.
                                                                            if (isUse)
                                                                            {
                                                                                item["prickleusercode"] = item[field + "usercode"];
                                                                            }
                                                                            else if (!isUse && isUnits)
                                                                            {
                                                                                item["prickleusercode"] = priceModer == null ? "" : priceModer["entrycode"];
                                                                                item["printbarcode"] = item["prickleusercode"];
                                                                            }
                                                                            else
                                                                            {
                                                                                item["prickleusercode"] = "";
                                                                            }
                                                                        }
                                                                    }
                                                                    // A stock chosen in the dialog is applied to every
                                                                    // row, along with its usercode from the server.
                                                                    if (!string.IsNullOrEmpty(data.GetValue<string>("ktypeid")))
                                                                    {
                                                                        item["ktypeid"] = data["ktypeid"];
                                                                        item["kfullname"] = data["kfullname"];
                                                                        item["stockusercode"] = Service.getStorageInfo(data.GetValue<string>("ktypeid"))["usercode"];
                                                                    }
                                                                }

                                                                // After rebinding, associate is set to "1" and
                                                                // preprice takes the dialog's price choice; in rule
                                                                // mode the barcodes are then rebuilt.
                                                                this.Form.grid.DataSource = griddata;
                                                                this.Form.associate.Value = "1";
                                                                this.Form.preprice.Value = data["price"];
                                                                if (isUse) checkBarCode(0);
                                                            });
        }

        /// <summary>
        /// Asynchronously fetches the saved input setting and fills every row's price from the
        /// price column it names, or blanks all prices when the code is "0".
        /// </summary>
        void HandlePriceSetting()
        {
            IList griddata = this.Form.grid.SaveData();

            // griddata is read before the asynchronous call, so the callback writes to those row
            // objects and then rebinds them.
            Service.GetInputSetting(result =>
            {
                var prickle = result["price"].ToString();
                if (prickle != "0")
                {
                    // The first assignment is always replaced by the chain below; example: "11"
                    // maps to retailprice, "12" to topsaleprice, "13" to lowsaleprice, and "3" to
                    // presaleprice3.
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
        /// Opens the print configuration for the current grid rows.
        /// </summary>
        public void doPrintSet(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "没有选择信息，无法打印");
            }
            BarcodePrint print = this.Form.barcodePrint;
            // The rows must be handed to the print control before Config so that it configures
            // against current data.
            pritBar(print);
            print.Config();
        }

        /// <summary>
        /// Copies every grid row into the BarcodePrint control through pritRows; when the rule
        /// guard returns early, no rows are handed over.
        /// </summary>
        private void pritBar(BarcodePrint print)
        {
            if (isUse && string.IsNullOrEmpty(this.Form.barcode.Text))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            IList rows = new ArrayList();
            // Rows are read by index through GetRowData, one per record in the grid.
            for (int i = 0; i < this.Form.grid.RecordCount; i++)
                rows.Add(this.Form.grid.GetRowData(i));
            pritRows(print, rows);
        }

        /// <summary>
        /// Prints the current grid rows; it follows the same steps as doPrintSet but calls Print at
        /// the end.
        /// </summary>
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

        /// <summary>
        /// Deletes the selected row and does nothing when no row is selected.
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;
            this.Form.grid.DeleteSelectedRow();
        }

        /// <summary>
        /// Clearing the data source empties the grid without asking the user first.
        /// </summary>
        public void doRefresh(object sender, EventArgs e)
        {
            this.Form.grid.DataSource = null;
        }


        /// <summary>
        /// Rejects a print quantity of null or the exact text "0"; the message callback puts the
        /// old value back, and the thrown AbortException cancels the change.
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
                // The exception is thrown right away, while the old value is restored only after
                // the user closes the message.
                throw new AbortException();
            }
        }

        /// <summary>
        /// Lets the user pick a subsite and then clears the grid, because the rows were picked for
        /// the previous subsite.
        /// </summary>
        public void doStypeSelect(object sender, EventArgs e)
        {
            selectStype(data =>
            {
                this.Form.stype.Value = data.GetValue<string>("stypeid");
                this.Form.stypename.Text = data.GetValue<string>("sfullname");
                this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(data.GetValue<string>("sfullname"));
                this.Form.grid.DataSource = null;
            });
        }

        /// <summary>
        /// Shows and fills the rule drop-down in rule mode and hides it otherwise.
        /// </summary>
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
        /// Reads the rule list from ServerContext, selects the first rule flagged isdefault, stores
        /// its id in barcodeid, and then loads that rule's items.
        /// </summary>
        public void initial_dropDown()
        {
            int i = 0;
            IHashObject data = null;

            IList ilist = (IList)ServerContext["drpDataSource"];
            // With no rules defined in rule mode, a message is shown, and after it is closed every
            // button inside the HPanels of btnVpanel is disabled, so the page cannot be used until
            // rules exist.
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

            // i counts the rows before the default one, so it equals j at the match; example:
            // isdefault flags 0, 1, 0 select index 1 and take barcodeid from the second rule.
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

            // This also runs when no rule is flagged default; barcodeid then keeps its previous
            // value, and initialBarCodeList does nothing while that value is 0.
            initialBarCodeList();
        }

        /// <summary>
        /// Asynchronously loads the items of the selected rule into ilist, shows a hint built by
        /// lipsWords, and regenerates every row's barcode.
        /// </summary>
        protected override void initialBarCodeList()
        {
            if (isUse && barcodeid != 0)
            {
                Service.searchBarRules(barcodeid, alist =>
                                                {
                                                    ilist = alist;
                                                    string hint = lipsWords();
                                                    // The label is made visible only for a non-empty
                                                    // hint; an empty hint leaves its visibility as it
                                                    // was.
                                                    if (hint.Length > 0) this.Form.lipslable.IsVisible = true;
                                                    this.Form.lipslable.Text = hint;
                                                    checkBarCode(0);
                                                });//根据条码规则id获取相关信息
            }
        }


        /// <summary>
        /// Handles the unit selector button of a row: it opens the unit picker for that product and
        /// writes the chosen unit, code, price and barcode back into the row.
        /// </summary>
        public void onButtonClick(object sender, SelectorButtonClickEventArgs e)
        {
            if (string.IsNullOrEmpty(this.Form.barcode.Text) && isUse)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择'条码规则'项！");
                this.Form.barcode.Focus();
                return;
            }

            // The row index is taken before the dialog opens, and the result is written back to
            // that index.
            int index = this.Form.grid.SelectedRowIndex;
            // The unit picker is refused when the price-setting configuration count is below 1.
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

                // In double-unit mode without rules, a unit that has no entrycode cannot be
                // chosen, because its entrycode is what gets printed.
                if (!isUse && string.IsNullOrEmpty(returnData.GetValue<string>("entrycode")) && isUnits)
                {
                    Galbenia.Windows.Common.MessageBox.Show("当前'计量单位'没有条码,不能选择,请设置！");
                    return;
                }
                target["pricklename"] = returnData["fullname"];
                target["prickle"] = returnData["unitsid"];
                // Rule mode keeps the unit usercode so checkBarCode can build the barcode from it;
                // otherwise the unit's entrycode is kept.
                target["prickleusercode"] = isUse ? returnData["usercode"] : returnData["entrycode"];
                // The price is taken from the chosen unit's price record, with the grid row's base
                // prices as the fallback source.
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
        /// Maps the preprice code in data to a price: 0 gives zero, 1 to 10 give presaleprice1 to
        /// presaleprice10, 11 retailprice, 12 topsaleprice and 13 lowsaleprice; any other code ends
        /// as "0.0000". The result is formatted to the configured price digits.
        /// </summary>
        public string convertPrice(IHashObject data, IHashObject girddata)
        {
            var priceCol = "presaleprice" + data["preprice"];
            var price = string.Empty;
            // preprice 0 gives "0.0000", and none of the branches below match, so that value is
            // what gets formatted.
            if (Convert.ToInt16(data["preprice"]) == 0)
            {
               
                price = "0.0000";
            }


            if (Convert.ToInt16(data["preprice"]) > 0 && Convert.ToInt16(data["preprice"]) < 11)
            {
                // With CalcMunitPrePriceByBaseWhenNone off, the unit's own price is used, and a
                // failure to read it gives "0.0000".
                if (!UserConfig.CalcMunitPrePriceByBaseWhenNone)
                {
                    try
                    {
                        var str = "{0:N" + DigitConfig.GetRountDigit(DigitType.Price) + "}";
                        // The default "" means a missing column yields an empty string rather than
                        // null.
                        price = data.GetValue<string>("presaleprice" + data["preprice"],"");
                    }
                    catch
                    {
                        price = "0.0000";
                    }
                }
                else
                {
                    // With the fallback on, a unit price whose integer part is 0 is treated as
                    // unset and replaced by the row's base price times the unit rate.
                    try
                    {
                        var str = "{0:N" + DigitConfig.GetRountDigit(DigitType.Price) + "}";
                        price = data.GetValue<string>("presaleprice" + data["preprice"],"");
                        // Example: unit presaleprice2 "0.50", row presaleprice2 12 and rate 6 give
                        // integer part 0, so the price becomes 72; an empty string fails Int16
                        // parsing and takes the same fallback through the catch.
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
                        // A missing retailprice makes ToString throw, and the catch then returns
                        // "0.0000".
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
                        // Here the integer part is parsed as Int32, while the 1 to 10 and 13
                        // branches use Int16, so an integer part above 32767 goes to the catch
                        // only in those branches.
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
            // An empty result at this point, for example from an unmapped preprice code, becomes
            // zero before it is formatted.
            if (string.IsNullOrEmpty(price)) price = "0.0000";
            // Fallback results are built as double strings and pass through decimal before the
            // price formatting is applied.
            return Convert.ToString(DigitConfig.FormattingData(Convert.ToDecimal(price), DigitType.Price));
        }

        /// <summary>
        /// Reacts to an edit of the unit column: in plain mode the typed text becomes the unit
        /// name, and in the other modes clearing the unit also resets the unit fields and the
        /// printed barcode.
        /// </summary>
        public void onPrickleChange(object sender, ColumnChangeEventArgs e)
        {
            int index = this.Form.grid.SelectedRowIndex;
            IHashObject target = this.Form.grid.SelectedRowData;

            // Plain mode allows typed units (see Initialize), so the typed id is also shown as the
            // unit name.
            if (!isUnits && !isUse)//打印时不动单位
            {
                target["pricklename"] = target.GetValue<string>("prickle");
                this.Form.grid.ModifyRowData(index, target);
            }
            else if (string.IsNullOrEmpty(target["prickle"].ToString()) && !string.IsNullOrEmpty(target.GetValue<string>("printbarcode")))
            {
                if (isUse)
                {
                    // In rule mode, source id 1 in dic means the barcode includes the unit, so
                    // clearing the unit blanks the barcode; otherwise the barcode is kept.
                    target["printbarcode"] = dic.ContainsKey(1) ? "" : target.GetValue<string>("printbarcode");
                }
                else
                {
                    // In double-unit mode the barcode falls back to the product's own entrycode
                    // once no unit is set.
                    target["printbarcode"] = target["entrycode"];
                }

                target["prickle"] = "";
                target["prickleusercode"] = "";
                target["pricklename"] = "";
                this.Form.grid.ModifyRowData(index, target);
            }
        }
        /// <summary>
        /// Reacts to an edit of the stock column: it looks up the stock usercode and, in rule mode,
        /// rebuilds the selected row's barcode.
        /// </summary>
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
            // Clearing the stock blanks its usercode, and in rule mode also the barcode when dic
            // contains source id 4 (stock).
            if (string.IsNullOrEmpty(data["ktypeid"].ToString()))
            {
                data["stockusercode"] = "";
                data["printbarcode"] = isUse && dic.ContainsKey(4) ? "" : data.GetValue<string>("printbarcode");
                this.Form.grid.ModifyRowData(rowid, data);
                return;
            }
            // The lookup runs asynchronously; rowid and data are captured first, while
            // checkBarCode(1) in the callback reads whichever row is selected when the callback
            // runs.
            Service.getStorageInfo(data["ktypeid"].ToString(), result =>
            {
                // In plain mode an unknown stock id is kept as typed and also shown as the stock
                // name.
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
        /// <summary>
        /// Reacts to an edit of the price column: a cleared price blanks the barcode when dic
        /// contains source id 5 (price), and any other value rebuilds the barcode in rule mode.
        /// </summary>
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
        /// Rebuilds printbarcode from the current rule: a set to 1 updates only the selected row
        /// object, and any other value rebuilds every row and rebinds the grid.
        /// </summary>
        public void checkBarCode(int a)
        {
            IHashObject griddata = null;
            IList griddataList = null;
            if (a == 1)
            {
                griddata = this.Form.grid.SelectedRowData;

                // A row for which dataIsNullOrEmpty is true gets an empty barcode; the callers
                // write the row back afterwards with ModifyRowData.
                griddata["printbarcode"] = dataIsNullOrEmpty(griddata) ? "" : printBarCode(griddata, 1);
            }
            else
            {
                griddataList = this.Form.grid.SaveData();
                // With an empty grid the method returns early, before the isError check.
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
            // If isError is set once the rows are processed, a warning about rule-length
            // mismatches is shown; the flag is reset in every case so the next run starts clean.
            if (isError)
            {
                Galbenia.Windows.Common.MessageBox.Show("批量设置条码完毕,部分商品规则项与'条码规则'项设置的长度不匹配，未生成'打印的条码',请检查!");
                isError = false;
            }
            isError = false;
        }

        #region 单元格编辑控制
        /// <summary>
        /// Cancels cell edits that are not allowed: goodsnumber on products that do not use goods
        /// numbers, and item-id columns on rows with no custom item data.
        /// </summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            var rowdata = (e as DataGridCellBeginEditEventArgs).RowData as IHashObject;

            if (rowdata == null)
            {
                rowdata = new HashObject();
            }

            // When the row data is null, the method returns without cancelling the edit.
            if (rowdata == null) return;
            IHashObject data = (IHashObject)((DataGridCellBeginEditEventArgs)e).RowData;
            if (data == null) return;
            string typeid = data.GetValue<string>("typeid");
            // Each edit of goodsnumber asks the server whether the product uses goods numbers.
            if (!string.IsNullOrEmpty(typeid) && (e as DataGridCellBeginEditEventArgs).Column.DataField == "goodsnumber")
            {
                if (!Service.CheckPtypeIsUseGoodsnumber(typeid))
                {
                    e.Cancel = true;
                }
            }
            // The custom-item check applies only to columns whose DataField passes
            // AppUtils.CheckExists against "itemid".
            if (!AppUtils.CheckExists((e as DataGridCellBeginEditEventArgs).Column.DataField, "itemid")) return;
            if (data == null) return;
            // The edit is cancelled only when customitemid, customitemfrom and customitemname are
            // all null.
            if (data.GetValue<string>("customitemid") == null
                && data.GetValue<string>("customitemfrom") == null
                && data.GetValue<string>("customitemname") == null)
            {
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Adds products picked through the big-type selector, with the same duplicate skipping,
        /// 200-row cap and row defaults as doSelectProduct.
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

            // The subsite id comes from the page parameters here, not from the form's stype, which
            // doStypeSelect can change.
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
                        // Here ifuseentrycode is compared as the string "1", so the value's text
                        // form must be exactly "1".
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
        /// Rebinds the grid to a new list that holds only rows whose printbarcode is non-null and
        /// not blank after trimming.
        /// </summary>
        public void doDeleteBlank(object sender, EventArgs e)//删除没有打印条码的商品
        {
            // An empty grid is left untouched.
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
        /// <summary>
        /// When goods numbers are appended, an edited goods number replaces the suffix after the
        /// first space of printbarcode; example: "6901234 A12" with the new value "B7" becomes
        /// "6901234 B7".
        /// </summary>
        public void GoodsBumberChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            if (this.Form.makeupBarCodeSkip.IsChecked && UserConfig.IfUseGoodsNumber &&
                !string.IsNullOrEmpty(data.GetValue<string>("printbarcode")))
            {
                string value = data.GetValue<string>("printbarcode");
                if (string.IsNullOrEmpty(value)) return;
                // The barcode is cut at its first space, which drops any old goods-number suffix
                // before the new one is added.
                if (value.Trim().Contains(" "))
                {
                    data["printbarcode"] = value.Remove(value.IndexOf(' '));
                }
                data["printbarcode"] = data["printbarcode"] + " " + e.Value;
                this.Form.grid.ModifySelectedRowData(data);
            }
        }
        /// <summary>
        /// Toggling the checkbox appends " " plus goodsnumber to every non-blank printbarcode, or
        /// cuts each one at its first space; example: "6901234" with goodsnumber "A12" becomes
        /// "6901234 A12", and unchecking turns it back into "6901234".
        /// </summary>
        public void makeupBCChange(object sender, EventArgs e)
        {
            // The row count is taken once, before the loop, and every row is then read by its
            // index.
            var count = this.Form.grid.SaveData().Count;
            if (!UserConfig.IfUseGoodsNumber) return;

            // sender is cast to CheckBox, so this handler expects to be wired to a checkbox.
            if ((sender as CheckBox).IsChecked)
            {
                for (int i = 0; i < count; i++)
                {
                    var griddata = this.Form.grid.GetRowData(i);
                    if (griddata == null || !griddata.ContainsKey("printbarcode") ||
                        string.IsNullOrEmpty(griddata["printbarcode"].ToString())) continue;
                    {
                        // Rows are changed one at a time with ModifyRowData, which leaves the
                        // grid's other rows untouched.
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
                        // Only barcodes that still contain a space after trimming are cut and
                        // written back; the others are left as they are.
                        if (temp.Trim().Contains(" "))
                        {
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
