/*
 * Handles Enter in a bill grid's serial-number editor: the typed serial is checked against the
 * selected row, sent with the bill's header context to the service's GridQueryInfo lookup, and the
 * goods data that comes back is merged into an existing row or added as a new one. Run builds a
 * runner for one key press that holds the bill UI, the grid and the row converter, and RunIt picks
 * a path by bill type, user configuration, the serialRelation setting and whether a row is
 * selected. MakeParams builds the query hash. CoyData, GetAccountCount, AddEmployeeInfo and
 * doSeniorPriceForFreeItem refill row fields before a row is written back. Several serials on one
 * row are joined with the character я, and quantity is often reset to the number of those parts.
 * Handled entries set Cancel and clear FocusNext on the event args so the caller sees the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using Carpa.Silverlight.Framework;
using Carpa.Silverlight;
using Carpa.Collections;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch.Extensions;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Run creates one instance per key press and fills Pack, converter, refaccount, the sender
    /// column and the grid before calling RunIt. RunIt and its helpers read all of their context
    /// from these members, so the members must be set before any helper runs.
    /// </summary>
    public class SerialOutEnterPressRunner
    {
        /// <summary>
        /// Holds the query arguments for GridQueryInfo. MakeParams fills these fields and turns
        /// them into a hash with ToHashObj. RunIt then reads gridid, dbname and wxproperty back
        /// from that hash under the same names, and adds its own dimension and cost keys before the
        /// service call.
        /// </summary>
        public class Param_SerialEnterPress : CarpaServer.Common.ObjectHashMapper
        {
            /// <summary>
            /// Starts as serial. MakeParams appends the selected row's goods usercode to it unless
            /// the bill is SERIALEDIVILL. RunIt tests it for serial or serialtest when no row is
            /// selected.
            /// </summary>
            public object dbname;
            /// <summary>
            /// Holds the typed serial text passed in as filterstr, not the code of a user.
            /// </summary>
            public object usercode;
            public object fullname;
            /// <summary>
            /// Set to 0 for a plain grid, 1 for the detailsout grid and 2 for the detailsin grid.
            /// RunIt checks for 2 on RERUN bills to choose the same handling as SELLDIGEST.
            /// </summary>
            public object gridid;
            public object condition;
            public object strktypename;
            /// <summary>
            /// The warehouse id, taken from _GetCurentKInfo or filled by SetSpecial_Ktype.
            /// MakeParams passes the warehouse prompt to CheckError when this is still empty on any
            /// bill type other than SERIALEDIVILL.
            /// </summary>
            public object ktypeid;
            public object btypetrack;
            public object btypeid;
            public object intbilltype;
            public object stretypename;
            public object etypeid;
            public object strbilldate;
            public object strdtypename;
            public object strvipcardcode;
            /// <summary>
            /// Holds the string 1 or 0. On repair-type bills RunIt copies a 0 from here onto the
            /// result row, so the repair property chosen in the header survives the lookup.
            /// </summary>
            public object wxproperty;
            public object stypeid; // 分站id
            public object denominated;//计价单位
            public object denominatedname;//计价单位
            /// <summary>
            /// MakeParams copies denominated and denominatedname into dealbtypeid and
            /// dealbtypetrack, so both pairs always carry the same partner.
            /// </summary>
            public object dealbtypeid;
            public object dealbtypetrack; 
            public object cid; //币种   
        }
        private SelectorColumn col;
        /// <summary>
        /// The grid whose serial column raised the event. Every row read and write in RunIt, and
        /// the column checks in GetAccountCount, go through this grid.
        /// </summary>
        private DataGrid grid;
        private GoodsBillUI fnm;

        /// <summary>
        /// Supplies the bill type, the header editors, the form and the service used by every
        /// branch. Run assigns it before RunIt starts.
        /// </summary>
        public GoodsBillUI Pack {
            get { return fnm; }
            set { fnm = value; }
        }

        private RowDataConverter fnn;

        /// <summary>
        /// RunIt passes service results through this delegate to get grid-row hashes. Callers clone
        /// the input first and then copy itemid, the dates, the batch, costprice and serial from
        /// the clone onto the output, so those values come from the service result no matter what
        /// the delegate returns.
        /// </summary>
        public RowDataConverter converter {
            get { return fnn; }
            set { fnn = value; }
        }

        private CarpaClient.Common.RefAccount fno;

        public CarpaClient.Common.RefAccount refaccount {
            get { return fno; }
            set { fno = value; }
        }

        /// <summary>
        /// Static entry point for the serial column's enter-press handling. The event args are
        /// passed on by ref to RunIt, which sets Cancel, FocusNext and Edit.Text on them.
        /// </summary>
        public static void Run(object sender, ref MockSelectorEnterPressEventArgs e
            , DataGrid grid, GoodsBillUI Pack, RowDataConverter converter, CarpaClient.Common.RefAccount refaccount)
        {
            // The object initializer copies the caller's context. col is the sender cast with as,
            // so it is null for any sender that is not a SelectorColumn.
            SerialOutEnterPressRunner runner = new SerialOutEnterPressRunner() { 
                Pack = Pack, 
                converter = converter, 
                refaccount = refaccount,
                col=sender as SelectorColumn,
                grid=grid };
            runner.RunIt(ref e);
        }
        /// <summary>
        /// Copies a service result's item, cargo, date, batch, cost and warehouse fields onto a
        /// grid row. The Cover and Equal branches call it right after result.CopyTo(row, ...), so
        /// these keys are set explicitly whatever CopyTo did with them. One costprice fills four
        /// keys: costprice 12.5 gives costprice, goodsnumberprice, goodscostprice and beforeprice
        /// all equal to 12.5.
        /// </summary>
        private void CoyData(IHashObject current, IHashObject rowData)
        {
            current["itemid"] = rowData["itemid"];
            current["itemname"] = rowData["itemname"];
            current["iscombined"] = rowData["iscombined"];
            // && binds tighter than ||. So cargo is copied for every bill type outside this
            // repair, exchange and check list. For the listed types it is copied only when the
            // result's cargoid is non-empty and not 0. Otherwise the row keeps its current cargo.
            if (Pack.BillType != BillType.CHECKOUT_VCHTYPE && Pack.BillType != BillType.REPAIROUT_VCHTYPE && Pack.BillType != BillType.REPAIRIN_VCHTYPE && Pack.BillType != BillType.REPAIREXCHANGE_VCHTYPE
                && Pack.BillType != BillType.CHECKOUT_VCHTYPE && Pack.BillType != BillType.REPAIROUTTICKET_VCHTYPE && Pack.BillType != BillType.INREPAIR_VCHTYPE && Pack.BillType != BillType.OUTREPAIR_VCHTYPE 
                && Pack.BillType != BillType.EXCHANGEON_VCHTYPE && Pack.BillType != BillType.EXCHANGEIN_VCHTYPE && Pack.BillType != BillType.CHECKIN_VCHTYPE && Pack.BillType != BillType.REPAIRINTICKET_VCHTYPE
                || !string.IsNullOrEmpty(rowData.GetValue<string>("cargoid", string.Empty)) && rowData.GetValue<string>("cargoid", string.Empty) != "0")
            {
                current["cargoid"] = rowData["cargoid"];
                current["cargofullname"] = rowData.GetValue<string>("cargofullname");
            }
            current["producedate"] = rowData["producedate"];
            current["validdate"] = rowData["validdate"];
            current["goodsnumber"] = rowData["goodsnumber"];
            current["costprice"] = rowData["costprice"];
            current["recsaleprice"] = rowData.GetValue<decimal?>("recsaleprice");
            // goodsnumberprice, goodscostprice and beforeprice all start from the result's cost
            // price. Later code in RunIt may override goodsnumberprice by its own rule.
            current["goodsnumberprice"] = rowData["costprice"];
            current["goodscostprice"] = rowData["costprice"];
            current["beforeprice"] = rowData["costprice"];
            current["kfullname"] = rowData["kfullname"];
            current["ktypeid"] = rowData["ktypeid"];
            // GOUT and REOUT rows keep separate inbound and outbound cargo fields, so both pairs
            // are copied from the result. For every other bill the outbound cargo mirrors cargoid:
            // cargoid 7 gives outcargoid 7.
            if (Pack.BillType == BillType.GOUT_VCHTYPE || Pack.BillType == BillType.REOUT_VCHTYPE)//出库业务
            {
                current["incargoid"] = rowData["incargoid"];
                current["cargofullnamein"] = rowData.GetValue<string>("cargofullnamein");
                current["outcargoid"] = rowData["outcargoid"];
                current["cargofullnameout"] = rowData.GetValue<string>("cargofullnameout");
            }
            else
            {//入库和其他单据
                current["outcargoid"] = rowData["cargoid"];
                current["cargofullnameout"] = rowData.GetValue<string>("cargofullname");
            }
        }

        /// <summary>
        /// Handles one Enter press in the serial editor. First it skips text that was not edited
        /// and refuses rows that cannot hold serials. Then it queries the service. It either
        /// handles a failed lookup, or merges the found goods into a row chosen by bill type,
        /// selection and serialRelation, or appends a new row. Grid writes go through
        /// ModifyRowData, ModifySelectedRowData, AppendRowData or AppendRowDataFocusNextRow,
        /// usually followed by SerialPanelLoadData so the serial panel shows the row that was
        /// touched.
        /// </summary>
        private void RunIt(ref MockSelectorEnterPressEventArgs e)
        {

            var form = Pack.Form;
            var edit = e.Edit;
            // Text that is present but has IsTextChanged false is treated as already handled. The
            // press is cancelled and no lookup runs.
            if (e.Edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else
            {
                string filterstr = e.Edit.Text;
                // An empty editor ends the method here. Cancel and FocusNext are left as they
                // were.
                if (filterstr == "") return;//空值不需要出信息框
                // Read once here. Later code sometimes reads grid.SelectedRowData again, and those
                // later reads see any changes made in between.
                IHashObject selectedData = grid.SelectedRowData;
                // The order of the guards matters. This first one excludes service goods so that
                // they reach the service-specific message. It fires for a row with a goods typeid
                // when the user config mngserial is 1 and the row's ifserial is not 1. CheckAlert
                // is given the condition and the message, and a true return refuses the entry and
                // keeps focus in the editor.
                if (UIUtils.CheckAlert(selectedData != null && !string.IsNullOrEmpty(selectedData.GetValue<string>("typeid")) && Pack.UserConfigHash.GetValue<string>("mngserial") == "1" && selectedData.GetValue<string>("ifserial") != "1" && selectedData.GetValue<int>("isservice") != 1, "非序列号商品，不能输入序列号！"))
                {
                    e.Cancel = true;
                    e.FocusNext = false;
                }
                else if (UIUtils.CheckAlert(selectedData != null && selectedData.GetValue<int>("isservice") == 1, "服务类商品，不能输入序列号！"))
                {
                    // Service goods (isservice 1) are refused whether or not serial management is
                    // on, and even when the row has no typeid.
                    e.Cancel = true;
                    e.FocusNext = false;
                }
                else if (UIUtils.CheckAlert(selectedData != null && !string.IsNullOrEmpty(selectedData.GetValue<string>("typeid")) && selectedData.GetValue<string>("isunittwo") == "1", "该行商品使用的是大单位，不能录入序列号！"))
                {
                    // A goods row whose isunittwo is 1 is refused before any lookup is sent.
                    e.Cancel = true;
                    e.FocusNext = false;
                }
                else
                {
                    // Builds the base query hash from the bill header and the current grid.
                    // MakeParams ends with CheckError checks for a missing partner or warehouse,
                    // so those checks run before the extra keys below are added.
                    var param = SerialOutEnterPressRunner.MakeParams(Pack, filterstr, selectedData, grid);
                    // With serial management and serialRelation both on, the lookup is narrowed by
                    // the selected row's dimensions: free item, cargo, production and expiry
                    // dates, batch and cost price. Without a selected row the dates and batch are
                    // sent as empty strings, and cargo is not added unless the bill type below
                    // blanks it.
                    if (UserConfig.mngSerial && UserConfig.serialRelation)
                    {
                        // Free-item values are sent only when SysData.IsFreeItem is on and a row
                        // is selected. Otherwise itemid and iscombined go out as empty strings.
                        if (SysData.IsFreeItem && selectedData != null)
                        {
                            param["itemid"] = selectedData.GetValue<string>("itemid");
                            param["iscombined"] = selectedData.GetValue<string>("iscombined");
                        }
                        else
                        {
                            param["itemid"] = string.Empty;
                            param["iscombined"] = string.Empty;
                        }
                        //这些单据选择的序列号不区分仓库，去掉ktypeid由后端进行区别判断
                        if (Pack.BillType == BillType.SELLDIGEST_VCHTYPE || Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE || Pack.BillType == BillType.SELLTICKET_VCHTYPE || (Pack.BillType == BillType.RERUN_VCHTYPE && param.GetValue<string>("gridid") == "2"))
                        {
                            // These bill types look up serials across warehouses, so both cargoid
                            // and ktypeid are blanked. This includes the ktypeid that MakeParams
                            // had filled.
                            param["cargoid"] = string.Empty;
                            param["ktypeid"] = string.Empty;
                        }
                        else if (selectedData != null)
                        {
                            // Uses the row's cargoid, and falls back to outcargoid when cargoid
                            // reads as null. An empty string is sent as it is.
                            param["cargoid"] = selectedData.GetValue<string>("cargoid") ?? selectedData.GetValue<string>("outcargoid");
                        }
                        // This runs after the branches above. On CHECKOUT bills the header's
                        // InCarGoEdit value therefore replaces any cargo taken from the row.
                        if (Pack.BillType == BillType.CHECKOUT_VCHTYPE)
                        {
                            param["cargoid"] = Pack.InCarGoEdit.Value;
                        }

                        if (selectedData != null)
                        {
                            // Dates and batch are read as strings from the selected row and sent
                            // unchanged. The service decides whether they match.
                            param["producedate"] = selectedData.GetValue<string>("producedate");
                            param["validdate"] = selectedData.GetValue<string>("validdate");
                            param["goodsnumber"] = selectedData.GetValue<string>("goodsnumber");
                        }
                        else
                        {
                            param["producedate"] = string.Empty;
                            param["validdate"] = string.Empty;
                            param["goodsnumber"] = string.Empty;
                        }
                        // The row's cost price narrows the lookup only when Costing is 3 and a row
                        // is selected. A stored -1 is sent as null: costprice 9.5 goes out as 9.5
                        // and -1 as null. In every other case an empty string is sent.
                        if (SysData.Costing == 3 && selectedData != null)
                            param["costprice"] = selectedData.GetValue<decimal>("costprice") == -1 ? null : selectedData.GetValue<string>("costprice");
                        else
                            param["costprice"] = string.Empty;
                    }

                    // Only SELLBILL sends lendtosale: 1 when the chkLendToSale box on the form is
                    // checked, 0 when it is not.
                    if (Pack.BillType == BillType.SELLBILL_VCHTYPE)
                    {
                        param["lendtosale"] = form.FindControl<CheckBox>("chkLendToSale").IsChecked ? 1 : 0;//出库业务赊销
                    }

                    // One service round trip with the finished parameters. A null result is
                    // handled below as a failed lookup. A non-null result carries the goods and
                    // serial data used by every later branch.
                    var result = Pack.Service.GridQueryInfo(param);
                    if (result == null)
                    {
                        // The base text for a failed lookup. Exchange bills get two more numbered
                        // lines appended before it is shown.
                        string message = "1、您录入的序列号不对或者该序列号不在您的管辖权限范围内；\n\n2、录入的序列号与当前已选商品相关信息不符。\t\n";
                        // For these bill types a failed lookup can still be accepted. If a goods
                        // row is selected, the typed text is attached to that row as a new serial
                        // after local checks, without any data from the service.
                        if (Pack.BillType == BillType.SELLDIGEST_VCHTYPE || Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE
                           || Pack.BillType == BillType.BACKTICKET_VCHTYPE || (Pack.BillType == BillType.RERUN_VCHTYPE && param.GetValue<string>("gridid") == "2")
                           || Pack.BillType == BillType.REPAIRINTICKET_VCHTYPE || Pack.BillType == BillType.SELLTICKET_VCHTYPE)
                        {
                            //如果选择的行商品编码不为空
                            if (selectedData != null && !string.IsNullOrEmpty(selectedData.GetValue<string>("usercode")))
                            {
                                //需检查用户输入的序列号是否为已销售的序列号
                                if (Pack.BillType != BillType.REPAIRINTICKET_VCHTYPE && Pack.hdnIfSaleBackSerialIn != null && !Convert.ToBoolean(Pack.hdnIfSaleBackSerialIn.Value))
                                {
                                    UIUtils.CheckAlert(true, "您录入的序列号不属于已销售出库的序列号！");
                                    e.FocusNext = false;
                                    e.Cancel = true;
                                }
                                else if (CarpaClient.Vch.Serials.SerialLengthCheck(selectedData, filterstr) ||
                                   CarpaClient.Vch.Serials.SerialCountCheck(selectedData) ||
                                   CarpaClient.Vch.Serials.SerialSameCheck(selectedData, filterstr) ||
                                   CarpaClient.Vch.Serials.SerialSameGridCheck(grid, filterstr))
                                {
                                    e.FocusNext = false;
                                    e.Cancel = true;
                                }
                                else
                                {
                                    // The editor is cleared before the serial is attached.
                                    // AddSerialToRow is called without isPromo, so its promotion
                                    // quantity check does not run on this path.
                                    e.Edit.Text = "";

                                    AddSerialToRow(grid, selectedData, filterstr);
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                }
                            }
                            else
                            {
                                // Without a selected goods row there is nothing to attach the text
                                // to, so the entry is refused with its own two-part message.
                                UIUtils.CheckAlert(true, "1、您录入的序列号不属于已销售出库的序列号；\n\n2、如果确定要销售退货入库，请您先选择商品再录入序列号！\t\n");
                                e.Cancel = true;
                                e.FocusNext = false;
                            }
                        }
                        else
                        {
                            // Exchange bill types get two more numbered lines appended to the
                            // message before the single alert below.
                            if (Pack.BillType == BillType.EXCHANGEIN_VCHTYPE || Pack.BillType == BillType.EXCHANGEON_VCHTYPE
                                || Pack.BillType == BillType.REPAIREXCHANGE_VCHTYPE)
                            {
                                message += "\n3、您录入的序列号可能是正常商品，请先选择商品并切换维修属性为正常商品后再重新录入；\n\n4、您录入的序列号可能是维修品，请先选择商品并切换维修属性为维修商品后再重新录入！\t\n";
                            }
                            UIUtils.CheckAlert(true, message);
                            e.FocusNext = false;
                            e.Cancel = true;
                        }
                    }
                    else if (result["usercode"].ToString() == "*")
                    {
                        // A usercode of * in the result only keeps focus in the editor. Cancel is
                        // not set and the grid is left untouched.
                        e.FocusNext = false;
                    }
                    else
                    {
                        // Main path: the lookup found goods. The cached ptype record for the
                        // result's ptypeid is read so that its custom base-name columns can be
                        // copied into the result before conversion.
                        IHashObject goodsinfoobj = XWClientBaseInfoCache.GetRowData("ptype", result.GetValue<string>("ptypeid", string.Empty));//商品信息

                        foreach (var cargoEditColumnSection in goodsinfoobj)
                        {
                            // For each cached key that contains basefullname, the key's last
                            // character is used as a suffix to build two result keys: the key
                            // basefullname2 gives typeid_costom2 and ptypecostom2_basefullname2. A
                            // missing key is added. An existing one is overwritten only by a
                            // non-empty cached value.
                            if (cargoEditColumnSection.Key.ToLower().IndexOf("basefullname") > -1)
                            {
                                var suffix = cargoEditColumnSection.Key.Substring(cargoEditColumnSection.Key.Length - 1, 1);
                                string typeid_costomX = "typeid_costom" + suffix;
                                string ptypcostom_basefullnameX = "ptypecostom" + suffix + "_basefullname" + suffix;
                                if (!result.ContainsKey(typeid_costomX))
                                {
                                    result.Add(typeid_costomX, cargoEditColumnSection.Value);
                                }
                                else if (!string.IsNullOrEmpty(cargoEditColumnSection.Value.ToString())) result[typeid_costomX] = cargoEditColumnSection.Value;

                                if (!result.ContainsKey(ptypcostom_basefullnameX))
                                {
                                    result.Add(ptypcostom_basefullnameX, cargoEditColumnSection.Value);
                                }
                                else if (!string.IsNullOrEmpty(cargoEditColumnSection.Value.ToString())) result[ptypcostom_basefullnameX] = cargoEditColumnSection.Value;
                            }
                        }

                        
                        // Marks the result as set through serial entry. The selected-row block
                        // below sets it again after conversion, on the row rebuilt from the
                        // converter's output.
                        result["ischangeserialsel"] = 1;
                        // OUTSNSETBILL and ENTRYBILL rows carry the header employee. The same call
                        // recurs on every row these bill types write, so a row always carries the
                        // employee that is current when it is written.
                        if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE || Pack.BillType == BillType.ENTRYBILL_VCHTYPE)
                            this.AddEmployeeInfo(result);
                        //cargoid防空
                        var tmpCargo = 0;
                        // A missing or 0 cargoid is replaced by the default cargo of the result's
                        // warehouse. If the service returns no cargo record, the result keeps its
                        // empty cargo.
                        if (string.IsNullOrEmpty(result.GetValue<string>("cargoid", string.Empty))||result.GetValue<string>("cargoid")=="0")
                        {
                            IHashObject cargoinfo = Pack.Service.GetDefaultCargo(result.GetValue<string>("ktypeid"));
                            if (cargoinfo != null)
                            {
                                result["cargoid"] = cargoinfo.GetValue<int>("cargoid", 0);
                                result["cargofullname"] = cargoinfo.GetValue<string>("cargofullname", "");
                            }
                        }

                        // With a selected row, the result is converted here into grid-row form,
                        // and its pricing, warehouse and repair fields are settled. Whether it
                        // then replaces a row, joins one or is appended is decided further down.
                        if (selectedData != null && selectedData.Count != 0)//selecteddata不为null，表示网格有选中行
                        {
                            result["isafterenterserialout"] = 1;

                            // Cost price is kept only for GOUT bills or when Costing is 3.
                            // Otherwise it is nulled before the clone below, so copyresult also
                            // carries null and the costtotal below becomes null.
                            if (!(Pack.BillType == BillType.GOUT_VCHTYPE || SysData.Costing == 3))//如果考虑成本则为成本价
                            {
                                result["costprice"] = null;
                            }

                            // The clone is taken before billtype is added and before conversion.
                            // The copy-back below therefore uses the service's own itemid, dates,
                            // costprice and serial, not the converter's output.
                            var copyresult = result.Clone();
                            result["billtype"] = (int)Pack.BillType;
                            result = converter(result);

                            result["itemid"] = copyresult["itemid"];
                            result["itemname"] = copyresult["itemname"];
                            result["iscombined"] = copyresult["iscombined"];

                            if (!string.IsNullOrEmpty(result.GetValue<string>("cargoid", string.Empty)))
                            {
                                result["outcargoid"] = result["cargoid"];
                            }
                            result["cargofullnameout"] = result.GetValue<string>("cargofullname");
                            result["producedate"] = copyresult["producedate"];
                            result["validdate"] = copyresult["validdate"];
                            result["goodsnumber"] = copyresult["goodsnumber"];
                            result["costprice"] = copyresult["costprice"];
                            // goodsnumberprice is kept when it is absent or -1, and otherwise
                            // replaced by the clone's costprice (0 if absent). For example,
                            // goodsnumberprice 8 with costprice 10 becomes 10, while -1 stays -1.
                            // The same rule recurs wherever goodsnumberprice is set below.
                            result["goodsnumberprice"] = !(result.GetValue<string>("goodsnumberprice", "-1") != "-1" && result.GetValue<decimal>("goodsnumberprice", -1) != -1) ? result["goodsnumberprice"] : copyresult.GetValue<decimal>("costprice", 0);
                            result["goodscostprice"] = copyresult["costprice"];
                            result["serial"] = copyresult["serial"];
                            result["ischangeserialsel"] = 1;
                            result["qty"] = 1;
                            // A ktypeid of 10000 in the clone is replaced by the header warehouse.
                            // stockOutEdit is tried first, then stockInEdit, then stockEdit. With
                            // none of them present, a new XWSelectorEdit supplies its default
                            // Value.
                            if (copyresult.GetValue<string>("ktypeid") == "10000")
                            {
                                result["ktypeid"] = (Pack.stockOutEdit ?? Pack.stockInEdit ?? Pack.stockEdit ?? new XWSelectorEdit()).Value;
                            }
                            else
                            {
                                result["ktypeid"] = copyresult["ktypeid"];
                            }
                            // Recomputes the quantity-dependent fields for qty 1. It runs before
                            // the costtotal assignment below, so that assignment takes the place
                            // of any costtotal this call set.
                            new GridCalcRunnerNew(Pack).NewQtyChange(result);
                            // GOUT takes the clone's costprice as the total, which equals
                            // costprice × qty because qty was just set to 1. Other bills multiply
                            // (12.5 × 1 = 12.5), or store null when the clone has no cost price.
                            if (Pack.BillType == BillType.GOUT_VCHTYPE)
                            {
                                result["costtotal"] = copyresult.GetValue<decimal>("costprice");
                            }
                            else
                            {
                                if (copyresult["costprice"] != null)
                                {
                                    result["costtotal"] = copyresult.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                }
                                else
                                {
                                    result["costtotal"] = null;
                                }
                            }
                            #region GIN GOUT 特殊 入仓库取单上数据
                            // Any bill with an in-warehouse editor gets ktypeid2 and kfullname2
                            // from that editor, plus the in-cargo that is the service's default
                            // cargo for that warehouse.
                            if (Pack.stockInEdit != null)
                            {
                                string ktypeName = ((EditBase)Pack.stockInEdit).Text;
                                string ktype = ((EditControl)Pack.stockInEdit).Value.ToString();
                                result["ktypeid2"] = ktype;
                                result["kfullname2"] = ktypeName;
                                IHashObject cargoinfo = Pack.Service.GetDefaultCargo(ktype);
                                result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                            }
                            #endregion

                            #region 设置来自成本价 
                            // When the cost-sale check box is on, the cost-price source is written
                            // to selectedData, the hash of the row that was selected when the
                            // press began.
                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                            {
                                selectedData["pricesource"] = "成本价";
                            }
                            #endregion
                            #region 调拨业务
                            // For GOUT with IfUsePAllotCostPrice 1, and for CHECKOUT and
                            // RETAILDIGEST, price and total are forced to the cost values computed
                            // above. For example, costprice 12.5 with qty 1 gives price 12.5 and
                            // total 12.5.
                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                || (Pack.BillType == BillType.CHECKOUT_VCHTYPE) || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                            {
                                result["total"] = result["costtotal"];
                                result["price"] = result["costprice"];
                            }
                            #endregion
                            #region 转账业务
                            // IMOVEBILL keeps beforetotal as beforeprice × qty, for example 4 × 1
                            // = 4. A missing beforeprice counts as 0.
                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                            {
                                result["beforetotal"] = result.GetValue<decimal>("beforeprice", 0) * result.GetValue<decimal>("qty");
                            }
                            #endregion
                            #region  加工业务
                            // GIN, GOUT and REOUT recompute costtotal once more. For GOUT this
                            // replaces the value set above with costprice × qty, or 0 when
                            // costprice holds an empty string or DBNull.
                            if ((Pack.BillType == BillType.GIN_VCHTYPE) || (Pack.BillType == BillType.GOUT_VCHTYPE) || Pack.BillType == BillType.REOUT_VCHTYPE)
                                if (result["costprice"] != "" && result["costprice"] != DBNull.Value)
                                    result["costtotal"] = result.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                else
                                    result["costtotal"] = 0;
                            #endregion
                            #region for wx [checkout & checkin]
                            // Repair, exchange, check and retail bills keep a repair property: a 0
                            // in the parameters is copied through, and an empty value becomes 1.
                            // Retail bills with the IfWx box present but unchecked clear it again.
                            // Every other bill type has wxproperty nulled.
                            if (Pack.BillType == BillType.REPAIROUT_VCHTYPE || Pack.BillType == BillType.REPAIRIN_VCHTYPE
                          || Pack.BillType == BillType.REPAIREXCHANGE_VCHTYPE || Pack.BillType == BillType.CHECKOUT_VCHTYPE
                          || Pack.BillType == BillType.REPAIROUTTICKET_VCHTYPE || Pack.BillType == BillType.INREPAIR_VCHTYPE
                          || Pack.BillType == BillType.OUTREPAIR_VCHTYPE || Pack.BillType == BillType.EXCHANGEON_VCHTYPE
                          || Pack.BillType == BillType.EXCHANGEIN_VCHTYPE || Pack.BillType == BillType.CHECKIN_VCHTYPE
                          || Pack.BillType == BillType.REPAIRINTICKET_VCHTYPE
                          || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE || Pack.BillType == BillType.RETAILBILL_VCHTYPE)
                            {
                                if (param.GetValue<string>("wxproperty", string.Empty) == "0")
                                {
                                    result["wxproperty"] = "0";
                                }
                                else if (string.IsNullOrEmpty(result.GetValue<string>("wxproperty", string.Empty)))
                                {
                                    result["wxproperty"] = "1";
                                }
                                //零售开单中设置为正品的时候要清空
                                if ((Pack.BillType == BillType.RETAILDIGEST_VCHTYPE || Pack.BillType == BillType.RETAILBILL_VCHTYPE) && Pack.IfWx != null && !Pack.IfWx.IsChecked)
                                {
                                    result["wxproperty"] = null;
                                }
                            }
                            else
                            {
                                result["wxproperty"] = null;
                            }
                            // On the repair-type bills, rows marked as repair goods (wxproperty 1)
                            // have their cargo cleared. On any other bill, the cargo is cleared
                            // while the IfWx box is checked.
                            if ((Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.REPAIROUT_VCHTYPE
                                    || Pack.BillType == BillType.REPAIRIN_VCHTYPE || Pack.BillType == BillType.REPAIREXCHANGE_VCHTYPE
                                    || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.REPAIROUTTICKET_VCHTYPE
                                    || Pack.BillType == BillType.INREPAIR_VCHTYPE || Pack.BillType == BillType.OUTREPAIR_VCHTYPE
                                    || Pack.BillType == BillType.EXCHANGEON_VCHTYPE || Pack.BillType == BillType.EXCHANGEIN_VCHTYPE
                                    || Pack.BillType == BillType.CHECKIN_VCHTYPE || Pack.BillType == BillType.REPAIRINTICKET_VCHTYPE) && result.GetValue<string>("wxproperty", string.Empty) == "1")
                            {
                                result["cargoid"] = null;
                                result["cargofullname"] = null;
                                tmpCargo = 1;
                            }
                            else if (Pack.IfWx != null && Pack.IfWx.IsChecked)
                            {
                                result["cargoid"] = null;
                                result["cargofullname"] = null;
                                tmpCargo = 1;
                            }
                            #endregion
                        }

                        #region 如果没有启用维度关系则使用单据商品维度数据
                        // With a selected row, dimension fields are cleared by configuration. When
                        // serialRelation is off, all of them are cleared, and costprice becomes
                        // DBNull rather than null. When it is on, only the fields whose feature
                        // switch (free item, production date, expiry date, batch) is off are
                        // cleared.
                        if (selectedData != null)
                        {
                            if (!UserConfig.serialRelation)
                            {
                                result["itemid"] = null;
                                result["itemname"] = null;
                                result["iscombined"] = null;
                                result["producedate"] = null;
                                result["validdate"] = null;
                                result["goodsnumber"] = null;
                                result["costprice"] = System.DBNull.Value;
                            }
                            else
                            {
                                if (!SysData.IsFreeItem)
                                {
                                    result["itemid"] = null;
                                    result["itemname"] = null;
                                    result["iscombined"] = null;
                                }
                                if (!UserConfig.IfUseProduceDate)
                                {
                                    result["producedate"] = null;
                                }
                                if (!UserConfig.IfUseValidDate)
                                {
                                    result["validdate"] = null;
                                }
                                if (!UserConfig.IfUseGoodsNumber)
                                {
                                    result["goodsnumber"] = null;
                                }

                            }
                        }
                        #endregion
                        // With Costing 3, IMOVEBILL rows take beforeprice from the result's cost
                        // price, or 0 if it is absent.
                        if (SysData.Costing == 3)
                        {
                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                            {
                                result["beforeprice"] = result.GetValue<decimal>("costprice", 0);
                            }
                        }

                        // The serial as the service returned it. The duplicate checks below use
                        // this value instead of the typed text.
                        string tmpSerial = result.GetValue<string>("serial", string.Empty);//序列号对应的商品数据

                        // EXCHANGEBACK has its own handling. With a goods row selected, the serial
                        // must belong to that goods and it replaces the row's serial data. Without
                        // one, the converted result is written over the selected row. Both ways
                        // end with a return or fall out of the method.
                        if (Pack.BillType == BillType.EXCHANGEBACK_VCHTYPE)
                        {
                            if (selectedData != null && selectedData.ContainsKey("typeid") && !string.IsNullOrEmpty(selectedData.GetValue<string>("typeid", string.Empty)))
                            {
                                // The service's ptypeid is compared as a string with the row's
                                // typeid. A mismatch means the serial belongs to different goods,
                                // and the entry is refused with the two-part message.
                                if (!result.GetValue<string>("ptypeid").Equals(Convert.ToString(selectedData["typeid"])))
                                {
                                    //如果序列号数据的typeid与选中的数据的typeid不一致则报出提示框体
                                    string message = "1、您录入的序列号不对或者该序列号不在您的管辖权限范围内；\n\n2、若先选择了商品，则该序列号不属于右边商品的序列号。\t\n";
                                    UIUtils.CheckAlert(true, message);
                                    e.FocusNext = false;
                                    e.Cancel = true;
                                }
                                else
                                {
                                    // The duplicate checks look for the service's serial on this
                                    // row and across the grid. Either hit cancels the entry
                                    // without an alert from this method.
                                    if (CarpaClient.Vch.Serials.SerialSameCheck(selectedData, tmpSerial) ||
                                        CarpaClient.Vch.Serials.SerialSameGridCheck(grid, tmpSerial))
                                    {
                                        e.Cancel = true;
                                        e.FocusNext = false;
                                        return;
                                    }
                                    // The converted result gets the serial and qty 1 and goes
                                    // through calcAllTotal. The row written to the grid below is
                                    // built separately from a copy of the selected row.
                                    var resultForRetailBackInSerial = converter(result);
                                    resultForRetailBackInSerial["serial"] = result["serial"];
                                    resultForRetailBackInSerial["qty"] = 1;
                                    new GridCalcRunner(Pack).calcAllTotal(resultForRetailBackInSerial);
                                    // Starts from a copy of the selected row so that the goods,
                                    // price and other fields stay. Then it overlays the serial's
                                    // state, inbound and outbound details, warehouse and auxiliary
                                    // units from the result. serial and serialsel hold only the
                                    // new serial, and qty is fixed at 1.
                                    var selectedDataCopy = new HashObject();
                                    if (selectedData != null)
                                    {
                                        selectedData.CopyTo(selectedDataCopy);
                                    }
                                    selectedDataCopy["serial"] = result["serial"];
                                    selectedDataCopy["serialsel"] = result["serial"];
                                    selectedDataCopy["state"] = result["state"];
                                    // nstate is Serials.getstate applied to the result's state
                                    // after Convert.ToInt32, so state must be convertible to an
                                    // integer.
                                    selectedDataCopy["nstate"] = CarpaClient.Vch.Serials.getstate(Convert.ToInt32(result["state"]));
                                    selectedDataCopy["gfullname"] = result["gfullname"];
                                    selectedDataCopy["btypeid1"] = result["btypeid1"];
                                    selectedDataCopy["inktypetime"] = result["inktypetime"];
                                    selectedDataCopy["xfullname"] = result["xfullname"];
                                    selectedDataCopy["btypeid2"] = result["btypeid2"];
                                    selectedDataCopy["outktypetime"] = result["outktypetime"];
                                    selectedDataCopy["qty"] = 1;
                                    selectedDataCopy["ktypeid"] = result["ktypeid"];
                                    selectedDataCopy["kfullname"] = result["kfullname"];
                                    selectedDataCopy["auxfullname1"] = result.GetValue<string>("auxfullname1", null);
                                    selectedDataCopy["auxfullname2"] = result.GetValue<string>("auxfullname2", null);
                                    selectedDataCopy["auxfullname3"] = result.GetValue<string>("auxfullname3", null);
                                    selectedDataCopy["auxrate1"] = result.GetValue<decimal>("auxrate1", 0);
                                    selectedDataCopy["auxrate2"] = result.GetValue<decimal>("auxrate2", 0);
                                    selectedDataCopy["auxrate3"] = result.GetValue<decimal>("auxrate3", 0);
                                    // SetAssistantUnit runs after the auxiliary names and rates
                                    // have been copied, so it works from the serial's unit data
                                    // rather than the row's previous units.
                                    new GridCalcRunnerNew(Pack).SetAssistantUnit(selectedDataCopy);
                                    if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE)
                                        this.AddEmployeeInfo(selectedDataCopy);
                                    GoodsBillUIExtesion.ComputeBuyBillPTypeDateDimension(Pack, selectedDataCopy, grid);
                                    // Replaces the selected row and then returns, so none of the
                                    // later code runs for this bill type.
                                    grid.ModifySelectedRowData(selectedDataCopy);
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                    return;
                                }
                            }
                            else
                            {
                                //如果当前选中行的序列号有对应的商品的序列号则直接提示，否则新增一行
                                if (CarpaClient.Vch.Serials.SerialSameGridCheck(grid, tmpSerial))
                                {
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                    return;
                                }

                                // The converted result is written over the selected row. serial
                                // and serialsel take the found serial, and qty is 1 before
                                // NewQtyChange recomputes the amounts.
                                IHashObject rowdataResult = converter(result);
                                rowdataResult["serial"] = result["serial"];
                                rowdataResult["serialsel"] = result["serial"];
                                rowdataResult["qty"] = 1;
                                new GridCalcRunnerNew(Pack).NewQtyChange(rowdataResult);
                                if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE)
                                    this.AddEmployeeInfo(rowdataResult);
                                GoodsBillUIExtesion.ComputeBuyBillPTypeDateDimension(Pack, rowdataResult, grid);
                                grid.ModifySelectedRowData(rowdataResult);
                                new SerialPanelRunner(Pack).SerialPanelLoadData(rowdataResult);
                                e.Cancel = true;
                                e.FocusNext = false;

                                // After the write, focus moves to the serialsel column of the next
                                // row.
                                grid.FocusNextRowColumn("serialsel");
                            }
                        }

                        else
                        {
                            // Other bill types with a selected, non-empty row. The serial joins
                            // the selected row or a matching row, or a new row is appended. The
                            // serialRelation setting chooses between the two blocks below.
                            if (selectedData != null && selectedData.Count != 0)
                            {
                                // The editor is cleared before the duplicate checks, so a refused
                                // duplicate also leaves the editor empty.
                                e.Edit.Text = "";

                                if (CarpaClient.Vch.Serials.SerialSameCheck(selectedData, tmpSerial) ||
                                    CarpaClient.Vch.Serials.SerialSameGridCheck(grid, tmpSerial))
                                {
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                    return;
                                }
                                // isPromo is true only for ENTRYBILL, SELLBILL and SELLBACKBILL
                                // forms whose PromoRuleId is positive. Only the serialRelation
                                // block below uses it.
                                bool isPromo = this.CheckIsPromo();
                                if (!UserConfig.serialRelation) //维度不关联  替换项目
                                {
                                    // Without serialRelation, the serial joins the selected row
                                    // when that row matches. When there is no valid selection
                                    // index, it joins the first matching row in the grid. If
                                    // nothing matches, a new row is appended further down.
                                    int SelectedRow = grid.SelectedRowIndex;
                                    var selectedRowData = grid.SelectedRowData;
                                    var resultc = result.Clone();
                                    int isGotoResult = 0;
                                    if (SelectedRow != -1 && selectedRowData != null)
                                    {
                                        var selectedrowdataInGrid = grid.GetRowData(SelectedRow);
                                        if (selectedrowdataInGrid != null)
                                        {
                                            var customparam = new CarpaClient.Vch.Serials.serialParam();
                                            var serialparam = new CarpaClient.Vch.Serials.serialParam();
                                            customparam.FromHash(selectedrowdataInGrid);
                                            serialparam.FromHash(resultc);
                                            // A row matches when its isunittwo is 0, its typeid
                                            // equals the serial's or is null, its repair property
                                            // equals the serial's or is empty, and its warehouse
                                            // is empty or equal. Only this selected-row test
                                            // accepts a null typeid. The scan below needs the
                                            // typeids to be equal.
                                            if (customparam != null && customparam.isunittwo == 0 &&
                                                ((customparam.typeid == serialparam.typeid ||
                                                  customparam.typeid == null)
                                                 && (serialparam.wxproperty == customparam.wxproperty ||
                                                     string.IsNullOrEmpty(customparam.wxproperty)) &&
                                                 !(!string.IsNullOrEmpty(customparam.ktypeid) &&
                                                   serialparam.ktypeid != customparam.ktypeid)))
                                            {
                                                // Appends with я as the separator: the existing
                                                // A1яB2 plus C3 gives A1яB2яC3. An empty row serial
                                                // simply becomes C3.
                                                customparam.serial =
                                                    !string.IsNullOrEmpty(customparam.serial)
                                                        ? string.Format("{0}я{1}", customparam.serial,
                                                                        serialparam.serial)
                                                        : serialparam.serial;
                                                // Quantity follows the serial count unless the bill
                                                // is in audit mode without the isallchange page
                                                // parameter set to 1. Rows with a null typeid are
                                                // skipped. With A1яB2яC3, qty becomes 3 before
                                                // NewQtyChange recomputes the amounts.
                                                if ((!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1
                                                   ) && customparam.typeid != null)
                                                {
                                                    customparam.qty = customparam.serial.Split('я').Length;
                                                    customparam.FillHash(selectedrowdataInGrid);
                                                    new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdataInGrid);
                                                }

                                                // FillHash runs again outside the quantity branch,
                                                // so the new serial reaches the row even when qty is
                                                // left unchanged.
                                                customparam.FillHash(selectedrowdataInGrid);
                                                // A goods row is rewritten from its own updated
                                                // data, with rqty set to the new qty on ARTICLERETUR
                                                // bills. A row with a null typeid is replaced by the
                                                // unconverted clone of the service result.
                                                if (customparam.typeid != null)
                                                {
                                                    if (Pack.BillType == BillType.ARTICLERETUR_VCHTYPE)
                                                    {
                                                        selectedrowdataInGrid["rqty"] = customparam.qty;
                                                    }
                                                    grid.ModifyRowData(SelectedRow, selectedrowdataInGrid, true);
                                                }
                                                else
                                                {
                                                    grid.ModifyRowData(SelectedRow, resultc, true);
                                                }
                                                new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdataInGrid);
                                                isGotoResult = 1;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // No valid selection index. Every row is scanned, and the
                                        // first one that passes the same test takes the serial,
                                        // except that here typeid must be equal.
                                        for (int i = 0; i < grid.RecordCount; i++)
                                        {
                                            var selectedrowdataInGrid = grid.GetRowData(i);
                                            if (selectedrowdataInGrid == null) continue;
                                            var customparam = new CarpaClient.Vch.Serials.serialParam();
                                            var serialparam = new CarpaClient.Vch.Serials.serialParam();
                                            customparam.FromHash(selectedrowdataInGrid);
                                            serialparam.FromHash(resultc);
                                            if (customparam != null && customparam.isunittwo == 0 && customparam.typeid == serialparam.typeid
                                                && (serialparam.wxproperty == customparam.wxproperty || string.IsNullOrEmpty(customparam.wxproperty))
                                                && !(!string.IsNullOrEmpty(customparam.ktypeid) && serialparam.ktypeid != customparam.ktypeid))
                                            {
                                                customparam.serial = !string.IsNullOrEmpty(customparam.serial) ? string.Format("{0}я{1}", customparam.serial, serialparam.serial) : serialparam.serial;
                                                if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                                                {
                                                    customparam.qty = customparam.serial.Split('я').Length;
                                                    customparam.FillHash(selectedrowdataInGrid);
                                                    new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdataInGrid);
                                                }
                                                customparam.FillHash(selectedrowdataInGrid);
                                                grid.ModifyRowData(i, selectedrowdataInGrid, true);
                                                new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdataInGrid);
                                                isGotoResult = 1;
                                                break;
                                            }
                                        }
                                    }
                                    // The selection is captured before any append, so the new row
                                    // can be selected as addcount + 1 below.
                                    int addcount = grid.SelectedRowIndex;
                                    // When Costing is not 3, GetItemCostByRetailBackBill supplies
                                    // a cost for the result using the whole bill from SaveData.
                                    // The hash it returns replaces result for the append and the
                                    // recalculation below.
                                    if (!(SysData.Costing == 3))
                                    {
                                        result = (Pack.Form.Service as GoodsBillServiceProxy).GetItemCostByRetailBackBill(result, Pack.Form.SaveData());
                                    }
                                    // A new row is appended only when the grid is empty or no row
                                    // took the serial. CheckCanAppend is called before any row is
                                    // built.
                                    if (grid.RecordCount == 0 || isGotoResult == 0)
                                    {
                                        grid.CheckCanAppend();
                                        // The pre-conversion clone restores the serial, which is
                                        // set after conversion together with qty 1.
                                        var tmpResult = result.Clone();
                                        result = converter(result);
                                        if (((ToggleButton)Pack.costSaleCheck).IsChecked)
                                        {
                                            result["pricesource"] = "成本价";
                                        }
                                        result["qty"] = 1;
                                        result["serial"] = tmpResult["serial"];
                                        // GIN, GOUT and REOUT take the in-warehouse and its
                                        // default cargo from stockInEdit, and recompute costtotal
                                        // as costprice × qty, or 0 when there is no cost.
                                        if (Pack.BillType == BillType.GIN_VCHTYPE || Pack.BillType == BillType.GOUT_VCHTYPE || Pack.BillType == BillType.REOUT_VCHTYPE)
                                        {
                                            result["ktypeid2"] = Pack.stockInEdit.Value;
                                            result["kfullname2"] = Pack.stockInEdit.Text;
                                            IHashObject cargoinfo = Pack.Service.GetDefaultCargo(Pack.stockInEdit.Value.ToString());
                                            result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                            result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                            if (result["costprice"] != "" && result["costprice"] != DBNull.Value)
                                                result["costtotal"] = result.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                            else
                                                result["costtotal"] = 0;
                                        }
                                        new GridCalcRunnerNew(Pack).NewQtyChange(result);
                                        grid.AppendRowData(result);
                                        grid.FocusNextRowColumn("serialsel");
                                        // Selects the row after the one that was selected before
                                        // the append. If nothing was selected (index -1), this
                                        // gives 0.
                                        grid.SelectedRowIndex = addcount + 1;
                                        new SerialPanelRunner(Pack).SerialPanelLoadData(result);
                                    }


                                    #region 零售退货 出保存成本价成本价为0的 也加载出来
                                    // After the entry, every non-empty row is recalculated.
                                    // RETAILBACKDIGEST rows use the cost price as the sale price:
                                    // costprice 15 with qty 2 gives curmsaleprice 15 and total 30.
                                    // Then CurmSalePriceChange and the free-item price plan run.
                                    if (BillType.RETAILBACKDIGEST_VCHTYPE == Pack.BillType)
                                    {
                                        for (int i = 0; i < grid.RecordCount; i++)
                                        {
                                            IHashObject row = grid.GetRowData(i);
                                            if (null != row && row.Count > 0)
                                            {
                                                row["curmsaleprice"] = row.GetValue<decimal>("costprice");
                                                row["total"] = row.GetValue<decimal>("curmsaleprice") * row.GetValue<decimal>("qty");
                                                new GridCalcRunnerNew(Pack).CurmSalePriceChange(row);
                                                doSeniorPriceForFreeItem(row);
                                                grid.ModifyRowData(i, row, true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other bills recompute costtotal on every row as
                                        // costprice × qty, or 0 when costprice is absent, empty or
                                        // DBNull. PAIROUTTICKET and INPAIRITCKET rows are forced
                                        // to cost price 0 first, so their costtotal is 0.
                                        for (int i = 0; i < grid.RecordCount; i++)
                                        {
                                            IHashObject row = grid.GetRowData(i);
                                            if (null != row && row.Count > 0)
                                            {
                                                if (Pack.BillType == BillType.PAIROUTTICKET_VCHTYPE || Pack.BillType == BillType.INPAIRITCKET_VCHTYPE)
                                                {
                                                    row["costprice"] = 0;
                                                }
                                                if (row.ContainsKey("costprice") && row["costprice"] != null
                                                && row["costprice"] != "" && row["costprice"] != DBNull.Value)
                                                    row["costtotal"] = row.GetValue<decimal>("costprice") * row.GetValue<decimal>("qty");
                                                else
                                                    row["costtotal"] = 0;
                                                doSeniorPriceForFreeItem(row);
                                                grid.ModifyRowData(i, row, true);
                                            }
                                        }
                                    }
                                    #endregion

                                    e.Cancel = true;
                                    e.FocusNext = false;

                                    // In audit mode on SELLBILL, focus goes back to the grid after
                                    // the entry.
                                    if (Pack._auditFlag && Pack.BillType == BillType.SELLBILL_VCHTYPE)
                                    {
                                        grid.Focus();
                                    }
                                }
                                else
                                {
                                    #region 维度关联
                                    SerialPanelRunner sp_runner = new SerialPanelRunner(Pack);
           
                                    // gridData holds the rows as SaveData returned them before
                                    // this entry. The scan further down edits those row objects
                                    // and writes each one back with ModifyRowData at its index.
                                    var gridData = grid.SaveData();
                                    int haveRecord = 0;                              
                                    // coveragestr holds the bill number id as text. A value other
                                    // than empty or -1 counts as an existing bill number in the
                                    // tests below.
                                    var coveragestr = (Pack.BillNumberId.Value ?? "").ToString();//单据本身编号
                                    var selectedrowdata = grid.SelectedRowData;
                                    //执行促销前需要检验所选内容
                                    if ((Pack.AuditValue == 1 || Pack.AuditValue == 0 || (coveragestr != "" && coveragestr != "-1")) && (isPromo || (coveragestr != "" && coveragestr != "-1")) && selectedrowdata != null && selectedrowdata.Count > 0)
                                    {
                                        // Reached only when AuditValue is 0 or 1 or a bill number
                                        // exists, when the bill has a promotion or a bill number,
                                        // and when a row is selected. The serial's goods must then
                                        // have exactly the row's typeid.
                                        if (selectedrowdata.GetValue<string>("typeid", "") != result.GetValue<string>("typeid", ""))
                                        {
                                            //不一致则报出提示框提示用户
                                            var alertMessage = "所输序列号对应商品的维度与当前行所选商品的维度不一致，请核对后重试！\n注：商品维度包括（自由项、货位、批号、批次、仓库）";
                                            UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }

                                        // CompareGoodsDimension decides the outcome. Cover and
                                        // Equal let the serial go on this row, and any other value
                                        // refuses it. Every branch of this block ends in a return.
                                        string result_compare = GoodsBillUIExtesion.CompareGoodsDimension(Pack, selectedrowdata, result, param);
                                        if (result_compare == "Cover")
                                        {
                                            //先将结果数据更改为序列号的数据，然后再将所选中的数据更改为当前序列号的数据
                                            result.CopyTo(selectedrowdata, false);
                                            // Cover: the result's fields are copied onto the row
                                            // with CopyTo(..., false) and CoyData. The snapshot
                                            // taken just after holds the row as it stands after
                                            // that copy, and it is used to restore the serial if
                                            // the count check fails.
                                            CoyData(selectedrowdata, result);
                                            IHashObject copySelecedate = selectedrowdata.Clone();
                                            var selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            var resultseriak = result.GetValue<string>("serial", string.Empty);
                                            if (selectedrowdata.ContainsKey("serial") && !string.IsNullOrEmpty(selectedseriak))
                                            {
                                                if (selectedseriak != resultseriak)
                                                {
                                                    // With an existing bill number and AuditValue 0 or
                                                    // 1, the serial replaces the row's serial. Otherwise
                                                    // it is appended after trailing or leading
                                                    // separators are trimmed: A1я plus C3 gives A1яC3.
                                                    // An identical serial leaves the row unchanged.
                                                    if ((Pack.AuditValue == 1 || Pack.AuditValue == 0) && coveragestr != "" && coveragestr != "-1")
                                                    {
                                                        selectedrowdata["serial"] = resultseriak;
                                                    }
                                                    else
                                                    {
                                                        selectedrowdata["serial"] = String.Format("{0}я{1}", selectedseriak.Trim('я'), resultseriak);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                selectedrowdata["serial"] = resultseriak;
                                            }
                                            selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            // 执行促销后，序列号的个数必须与商品数量一致
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, selectedrowdata, selectedseriak))
                                            {
                                                // When IsCannotModifySerialRowData returns true, qty
                                                // becomes the serial count (A1яC3 gives 2), and
                                                // NewQtyChange recomputes the dependent amounts.
                                                selectedrowdata["qty"] = selectedseriak.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdata);
                                            }
                                            selectedrowdata["ischangeserialsel"] = 1;
                                            // With serial management on, CheckQtyAndSerialByNewSer
                                            // must accept the row. If it does not, the serial is
                                            // restored from the snapshot and the entry is refused.
                                            // The row is not written to the grid in that case.
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(selectedrowdata)))
                                            {
                                                //序列号数量必须和商品数量一样
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                selectedrowdata["serial"] = copySelecedate["serial"];
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                e.Cancel = true;
                                                e.FocusNext = false;
                                                return;
                                            }
                                            // Dimensions are copied from the result. Then
                                            // GetAccountCount may hand back the service's hash in
                                            // place of the row, so the price edits that follow
                                            // apply to the hash it returns.
                                            GoodsBillUIExtesion.CopyGoodsDimension(Pack, selectedrowdata, result);
                                            selectedrowdata = GetAccountCount(ref selectedrowdata);
                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                selectedrowdata["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(selectedrowdata);
                                            //调拨 强制修改单价和金额
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                                || (Pack.BillType == BillType.GOUT_VCHTYPE || Pack.BillType == BillType.CHECKOUT_VCHTYPE)
                                                || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                selectedrowdata["total"] = selectedrowdata["costtotal"];
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["price"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ?
                                                      result.GetValue<decimal>("costprice") :
                                                      selectedrowdata.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    selectedrowdata["price"] = selectedrowdata["costprice"];
                                                }
                                            }
                                            // The cost fields take the result's cost after the
                                            // price logic. goodsnumberprice follows the usual
                                            // rule: it is kept when absent or -1, and otherwise
                                            // replaced by the result's cost price.
                                            selectedrowdata["costprice"] = result["costprice"];
                                            selectedrowdata["goodsnumberprice"] = !(selectedrowdata.GetValue<string>("goodsnumberprice", "-1") != "-1" && selectedrowdata.GetValue<decimal>("goodsnumberprice", -1) != -1) ? selectedrowdata["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            selectedrowdata["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                selectedrowdata["beforetotal"] = selectedrowdata.GetValue<decimal>("beforeprice", 0) * selectedrowdata.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(grid.SelectedRowIndex, selectedrowdata, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdata);
                                            e.Cancel = true;
                                            e.FocusNext = false;

                                            if (Pack._auditFlag && Pack.BillType == BillType.SELLBILL_VCHTYPE)
                                            {
                                                grid.Focus();
                                            }
                                            return;

                                        }
                                        else if (result_compare == "Equal")
                                        {
                                            // Equal: the row's dimensions already match, so
                                            // nothing is copied from the result. Only the serial
                                            // is added, and then quantity and prices are
                                            // refreshed. The snapshot is taken before the serial
                                            // changes, so it holds the row's previous serial.
                                            var copyselecedate = selectedrowdata.Clone();
                                            //当选中行的维度与结果数据所有维度一致则增加数量以及对应数量的序列号
                                            var selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            var resultseriak = result.GetValue<string>("serial", string.Empty);
                                            
                                            if (selectedrowdata.ContainsKey("serial") && !string.IsNullOrEmpty(selectedseriak))
                                            {
                                                if (selectedseriak != resultseriak)
                                                {
                                                    if ((Pack.AuditValue == 1 || Pack.AuditValue == 0) && coveragestr != "" && coveragestr != "-1")
                                                    {
                                                        selectedrowdata["serial"] = resultseriak;
                                                    }
                                                    else
                                                    {
                                                        selectedrowdata["serial"] = String.Format("{0}я{1}", selectedseriak.Trim('я'), resultseriak);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Convert.ToString turns a null serial from the
                                                // result into an empty string.
                                                selectedrowdata["serial"] = Convert.ToString(result["serial"]);
                                            }
                                            selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            // 执行促销后，序列号的个数必须与商品数量一致
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, selectedrowdata, selectedseriak))
                                            {
                                                selectedrowdata["qty"] = selectedseriak.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdata);
                                            }
                                            selectedrowdata["ischangeserialsel"] = 1;
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(selectedrowdata)))
                                            {
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                selectedrowdata["serial"] = copyselecedate["serial"];
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                e.Cancel = true;
                                                e.FocusNext = false;
                                                return;
                                            }
                                            GoodsBillUIExtesion.CopyGoodsDimension(Pack, selectedrowdata, result);
                                            selectedrowdata = GetAccountCount(ref selectedrowdata);

                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                selectedrowdata["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(selectedrowdata);

                                            // Here GOUT counts only when IfUsePAllotCostPrice is
                                            // 1, and total is not copied from costtotal. For bills
                                            // other than GOUT, price takes the row's current cost,
                                            // which is then replaced by the result's cost just
                                            // below.
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                               || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["price"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : selectedrowdata.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    selectedrowdata["price"] = selectedrowdata["costprice"];
                                                }
                                            }
                                            selectedrowdata["costprice"] = result["costprice"];
                                            selectedrowdata["goodsnumberprice"] = !(selectedrowdata.GetValue<string>("goodsnumberprice", "-1") != "-1" && selectedrowdata.GetValue<decimal>("goodsnumberprice", -1) != -1) ? selectedrowdata["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            selectedrowdata["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                selectedrowdata["beforetotal"] = selectedrowdata.GetValue<decimal>("beforeprice", 0) * selectedrowdata.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(grid.SelectedRowIndex, selectedrowdata, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdata);

                                            e.Cancel = true;
                                            e.FocusNext = false;

                                            if (Pack._auditFlag && Pack.BillType == BillType.SELLBILL_VCHTYPE)
                                            {
                                                grid.Focus();
                                            }

                                            return;
                                        }
                                        else
                                        {
                                            // Any other comparison result refuses the entry.
                                            // mngSerial is passed as CheckAlert's condition, and
                                            // the entry is cancelled either way.
                                            var alertMessage = "所输序列号对应商品的维度与当前行所选商品的维度不一致，请核对后重试！\n注：商品维度包括（自由项、货位、批号、批次、仓库）";
                                            UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }
                                    }
                                    #region 选中行的维度与序列号一致时更新选中行，否则提示
                                    // Reached when the promotion and bill-number gate above did
                                    // not apply. A selected row is handled here with the same
                                    // Cover, Equal or refuse outcome. Every branch returns, so the
                                    // grid scan below runs only when the selection read above is
                                    // null or empty.
                                    if (selectedrowdata != null && selectedrowdata.Count > 0)
                                    {
                                        string result_compare = GoodsBillUIExtesion.CompareGoodsDimension(Pack, selectedrowdata, result, param);
                                        // Here Cover takes its snapshot before the copy, so a
                                        // failed count check restores the row's original serial. A
                                        // different serial is appended, with no replace case as in
                                        // the block above.
                                        if (result_compare == "Cover")
                                        {
                                            //专门保存选中行的数据 用于验证检查后覆盖后数据的序列号是否可以修改
                                            IHashObject copySelecedate = selectedrowdata.Clone();
                                            result.CopyTo(selectedrowdata, false);
                                            CoyData(selectedrowdata, result);
                                            var selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            var resultseriak = result.GetValue<string>("serial", string.Empty);
                                            if (selectedrowdata.ContainsKey("serial") && !string.IsNullOrEmpty(selectedseriak))
                                            {
                                                if (selectedseriak != resultseriak)
                                                {
                                                    selectedrowdata["serial"] = String.Format("{0}я{1}", selectedseriak.Trim('я'), resultseriak);
                                                }
                                            }
                                            else
                                            {
                                                selectedrowdata["serial"] = resultseriak;
                                            }
                                            selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            //如果序列号数量和商品数量不等则添加序列号后要给数量赋值
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, selectedrowdata, selectedseriak))
                                            {
                                                selectedrowdata["qty"] = selectedseriak.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdata);
                                                // After a quantity change, costtotal is recomputed.
                                                // With Costing 3 it is costprice × qty. For GOUT it
                                                // is the result's cost price × qty when the row has
                                                // a price, else the row's price × qty. For example,
                                                // cost 10 with qty 3 gives 30.
                                                if (SysData.Costing == 3)
                                                {
                                                    selectedrowdata["costtotal"] = selectedrowdata.GetValue<decimal>("costprice") * selectedrowdata.GetValue<decimal>("qty");
                                                }
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["costtotal"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") * selectedrowdata.GetValue<decimal>("qty") : selectedrowdata.GetValue<decimal>("price") * selectedrowdata.GetValue<decimal>("qty");
                                                }
                                            }
                                            selectedrowdata["ischangeserialsel"] = 1;
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(selectedrowdata)))
                                            {
                                                //序列号数量必须和商品数量一样
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                selectedrowdata["serial"] = copySelecedate["serial"];
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                e.Cancel = true;
                                                e.FocusNext = false;
                                                return;
                                            }
                                            // Dimensions are copied and stock data refreshed only
                                            // after the count check has passed, so a refused entry
                                            // leaves these fields as CoyData set them.
                                            GoodsBillUIExtesion.CopyGoodsDimension(Pack, selectedrowdata, result);
                                            selectedrowdata = GetAccountCount(ref selectedrowdata);
                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                selectedrowdata["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(selectedrowdata);
                                            // Bill types whose price follows cost take total from
                                            // costtotal. GOUT then prefers the result's cost price
                                            // when the row already has a price.
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                                || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                selectedrowdata["total"] = selectedrowdata["costtotal"];                                                                                                       
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["price"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : selectedrowdata.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    selectedrowdata["price"] = selectedrowdata["costprice"];
                                                }
                                            }
                                            selectedrowdata["costprice"] = result["costprice"];
                                            selectedrowdata["goodsnumberprice"] = !(selectedrowdata.GetValue<string>("goodsnumberprice", "-1") != "-1" && selectedrowdata.GetValue<decimal>("goodsnumberprice", -1) != -1) ? selectedrowdata["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            selectedrowdata["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                selectedrowdata["beforetotal"] = selectedrowdata.GetValue<decimal>("beforeprice", 0) * selectedrowdata.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(grid.SelectedRowIndex, selectedrowdata, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdata);
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;

                                        }
                                        else if (result_compare == "Equal")
                                        {
                                            //专门保存选中行的数据 用于验证检查后覆盖后数据的序列号是否可以修改
                                            IHashObject copySelecedate = selectedrowdata.Clone();
                                            // In this block Equal also copies the result onto the
                                            // row with CopyTo and CoyData, as Cover does, after
                                            // the snapshot above.
                                            result.CopyTo(selectedrowdata, false);
                                            CoyData(selectedrowdata, result);
                                            var selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            var resultseriak = result.GetValue<string>("serial", string.Empty);
                                            if (selectedrowdata.ContainsKey("serial") && !string.IsNullOrEmpty(selectedseriak))
                                            {
                                                if (selectedseriak != resultseriak)
                                                {
                                                    selectedrowdata["serial"] = String.Format("{0}я{1}", selectedseriak.Trim('я'), resultseriak);
                                                }
                                            }
                                            else
                                            {
                                                selectedrowdata["serial"] = resultseriak;
                                            }
                                            selectedseriak = selectedrowdata.GetValue<string>("serial", string.Empty);
                                            //如果序列号数量和商品数量不等则添加序列号后要给数量赋值
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, selectedrowdata, selectedseriak))
                                            {
                                                selectedrowdata["qty"] = selectedseriak.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(selectedrowdata);
                                                // As in Cover, costtotal follows the new qty under
                                                // Costing 3, and GOUT picks between the result's
                                                // cost and the row's price by whether the row has a
                                                // price.
                                                if (SysData.Costing == 3)
                                                {
                                                    selectedrowdata["costtotal"] = selectedrowdata.GetValue<decimal>("costprice") * selectedrowdata.GetValue<decimal>("qty");
                                                }
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["costtotal"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") * selectedrowdata.GetValue<decimal>("qty") : selectedrowdata.GetValue<decimal>("price") * selectedrowdata.GetValue<decimal>("qty");
                                                }
                                            }
                                            selectedrowdata["ischangeserialsel"] = 1;
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(selectedrowdata)))
                                            {
                                                //序列号数量必须和商品数量一样
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                selectedrowdata["serial"] = copySelecedate["serial"];
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                e.Cancel = true;
                                                e.FocusNext = false;
                                                return;
                                            }
                                            GoodsBillUIExtesion.CopyGoodsDimension(Pack, selectedrowdata, result);
                                            selectedrowdata = GetAccountCount(ref selectedrowdata);

                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                selectedrowdata["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(selectedrowdata);
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                              || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                selectedrowdata["total"] = selectedrowdata["costtotal"];                                                  
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    selectedrowdata["price"] = (!string.IsNullOrEmpty(selectedrowdata.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : selectedrowdata.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    selectedrowdata["price"] = selectedrowdata["costprice"];
                                                }
                                            }
                                            selectedrowdata["costprice"] = result["costprice"];
                                            selectedrowdata["goodsnumberprice"] = !(selectedrowdata.GetValue<string>("goodsnumberprice", "-1") != "-1" && selectedrowdata.GetValue<decimal>("goodsnumberprice", -1) != -1) ? selectedrowdata["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            selectedrowdata["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                selectedrowdata["beforetotal"] = selectedrowdata.GetValue<decimal>("beforeprice", 0) * selectedrowdata.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(grid.SelectedRowIndex, selectedrowdata, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(selectedrowdata);
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }
                                        else
                                        {
                                            var alertMessage = "所输序列号对应商品的维度与当前行所选商品的维度不一致，请核对后重试！\n注：商品维度包括（自由项、货位、批号、批次、仓库）";
                                            UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }
                                    }
                                    #endregion
                                    // Grid scan, reached with no selected row data. The first row
                                    // with the same typeid whose comparison gives Cover or Equal
                                    // takes the serial. Rows that give any other value are skipped
                                    // without an alert.
                                    for (int i = 0; i < gridData.Count; i++)
                                    {
                                        IHashObject every_row = (IHashObject)gridData[i];
                                        if (every_row == null || every_row.Count <= 0) continue;
                                        if (every_row.GetValue<string>("typeid", "") != result.GetValue<string>("typeid", "")) continue;
                                        string compare_result = GoodsBillUIExtesion.CompareGoodsDimension(Pack, every_row, result, param);
                                        if (compare_result == "Cover")
                                        {
                                            // Cover copies the result over the row and appends the
                                            // serial without trimming separators. This branch does
                                            // not call CopyGoodsDimension or GetAccountCount.
                                            result.CopyTo(every_row, false);
                                           
                                            CoyData(every_row, result);
                                            if (every_row.ContainsKey("serial") && !string.IsNullOrEmpty(every_row.GetValue<string>("serial", string.Empty)))
                                            {
                                                if (every_row.GetValue<string>("serial") != result.GetValue<string>("serial"))
                                                {
                                                    every_row["serial"] = String.Format("{0}я{1}", every_row["serial"], result["serial"]);
                                                }
                                            }
                                            else
                                            {
                                                every_row["serial"] = result.GetValue<string>("serial", string.Empty);
                                            }
                                            var serial = Convert.ToString(every_row.GetValue<string>("serial"));
                                            // 执行促销后，序列号的个数必须与商品数量一致
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, every_row, serial))
                                            {
                                                every_row["qty"] = serial.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(every_row);
                                            }
                                            every_row["ischangeserialsel"] = 1;
                                            // If the count check fails, an alert is shown and the
                                            // method returns. The row object in gridData already
                                            // holds the appended serial, but it is not written
                                            // back to the grid.
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(every_row)))
                                            {

                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                return;
                                            }
                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                every_row["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(every_row);
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                              || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                every_row["total"] = every_row["costtotal"];                                                   
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    every_row["price"] = (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : every_row.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    every_row["price"] = every_row["costprice"];
                                                }
                                            }

                                            every_row["costprice"] = result["costprice"];
                                            every_row["goodsnumberprice"] = !(every_row.GetValue<string>("goodsnumberprice", "-1") != "-1" && every_row.GetValue<decimal>("goodsnumberprice", -1) != -1) ? every_row["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            every_row["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                every_row["beforetotal"] = every_row.GetValue<decimal>("beforeprice", 0) * every_row.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(i, every_row, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(every_row);
                                            break;
                                        }
                                        else if (compare_result == "Equal")
                                        {
                                            // Equal only appends the serial, for example A1 plus
                                            // C3 gives A1яC3. No result fields are copied onto the
                                            // row.
                                            if (every_row.ContainsKey("serial") && !string.IsNullOrEmpty(every_row.GetValue<string>("serial", string.Empty)))
                                            {
                                                if (every_row.GetValue<string>("serial") != result.GetValue<string>("serial"))
                                                    every_row["serial"] = String.Format("{0}я{1}", every_row["serial"], result["serial"]);
                                            }
                                            else
                                            {
                                                every_row["serial"] = result.GetValue<string>("serial", string.Empty);
                                            }
                                            var serial = Convert.ToString(every_row.GetValue<string>("serial"));
                                            //如果序列号数量和商品数量不等则添加序列号后要给数量赋值
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, every_row, serial))
                                            {
                                                every_row["qty"] = serial.Split('я').Length;
                                                new GridCalcRunnerNew(Pack).NewQtyChange(every_row);
                                            }
                                            every_row["ischangeserialsel"] = 1;
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(every_row)))
                                            {
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                return;
                                            }
                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                every_row["pricesource"] = "成本价";
                                            }

                                            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                                this.AddEmployeeInfo(every_row);
                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                               || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                every_row["total"] = every_row["costtotal"];                                                                                                   
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    every_row["price"] =  (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ?
                                                result.GetValue<decimal>("costprice")  : every_row.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    every_row["price"] = every_row["costprice"];
                                                }
                                            }
                                            every_row["costprice"] = result["costprice"];
                                            every_row["goodsnumberprice"] = !(every_row.GetValue<string>("goodsnumberprice", "-1") != "-1" && every_row.GetValue<decimal>("goodsnumberprice", -1) != -1) ? every_row["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            every_row["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                every_row["beforetotal"] = every_row.GetValue<decimal>("beforeprice", 0) * every_row.GetValue<decimal>("qty");
                                            }
                                            //重新刷入grid
                                            grid.ModifyRowData(i, every_row, true);
                                            haveRecord = 1;
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(every_row);
                                            break;
                                        }
                                    }

                                    #endregion
                                    // No row took the serial, so a new row is built from the
                                    // result, unless IsModifyPosBill is true, in which case new
                                    // rows are refused.
                                    if (haveRecord == 0)
                                    {
                                        if (Pack.IsModifyPosBill())
                                        {
                                            UIUtils.CheckAlert(true, "Pos生成单据，不允许添加新行！");
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }
                                        grid.CheckCanAppend();
                                        #region 加载商品以及对应的序列号
                                        // The clone keeps the service's dimension, cost and serial
                                        // values. After conversion they are copied back, qty is
                                        // set to 1 and the outbound cargo mirrors cargoid.
                                        IHashObject pureGoodsDataInfo = result.Clone();//商品数据  这个为查询出来的某个序列号对应的商品数据
                                        result["billtype"] = (int)Pack.BillType;
                                        result = converter(result);
                                        result["itemid"] = pureGoodsDataInfo["itemid"];
                                        result["itemname"] = pureGoodsDataInfo["itemname"];
                                        result["iscombined"] = pureGoodsDataInfo["iscombined"];
                                        result["producedate"] = pureGoodsDataInfo["producedate"];
                                        result["validdate"] = pureGoodsDataInfo["validdate"];
                                        result["goodsnumber"] = pureGoodsDataInfo["goodsnumber"];
                                        result["costprice"] = pureGoodsDataInfo["costprice"];
                                        result["goodsnumberprice"] = !(result.GetValue<string>("goodsnumberprice", "-1") != "-1" && result.GetValue<decimal>("goodsnumberprice", -1) != -1) ? result["goodsnumberprice"] : pureGoodsDataInfo.GetValue<decimal>("costprice", 0);
                                        result["goodscostprice"] = pureGoodsDataInfo["costprice"];
                                        result["serial"] = pureGoodsDataInfo["serial"];
                                        result["ischangeserialsel"] = 1;
                                        result["qty"] = 1;
                                        result["outcargoid"] = result["cargoid"];
                                        result["cargofullnameout"] = result.GetValue<string>("cargofullname");
                                        // 执行促销后，序列号的个数必须与商品数量一致
                                        if (UserConfig.mngSerial && ((!sp_runner.CheckQtyAndSerialByNewSer(result))))
                                        {
                                            var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                            UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                            return;
                                        }
                                        // Amounts are recomputed only after the count check has
                                        // passed. A refused entry returns before anything is
                                        // appended.
                                        new GridCalcRunnerNew(Pack).NewQtyChange(result);
                                        // costtotal uses the clone's costprice times the clone's
                                        // qty, which is the quantity the service returned, not the
                                        // 1 set on the new row.
                                        if (pureGoodsDataInfo["costprice"] != null)
                                        {
                                            result["costtotal"] = pureGoodsDataInfo.GetValue<decimal>("costprice") * pureGoodsDataInfo.GetValue<decimal>("qty");
                                        }
                                        else
                                        {
                                            result["costtotal"] = null;
                                        }
                                        #region GIN GOUT 特殊 入仓库取单上数据
                                        if (Pack.stockInEdit != null)
                                        {
                                            string stockInText = ((EditBase)Pack.stockInEdit).Text;
                                            string stockIn = ((EditControl)Pack.stockInEdit).Value.ToString();
                                            result["ktypeid2"] = stockIn;
                                            result["kfullname2"] = stockInText;
                                            IHashObject cargoinfo = Pack.Service.GetDefaultCargo(stockIn);
                                            result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                            result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                        }
                                        #endregion

                                        #region 设置来自成本价 
                                        // Marks the new row with the cost-price source when the
                                        // cost-sale check box is on.
                                        if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                        {
                                            result["pricesource"] = "成本价";
                                        }
                                        #endregion
                                        if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE)
                                            this.AddEmployeeInfo(result);
                                        #region 调拨业务
                                        if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                            || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType==BillType.RETAILDIGEST_VCHTYPE)
                                        {
                                            // total takes the cost price itself. For GOUT, price
                                            // becomes the cost price when the converted row has a
                                            // price, and otherwise keeps the converted price.
                                            result["total"] = result.GetValue<decimal>("costprice");
                                            if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                            {
                                                result["price"] = (!string.IsNullOrEmpty(result.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : result.GetValue<decimal>("price");
                                            }
                                            else
                                            {
                                                result["price"] = result["costprice"];
                                            }
                                        }
                                        #endregion
                                        #region 转账业务
                                        if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                        {
                                            result["beforetotal"] = result.GetValue<decimal>("beforeprice", 0) * result.GetValue<decimal>("qty");
                                        }
                                        #endregion
                                        #region  加工业务
                                        // GIN, GOUT and REOUT set the in-warehouse fields again
                                        // from stockInEdit and recompute costtotal as costprice ×
                                        // qty, or 0 when there is no cost.
                                        if ((Pack.BillType == BillType.GIN_VCHTYPE) || (Pack.BillType == BillType.GOUT_VCHTYPE) || (Pack.BillType == BillType.REOUT_VCHTYPE))
                                        {
                                            result["ktypeid2"] = Pack.stockInEdit.Value;
                                            result["kfullname2"] = Pack.stockInEdit.Text;
                                            IHashObject cargoinfo = Pack.Service.GetDefaultCargo(Pack.stockInEdit.Value.ToString());
                                            result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                            result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                            if (result["costprice"] != "" && result["costprice"] != DBNull.Value)
                                                result["costtotal"] = result.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                            else
                                                result["costtotal"] = 0;
                                        }
                                        #endregion

                                        // Appends the row without moving focus or changing the
                                        // selection.
                                        grid.AppendRowData(result);

                                        new SerialPanelRunner(Pack).SerialPanelLoadData(result);
                                        #endregion
                                    }

                                    e.Cancel = true;
                                    e.FocusNext = false;
                                }
                            }
                            //没有选中行
                            else
                            {
                                #region 序列号不同
                                //如果序列号已在网格中存在则不处理
                                if (CarpaClient.Vch.Serials.SerialSameGridCheck(grid, Convert.ToString(result["serial"])))
                                {
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                    return;
                                }
                                #endregion
                                // Serial lookups (dbname serial or serialtest) are merged into the
                                // grid here, and every path inside returns. Any other dbname goes
                                // on to the region below, which writes over the selected row.
                                if (param.GetValue<string>("dbname") == "serial" || param.GetValue<string>("dbname") == "serialtest")
                                {
                                    // For bill types outside the repair, exchange and check list,
                                    // the repair property is cleared, except on RETAILDIGEST bills
                                    // while the IfWx box is checked.
                                    if (Pack.BillType != BillType.REPAIROUT_VCHTYPE && Pack.BillType != BillType.REPAIRIN_VCHTYPE && Pack.BillType != BillType.REPAIREXCHANGE_VCHTYPE && Pack.BillType != BillType.CHECKOUT_VCHTYPE
                                    && Pack.BillType != BillType.REPAIROUTTICKET_VCHTYPE && Pack.BillType != BillType.INREPAIR_VCHTYPE && Pack.BillType != BillType.OUTREPAIR_VCHTYPE 
                                    && Pack.BillType != BillType.EXCHANGEON_VCHTYPE && Pack.BillType != BillType.EXCHANGEIN_VCHTYPE && Pack.BillType != BillType.CHECKIN_VCHTYPE
                                    && Pack.BillType != BillType.REPAIRINTICKET_VCHTYPE)
                                    {
                                        if (result.GetValue<string>("validdate", "") != null || result.GetValue<string>("validdate", "") != "")
                                        {
                                            if (Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                if (!Pack.IfWx.IsChecked)
                                                {
                                                    result["wxproperty"] = null;
                                                }
                                            }
                                            else
                                            {
                                                result["wxproperty"] = null;
                                            }
                                        }
                                    }//wxproperty
                                    SerialPanelRunner sp_runner = new SerialPanelRunner(Pack);
                                    var gridData = grid.SaveData();
                                    int haveRecord = 0;
                                    // Without Costing 3, the cost price is dropped before any row
                                    // is touched.
                                    if (SysData.Costing != 3)//会计核算关系为不考虑成本
                                    {
                                        result["costprice"] = null;
                                    }
                                    // A result marked as repair goods (wxproperty 1) has its cargo
                                    // cleared.
                                    if (result.GetValue<string>("wxproperty") == "1")//是否维修品
                                    {
                                        result["cargoid"] = null;//仓位名称
                                        result["cargofullname"] = null;
                                    }
                                    //GOUT 成本处理
                                    if (Pack.BillType == BillType.GOUT_VCHTYPE || Pack.BillType == BillType.REOUT_VCHTYPE)
                                    {
                                        // GOUT and REOUT take the in-warehouse and its default
                                        // cargo from stockInEdit, and costtotal becomes costprice
                                        // × qty, or 0 when there is no cost.
                                        result["ktypeid2"] = Pack.stockInEdit.Value;
                                        result["kfullname2"] = Pack.stockInEdit.Text;
                                        IHashObject cargoinfo = Pack.Service.GetDefaultCargo(Pack.stockInEdit.Value.ToString());
                                        result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                        result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                        if (result["costprice"] != "" && result["costprice"] != DBNull.Value)
                                            result["costtotal"] = result.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                        else
                                            result["costtotal"] = 0;

                                    }
                                    #region 存储仓位
                                    // GetValue with -1 as the default means a missing cargoid
                                    // triggers the default-cargo lookup for the result's
                                    // warehouse. A service that returns no cargo leaves cargoid as
                                    // it is.
                                    if (result.GetValue<int>("cargoid", -1) == -1)
                                    {
                                        IHashObject cargoinfo = Pack.Service.GetDefaultCargo(result.GetValue<string>("ktypeid"));
                                        if (cargoinfo != null)
                                        {
                                            result["cargoid"] = cargoinfo.GetValue<int>("cargoid", 0);
                                            result["cargofullname"] = cargoinfo.GetValue<string>("cargofullname", "");
                                        }
                                    }
                                    #endregion
                                    if (!UserConfig.serialRelation)//若未启用序列号与维度的关联
                                    {
                                        // Without serialRelation, the press is marked as handled
                                        // first. Then the first row with matching goods, unit,
                                        // repair property and warehouse takes the serial (A1 plus
                                        // C3 gives A1яC3, and qty 2 when quantity may change). If
                                        // no row matches, a new row is appended.
                                        e.Cancel = true;
                                        e.FocusNext = false;
                                        IHashObject resultc = result.Clone();//将序列号数据结果clone放置到 resultc
                                        int isGotoResult = 0;
                                        for (int i = 0; i < grid.RecordCount; i++)//网格记录数目
                                        {
                                            var tmpLineData = grid.GetRowData(i);
                                            if (tmpLineData == null) continue;
                                            var customparam = new CarpaClient.Vch.Serials.serialParam();
                                            var serialparam = new CarpaClient.Vch.Serials.serialParam();
                                            customparam.FromHash(tmpLineData);
                                            serialparam.FromHash(resultc);
                                            if (customparam != null && customparam.isunittwo == 0 && customparam.typeid == serialparam.typeid
                                               && (serialparam.wxproperty == customparam.wxproperty || string.IsNullOrEmpty(customparam.wxproperty))
                                                && !(!string.IsNullOrEmpty(customparam.ktypeid) && serialparam.ktypeid != customparam.ktypeid))
                                            {
                                                customparam.serial = (customparam.serial ?? "") != "" ? string.Format("{0}я{1}", customparam.serial, serialparam.serial) : serialparam.serial;
                                                if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
                                                {
                                                    customparam.qty = customparam.serial.Split('я').Length;
                                                    customparam.FillHash(tmpLineData);
                                                    new GridCalcRunnerNew(Pack).NewQtyChange(tmpLineData);
                                                }
                                                // The second FillHash makes sure the serial is
                                                // written even when the quantity branch above was
                                                // skipped.
                                                customparam.FillHash(tmpLineData);
                                                grid.ModifyRowData(i, tmpLineData, true);
                                                new SerialPanelRunner(Pack).SerialPanelLoadData(tmpLineData);
                                                isGotoResult = 1;
                                                break;
                                            }
                                        }
                                        if (!(SysData.Costing == 3))//会计核算为不考虑成本
                                        {
                                            result = (Pack.Form.Service as GoodsBillServiceProxy).GetItemCostByRetailBackBill(result, Pack.Form.SaveData());
                                        }
                                        if (grid.RecordCount == 0 || isGotoResult == 0)//若记录数为零或结果记录为零
                                        {
                                            // CheckCanAppend runs before the new row is built from
                                            // the cost-adjusted result.
                                            grid.CheckCanAppend();
                                            var tmpResult = result.Clone();
                                            result = converter(result);
                                            if (((ToggleButton)Pack.costSaleCheck).IsChecked)
                                            {
                                                result["pricesource"] = "成本价";
                                            }
                                            result["qty"] = 1;
                                            result["serial"] = tmpResult["serial"];
                                            //GOUT 成本处理
                                            if (Pack.BillType == BillType.GOUT_VCHTYPE || Pack.BillType == BillType.REOUT_VCHTYPE)
                                            {
                                                result["ktypeid2"] = Pack.stockInEdit.Value;
                                                result["kfullname2"] = Pack.stockInEdit.Text;
                                                IHashObject cargoinfo = Pack.Service.GetDefaultCargo(Pack.stockInEdit.Value.ToString());
                                                result["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                                result["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                                if (result["costprice"] != "" && result["costprice"] != DBNull.Value)
                                                    result["costtotal"] = result.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                                else
                                                    result["costtotal"] = 0;
                                            }
                                            #region 存储仓位
                                            // The default-cargo lookup is repeated on the
                                            // converted row, since conversion can leave cargoid
                                            // missing.
                                            if (result.GetValue<int>("cargoid", -1) == -1)
                                            {
                                                IHashObject cargoinfo = Pack.Service.GetDefaultCargo(result.GetValue<string>("ktypeid"));
                                                if (cargoinfo != null)
                                                {
                                                    result["cargoid"] = cargoinfo.GetValue<int>("cargoid", 0);
                                                    result["cargofullname"] = cargoinfo.GetValue<string>("cargofullname", "");
                                                }
                                            }
                                            // Unless SelectPtypeNoStockQty is on, stock data is
                                            // fetched here in the same way as in GetAccountCount.
                                            // The service is told whether the grid has cargoid and
                                            // outcargoid columns, and which warehouse and bill
                                            // type apply.
                                            if (!UserConfig.SelectPtypeNoStockQty)
                                            {
                                                bool isCargo = false;
                                                bool isOutCargo = false;
                                                if (grid.FindColumn("cargoid") != null)
                                                {
                                                    isCargo = true;
                                                }
                                                if (grid.FindColumn("outcargoid") != null)
                                                {
                                                    isOutCargo = true;
                                                }
                                                var ktype = result.ContainsKey("ktypeid") ? result.GetValue<string>("ktypeid") : (this.Pack.stockEdit != null && this.Pack.stockEdit.Value != null) ? this.Pack.stockEdit.Value.ToString() : "";
                                                result = (Pack.Form.Service as GoodsBillServiceProxy).GetAcctountCount(result, ktype, Convert.ToString((int)Pack.BillType), isCargo, isOutCargo);
                                            }
                                            #endregion
                                            new GridCalcRunnerNew(Pack).NewQtyChange(result);
                                            // AppendRowDataFocusNextRow is given true. Unlike the
                                            // selected-row path, the selection index is not set
                                            // explicitly here.
                                            grid.AppendRowDataFocusNextRow(result, true);
                                            new SerialPanelRunner(Pack).SerialPanelLoadData(result);
                                        }


                                        // The recalculation works on the SaveData rows and writes
                                        // each one back at its __rowIndex value, falling back to
                                        // the loop index when the row has none. For example, a row
                                        // saved with __rowIndex 4 is written to row 4 even when it
                                        // is the third entry.
                                        var grGridData = this.grid != null ? grid.SaveData() : null; //获取网格数据

                                        if ((BillType.RETAILBACKDIGEST_VCHTYPE) == this.Pack.BillType)
                                        {
                                            for (int i = 0; i < grGridData.Count; i++)
                                            {
                                                IHashObject row = (IHashObject)grGridData[i];
                                                if (row != null && row.Count > 0)
                                                {
                                                    row["curmsaleprice"] = row.GetValue<decimal>("costprice");
                                                    row["total"] = row.GetValue<decimal>("curmsaleprice") * row.GetValue<decimal>("qty");
                                                    new GridCalcRunnerNew(Pack).CurmSalePriceChange(row);
                                                    doSeniorPriceForFreeItem(row);
                                                    grid.ModifyRowData(row.GetValue<int>("__rowIndex", i), row, true);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = 0; i < grGridData.Count; i++)
                                            {
                                                IHashObject row = (IHashObject)grGridData[i];
                                                if (row != null && row.Count > 0)
                                                {
                                                    if (row.ContainsKey("costprice")
                                                        && row["costprice"] != "" && row["costprice"] != DBNull.Value)
                                                        row["costtotal"] = row.GetValue<decimal>("costprice") * row.GetValue<decimal>("qty");
                                                    else
                                                        row["costtotal"] = 0;
                                                    doSeniorPriceForFreeItem(row);
                                                    grid.ModifyRowData(row.GetValue<int>("__rowIndex", i), row, true);
                                                }
                                            }
                                        }
                                        return;
                                    }
                                    #region 若用户启用了序列号与维度的关系
                                    for (int i = 0; i < gridData.Count; i++)
                                    {
                                        // The same scan as in the selected-row path. Here Cover
                                        // calls CopyTo without the second argument, costtotal is
                                        // recomputed before NewQtyChange, and no serial panel
                                        // reload follows the write.
                                        IHashObject every_row = (IHashObject)gridData[i];
                                        if (every_row == null || every_row.Count <= 0) continue;
                                        if (every_row.GetValue<string>("typeid", "") != result.GetValue<string>("typeid", "")) continue;
                                        string compare_result = GoodsBillUIExtesion.CompareGoodsDimension(Pack, every_row, result, param);
                                        if (compare_result == "Cover")
                                        {
                                            result.CopyTo(every_row);
                                            CoyData(every_row, result);
                                            if (every_row.ContainsKey("serial") && !string.IsNullOrEmpty(every_row.GetValue<string>("serial", string.Empty)))
                                            {
                                                if (every_row.GetValue<string>("serial") != result.GetValue<string>("serial"))
                                                {
                                                    every_row["serial"] = String.Format("{0}я{1}", every_row["serial"], result["serial"]);
                                                }
                                            }
                                            else
                                            {
                                                every_row["serial"] = result.GetValue<string>("serial", string.Empty);
                                            }
                                            string serial = every_row.GetValue<string>("serial", string.Empty);
                                            // 执行促销后，序列号的个数必须与商品数量一致
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, every_row, serial))
                                            {
                                                // costtotal is recomputed before NewQtyChange:
                                                // costprice × qty under Costing 3 (0 without a
                                                // cost), and for GOUT the result's cost or the row's
                                                // price times qty, depending on whether the row has
                                                // a price.
                                                every_row["qty"] = serial.Split('я').Length;
                                                if (SysData.Costing == 3)
                                                {
                                                    if (every_row.ContainsKey("costprice")
                                                        && every_row["costprice"] != "" && every_row["costprice"] != DBNull.Value)
                                                        every_row["costtotal"] = every_row.GetValue<decimal>("costprice") * every_row.GetValue<decimal>("qty");
                                                    else
                                                        every_row["costtotal"] = 0;
                                                }
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                    every_row["costtotal"] = (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") * every_row.GetValue<decimal>("qty") : every_row.GetValue<decimal>("price") * every_row.GetValue<decimal>("qty");
                                                new GridCalcRunnerNew(Pack).NewQtyChange(every_row);
                                            }
                                            every_row["ischangeserialsel"] = 1;
                                            // A failed count check shows the alert and returns
                                            // without writing the row back. Cancel was not set on
                                            // this path before the return.
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(every_row)))
                                            {
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                return;
                                            }
                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                every_row["pricesource"] = "成本价";
                                            }

                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                                               || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                every_row["total"] = every_row["costtotal"];                                            
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    every_row["price"] = (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") :
                                                        every_row.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    every_row["price"] = every_row["costprice"];
                                                }
                                            }
                                            every_row["costprice"] = result["costprice"];
                                            every_row["goodsnumberprice"] = !(every_row.GetValue<string>("goodsnumberprice", "-1") != "-1" && every_row.GetValue<decimal>("goodsnumberprice", -1) != -1) ? every_row["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            every_row["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                every_row["beforetotal"] = every_row.GetValue<decimal>("beforeprice", 0) * every_row.GetValue<decimal>("qty");
                                            }
                                            grid.ModifyRowData(i, every_row, true);
                                            haveRecord = 1;
                                            break;
                                        }
                                        else if (compare_result == "Equal")
                                        {
                                            // Equal only appends the serial. Quantity, costtotal
                                            // and prices then follow the same steps as in Cover.
                                            if (every_row.ContainsKey("serial") && !string.IsNullOrEmpty(every_row.GetValue<string>("serial", string.Empty)))
                                            {
                                                if (every_row.GetValue<string>("serial") != result.GetValue<string>("serial"))
                                                    every_row["serial"] = String.Format("{0}я{1}", every_row["serial"], result["serial"]);
                                            }
                                            else
                                            {
                                                every_row["serial"] = result.GetValue<string>("serial", string.Empty);
                                            }
                                            string serial = every_row.GetValue<string>("serial", string.Empty);
                                            // 执行促销后，序列号的个数必须与商品数量一致
                                            if (GoodsBillUIExtesion.IsCannotModifySerialRowData(Pack, sp_runner, Pack.Form.PageParams, every_row, serial))
                                            {
                                                every_row["qty"] = serial.Split('я').Length;
                                                if (SysData.Costing == 3)
                                                {
                                                    if (every_row.ContainsKey("costprice")
                                                        && every_row["costprice"] != "" && every_row["costprice"] != DBNull.Value)
                                                        every_row["costtotal"] = every_row.GetValue<decimal>("costprice") * every_row.GetValue<decimal>("qty");
                                                    else
                                                        every_row["costtotal"] = 0;
                                                }
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                    every_row["costtotal"] = (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") * every_row.GetValue<decimal>("qty") : every_row.GetValue<decimal>("price") * every_row.GetValue<decimal>("qty");
                                                new GridCalcRunnerNew(Pack).NewQtyChange(every_row);
                                            }
                                            every_row["ischangeserialsel"] = 1;
                                            if (UserConfig.mngSerial && (!sp_runner.CheckQtyAndSerialByNewSer(every_row)))
                                            {
                                                var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                                UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                                return;
                                            }

                                            //核算总数
                                            if ((bool)((EditControl)Pack.costSaleCheck).Value)
                                            {
                                                every_row["pricesource"] = "成本价";
                                            }

                                            if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                                               || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                            {
                                                every_row["total"] = every_row["costtotal"];                                            
                                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                                {
                                                    every_row["price"] = (!string.IsNullOrEmpty(every_row.GetValue<string>("price", string.Empty))) ?
                                                        result.GetValue<decimal>("costprice") : 
                                                        every_row.GetValue<decimal>("price");
                                                }
                                                else
                                                {
                                                    every_row["price"] = every_row["costprice"];
                                                }
                                            }
                                            every_row["costprice"] = result["costprice"];
                                            every_row["goodsnumberprice"] = !(every_row.GetValue<string>("goodsnumberprice", "-1") != "-1" && every_row.GetValue<decimal>("goodsnumberprice", -1) != -1) ? every_row["goodsnumberprice"] : result.GetValue<decimal>("costprice", 0);
                                            every_row["goodscostprice"] = result["costprice"];
                                            if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                            {
                                                every_row["beforetotal"] = every_row.GetValue<decimal>("beforeprice", 0) * every_row.GetValue<decimal>("qty");
                                            }
                                            grid.ModifyRowData(i, every_row, true);
                                            haveRecord = 1;
                                            break;
                                        }
                                    }
                                    // A new row for a serial that no existing row took. Compared
                                    // with the selected-row path, this one also sets beforeprice,
                                    // chooses cargo by bill type, fills the default cargo and
                                    // clears cost fields when Costing is not 3.
                                    if (haveRecord == 0)
                                    {
                                        if (Pack.IsModifyPosBill())
                                        {
                                            UIUtils.CheckAlert(true, "Pos生成单据，不允许添加新行！");
                                            e.Cancel = true;
                                            e.FocusNext = false;
                                            return;
                                        }
                                        // CheckCanAppend runs before the result is cloned and
                                        // converted, so nothing is built if appending is not
                                        // allowed.
                                        grid.CheckCanAppend();
                                        IHashObject pureGoodsDataInfo = result.Clone();//商品数据  这个为查询出来的某个序列号对应的商品数据
                                        result["billtype"] = (int)Pack.BillType;
                                        result = converter(result);
                                        result["itemid"] = pureGoodsDataInfo["itemid"];
                                        result["itemname"] = pureGoodsDataInfo["itemname"];
                                        result["iscombined"] = pureGoodsDataInfo["iscombined"];
                                        result["producedate"] = pureGoodsDataInfo["producedate"];
                                        result["validdate"] = pureGoodsDataInfo["validdate"];
                                        result["goodsnumber"] = pureGoodsDataInfo["goodsnumber"];
                                        result["costprice"] = pureGoodsDataInfo["costprice"];
                                        // goodsnumberprice is left as converted for REPAIREXCHANGE
                                        // and EXCHANGEIN repair goods (wxproperty 1) under Costing
                                        // 3. Otherwise the usual rule applies: kept when absent or
                                        // -1, else replaced by the cost price.
                                        if (!((Pack.BillType == BillType.REPAIREXCHANGE_VCHTYPE || Pack.BillType == BillType.EXCHANGEIN_VCHTYPE)
                                           && pureGoodsDataInfo.GetValue<int>("wxproperty", 0) == 1
                                           && SysData.Costing == 3))
                                        {
                                            result["goodsnumberprice"] = !(result.GetValue<string>("goodsnumberprice", "-1") != "-1" && result.GetValue<decimal>("goodsnumberprice", -1) != -1) ? result["goodsnumberprice"] : pureGoodsDataInfo.GetValue<decimal>("costprice", 0);

                                        }

                                        result["goodscostprice"] = pureGoodsDataInfo["costprice"];
                                        result["beforeprice"] = pureGoodsDataInfo["costprice"];//结算前价格对应成本价
                                        // For bills outside this list, the service's cargo is
                                        // used, except that a service cargoid of 0 keeps the
                                        // converter's cargoid. Listed bills keep the converted
                                        // cargo and cargo name.
                                        List<BillType> XA_programList = new List<BillType>() { BillType.SELLDIGEST_VCHTYPE, BillType.SELLTICKET_VCHTYPE, BillType.RERUN_VCHTYPE, 
                                            BillType.OUTSNSETBILL_VCHTYPE, BillType.BACKBILL_VCHTYPE, BillType.BACKTICKET_VCHTYPE };
                                        if (!XA_programList.Contains(Pack.BillType))
                                        {
                                            result["cargoid"] = pureGoodsDataInfo.GetValue<string>("cargoid", "") == "0" ? result.GetValue<int>("cargoid") : pureGoodsDataInfo["cargoid"];
                                            result["cargofullname"] = pureGoodsDataInfo.GetValue<string>("cargofullname");//货位信息 
                                        }
                                        // Cost fields are cleared twice when Costing is not 3:
                                        // here, and again after GetAccountCount has replaced the
                                        // hash.
                                        if (SysData.Costing != 3)
                                        {
                                            result["costprice"] = null;
                                            result["goodsnumberprice"] = null;
                                        }

                                        #region 存储仓位
                                        // An empty cargoid, including one removed earlier for
                                        // repair goods, is filled with the warehouse's default
                                        // cargo when the service has one.
                                        if (string.IsNullOrEmpty(result.GetValue<string>("cargoid", string.Empty)))
                                        {
                                            IHashObject cargoinfo = Pack.Service.GetDefaultCargo(result.GetValue<string>("ktypeid"));
                                            if (cargoinfo != null)
                                            {
                                                result["cargoid"] = cargoinfo.GetValue<int>("cargoid", 0);
                                                result["cargofullname"] = cargoinfo.GetValue<string>("cargofullname", "");
                                            }
                                        }
                                        #endregion
                                        result["serial"] = pureGoodsDataInfo["serial"];
                                        result["ischangeserialsel"] = 1;
                                        result["qty"] = 1;
                                        // outcargoid is read as an int with 0 as the fallback, so
                                        // a missing cargo gives outcargoid 0.
                                        result["outcargoid"] = result.GetValue<int>("cargoid", 0);
                                        result["cargofullnameout"] = result.GetValue<string>("cargofullname");
                                        new GridCalcRunnerNew(Pack).NewQtyChange(result);
                                        // 执行促销后，序列号的个数必须与商品数量一致
                                        if (UserConfig.mngSerial && ((!sp_runner.CheckQtyAndSerialByNewSer(result))))
                                        {
                                            var alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
                                            UIUtils.CheckAlert(UserConfig.mngSerial, alertMessage);
                                            return;
                                        }

                                        result = GetAccountCount(ref result);
                                        // costtotal here is the clone's costprice times the new
                                        // row's qty of 1, for example 12.5 × 1 = 12.5. It stays
                                        // null unless Costing is 3.
                                        if (pureGoodsDataInfo["costprice"] != null && SysData.Costing == 3)
                                        {
                                            result["costtotal"] = pureGoodsDataInfo.GetValue<decimal>("costprice") * result.GetValue<decimal>("qty");
                                        }
                                        else
                                        {
                                            result["costtotal"] = null;
                                        }
                                        if (SysData.Costing != 3)
                                        {
                                            result["costprice"] = null;
                                            result["goodsnumberprice"] = null;
                                            result["costtotal"] = null;
                                        }

                                        //针对入职新增员工方式
                                        if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) 
                                            this.AddEmployeeInfo(result);
                                        // Bill types whose price follows cost take both total and
                                        // price from the cost fields, which are null when Costing
                                        // is not 3.
                                        if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                           || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                        {
                                            result["total"] = result["costtotal"];
                                            result["price"] = result["costprice"];
                                        }
                                        // The selection index is read before the append, so the
                                        // new row ends up selected as that index + 1. If nothing
                                        // was selected (-1), row 0 is selected.
                                        int selectedIndex = grid.SelectedRowIndex;
                                        #region  转账业务
                                        if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                        {
                                            result["beforetotal"] = result.GetValue<decimal>("beforeprice", 0) * result.GetValue<decimal>("qty");
                                        }
                                        #endregion
                                        // Free-item and VIP pricing run on the finished row before
                                        // it is appended.
                                        doSeniorPriceForFreeItem(result);
                                        grid.AppendRowData(result);
                                        e.Cancel = true;
                                        e.FocusNext = false;
                                        grid.FocusNextRowColumn("serialsel");
                                        grid.SelectedRowIndex = selectedIndex + 1;
                                    }
                                    e.Cancel = true;
                                    e.FocusNext = false;
                                    return;
                                    #endregion
                                }
                                #region 非序列号管理状态
                                //将售价改成从序列号返回来的售价数据
                                result["presaleprice1"] = result.GetValue<string>("preprice1", "");
                                // Price-list fields from the service are renamed for the row.
                                // preprice1 to preprice10 become presaleprice1 to presaleprice10.
                                // preprice11, preprice12 and preprice13 become retailprice,
                                // topsaleprice and lowsaleprice, and prebuyprice6 becomes
                                // topbuyprice. Missing values become empty strings.
                                result["presaleprice2"] = result.GetValue<string>("preprice2", "");
                                result["presaleprice3"] = result.GetValue<string>("preprice3", "");
                                result["presaleprice4"] = result.GetValue<string>("preprice4", "");
                                result["presaleprice5"] = result.GetValue<string>("preprice5", "");
                                result["presaleprice6"] = result.GetValue<string>("preprice6", "");
                                result["presaleprice7"] = result.GetValue<string>("preprice7", "");
                                result["presaleprice8"] = result.GetValue<string>("preprice8", "");
                                result["presaleprice9"] = result.GetValue<string>("preprice9", "");
                                result["presaleprice10"] = result.GetValue<string>("preprice10", "");
                                result["retailprice"] = result.GetValue<string>("preprice11", "");
                                result["lowsaleprice"] = result.GetValue<string>("preprice13", "");
                                result["topsaleprice"] = result.GetValue<string>("preprice12", "");
                                result["topbuyprice"] = result.GetValue<string>("prebuyprice6", "");

                                // Auxiliary unit names default to null and rates to 0, so these
                                // keys are present before conversion.
                                result["auxfullname1"] = result.GetValue<string>("auxfullname1", null);
                                result["auxfullname2"] = result.GetValue<string>("auxfullname2", null);
                                result["auxfullname3"] = result.GetValue<string>("auxfullname3", null);
                                result["auxrate1"] = result.GetValue<decimal>("auxrate1", 0);
                                result["auxrate2"] = result.GetValue<decimal>("auxrate2", 0);
                                result["auxrate3"] = result.GetValue<decimal>("auxrate3", 0);
                                // The clone keeps the service values. With serialRelation on,
                                // dimensions and cost are copied back onto the converted row, and
                                // costtotal uses the clone's costprice times the clone's qty.
                                IHashObject pureGoodsDataInfoNoSerial = result.Clone();//商品数据
                                IHashObject rowData = converter(result);
                                if (UserConfig.serialRelation)
                                {
                                    rowData["itemid"] = pureGoodsDataInfoNoSerial["itemid"];//自由项
                                    rowData["itemname"] = pureGoodsDataInfoNoSerial["itemname"];
                                    rowData["iscombined"] = pureGoodsDataInfoNoSerial["iscombined"];
                                    rowData["producedate"] = pureGoodsDataInfoNoSerial["producedate"];
                                    rowData["validdate"] = pureGoodsDataInfoNoSerial["validdate"];
                                    rowData["goodsnumber"] = pureGoodsDataInfoNoSerial["goodsnumber"];
                                    rowData["costprice"] = pureGoodsDataInfoNoSerial["costprice"];
                                    if (!((Pack.BillType == BillType.REPAIREXCHANGE_VCHTYPE || Pack.BillType == BillType.EXCHANGEIN_VCHTYPE)
                                       && rowData.GetValue<int>("wxproperty", 0) == 1
                                       && SysData.Costing == 3))
                                    {
                                        rowData["goodsnumberprice"] = !(rowData.GetValue<string>("goodsnumberprice", "-1") != "-1" && rowData.GetValue<decimal>("goodsnumberprice", -1) != -1) ? rowData["goodsnumberprice"] : pureGoodsDataInfoNoSerial.GetValue<decimal>("costprice", 0);
                                    }
                                    rowData["goodscostprice"] = pureGoodsDataInfoNoSerial["costprice"];
                                    if (pureGoodsDataInfoNoSerial["costprice"] != null && SysData.Costing == 3)
                                    {
                                        rowData["costtotal"] = pureGoodsDataInfoNoSerial.GetValue<decimal>("costprice") * pureGoodsDataInfoNoSerial.GetValue<decimal>("qty");
                                    }
                                    else
                                    {
                                        rowData["costtotal"] = null;
                                    }
                                }
                                // The outbound cargo mirrors the converted cargo, and qty is set
                                // to 1 with the service's serial.
                                rowData["outcargoid"] = rowData["cargoid"];
                                rowData["cargofullnameout"] = rowData["cargofullname"];
                                rowData["serial"] = result["serial"];
                                rowData["qty"] = 1;  //添加商品数量默认为1
                                #region GIN GOUT 特殊 入仓库取单上数据
                                // With an in-warehouse editor on the bill, the row gets that
                                // warehouse and its default cargo as the inbound side.
                                if (Pack.stockInEdit != null)
                                {
                                    string stockInText = ((EditBase)Pack.stockInEdit).Text;
                                    string stockIn = ((EditControl)Pack.stockInEdit).Value.ToString();
                                    rowData["ktypeid2"] = stockIn;
                                    rowData["kfullname2"] = stockInText;
                                    IHashObject cargoinfo = Pack.Service.GetDefaultCargo(stockIn);
                                    rowData["incargoid"] = cargoinfo.GetValue<string>("cargoid");
                                    rowData["cargofullnamein"] = cargoinfo.GetValue<string>("cargofullname");
                                }
                                #endregion
                                new GridCalcRunnerNew(Pack).NewQtyChange(rowData);//数量改变的时候总量计算
                                // GetAccountCount can return the service's version of the row. The
                                // serial flag and the cost fields set afterwards are written onto
                                // that returned hash.
                                rowData = GetAccountCount(ref rowData);
                                rowData["ischangeserialsel"] = 1;
                                if (rowData["costprice"] != null && SysData.Costing == 3)
                                {
                                    rowData["costtotal"] = rowData.GetValue<decimal>("costprice") * rowData.GetValue<decimal>("qty");
                                }
                                // Without Costing 3, all cost fields are cleared. GOUT then sets
                                // costtotal again just below.
                                if (!(SysData.Costing == 3))
                                {
                                    rowData["costprice"] = null;
                                    rowData["goodsnumberprice"] = null;
                                    rowData["costtotal"] = null;
                                }
                                // GOUT costtotal is the result's costprice × qty when the row has
                                // a price, else the row's price × qty. For example, price 20, cost
                                // 12 and qty 1 give 12.
                                if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                {
                                    rowData["costtotal"] = (!string.IsNullOrEmpty(rowData.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") * rowData.GetValue<decimal>("qty") : rowData.GetValue<decimal>("price") * rowData.GetValue<decimal>("qty");
                                }
                                //针对入职新增员工方式
                                if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE||Pack.BillType == BillType.ENTRYBILL_VCHTYPE) this.AddEmployeeInfo(rowData);
                                if ((Pack.BillType == BillType.GOUT_VCHTYPE && UserConfig.IfUsePAllotCostPrice == "1")
                                   || Pack.BillType == BillType.CHECKOUT_VCHTYPE || Pack.BillType == BillType.RETAILDIGEST_VCHTYPE)
                                {

                                    rowData["total"] = rowData["costtotal"];
                                    if (Pack.BillType == BillType.GOUT_VCHTYPE)
                                    {
                                        rowData["price"] = (!string.IsNullOrEmpty(rowData.GetValue<string>("price", string.Empty))) ? result.GetValue<decimal>("costprice") : rowData.GetValue<decimal>("price");
                                    }
                                    else
                                    {
                                        rowData["price"] = rowData["costprice"];
                                    }
                                }
                                if (Pack.BillType == BillType.IMOVEBILL_VCHTYPE)
                                {
                                    rowData["beforetotal"] = rowData.GetValue<decimal>("beforeprice", 0) * rowData.GetValue<decimal>("qty");
                                }
                                // The dimension helper runs on the finished row before it is
                                // written over the selected row.
                                GoodsBillUIExtesion.ComputeBuyBillPTypeDateDimension(Pack, rowData, grid);
                                grid.ModifySelectedRowData(rowData);
                                new SerialPanelRunner(Pack).SerialPanelLoadData(rowData);
                                e.Cancel = true;
                                e.FocusNext = false;
                                grid.FocusNextRowColumn("serialsel");
                                #endregion
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the row unchanged when SelectPtypeNoStockQty is on. Otherwise it calls the
        /// service's GetAcctountCount and returns the hash that comes back. The ref parameter
        /// itself is not reassigned, so callers assign the return value. The warehouse is the row's
        /// ktypeid when that key exists, else the stockEdit value, else an empty string.
        /// </summary>
        private IHashObject GetAccountCount(ref IHashObject result)
        {
            if (UserConfig.SelectPtypeNoStockQty)
            {
                return result;
            }
            bool isCargo = false;
            bool isOutCargo = false;
            // The service is told whether this grid shows cargoid and outcargoid columns, together
            // with the bill type as a numeric string.
            if (grid.FindColumn("cargoid") != null)
            {
                isCargo = true;
            }
            if (grid.FindColumn("outcargoid") != null)
            {
                isOutCargo = true;
            }
            var ktype = result.ContainsKey("ktypeid") ? result.GetValue<string>("ktypeid") : (this.Pack.stockEdit != null && this.Pack.stockEdit.Value != null) ? this.Pack.stockEdit.Value.ToString() : "";
            return (Pack.Form.Service as GoodsBillServiceProxy).GetAcctountCount(result, ktype, Convert.ToString((int)Pack.BillType), isCargo, isOutCargo);
        }
        /// <summary>
        /// 添加员工信息
        /// </summary>
        /// <param name="result"></param>
        private void AddEmployeeInfo(IHashObject result)
        {
            // Does nothing for a null row. The employee is looked up by the header Employee value.
            // When the service returns at least one record, the row gets the editor's id and text
            // plus the first record's usercode. Otherwise all three are set to empty strings.
            if (result != null)
            {
                var userinfo = ((GoodsBillServiceProxy)this.Pack.Form.Service).GetEmployeeInfo(this.Pack.Employee.Value.ToString());
                if (userinfo.Count > 0)
                {
                    result["etypeid"] = this.Pack.Employee.Value;
                    result["efullname"] = this.Pack.Employee.Text;
                    result["eusercode"] = (userinfo[0] as IHashObject).GetValue<string>("usercode", "");
                }
                else
                {
                    result["etypeid"] = "";
                    result["efullname"] = "";
                    result["eusercode"] = "";
                }
            }
        }
        /// <summary>
        /// 对生产日期、保质日期和批号进行默认赋值
        /// </summary>
        /// <param name="data"></param>
        /// <param name="newRowData"></param>
        private void AddDefaultInfo(IHashObject data, IHashObject newRowData)
        {
            // Fills defaults only when Costing is 3 and the form's BillDate control has a
            // non-empty value. The if/else chain sets the batch for RETAILBACKDIGEST on the GridIn
            // grid when batches are enabled and the goods uses them, as the bill date formatted
            // yyMMdd. APPOINTMENT and EXTENDEDREPAIRIN do nothing in that chain.
            if (SysData.Costing == 3)
            {
                //客户端的单据日期控件 
                DateEdit billDate = (DateEdit)this.Pack.Form.FindControl("BillDate");

                if (billDate != null && billDate.Value != null &&
                    !string.IsNullOrEmpty(billDate.Value.ToString()))
                {
                    if (Pack.BillType == BillType.APPOINTMENT_VCHTYPE) //项目预约不用输入生产日期、超期日期
                    {
                    }
                    else if (Pack.BillType == BillType.EXTENDEDREPAIRIN_VCHTYPE)
                    {
                    }
                    else if (Pack.BillType == BillType.RETAILBACKDIGEST_VCHTYPE && "GridIn" == grid.Name)
                    {//如果启用批号则以单据日期作为默认批号
                        if (UserConfig.IfUseGoodsNumber && (Pack.Form.Service as GoodsBillServiceProxy).CheckPtypeIsUseGoodsnumber(data))
                        {
                            DateTime dateval = Convert.ToDateTime(billDate.Value);
                            // DateTime.MinValue and DateTime.MaxValue are treated as having no
                            // date, and the batch is left unset.
                            if (DateTime.MaxValue != dateval && DateTime.MinValue != dateval)
                                newRowData["goodsnumber"] = dateval.ToString("yyMMdd");
                        }
                    }
                    // Separately from the chain above, RETAILBACKDIGEST on GridIn also sets
                    // producedate to the bill date's short date text and validdate to the bill
                    // date plus usefullifeday days. For example, usefullifeday 30 gives a
                    // validdate 30 days later. usefullifeday must be present and parse as an int.
                    if (Pack.BillType == BillType.RETAILBACKDIGEST_VCHTYPE && "GridIn" == grid.Name)
                    {
                        DateTime dateval = Convert.ToDateTime(billDate.Value);
                        if (DateTime.MaxValue != dateval && DateTime.MinValue != dateval)
                        {
                            newRowData["producedate"] = dateval.Date.ToShortDateString();
                            //保质天数根据数据表中的usefullifeday关键字的值
                            newRowData["validdate"] = dateval.Date.AddDays(int.Parse(data["usefullifeday"].ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 当前单据是否执行了促销
        /// </summary>
        private bool CheckIsPromo()
        {
            // Only ENTRYBILL, SELLBILL and SELLBACKBILL can be promotional. For them, a
            // PromoRuleId hidden field whose value converts to an integer above 0 means a
            // promotion applies: 5 gives true and 0 gives false.
            if (Pack.BillType != BillType.ENTRYBILL_VCHTYPE && Pack.BillType != BillType.SELLBILL_VCHTYPE && Pack.BillType != BillType.SELLBACKBILL_VCHTYPE)
            {
                return false;
            }
            HiddenField promoRuleId = Pack.Form.FindControl<HiddenField>("PromoRuleId");
            bool isPromo = promoRuleId != null && promoRuleId.Value != null && !string.IsNullOrEmpty(promoRuleId.Value.ToString()) && Convert.ToInt32(promoRuleId.Value.ToString()) > 0;
            return isPromo;
        }

        private void doSeniorPriceForFreeItem(IHashObject selectedData)
        {
            // No pricing runs while the cost-sale toggle is checked. With a card number in the
            // VipCardNo hidden field, prices come from the service's VIP discount query for this
            // row. Otherwise the row serves as its own price data. SeniorPricePlane then applies
            // the price data to the row.
            if (((ToggleButton)Pack.costSaleCheck).IsChecked) return;
            HiddenField vipCardField = Pack.Form.FindControl<HiddenField>("VipCardNo");
            string vipCardNo = vipCardField != null ? (string)vipCardField.Value : "";
            IHashObject priceData;
            if (!string.IsNullOrEmpty(vipCardNo))
                priceData = (Pack.Form.Service as GoodsBillServiceProxy).QueryPtypeVipDiscountPriceByCardNo(selectedData, vipCardNo);
            else
                priceData = selectedData;
            GridCalcRunnerNew calcRunner = new GridCalcRunnerNew(Pack);
            calcRunner.SeniorPricePlane(selectedData, priceData);
        }

        /// <summary>
        /// Tells whether the selected row has room for one more serial. A missing row counts as an
        /// empty one, and a row without a goods usercode gives false. Otherwise the result is qty
        /// &gt;= current serial count + 1: with qty 3 and serial A1яB2, 3 &gt;= 2 + 1 is true, and
        /// with qty 2 it is false.
        /// </summary>
        public bool CheckQtyAndSerial(DataGrid grid)
        {
            IHashObject rowData = grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            if (string.IsNullOrEmpty(rowData.GetValue<string>("usercode", string.Empty)))
            {
                return false;
            }
            int addCount = 1;
            int serialCount = 0;
            if (rowData.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(rowData["serial"])))
            {
                serialCount = Convert.ToString(rowData["serial"]).Split('я').Length;
            }
            int qty = rowData.GetValue<int>("qty");
            return qty >= serialCount + addCount;
        }

        /// <summary>
        /// Attaches a serial to the given row without service data. With isPromo and serial
        /// management on, the grid's selected row must first pass CheckQtyAndSerial. Otherwise an
        /// alert is shown and nothing changes. The row then replaces the grid's selected row, and
        /// the serial panel reloads it.
        /// </summary>
        private void AddSerialToRow(DataGrid grid, IHashObject data, string resultserial, bool isPromo = false)
        {
            string alertMessage = "执行促销后，序列号的个数必须与商品数量一致";
            if (isPromo && UserConfig.mngSerial && !CheckQtyAndSerial(grid))
            {
                UIUtils.CheckAlert(true, alertMessage);
                return;
            }
            // An empty row serial takes the text alone. Otherwise the text is appended: A1 plus B2
            // gives A1яB2, and qty becomes 2 when quantities may change.
            data["serial"] = string.IsNullOrEmpty(Convert.ToString(data.GetValue<string>("serial"))) ? resultserial : string.Format("{0}я{1}", data["serial"], resultserial);
            // Quantity follows the serial count unless the bill is in audit mode without
            // isallchange 1, or isPromo is set.
            if (!Pack._auditFlag || Pack.Form.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                if (!isPromo)
                {
                    data["qty"] = Convert.ToString(data["serial"]).Split('я').Length;
                }
            }
            // The serial flag is set and NewQtyChange recomputes amounts even when qty was left
            // unchanged.
            data["ischangeserialsel"] = 1;
            new GridCalcRunnerNew(Pack).NewQtyChange(data);
            if (Pack.BillType == BillType.OUTSNSETBILL_VCHTYPE || Pack.BillType == BillType.ENTRYBILL_VCHTYPE)
                this.AddEmployeeInfo(data);
            grid.ModifySelectedRowData(data);
            new SerialPanelRunner(Pack).SerialPanelLoadData(data);
        }

        /// <summary>
        /// Builds the lookup parameters: dbname, the typed serial, grid id, warehouse, partner,
        /// repair property, subsite, currency, bill type, employee, date, department, VIP card and
        /// pricing partner. It then checks the partner and the warehouse, and returns the hash.
        /// </summary>
        static Carpa.Collections.HashObject MakeParams(GoodsBillUI Pack, string filterstr, IHashObject data, DataGrid grid)
        {
            Param_SerialEnterPress param = new Param_SerialEnterPress();
            param.dbname = "serial";

            // With a selected goods row, dbname becomes serial followed by the row's usercode:
            // usercode P01 gives serialP01. SERIALEDIVILL bills keep plain serial.
            if (data != null && data.ContainsKey("usercode") && !string.IsNullOrEmpty(Convert.ToString(data["usercode"])) && Pack.BillType != BillType.SERIALEDIVILL_VCHTYPE)
            {
                param.dbname = string.Format("{0}{1}", param.dbname, data["usercode"]);
            }
            param.usercode = filterstr;
            param.fullname = "";
            param.gridid = 0;
            param.condition = "1";

            string chk = "请先选择仓库！";
            string stockname, cargoType;
            // _GetCurentKInfo returns the warehouse name at index 0 and the id at index 1, or
            // null. On null both start empty, and only the SetSpecial_Ktype branch below can fill
            // them.
            string[] reslu = GoodsBillUI._GetCurentKInfo(grid, Pack);
            if (reslu != null)
            {
                stockname = reslu[0];
                cargoType = reslu[1];
                param.strktypename = stockname;
                param.ktypeid = cargoType;
            }
            else
            {
                param.strktypename = "";
                param.ktypeid = "";
            }
            #region GRID
            // The grid's DataField selects gridid and the warehouse prompt: detailsout gives 1,
            // detailsin gives 2, and any other grid keeps 0.
            if (grid.DataField == "detailsout")
            {
                chk = "请先选择出库仓库！";
                param.gridid = 1;

            }
            else if (grid.DataField == "detailsin")
            {
                chk = "请先选择入库仓库！";
                param.gridid = 2;
            }
            else
            {
                // For other grids, a header stockEdit keeps the default prompt, and stockOutEdit
                // switches to the outbound prompt. With neither present, the special warehouse is
                // filled through a hash round trip: ToHash, FillHash, SetSpecial_Ktype writing
                // ktypeid and strktypename, then FromHash back into the fields.
                if (Pack.stockEdit != null)
                {

                }
                else if (Pack.stockOutEdit != null)
                {
                    chk = "请先选择出库仓库！";
                }
                else
                {
                    IHashObject ret = param.ToHash();
                    param.FillHash(ret);
                    Pack.SetSpecial_Ktype(ret, "ktypeid", "strktypename");
                    param.FromHash(ret);
                }
            }
            #endregion
            var xEditBase = Pack.Btype as EditBase;
            var xEditControl = Pack.Btype as EditControl;
            // The bill partner's text and value come from the Btype editor when it is an EditBase
            // or EditControl. Otherwise they are empty strings.
            param.btypetrack = xEditBase == null ? "" : xEditBase.Text;
            param.btypeid = xEditControl == null ? "" : xEditControl.Value;
            var xipEditControl = Pack.IfWx as EditControl;
            // wxproperty is 1 unless the selected row is already marked 0 or the IfWx editor's
            // value is false.
            string isWx = "1";
            if (data != null && data.GetValue<string>("wxproperty") == "0")
            {
                isWx = "0";
            }
            if (Pack.IfWx != null && !(bool)xipEditControl.Value)//是否维修
            {
                isWx = "0";
            }
            var xsubsiteEditControl = Pack.Subsite as EditControl;
            var xcurrencyEditControl = Pack.Currency as EditControl;
            // Subsite and currency are sent as empty strings when their editors are absent.
            param.stypeid = Pack.Subsite == null ? "" : xsubsiteEditControl.Value; // 分站id
            param.cid = Pack.Currency == null ? "" : xcurrencyEditControl.Value; // 币种            
            param.wxproperty = isWx;
            param.intbilltype = Pack.BillTypeEdit.Value;
            param.stretypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            param.etypeid = Pack.Employee == null ? "" : Pack.Employee.Value;
            param.strbilldate = Pack.BillDate.Text;
            param.strdtypename = Pack.Department == null ? "" : Pack.Department.Text;
            param.strvipcardcode = "";
            // The pricing partner is the Denominated editor when it has a value, else the bill
            // partner. The deal partner fields copy it.
            param.denominated = ((Pack.Denominated != null) && ((Pack.Denominated.Value).ToString() != "")) ? Pack.Denominated.Value : param.btypeid;
            param.denominatedname = ((Pack.Denominated != null) && ((Pack.Denominated.Value).ToString() != "")) ? Pack.Denominated.Text : param.btypetrack;
            param.dealbtypeid = param.denominated;
            param.dealbtypetrack = param.denominatedname;
            // A non-empty VIP card value replaces the empty default.
            if (Pack.VipCardNo != null && Pack.VipCardNo.Value != null && Pack.VipCardNo.Value.ToString() != "")
            {
                param.strvipcardcode = Pack.VipCardNo.Value;
            }
            // Validation runs after all fields are set, so the ktypeid tested here includes one
            // filled by SetSpecial_Ktype. Commission-gather, price-track (when the user config
            // pricetrack is 1) and price-protect bill types need a partner. Every bill type except
            // SERIALEDIVILL needs a warehouse.
            UIUtils.CheckError(BillTypeExt.IsCommissionGatherBill((CarpaServer.Common.Proxy.BillType)(param.intbilltype)) && string.IsNullOrEmpty(Convert.ToString(param.btypeid)), "你还没有填写往来单位，填写商品或选择序列号之前请先填写往来单位！");
            UIUtils.CheckError(BillTypeExt.IsPriceTrackBill((CarpaServer.Common.Proxy.BillType)(param.intbilltype)) && string.IsNullOrEmpty(Convert.ToString(param.btypeid)) && Pack.UserConfigHash.GetValue<string>("pricetrack") == "1", "请先选择往来单位，以便进行价格跟踪！");
            UIUtils.CheckError(BillTypeExt.IsPriceProtectBill((CarpaServer.Common.Proxy.BillType)(param.intbilltype)) && string.IsNullOrEmpty(Convert.ToString(param.btypeid)), "请先选择往来单位，以便计算累计价保金额！");
            UIUtils.CheckError(param.ktypeid.ToString() == "" && Pack.BillType != BillType.SERIALEDIVILL_VCHTYPE, chk);
            // fullname is set only now, to the warehouse name, after starting out empty.
            param.fullname = param.strktypename;

            // ToHashObj turns the fields into the hash that RunIt extends and sends to
            // GridQueryInfo.
            return param.ToHashObj();
        }
    }
}
