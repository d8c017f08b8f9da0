/*
 * Drives an opening-stock entry form for the product given by typeid in the store given by
 * ktypeid. The form holds a grid of quantity rows with optional batch number, cargo space, free
 * item and date columns, plus a serial-number child panel. Initialize hands the grid to the cargo
 * and item selectors, sets column visibility from user config and server flags, and enables or
 * locks the form from ServerContext. Editing events convert quantities between units, derive one
 * date from the other and forward serials to the child panel. btnOkClick checks each row against
 * every other row, scales quantities by the chosen unit rate and saves them with the page
 * parameters as a header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using CarpaClient.Vch;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    public class PhysicalStockEdit2Action : PageAction<PhysicalStockEdit2Form, PhysicalStockEdit2ServiceProxy>
    {
        /// <summary>
        /// Set in InitParams from the server for typeid. It controls both the free item column's
        /// visibility and whether that column's selector gets the custom item settings.
        /// </summary>
        private bool itemProductEnable = false;
        /// <summary>
        /// Set in InitParams from the server for typeid; the batch number column is shown only when
        /// this and UserConfig.IfUseGoodsNumber are both true.
        /// </summary>
        private bool goodsNumProductEnable = false; 
        /// <summary>
        /// Read from ServerContext "ifshowserial" in InitParams. bool.Parse accepts only the text
        /// "true" or "false" in any letter case.
        /// </summary>
        private bool isEnterSerial = true;
        /// <summary>
        /// Built by RunnerFactory and shared with the serial panel child form's action.
        /// </summary>
        private SerialPanelRunner SerialPanelRunner;
        private GoodsBillUI pack;

        public PhysicalStockEdit2Action(PhysicalStockEdit2Form form) : base(form) { }

        public PhysicalStockEdit2Action() { }
		
        protected override PhysicalStockEdit2Form CreateForm()
        {
            return GamlReader.LoadForm<PhysicalStockEdit2Form>("Service/PhysicalStockEdit2.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The grid reference goes to the cargo and item selectors before InitParams configures
            // those same selectors further.
            RegisterCustomSelectorEvent(Form.grid);
            InitParams();
            FormEnable();

            var typeId = PageParams.GetValue<string>("typeid");
            var kTypeId = PageParams.GetValue<string>("ktypeid");
            
            // Passes the system negative-stock setting to the form as the string "1" or "0".
            Form.allowNegativeStock.Value = (SysData.AllowNegativeStock?"1":"0");
        }
		
        protected internal GoodsBillUI Pack
        {
            get
            {
                // Created on first access and reused, so every caller, including RunnerFactory,
                // shares one GoodsBillUI bound to this form.
                if(pack == null) { 
                    pack = new GoodsBillUI(Form);
                }
                return pack;
            }
        }
        void RunnerFactory()
        {
            var grid = Form.grid;
            var vRow = grid.SelectedRowData;
            // The runner and the grid are pushed into the serial panel's child action. The casts
            // require a SerialPanelForm whose action is a SerialPanelAction; otherwise they throw.
            SerialPanelRunner = new SerialPanelRunner(Pack);
            ((SerialPanelAction)((SerialPanelForm)Form.SerialPanelRun.ChildForm).Action).SerialPanelRunner = SerialPanelRunner;

            ((SerialPanelAction)((SerialPanelForm)Form.SerialPanelRun.ChildForm).Action).DealedGrid = grid;
        }
        void RegisterCustomSelectorEvent(Galbenia.Windows.Controls.DataGrid grid)
        {
            // Each column must exist and carry the selector type used in the cast. A missing
            // column yields null from "as", and the next line then throws.
            var cargoCol = grid.Columns["cargoid"] as XWSelectorColumn;
            ((CargoSelectorInit)cargoCol.Selector).grid = grid;
            
            var itemCol = grid.Columns["itemid"] as XWSelectorColumn;
            ((ItemSelectorInit)itemCol.Selector).grid = grid;
        }  
        void InitParams()
        {
            // Both ServerContext and PageParams must already be filled when Initialize runs this
            // method.
            isEnterSerial = bool.Parse(ServerContext["ifshowserial"].ToString());

            var goodsNumberCol = Form.grid.Columns["goodsnumber"] as TextColumn;
            var cargoCol = Form.grid.Columns["cargoid"] as XWSelectorColumn;
            ((CargoSelectorInit)cargoCol.Selector).KTypeId = PageParams.GetValue<string>("ktypeid");
            
            var itemCol = Form.grid.Columns["itemid"] as XWSelectorColumn;
            var produceDateCol = Form.grid.Columns["producedate"] as DateColumn;
            var validDateCol = Form.grid.Columns["validdate"] as DateColumn;
            // The date columns follow the user configuration only; the other three columns also
            // depend on server flags.
            produceDateCol.IsVisible = UserConfig.IfUseProduceDate;
            validDateCol.IsVisible = UserConfig.IfUseValidDate;
            

            var typeId = PageParams.GetValue<string>("typeid");
            goodsNumProductEnable = Service.GoodsNumProduct(typeId);
            // The batch number column is shown only when the user configuration and the server
            // flag for this product both allow it. The cargo column follows
            // UserConfig.mngcargospace, and the item column needs SysData.IsFreeItem plus the
            // server flag.
            goodsNumberCol.IsVisible = UserConfig.IfUseGoodsNumber && goodsNumProductEnable;
            
            cargoCol.IsVisible = UserConfig.mngcargospace; ;

            itemProductEnable = Service.ItemProduct(typeId);
            itemCol.IsVisible = SysData.IsFreeItem && itemProductEnable;

            //获取哪些可见隐藏列，以便动态填充
            var width = 0d;
            // The widths of the hidden batch number, cargo and item columns are summed and given
            // to the first of the three that is still visible, checked in that order. For example,
            // hidden batch number 100 and hidden item 60 with cargo visible at 80 make cargo 240.
            // If all three are hidden, the freed width is not reassigned.
            if (!goodsNumberCol.IsVisible) width += goodsNumberCol.Width.Value;

            if (!cargoCol.IsVisible) width += cargoCol.Width.Value;

            if (!itemCol.IsVisible) width += itemCol.Width.Value;

            // Stays true until one column takes the width, so at most one column widens.
            var do_nothing = true;
            if (do_nothing && goodsNumberCol.IsVisible)
            {
                goodsNumberCol.Width = new System.Windows.Controls.DataGridLength(goodsNumberCol.Width.Value + width);
                do_nothing = false;
            }

            if (do_nothing && cargoCol.IsVisible)
            {
                cargoCol.Width = new System.Windows.Controls.DataGridLength(cargoCol.Width.Value + width);
                do_nothing = false;
            }
            if (do_nothing && itemCol.IsVisible)
            {
                itemCol.Width = new System.Windows.Controls.DataGridLength(itemCol.Width.Value + width);
                do_nothing = false;
            }
            //获取自由项electorControl
            Service.GetItemInfo(PageParams.GetValue<string>("typeid"), v =>
            {
                // Runs when the GetItemInfo callback fires. The column is enabled only when the
                // product allows items, and only then does the item selector receive the custom
                // item id, name and source.
                itemCol.IsEnabled = itemProductEnable;
                if (itemProductEnable)
                {
                    ((ItemSelectorInit)itemCol.Selector).CustomItemId = v.GetValue<string>("customitemid");
                    ((ItemSelectorInit)itemCol.Selector).CustomItemName = v.GetValue<string>("customitemname");
                    ((ItemSelectorInit)itemCol.Selector).CustomItemFrom = v.GetValue<string>("customitemfrom");
                }
            });
            
        }
        void FormEnable()
        {
            // The server's IsEnabled flag switches the grid, the OK button, the unit dropdown and
            // the serial panel on or off together.
            bool isEnabled = System.Convert.ToBoolean(ServerContext["IsEnabled"]);
            Form.grid.IsEnabled = isEnabled;
            Form.btnOk.IsEnabled = isEnabled;
            Form.ddlRate.IsEnabled = isEnabled;
            Form.SerialPanelRun.IsEnabled = isEnabled;
            // When locked, the grid and serial panel are switched back on but made read-only,
            // while btnOk and ddlRate stay disabled.
            if (!isEnabled)
            {
                Form.grid.IsEnabled = true;
                Form.grid.IsReadOnly = true;
                Form.SerialPanelRun.IsReadOnly = true;
                Form.SerialPanelRun.IsEnabled = true;

            }
        }

        internal void doPTypeUnitsChange(object sender, System.EventArgs e)
        {
            // ptypeunits holds the rate the quantities are currently expressed in, and ddlRate
            // holds the newly chosen one. Each qty is multiplied by old over new; for example, 3
            // at rate 12 becomes 36 at rate 1.
            var newRate = decimal.Parse(Form.ddlRate.Value.ToString()).ToExchangeRate();
            var oldRate = decimal.Parse(Form.ptypeunits.Value.ToString()).ToExchangeRate();
            var modefylist = Form.grid.SaveData();
            for (int i = 0; i < modefylist.Count; i++)
            {
                var rowdata = Form.grid.GetRowData(i);
                // Rows with an empty qty are still written back, unchanged.
                if (!string.IsNullOrEmpty(rowdata.GetValue<string>("qty")))
                {

                    var qty = (decimal.Parse(rowdata.GetValue<string>("qty").ToString()) * oldRate / newRate).ToQty();

                    rowdata["qty"] = qty;
                }
              
                Form.grid.ModifyRowData(i, rowdata,true);
            }
            // Storing the new rate makes the next unit change convert from it rather than from the
            // earlier rate.
            Form.ptypeunits.Value = Form.ddlRate.Value;
        }

        internal void btnOkClick(object sender, System.EventArgs e)
        {//确定  
            // Saving is refused with this message when Service.Account returns true for ktypeid,
            // which defaults to empty when absent.
            UIUtils.CheckError(Service.Account(PageParams.GetValue<string>("ktypeid", "")), "该分支机构已经开账");

            var result = Form.grid.SaveData();
            var vRow = new HashObject();
            var goodsNumberCol = Form.grid.Columns["goodsnumber"] as TextColumn;
            var produceDateCol = Form.grid.Columns["producedate"] as DateColumn;
            var validDateCol = Form.grid.Columns["validdate"] as DateColumn;
            var cargoCol = Form.grid.Columns["cargoid"] as XWSelectorColumn;
            var freeItemCol = Form.grid.Columns["itemid"] as XWSelectorColumn;
            // The 1-based number of the row being checked, used in the error messages.
            int celCount = 1;

            foreach (IHashObject sr in result)
            {
                // The sign and zero checks use the quantity as entered. A negative value is
                // allowed only with PhysicalsStockNegativeStock, and zero is never allowed.
                UIUtils.CheckError(sr.GetValue<decimal>("qty") < 0 && !UserConfig.PhysicalsStockNegativeStock, string.Format("第【{0}】行，数量不能为负", celCount));
                UIUtils.CheckError(sr.GetValue<decimal>("qty") == 0, string.Format("第【{0}】行，数量不能为零", celCount));

                var rate = decimal.Parse(Form.ddlRate.Value.ToString()).ToExchangeRate();
                // The stored qty is multiplied by the selected unit rate; for example, 2 at rate
                // 12 is saved as 24. This changes the rows inside result, which are later sent to
                // SaveDate.
                var socQty = sr.GetValue<decimal>("qty") * rate;
                sr["qty"] = socQty.ToQty();

                // A visible batch number column makes the batch number mandatory on every row.
                if (goodsNumberCol.IsVisible)
                    UIUtils.CheckError(!sr.ContainsKey("goodsnumber") || string.IsNullOrWhiteSpace(sr.GetValue<string>("goodsnumber")), "第" + celCount + "行未录入批号");
                
                // A visible cargo column requires a non-blank cargoid other than "0"; the item
                // column below follows the same rule.
                if (cargoCol.IsVisible)
                    UIUtils.CheckError(!(sr.ContainsKey("cargoid") && !string.IsNullOrWhiteSpace(sr.GetValue<string>("cargoid"))) || sr.GetValue<string>("cargoid") == "0", "第" + celCount + "行未录入货位");

                if (freeItemCol.IsVisible)
                    UIUtils.CheckError(!(sr.ContainsKey("itemid") && !string.IsNullOrWhiteSpace(sr.GetValue<string>("itemid"))) || sr.GetValue<string>("itemid") == "0", "第" + celCount + "行未录入自由项");
                
                //验证重复性
                var serialnumber = sr.GetValue<string>("serial", string.Empty);String[] serialArray = new String[0];
                // Serials in one cell are separated by the character 'я'. Empty pieces are
                // dropped, so a trailing separator adds nothing.
                if (!string.IsNullOrEmpty(serialnumber) && !string.IsNullOrWhiteSpace(serialnumber))
                    serialArray = serialnumber.Split('я').Where(item => !string.IsNullOrEmpty(item)).ToArray();
                // Every row is compared with every row, including itself, which the Equals checks
                // skip; each pair is therefore checked in both orders. Messages name this row's
                // number and the other row's __rowIndex plus one.
                foreach (HashObject sr2 in result)
                {
                    var goodsnumber1 = sr.GetValue<string>("goodsnumber", string.Empty);//第1个参加验证的批号
                    var producedate1 = sr.GetValue<string>("producedate", string.Empty);//第1个要验证的生产日期
                    var validdate1 = sr.GetValue<string>("validdate", string.Empty);//效期
                    var goodsnumber2 = sr2.GetValue<string>("goodsnumber", string.Empty);//第2个参加验证的批号
                    var producedate2 = sr2.GetValue<string>("producedate", string.Empty);//第2个要验证的生产日期
                    var validdate2 = sr2.GetValue<string>("validdate", string.Empty);
                    var serialnumber2 = sr2.GetValue<string>("serial", string.Empty);
                    // Missing dates are treated as empty text so the length checks below cannot
                    // fail on null.
                    if (producedate1 == null)
                        producedate1 = string.Empty;
                    if (validdate1 == null)
                        validdate1 = string.Empty;
                    if (producedate2 == null)
                        producedate2 = string.Empty;
                    if (validdate2 == null)
                        validdate2 = string.Empty;
                    //格式化时间
                    producedate1 = producedate1.Length >= 8 ? Convert.ToDateTime(producedate1).ToString("yyyy-MM-dd") : producedate1;
                    // Dates of 8 or more characters are parsed and rewritten as yyyy-MM-dd, so the
                    // same day written differently compares equal. Shorter text is compared as it
                    // is.
                    validdate1 = validdate1.Length >= 8 ? Convert.ToDateTime(validdate1).ToString("yyyy-MM-dd") : validdate1;
                    producedate2 = producedate2.Length >= 8 ? Convert.ToDateTime(producedate2).ToString("yyyy-MM-dd") : producedate2;
                    // Two different rows clash when they agree on every visible field among cargo,
                    // item, batch number, production date and valid date, and also have the same
                    // price. A hidden column counts as agreeing, and a missing cargoid or itemid
                    // counts as "0".
                    validdate2 = validdate2.Length >= 8 ? Convert.ToDateTime(validdate2).ToString("yyyy-MM-dd") : validdate2;

                    //验证列表是否存在相同数据
                    UIUtils.CheckError(
                        !sr.Equals(sr2) && 
                        (cargoCol.IsVisible && sr.GetValue<string>("cargoid", "0") == sr2.GetValue<string>("cargoid", "0") || !cargoCol.IsVisible) && 
                        (freeItemCol.IsVisible && sr.GetValue<string>("itemid", "0") == sr2.GetValue<string>("itemid", "0") || !freeItemCol.IsVisible) && 
                        (goodsNumberCol.IsVisible && goodsnumber1 == goodsnumber2 || !goodsNumberCol.IsVisible) && 
                        (produceDateCol.IsVisible && producedate1 == producedate2 || !produceDateCol.IsVisible) && 
                        (validDateCol.IsVisible && validdate1 == validdate2 || !validDateCol.IsVisible) && 
                        sr.GetValue<decimal>("price", 0.00M) == sr2.GetValue<decimal>("price", 0.00M), 
                        string.Format("列表2 第【{0}】行与【{1}】行存在相同的 {2} {3} {4} {5} {6} ", celCount, sr2.GetValue<int>("__rowIndex") + 1, cargoCol.IsVisible ? "货位" : "", freeItemCol.IsVisible ? "自由项" : "", goodsNumberCol.IsVisible ? "批号" : "", produceDateCol.IsVisible ? "生产日期" : "", validDateCol.IsVisible ? "效期至" : ""));
                    // Runs only when this row has serials. The other row's serials are split the
                    // same way, and any shared values are listed, each followed by a comma; for
                    // example, A and B against B and C gives "B,".
                    if (!sr.Equals(sr2) && serialArray.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(serialnumber2) && !string.IsNullOrWhiteSpace(serialnumber2))
                        {
                            var serialnumberarray = serialnumber2.Split('я').Where(item => !string.IsNullOrEmpty(item)).ToArray();
                            var sameserialnumberarray = serialArray.Where(t => serialnumberarray.Contains(t)).ToArray();
                            string temp = string.Empty;
                            foreach (var item1 in sameserialnumberarray)
                            {
                                temp = temp + item1 + ",";
                            }
                            UIUtils.CheckError(sameserialnumberarray.Length > 0, string.Format("第【{0}】行与【{1}】行存在相同的序列号{2}请核对后重新确认", celCount, sr2.GetValue<int>("__rowIndex") + 1, temp));
                        }

                    }
                }

                celCount++;
            }
            
            // All page parameters, including typeid and ktypeid, are copied into vRow and sent as
            // the header along with the rows.
            PageParams.CopyTo(vRow);
            Service.SaveDate(result, vRow, result0 =>
            {
                // The callback receives a count. A positive count shows the success message and
                // calls Form.DoOk from its callback; anything else shows an alert.
                if (result0 > 0)
                    Galbenia.Windows.Common.MessageBox.Show("期初保存成功", () =>
                    {
                        Form.DoOk();
                    });
                else
                    UIUtils.CheckAlert(true, "未保存成功！");
            });
        }

        //回车事件 
        internal void OnEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            var run = Form.SerialPanelRun;
            // Typed serials reach the child panel only when its action is an IniSerialPanelAction;
            // with any other action the key press is ignored.
            var action = run.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction;

            if (action == null)
                return;

            action.AddNewSerial(e.Edit.Text);
        }

        internal void OnSelectionChanged(object sender, EventArgs e)
        {
            var pars = new HashObject();
            var bill = ServerContext["bill"] as HashObject;
            // Without a bill object in ServerContext, no serials are loaded for the newly selected
            // row.
            if (bill == null)
                return;
            pars["ptypeid"] = PageParams.GetValue<string>("typeid");
            pars["ktypeid"] = PageParams.GetValue<string>("ktypeid");

            var run = Form.SerialPanelRun;
            var action = run.ChildForm.Action as CarpaClient.LendBorrow.IniSerialPanelAction;
            if (action == null)
                return;
            action.OnLoadSerial(sender, pars);
        }

        internal void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            var rowdata = e.RowData as IHashObject;
            // Shows a check mark for rows with a non-empty serial; other rows keep their default
            // text.
            if (rowdata != null && rowdata.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(rowdata["serial"])))
            {
                e.Text = "√";
            }
        }

        internal void OnChangeProducedate(object sender, ColumnChangeEventArgs e)
        {
            DateTime tempDate;

            var rowIndex = Form.grid.SelectedRowIndex;
            var vRow = Form.grid.GetRowData(rowIndex);
            // Sets validdate to the production date plus the product's usefullifeday from the
            // server, so a 30-day product gets a date 30 days later. An unparsable date, no server
            // result or 0 days leave the row unchanged.
            if (vRow == null)
                return;
            if (!DateTime.TryParse(vRow.GetValue<string>("producedate", string.Empty), out tempDate))
                return;
            var vResult = Service.GetValidDays(PageParams.GetValue<string>("typeid"));
            if (vResult == null)
                return;
            var usefullifeday = int.Parse(vResult.GetValue<string>("usefullifeday", string.Empty));
            if (usefullifeday == 0)
                return;
            vRow["validdate"] = tempDate.AddDays(usefullifeday);
            Form.grid.ModifyRowData(e.RowIndex, vRow, true);
        }

        internal void OnChangValidDate(object sender, ColumnChangeEventArgs e)
        {
            DateTime tempDate;

            var rowIndex = Form.grid.SelectedRowIndex;
            var vRow = Form.grid.GetRowData(rowIndex);
            if (vRow == null)
                return;
            // Both dates must parse, but the second TryParse overwrites tempDate, so tempDate ends
            // up holding the valid date.
            if (!DateTime.TryParse(vRow.GetValue<string>("producedate", string.Empty), out tempDate))
                return;
            if (!DateTime.TryParse(vRow.GetValue<string>("validdate", string.Empty), out tempDate))
                return;
            var vResult = Service.GetValidDays(PageParams.GetValue<string>("typeid"));
            if (vResult == null)
                return;
            var usefullifeday = int.Parse(vResult.GetValue<string>("usefullifeday", string.Empty));
            if (usefullifeday == 0)
                return;
            // Only with ChangeDateCalculate on is the production date recomputed as the valid date
            // minus usefullifeday, the reverse of OnChangeProducedate.
            if (UserConfig.ChangeDateCalculate)
            {
                usefullifeday = -usefullifeday;
                vRow["producedate"] = tempDate.AddDays(usefullifeday);
                Form.grid.ModifyRowData(e.RowIndex, vRow, true);
            }
        }


    }
}
