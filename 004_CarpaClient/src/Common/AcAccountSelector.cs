/*
 * Picks an account for a voucher editor or grid cell, either through a popup page or by resolving
 * typed text directly on Enter, then fills the grid row with the account's data. Both paths first
 * read the form's BillType hidden field into billtype, and bill type "310" switches to a separate
 * branch that needs a currency and an out or in branch, depending on whether the editor is bound
 * to typeid or typeid2. GetStypeid supplies the branch id that scopes the search, from the header
 * controls or from the selected grid row. Results go through TakeData, which merges account data
 * with the existing row, or through CapitalTransferTakeData for "310", and voucher grids then move
 * focus to the next column the account needs.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using CarpaClient.AC;
using System.Windows.Threading;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    /// <summary>
    /// 科目选择器
    /// </summary>
    public class AcAccountSelector : XWSelector
    {
        public DAfterSelector RowDataSelectorEvent;

        public DataGrid Grid { get; set; }

        public IVoucherService Service { get; set; }

        public string billtype { get; set; }

        public virtual string RequirePageName()
        {
            return "~/Common/AcAccountSelector.gaml";
        }

        public AcAccountSelector()
        {
            // Turning off page caching means each popup is built anew with the parameters set in
            // DoButtonClick.
            DefaultCacheSelectorPage = false;
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 弹出科目选择页面前
        /// </summary>
        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            XWSelectorEdit edit = OwningEdit;
            // A missing BillType control is replaced by an empty one, so billtype becomes an empty
            // string rather than null.
            HiddenField _billtype = edit.Form.FindControl<HiddenField>("BillType") ?? new HiddenField();
            billtype = _billtype.Value == null ? string.Empty : _billtype.Value.ToString();
            string filter = string.Empty;
            if (edit.IsEnterPressed && edit.IsTextChanged)
                    filter = edit.Text;
            else
                filter = "";
            edit.SelectorPageParams["filter"] = filter;                                             //前端TextBox控件输入的选择条件
            edit.SelectorPageParams["datafield"] = edit.DataField;                                  //前端TextBoxk控件绑定的数据库字段名称
            // GetStypeid runs after billtype is read above, because its "310" check depends on it.
            edit.SelectorPageParams["stypeid"] = GetStypeid(edit);                                  //选中line的科目类别
            if (filter == "")
            {
                edit.SelectorPageParams["typeid"] = "00001";                                        //弹出窗页面的过滤条件
            }
            else
            {
                edit.SelectorPageParams["typeid"] = "";
            }

            //资金调拨单业务时，另做处理
            if (billtype.Equals("310"))
            {
                string _cid = Convert.ToString(edit.Form.FindControl<DropDownEdit>("Currency").Value);
                if (string.IsNullOrEmpty(_cid))
                {
                    edit.Form.FindControl<DropDownEdit>("Currency").Focus();
                    UIUtils.CheckError(true, "请选择币种！");
                }

                if ((OwningEdit.DataField).ToString().Equals("typeid"))
                {
                    edit.SelectorPageParams["captiontype"] = "out";
                }
                else
                {
                    edit.SelectorPageParams["captiontype"] = "in";
                }
                edit.SelectorPageParams["billtype"] = billtype;
                edit.SelectorPageParams["cid"] = _cid;
            }

            edit.SelectorPage = RequirePageName();                                             //页面的绝对路径
        }

        //获取Line的科目类别
        private string GetStypeid(XWSelectorEdit edit)
        {
            // For "310" the branch id comes from Subsite when the editor is bound to typeid and
            // from SubsiteIn for typeid2; any other field returns an empty string without a check.
            if ((billtype).ToString().Equals("310"))
            {
                string result = string.Empty;
                switch (edit.DataField.ToLower())
                {
                    case "typeid":
                        result = Convert.ToString(edit.Form.FindControl<XWSelectorEdit>("Subsite").Value) ?? string.Empty;
                        if (string.IsNullOrEmpty(result))
                        {
                            edit.Form.FindControl<XWSelectorEdit>("Subsite").Focus();
                            UIUtils.CheckError(true, "请先选择调出分支机构！");
                        }
                        break;
                    case "typeid2":
                        result = Convert.ToString(edit.Form.FindControl<XWSelectorEdit>("SubsiteIn").Value) ?? string.Empty;
                        if (string.IsNullOrEmpty(result))
                        {
                            edit.Form.FindControl<XWSelectorEdit>("SubsiteIn").Focus();
                            UIUtils.CheckError(true, "请先选择调入分支机构！");
                        }
                        break;
                }
                return result;
            }
            // Outside "310" the header Subsite value is the default, but when the form's action
            // implements IFindGridRowStype the selected grid row's value replaces it, even when
            // that value is empty. An empty result is reported through UIUtils.CheckError.
            IFindGridRowStype _stype = edit.Form.Action as IFindGridRowStype;
            string dataStype = Convert.ToString((edit.Form.FindControl<XWSelectorEdit>("Subsite") ?? new XWSelectorEdit()).Value);
            if (_stype != null)
                dataStype = GetGridRowStypeId(_stype);
            UIUtils.CheckError(dataStype == "", "请先选择分支机构！");
            
            return dataStype;
            
        }

        //查找单据行的Subsite的值
        private string GetGridRowStypeId(IFindGridRowStype stype)
        {
            // A missing row becomes an empty HashObject, so absent and empty values both yield "".
            int selectRowIndex = stype.Grid.SelectedRowIndex;
            IHashObject data = stype.Grid.FindRowData(selectRowIndex) ?? new HashObject();
            if (!data.ContainsKey(stype.DataField) || string.IsNullOrEmpty(data.GetValue(stype.DataField, string.Empty))) return "";
            return data.GetValue(stype.DataField, string.Empty);
        }
        
        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {

            HiddenField _billtype = OwningEdit.Form.FindControl<HiddenField>("BillType") ?? new HiddenField();
            billtype = _billtype.Value == null ? string.Empty : _billtype.Value.ToString();
            
            // In a grid the lookup searches the column's own field; in a standalone editor it
            // searches usercode.
            string datafield = OwningGrid != null ? OwningColumn.DataField : "usercode";
            string editvalue = OwningEdit.Text;
            IHashObject mode = new HashObject();
            // In a grid tagged "voucherbill", text ending with the row's asfullname is replaced by
            // asfullname alone, so with asfullname "Cash" the text "1001 Cash" is looked up as
            // "Cash".
            bool isAsFullname = OwningGrid != null ? Convert.ToString(OwningGrid.Tag).Equals("voucherbill") : false;
            if (isAsFullname)
            {
                IHashObject vouchertag = OwningGrid.SelectedRowData ?? new HashObject();
                string asfullname = vouchertag.GetValue("asfullname", "");
                editvalue = (asfullname != "" && editvalue.EndsWith(asfullname)) ? asfullname : editvalue;
            }
            int _cid = -1;
            // Empty text does nothing and leaves the Enter event uncancelled.
            if (editvalue != "")
            {
                // The "310" branch replaces Service with a new VoucherBillAction and searches by
                // fullname; the selected currency is read into _cid for comparison with the
                // result.
                if ((billtype).ToString().Equals("310"))
                {
                    mode["billtype"] = 310;
                    this.Service = ObjFty.NewT<VoucherBillAction>();
                    datafield = "fullname";
                    object cid = OwningEdit.Form.FindControl<DropDownEdit>("Currency").Value;
                    if (cid == null || string.IsNullOrEmpty(cid.ToString()))
                    {
                        OwningEdit.Form.FindControl<DropDownEdit>("Currency").Focus();
                        UIUtils.CheckError(true, "请选择币种！");
                    }
                    _cid = Convert.ToInt32(cid);
                    if ((OwningEdit.DataField).ToString().Equals("typeid"))
                    {
                        mode["captiontype"] = "out";
                    }
                    else
                    {
                        mode["captiontype"] = "in";
                    }
                }
                mode["filter"] = editvalue;
                mode["datafield"] = datafield;
                // The branch id in stypeid scopes the lookup, and GetStypeid reports an error when
                // none is chosen.
                mode["stypeid"] = GetStypeid(OwningEdit);
                if (Service == null) Service = ObjFty.NewT<VoucherBillAction>();
                var result = Service.GetAccountIdentity(mode);
                // The result is used only when its identity value is an empty string.
                if (result["identity"].ToString().Equals(""))
                {
                    // A "310" account whose cid differs from the selected currency is ignored, so
                    // the editor keeps its text and Enter is not cancelled.
                    if ((billtype).ToString().Equals("310") && result.GetValue<int>("cid") != _cid) return;

                    OwningEdit.Value = result[datafield];
                    if (RowDataSelectorEvent != null)
                    {
                        RowDataSelectorEvent.Invoke(result);
                    }
                    if (OwningGrid != null)
                    {
                        if (billtype.Equals("310"))
                        {
                            CapitalTransferTakeData(OwningGrid, result);
                        }
                        else
                        {
                            TakeData(OwningGrid, result);
                        }
                        
                        // For a voucher grid resolved by fullname, focus goes, in this order of
                        // checks, to assist when facnt is nonzero and asslist has entries, to
                        // moneytype when mcid is 0, to balanceprice when sysrow is not 1, and
                        // otherwise to lendprice.
                        if (datafield == "fullname" && isAsFullname)
                        {
                            // BeginInvoke queues the focus change to run after this handler
                            // returns, once the row has been updated.
                            OwningGrid.Dispatcher.BeginInvoke(() =>
                            {
                                if ((result.GetValue<int?>("facnt", 0) ?? 0) != 0 && (result.GetValue<IList>("asslist") ?? new ArrayList()).Count > 0)
                                    OwningGrid.FocusSelectedRowColumn("assist");
                                else if (result.GetValue<int>("mcid", 0) == 0)
                                    OwningGrid.FocusSelectedRowColumn("moneytype");
                                else if (result.GetValue<int>("sysrow", 1) != 1)
                                    OwningGrid.FocusSelectedRowColumn("balanceprice");
                                else OwningGrid.FocusSelectedRowColumn("lendprice");
                            });
                            // Returning without FocusNext keeps the column chosen above instead of
                            // letting the grid move focus on its own.
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // Outside a grid the editor's Value is replaced by the whole result
                        // record, overwriting the single field set earlier.
                        OwningEdit.Value = result;
                    }
                    e.Cancel = true;
                    e.FocusNext = true;
                }
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            AcAccountSelectorAction action = e.Form.Action as AcAccountSelectorAction;
            // ReturnValue is copied into a new record, so the changes TakeData makes to rowData do
            // not touch the action's ReturnValue.
            IHashObject rowData = new HashObject();
            (action.ReturnValue ?? new HashObject()).CopyTo(rowData);
            // Only a grid-owned selector writes the result back; a standalone editor relies on the
            // base selection handling.
            if (OwningGrid != null)
            {
                if (RowDataSelectorEvent != null) RowDataSelectorEvent.Invoke(rowData);
                if (billtype.Equals("310"))
                {
                    CapitalTransferTakeData(OwningGrid, rowData);
                }
                else
                {
                    TakeData(OwningGrid, rowData);
                }
                
                if ((e.Edit.DataField == "fullname" && Convert.ToString(OwningGrid.Tag).Equals("voucherbill")))
                {
                    OwningGrid.Dispatcher.BeginInvoke(() =>
                    {
                        // The same focus order as in DoEnterPress, except that assist is chosen
                        // whenever asslist is present, whatever its length.
                        if ((rowData.GetValue<int?>("facnt", 0) ?? 0) != 0 && rowData.ContainsKey("asslist"))
                            OwningGrid.FocusSelectedRowColumn("assist");
                        else if (rowData.GetValue<int>("mcid", 0) == 0)
                            OwningGrid.FocusSelectedRowColumn("moneytype");
                        else if (rowData.GetValue<int>("sysrow", 1) == 1)
                            OwningGrid.FocusSelectedRowColumn("lendprice");
                        else OwningGrid.FocusSelectedRowColumn("balanceprice");
                    });
                }
            }
            return null;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {
            

            if (OwningGrid != null)
            {
                int selectRowIndex = grid.SelectedRowIndex;
                IHashObject row = grid.SelectedRowData ?? new HashObject();
                // An empty or missing selected row means the account starts a new row.
                bool isAddRow = row.Count < 1;
                IHashObject mode;

                // When Acbfsummary is on, a row with no explain that receives a different account
                // takes the explain from the row above; if that lookup throws, as it may on the
                // first row, the explain is empty.
                if (SysData.Acbfsummary && row.GetValue<string>("explain", "").Equals("") && row.GetValue<string>("usercode", "") != data.GetValue<string>("usercode", ""))
                {
                    try
                    {
                        mode = grid.GetRowData(selectRowIndex - 1) ?? new HashObject();
                    }
                    catch
                    {
                        mode = new HashObject(); 
                    }
                    row["explain"] = mode.GetValue<string>("explain", "");
                }
                XWClientBaseInfoCache.UpdateCache("account", "keyid", data["keyid"].ToString());
                string sourceAssistCheckitem = data.GetValue<string>("assistcheckitem", "");
                string targetAssistCheckItem = row.GetValue<string>("assistcheckitem", "");
                string[] sourceAssistCheck = sourceAssistCheckitem.Split('/');
                string[] targetAssistCheckArr = targetAssistCheckItem.Split('/');
                // The row's old assist values are kept when every part of the row's
                // slash-separated assistcheckitem also appears in the new account's list. For
                // example, source "1/2/3" and target "2/3" reduce the target to "" after the
                // replacements, so the row's assist and assistitem go into data.
                if (sourceAssistCheck.Length >= targetAssistCheckArr.Length && targetAssistCheckItem != "" && sourceAssistCheckitem != "")
                {
                    foreach (string s in sourceAssistCheck)
                    {
                        targetAssistCheckItem = targetAssistCheckItem.Replace(s, "");
                    }
                    targetAssistCheckItem = targetAssistCheckItem.Replace("/", "");
                    if (targetAssistCheckItem == "")
                    {
                        data["assist"] = row.GetValue<string>("assist");
                        data["assistitem"] = row.GetValue<IList>("assistitem");
                    }
                }
                if (isAddRow)
                {
                    try
                    {
                        grid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // The selected data is cleared before appending, so the new row is built only
                    // from the account record.
                    grid.ClearSelectedRowData();
                    OwningGrid.AppendRowData(data);
                }
                else
                {
                    // When the row has a cid and the new account has cid 0 or the same cid, the
                    // row's moneytype, rate (default "1") and sysrow are carried into data.
                    if (!string.IsNullOrEmpty(row.GetValue<string>("cid")) && (data.GetValue<int>("cid", 0) == 0 || data.GetValue<int>("cid", 0) == row.GetValue<int>("cid", 0)))
                    {
                        data["moneytype"] = row.GetValue<int>("moneytype", 0);
                        data["rate"] = row.GetValue<string>("rate", "1");
                        data["sysrow"] = row.GetValue<int>("sysrow", 1);
                    }
                    else
                    {
                        // Otherwise balanceprice is recomputed from lendprice, or from loanprice
                        // when lendprice is null, using the account's rate: with an amount of 100
                        // and rate 2, basistype 0 gives 50 and any other basistype gives 200. With
                        // both amounts empty, balanceprice is cleared.
                        if (string.IsNullOrEmpty(row.GetValue<string>("lendprice")) && string.IsNullOrEmpty(row.GetValue<string>("loanprice")))
                            data["balanceprice"] = null;
                        else
                        {
                            if (data.GetValue<int>("basistype", 0) == 0)
                                data["balanceprice"] = (row.GetValue<decimal?>("lendprice") ?? row.GetValue<decimal>("loanprice", 0)) / data.GetValue<decimal>("rate", 1);
                            else
                                data["balanceprice"] = (row.GetValue<decimal?>("lendprice") ?? row.GetValue<decimal>("loanprice", 0)) * data.GetValue<decimal>("rate", 1);
                        }
                    }

                    //如果是银行账户取默认的结算方式和结算票号
                    data["balancetype"] = null;
                    // Settlement type and number are cleared unless the new account has isbank 1,
                    // in which case the row's current values are kept.
                    data["balancenum"] = null;
                    if (data.GetValue<int>("isbank", 0) == 1)
                    {
                        data["balancetype"] = row.GetValue<string>("balancetype");
                        data["balancenum"] = row.GetValue<string>("balancenum");
                    }

                    // The old assist entries are removed before the copy, so the row keeps assist
                    // values only when data supplies them, as in the carried-over case above.
                    if (row.ContainsKey("assistitem"))
                        row.Remove("assistitem");
                    if (row.ContainsKey("assist"))
                        row.Remove("assist");

                    data.CopyTo(row);
                    OwningGrid.ModifyRowData(selectRowIndex, row, true);
                }
            }
        }

        /// <summary>
        /// 资金调拨选择科目后，赋值
        /// </summary>
        public void CapitalTransferTakeData(DataGrid grid, IHashObject data)
        {
            int selectRowIndex = grid.SelectedRowIndex;
            IHashObject row = grid.SelectedRowData ?? new HashObject();
                
            // An editor bound to typeid fills the out-side fields and one bound to typeid2 fills
            // the in-side fields, each taking the picked typeid and fullname.
            if ((OwningEdit.DataField).ToString().Equals("typeid"))
            {
                row["typeid"] = data["typeid"];
                row["bankaccountout"] = data["typeid"];
                row["fullname"] = data["fullname"].ToString();
            }
            else if ((OwningEdit.DataField).ToString().Equals("typeid2"))
            {
                row["typeid2"] = data["typeid"];
                row["bankaccountin"] = data["typeid"];
                row["fullname2"] = data["fullname"].ToString();
            }

            // Like TakeData, this appends only when there is no selected row or it is empty;
            // otherwise it rewrites the row at the selected index.
            if (grid.SelectedRowData == null || grid.SelectedRowData.Count <= 0)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                grid.AppendRowData(row);
            }
            else
            {
               grid.ModifyRowData(selectRowIndex, row, true);
            }
        }
        /// <summary>
        /// Form actions implement this to point GetStypeid at the grid and the row field that holds
        /// the row's branch id.
        /// </summary>
        public interface  IFindGridRowStype
        {
            DataGrid Grid{
                get;
                set;
            }
            string DataField{
                get;
                set;
            }
        }
    }
}
