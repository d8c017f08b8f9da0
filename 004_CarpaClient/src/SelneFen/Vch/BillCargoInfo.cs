/*
 * Works out which cargo and k values a goods bill detail row should get, and writes them into the
 * row's hash data. When a cargo is picked, AfterCargoSelectFillK calls _GetCargoKInfo. That method
 * first scans the grid rows upward through GetBodyKinfo, then falls back to GetHeadKinfo, which
 * reads the row or the header stock editors. _InitFillCargoKid seeds a new row's cargo from the
 * selected bill data; with two cargo columns it asks the server through _InitFillCargoToTowK
 * instead. The remaining static helpers copy entry values or scan rows, and no state is kept
 * between calls.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using SSP = CarpaServer.Common.Proxy;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using CarpaClient.Vch;
using CarpaClient;



namespace SelneFen.Vch
{
    /// <summary>
    /// Has no fields, so every method works only on the grid, bill UI and hash objects passed to
    /// it.
    /// </summary>
    public class BillCargoInfo
    {
        public BillCargoInfo() { }

        /// <summary>
        /// Returns a two-element array, name at index 0 and id at index 1. For the five bill types
        /// listed below, the body result is returned even when empty. Other types fall back to the
        /// header when the body name is empty; for example, an ordinary bill whose rows hold no
        /// kfullname gets stockEdit's value and text.
        /// </summary>
        public static string[] _GetCargoKInfo(DataGrid Grid, GoodsBillUI Pack, XWSelectorEdit edit)
        {
            string[] none = new string[2] { "", "" };
            string[] r = new string[2] { "", "" };
            r = GetBodyKinfo(Grid,Pack,edit);
            if (Pack.BillType == SSP.BillType.BILLTYPE_DF_WCNB || Pack.BillType == SSP.BillType.BILLTYPE_DF_WCWM
                 || Pack.BillType == SSP.BillType.BILLTYPE_TRA_DETAIL || Pack.BillType == SSP.BillType.BILLTYPE_TRANSFER_OUT || Pack.BillType == SSP.BillType.BILLTYPE_SP_DATECHECK) return r;//调拨单、日盘点不带出库房信息给表体
            else if (string.IsNullOrEmpty(r[0].ToString()))
            {
                // Only the name is tested, so a body result with an id but no name is still
                // replaced by the header values.
                none = GetHeadKinfo(Grid,Pack,edit);
                return none;
            }
            else
                return r;
        }

        /// <summary>
        /// Cargo id and name come from returndata, and the k pair comes from _GetCargoKInfo. The
        /// editor's DataField decides the target keys: "cargoid" writes the plain keys, "incargoid"
        /// writes the in keys with ktypeid2/kfullname2, and any other field is treated as the out
        /// cargo.
        /// </summary>
        public void AfterCargoSelectFillK(DataGrid Grid, GoodsBillUI Pack, XWSelectorEdit edit, IHashObject selectedData, IHashObject returndata)
        {
            string kfullname = "";
            string ktypeid = "";
            var cargoId = returndata.GetValue<string>("cargoid");
            var fullname = returndata.GetValue<string>("fullname");
            string[] r = _GetCargoKInfo(Grid, Pack, edit);
           
            if (r != null)
            {
                kfullname = r[0];
                ktypeid = r[1];
            }
            // The final else catches every DataField other than these two, "outcargoid" included,
            // and pairs the out cargo with the first k pair.
            if (edit.DataField == "cargoid")
            {
                selectedData["cargoid"] = cargoId;
                selectedData["cargofullname"] = fullname;
                selectedData["ktypeid"] = ktypeid;
                selectedData["kfullname"] = kfullname;
            }
            else if (edit.DataField == "incargoid")
            {
                selectedData["incargoid"] = cargoId;
                selectedData["cargofullnamein"] = fullname;
                selectedData["ktypeid2"] = ktypeid;
                selectedData["kfullname2"] = kfullname;
            }
            else
            {
                selectedData["outcargoid"] = cargoId;
                selectedData["cargofullnameout"] = fullname;
                selectedData["ktypeid"] = ktypeid; ;
                selectedData["kfullname"] = kfullname;
            }
        }

        /// <summary>
        /// Mirrors the first k pair into ktypeid2/kfullname2, but only when the form has an
        /// IsUseCarGo checkbox that is checked. A row lacking isLoadApply counts as 0 and is
        /// adjusted; otherwise the row is left unchanged.
        /// </summary>
        public static void CargoAdjust(GoodsBillUI Pack, IHashObject rowData)
        {
            var chkIsUseCargo = (CheckBox)Pack.Form.FindControl("IsUseCarGo");
            if (chkIsUseCargo != null)
            {
                if (rowData.GetValue<int>("isLoadApply", 0) == 0)//不是调入申请单生成才调整
                {
                    if (chkIsUseCargo.IsChecked)
                    {
                        rowData["ktypeid2"] = rowData["ktypeid"];
                        rowData["kfullname2"] = rowData["kfullname"];
                    }
                }
            }

        }

        /// <summary>
        /// Branches are tried in order: a null grid does nothing, the listed type codes and a
        /// checked IfWx clear the cargo, and otherwise the count of cargo columns decides. A count
        /// other than 1 or 2 leaves the row untouched.
        /// </summary>
        public static void _InitFillCargoKid(GoodsBillUI Pack, DataGrid currentGrid, IHashObject rowData, IHashObject selectedData)
        {
            if (currentGrid == null)
                return;
            //备货通知单和装车单
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "166,172"))
            {
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = string.Empty;
            }
            else if (Pack.IfWx != null && Pack.IfWx.IsChecked)
            {
                rowData["cargoid"] = 0;
                rowData["cargofullname"] = string.Empty;
            }
            else
            {
                // The number of cargo columns found in the grid picks between a single cargo field
                // and the separate out/in pair.
                var Columns = AppBillUtils.GetCargoList(currentGrid);
                if (Columns.Count == 1)
                {
                    string cargoid = rowData.GetValue<string>("cargoid", "");

                    // A non-empty cargoidentry forces the row's cargoid to "0", so entry data
                    // always goes through the replacement path below.
                    if (selectedData.GetValue<string>("cargoidentry", "") != "" && selectedData.GetValue<string>("cargoidentry", "") != null)
                    {
                        cargoid = "0";
                    }
                    if (string.IsNullOrEmpty(cargoid) || cargoid == "0")
                    {
                        if (selectedData.GetValue<string>("cargoidentry", "") != "" && selectedData.GetValue<string>("cargoidentry", "") != null)
                        {
                            // Within the entry case a non-zero cargoid on selectedData wins; for
                            // example cargoid "12" with cargoidentry "5" gives the row cargoid 12
                            // and the name from cargoidname.
                            if (selectedData.GetValue<string>("cargoid", "") != "" && selectedData.GetValue<string>("cargoid", "") != null && selectedData.GetValue<string>("cargoid", "") != "0")
                            {
                                rowData["cargoid"] = string.IsNullOrEmpty(selectedData.GetValue<string>("cargoid", "")) ? 0 : selectedData.GetValue<int>("cargoid", 0);
                                rowData["cargofullname"] = selectedData.GetValue<string>("cargoidname", "");        
                            }
                            else
                            {
                                rowData["cargoid"] = string.IsNullOrEmpty(selectedData.GetValue<string>("cargoidentry", "")) ? 0 : selectedData.GetValue<int>("cargoidentry", 0);
                                rowData["cargofullname"] = selectedData.GetValue<string>("cargoidnameentry", "");
                            }
                        }
                        else
                        {
                            //selectedData 表示选择的单据主表信息
                            rowData["cargoid"] = string.IsNullOrEmpty(selectedData.GetValue<string>("cargoid2", string.Empty)) ? ((string.IsNullOrEmpty(selectedData.GetValue<string>("cargoid", "")) ? 0 : selectedData.GetValue<int>("cargoid", 0))) : selectedData.GetValue<int>("cargoid2", 0);
                            // The cargoid just set prefers cargoid2, then cargoid, then 0, yet the
                            // name always comes from cargoidname, even when cargoid2 supplied the
                            // id.
                            rowData["cargofullname"] = selectedData.GetValue<string>("cargoidname", "");

                            // Only for that price-source literal does an empty name fall back to
                            // selectedData's own cargofullname.
                            if (string.IsNullOrWhiteSpace(rowData.GetValue<string>("cargofullname", string.Empty)) && selectedData.GetValue<string>("pricesource") == "来自单据信息导入")
                            {
                                rowData["cargofullname"] = selectedData.GetValue<string>("cargofullname", string.Empty);
                            }

                            //以下单据不需要带出表体货位
                            if ((Pack.BillTypeEdit.Value.ToString() == "45" || Pack.BillTypeEdit.Value.ToString() == "46" || Pack.BillTypeEdit.Value.ToString() == "160" || Pack.BillTypeEdit.Value.ToString() == "215" || Pack.BillTypeEdit.Value.ToString() == "142"
                                   || Pack.BillTypeEdit.Value.ToString() == "403") && string.IsNullOrEmpty(rowData.GetValue<string>("cargofullname", string.Empty)))
                            {
                                // For these type codes, a row left without a cargo name gets
                                // cargoid null, not 0, so no id is kept.
                                rowData["cargoid"] = null;
                            }
                        }
                    }
                    else
                    {

                        if (selectedData.GetValue<string>("cargoidentry", "") != "" && selectedData.GetValue<string>("cargoidentry", "") != null)
                        {
                            rowData["cargoid"] = string.IsNullOrEmpty(selectedData.GetValue<string>("cargoidentry", "")) ? 0 : selectedData.GetValue<int>("cargoidentry", 0);
                            rowData["cargofullname"] = selectedData.GetValue<string>("cargoidnameentry", "");
                        }

                    }
                }
                else if (Columns.Count == 2)
                {
                    // Two cargo columns mean separate out and in cargo fields, filled from server
                    // data rather than from selectedData.
                    _InitFillCargoToTowK(rowData, Pack);
                }
            }           
        }

        /// <summary>
        /// Sends the row to GetTowKCargo and walks the returned records. Flag 1 fills the out
        /// fields, flag 2 fills the in fields, and any other flag is skipped. A field is written
        /// only while it is empty or "0", so values already set are kept.
        /// </summary>
        private static void _InitFillCargoToTowK(IHashObject rowData, GoodsBillUI Pack)
        {
            IList dataSet = new BillPublicServiceProxy().GetTowKCargo(rowData);
            foreach (IHashObject dr in dataSet)
            {
                 if (dr.GetValue<int>("flag", 0) == 1)//调出
                {
                    var cargoSelect = rowData.GetValue<string>("outcargoid");
                     //调拨的调出货位自动带首条明细
                    if (!string.IsNullOrEmpty(cargoSelect) && Pack.BillType == SSP.BillType.BILLTYPE_TRANSFER_STOCK)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(cargoSelect) || cargoSelect == "0")
                    {
                        rowData["outcargoid"] = dr.GetValue<int>("cargoid", 0);
                        rowData["cargofullnameout"] = dr.GetValue<string>("fullname", "");                     
                    }
                }
                else if (dr.GetValue<int>("flag", 0) == 2)//调入
                {
                    var cargoSelect = rowData.GetValue<string>("incargoid");
                    //调拨的调入货位自动带首条明细
                    if (!string.IsNullOrEmpty(cargoSelect) && Pack.BillType == SSP.BillType.BILLTYPE_TRANSFER_STOCK)
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(cargoSelect) || cargoSelect == "0")
                    {
                        rowData["incargoid"] = dr.GetValue<int>("cargoid", 0);
                        rowData["cargofullnamein"] = dr.GetValue<string>("fullname", "");                      
                    }
                }
            }          
        }
      
        /// <summary>
        /// A checked IfWx clears the cargo and returns at once. Otherwise the entry cargo is copied
        /// only when both the entry id and its name are non-empty and the grid has a cargoid
        /// column; in every other case the row is unchanged.
        /// </summary>
        public static void EntryCodeToCargo(GoodsBillUI Pack, DataGrid currentGrid, IHashObject selectedData, IHashObject rowData)
        {
            //判断是否是微信端的委托开票的单
            if (Pack.IfWx != null)
            {
                if (Pack.IfWx.IsChecked)
                {
                    rowData["cargoid"] = 0;
                    rowData["cargofullname"] = string.Empty;
                    return;
                }
            }
            if (!string.IsNullOrEmpty(selectedData.GetValue<string>("cargoidentry", "")) && !string.IsNullOrEmpty(selectedData.GetValue<string>("cargoidnameentry", "")))
            {
                if (currentGrid.FindColumn("cargoid", false) != null)
                {
                    rowData["cargoid"] = string.IsNullOrEmpty(selectedData.GetValue<string>("cargoidentry", "")) ? 0 : selectedData.GetValue<int>("cargoidentry", 0);
                    rowData["cargofullname"] = selectedData.GetValue<string>("cargoidnameentry", "");
                }
            }
        }

        /// <summary>
        /// Does nothing unless ktypeidentry is non-empty. For a super borrow-in bill the entry k
        /// pair goes to the second pair, and otherwise to the first.
        /// </summary>
        public static void EntryCodeToK(GoodsBillUI Pack, IHashObject selectedData, IHashObject rowData)
        {
            if (string.IsNullOrEmpty(selectedData.GetValue<string>("ktypeidentry"))) return;

            //将快速入库选择到的库区\库房优先赋到指定的列中
            if (Pack.BillType == SSP.BillType.BILLTYPE_SUPER_BORROW_IN)//超市借入
            {
                rowData["ktypeid2"] = selectedData.GetValue<string>("ktypeidentry");
                rowData["kfullname2"] = selectedData.GetValue<string>("kfullnameentry");
            }
            else
            {
                rowData["ktypeid"] = selectedData.GetValue<string>("ktypeidentry");
                rowData["kfullname"] = selectedData.GetValue<string>("kfullnameentry");
            }
            
            // All three cargo ids and names are dropped whichever k pair was set, so the row keeps
            // no cargo chosen under the previous k value.
            rowData.Remove("cargoid");
            rowData.Remove("outcargoid");
            rowData.Remove("incargoid");
            rowData.Remove("cargofullname");
            rowData.Remove("cargofullnameout");
            rowData.Remove("cargofullnamein");

            //为了计算成本，添加成本价 默认为0
            if (selectedData["costprice"] == null)
                selectedData["costprice"] = 0;
        }



        /// <summary>
        /// Flag 1 reads kfullname2/ktypeid2 and flag 2 reads kfullname/ktypeid. The scan walks from
        /// the selected row back to row 0, and the first row with a non-empty name supplies both
        /// values.
        /// </summary>
        public static string[] GetOtherKinfo(DataGrid Grid, int flag)
        {
            string kfullname = "";
            string ktypeid = "";
            string pkName = "";
            string otherKName = "";
            if (flag == 1) { pkName = "kfullname2"; otherKName = "ktypeid2"; }
            else if (flag == 2) { pkName = "kfullname"; otherKName = "ktypeid"; } 
            // Example: with row 3 selected, rows 3 and 2 without a name and row 1 with one, row
            // 1's pair is returned. A negative SelectedRowIndex skips the loop and yields two
            // empty strings.
            for (int index = Grid.SelectedRowIndex; index >= 0; index--)
            {
                var row = Grid.FindRowData(index);
                if (row != null)
                {
                    var s = row.GetValue<string>(pkName);
                    if (!string.IsNullOrEmpty(s))
                    {
                        kfullname = s;
                        ktypeid = row.GetValue<string>(otherKName);
                        break;
                    }
                }
            }
            return new string[] { kfullname, ktypeid };
        }

        /// <summary>
        /// Returns empties unless multi-k is on or the bill is one of the five types that
        /// _GetCargoKInfo never sends to the header. The "incargoid" editor reads the second pair,
        /// and any other editor reads the first.
        /// </summary>
        private static string[] GetBodyKinfo(DataGrid Grid, GoodsBillUI Pack, XWSelectorEdit edit)
        {
            var kfullname = "";
            var ktypeid = "";
            string otherKName = "";
            string pkName = "";
            if (!Pack._IfUseMulKtype && (Pack.BillType != SSP.BillType.BILLTYPE_DF_WCNB && Pack.BillType != SSP.BillType.BILLTYPE_DF_WCWM
                && Pack.BillType != SSP.BillType.BILLTYPE_TRA_DETAIL && Pack.BillType != SSP.BillType.BILLTYPE_TRANSFER_OUT && Pack.BillType != SSP.BillType.BILLTYPE_SP_DATECHECK))
            {
                return new string[] { kfullname, ktypeid };
            }
            otherKName = edit.DataField == "incargoid" ? "ktypeid2" : "ktypeid";
            pkName = edit.DataField == "incargoid" ? "kfullname2" : "kfullname";

            // The upward scan lets a new row inherit the k value of the nearest row above it that
            // has one.
            for (int index = Grid.SelectedRowIndex; index >= 0; index--)
            {
                var row = Grid.FindRowData(index);
                if (row != null)
                {
                    var s = row.GetValue<string>(pkName);
                    if (!string.IsNullOrEmpty(s))
                    {
                        kfullname = s;
                        ktypeid = row.GetValue<string>(otherKName);
                        break;
                    }
                }
            }
            return new string[] { kfullname, ktypeid };
        }

        /// <summary>
        /// For broken conversion, SP transfer and SP check bills, the selected row's own values
        /// come first and the header editors fill the gaps. Other bill types go straight to the
        /// header editors, chosen by the editor's DataField and then by the grid's DataField.
        /// </summary>
        private static string[] GetHeadKinfo(DataGrid Grid, GoodsBillUI Pack,XWSelectorEdit edit)
        {
            var kfullname = "";
            var ktypeid = "";
            if (Pack.BillType == SSP.BillType.BILLTYPE_BROKEN_CONVERSION || Pack.BillType == SSP.BillType.BILLTYPE_SP_TRANSFER || Pack.BillType == SSP.BillType.BILLTYPE_SP_CHECK)
            {
                var row = Grid.SelectedRowData;
                if (row != null)
                {
                    ktypeid = row.GetValue<string>("ktypeid", "");
                    kfullname = row.GetValue<string>("kfullname", "");
                    // For "incargoid" the second pair replaces the first one read above, and an
                    // empty id falls back to stockInEdit.
                    if (edit.DataField == "incargoid")
                    {
                        ktypeid = row.GetValue<string>("ktypeid2", "");
                        kfullname = row.GetValue<string>("kfullname2", "");
                        if (ktypeid == "")
                        {
                            ktypeid = Pack.stockInEdit.Value.ToString();
                            kfullname = Pack.stockInEdit.Text;
                        }                            
                    }
                    // With the plain "cargoid" editor and an empty row id, this branch has no
                    // stockEdit fallback, so the empty pair is returned.
                    if (ktypeid == "" && edit.DataField == "outcargoid")
                    {
                        ktypeid = Pack.stockOutEdit.Value.ToString();
                        kfullname = Pack.stockOutEdit.Text;
                    }
                }
                else
                {
                    if (edit.DataField == "incargoid")
                    {
                        ktypeid = Pack.stockInEdit.Value.ToString();
                        kfullname = Pack.stockInEdit.Text;
                    }                        
                    else if (edit.DataField == "outcargoid")
                    {
                        ktypeid = Pack.stockOutEdit.Value.ToString();
                        kfullname = Pack.stockOutEdit.Text;
                    }                        
                    else
                    {
                        // When stockEdit is null both values stay empty, and _GetCargoKInfo passes
                        // the empty pair on.
                        if (Pack.stockEdit != null)
                        {
                            ktypeid = Pack.stockEdit.Value.ToString();
                            kfullname = Pack.stockEdit.Text;
                        }                            
                    }
                }
            }
            else
            {
                if (edit.DataField == "incargoid")
                {
                    ktypeid = Pack.stockInEdit.Value.ToString();
                    kfullname = Pack.stockInEdit.Text;
                }
                else if (edit.DataField == "outcargoid")
                { 
                    ktypeid = Pack.stockOutEdit.Value.ToString();
                    kfullname = Pack.stockOutEdit.Text;
                }
                else
                {
                    // For the plain cargo editor, a grid bound to "detailsin" or "detailsout"
                    // takes the in or out stock editor instead of stockEdit.
                    if (Grid.DataField == "detailsin")
                    {
                        ktypeid = Pack.stockInEdit.Value.ToString();
                        kfullname = Pack.stockInEdit.Text;
                    }
                    else if (Grid.DataField == "detailsout")
                    { 
                        ktypeid = Pack.stockOutEdit.Value.ToString();
                        kfullname = Pack.stockOutEdit.Text;
                    }
                    else
                    {
                        if (Pack.stockEdit != null)
                        {
                            ktypeid = Pack.stockEdit.Value.ToString();
                            kfullname = Pack.stockEdit.Text;
                        }                            
                    }
                }
            }
            return new string[] { kfullname, ktypeid };
        }

    }
}
