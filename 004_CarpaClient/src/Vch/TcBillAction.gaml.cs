/*
 * Drives the client form for a bill whose header holds a bill date, a code and a start/end date
 * range, and whose grid rows each pair an employee (etypeid/efullname) with a rule (sub/subname).
 * Each selector column follows one pattern: an Init handler sets the popup page and its
 * parameters, an EnterPress handler cancels the lookup when nothing new was typed, and a Selected
 * handler copies the popup's result into the grid's selected row through ModifySelectedRowData.
 * _refreshUI locks or unlocks the header and grid together from a hidden field. doSaveCheck
 * validates the bill before saving, alerting on the first problem and focusing the control or cell
 * at fault. Typed product codes or names are resolved through the service's GridQueryInfo lookup
 * without opening a popup.
 */
using System;
using SelneFen.Vch;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 提成业务单据
    /// </summary>
    public class TcBillAction : GoodsBillAction<TcBillForm, TcBillServiceProxy>
    {
        #region var
        public override void Initialize()
        {
            base.Initialize();
           
        }

        protected override void InitlizeDataGrid(DataGrid[] grids)
        {
            // The grids argument is ignored and the base version is not called; export on the main
            // grid follows the print button's enabled state at the moment this runs.
            Form.Grid.AllowExport = Form.btnPrint.IsEnabled;
        }
        

        #region 重载方法 _initDetailData
        protected override void _initDetailData(IHashObject rowData)
        {
            base._initDetailData(rowData);
        }

        #endregion


        public override void _refreshUI()
        {
            string gridReadOnly = Form.hdnGridReadOnly.Value.ToString();
            // The hidden value "1" locks editing; any other value, empty included, unlocks it. For
            // "1", formReadOnly is false, the header controls get false and the grid gets
            // IsReadOnly = true, so header and grid always change together.
            bool formReadOnly = gridReadOnly != "1";
            BatchEnabled(new IControl[]
                             {
                                 Form.EditChecker, Form.BillDate, Form.BillCode, Form.StartDate, Form.EndDate,
                                 Form.Comment, Form.VaildataDraft
                             }, formReadOnly);
            Form.Grid.IsReadOnly = !formReadOnly;
        }

        /// <summary>
        /// 业务员选择跳窗初始化
        /// </summary>
        public void doGetEtypeInit(object sender, SelectorButtonClickEventArgs e)
        {
            var eTypeSelect = e.Edit;
            string str = eTypeSelect.Text;
            // The typed text is used as a filter only when the popup was reached by pressing Enter
            // after editing; a button click, or Enter on unchanged text, opens the full unfiltered
            // list.
            if (!eTypeSelect.IsEnterPressed || !eTypeSelect.IsTextChanged)
            {
                str = "";
            }

            // These keys are written into the existing SelectorPageParams collection, so any other
            // keys already in it stay in place.
            eTypeSelect.SelectorPageParams["strflag"] = "E";//业务员
            eTypeSelect.SelectorPageParams["filterstr"] = str;
            eTypeSelect.SelectorPageParams["btypelx"] = "3";
            eTypeSelect.SelectorPageParams["durl"] = string.Empty;
            eTypeSelect.SelectorPageParams["dbilltypeflag"] = 0;
            eTypeSelect.SelectorPageParams["hclear"] = "1";
            eTypeSelect.SelectorPageParams["IsSelAll"] = "1";
            eTypeSelect.SelectorPageParams["tag"] = "del";
            eTypeSelect.SelectorPageParams["verifyid"] = "";
            eTypeSelect.SelectorPage = "~/Common/SearchOne.gaml";
        }

        /// <summary>
        /// 回车事件
        /// </summary>
        public void doSelectEtypeEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            SelectorEdit eTypeSelect = e.Edit;

            // Enter on a cell that already has a value and whose text was not edited is cancelled,
            // which keeps the current employee without a new search. An empty value or edited text
            // lets the selector go on.
            if (!string.IsNullOrEmpty(Convert.ToString(eTypeSelect.Value))
                && !eTypeSelect.IsTextChanged)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 业务员选择跳窗选择某项后
        /// </summary>
        public void doEtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            Form form = e.Form;
            // The popup's own data supplies typeid and fullname; they land in etypeid and
            // efullname, the two fields doSaveCheck requires for every row.
            IHashObject resultData = form.SaveData();
            IHashObject rowData = Form.Grid.SelectedRowData;
            rowData["etypeid"] = resultData["typeid"];
            rowData["efullname"] = resultData["fullname"];
            Form.Grid.ModifySelectedRowData(rowData);
        }



        /// <summary>
        /// 选择明细的提成公式
        /// </summary>
        public void doSelectSubNameEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            SelectorEdit subSelector = e.Edit;

            // Same rule as the employee selector: an existing value with untouched text cancels
            // the lookup.
            if (!string.IsNullOrEmpty(Convert.ToString(subSelector.Value))
                && !subSelector.IsTextChanged)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 打开提成公式窗口
        /// </summary>
        public void doGetSubNameInit(object sender, SelectorButtonClickEventArgs e)
        {
            SelectorEdit subSelector = e.Edit;
            string str = subSelector.Text;
            if (!subSelector.IsEnterPressed || !subSelector.IsTextChanged)
            {
                str = "";
            }
          
            // A fresh HashObject replaces the whole parameter collection, so only filterstr
            // reaches the rule page and nothing is left over from an earlier open.
            HashObject hashObj = new HashObject();
            hashObj.Add("filterstr", str);
            string gamlUrl = "~/Vch/SelectTcRule.gaml";
            subSelector.SelectorPageParams = hashObj;
            subSelector.SelectorPage = gamlUrl;
        }


        /// <summary>
        /// 选择公式
        /// </summary>
        public void doSubNameSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The result comes from the popup action's returnData rather than SaveData, so the
            // popup must be a SelectTcRuleAction; the cast throws for any other form.
            SelectTcRuleAction action = (SelectTcRuleAction) e.Form.Action;
            IHashObject resultData = action.returnData;
            // The grid is taken from the column that raised the event, not from Form.Grid.
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            IHashObject rowData = grid.SelectedRowData;
            rowData["subname"] = resultData.GetValue<string>("subname");
            rowData["sub"] = resultData.GetValue<string>("sub");
            // Setting the editor text shows the chosen name in the cell at once. Only subname is
            // checked on save, while sub is stored alongside it.
            e.Edit.Text = resultData.GetValue<string>("subname");
            grid.ModifySelectedRowData(rowData);

        }

        #region 保存

        protected override bool doSaveCheck(Bill data)
        {
            // Checks run in a fixed order and the first failure returns at once, so only one
            // message appears per attempt. A date still equal to DateTime.MinValue counts as not
            // entered.
            if (UIUtils.CheckAlert(data.billdate == DateTime.MinValue, "录单日期不能为空！"))
            {
                return CursorControl.CheckControl(Form.BillDate);
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                return CursorControl.CheckControl(Form.BillCode);
            }
            if (UIUtils.CheckAlert(data.startdate == DateTime.MinValue, "开始日期不能为空！"))
            {
                return CursorControl.CheckControl(Form.StartDate);
            }
            if (UIUtils.CheckAlert(data.enddate == DateTime.MinValue, "结束日期不能为空！"))
            {
                return CursorControl.CheckControl(Form.EndDate);
            }
            // Equal dates pass. A start on the 5th with an end on the 3rd fails here and focuses
            // the start date.
            if (UIUtils.CheckAlert(data.startdate > data.enddate, "开始日期不能大于结束日期！"))
            {
                return CursorControl.CheckControl(Form.StartDate);
            }
            if (UIUtils.CheckAlert(data.details == null || data.details.Count == 0, "没有填写规则明细！"))
            {
                return CursorControl.CheckPtype(Form.Grid);
            }
            else
            {
                for (int i = 0, len = data.details.Count; i < len; i++)
                {
                    BillDetail item = data.details[i];

                    // Rows are checked in list order, and the message shows __rowIndex + 1, so
                    // index 0 is reported as row 1. Both the id and the name must be present.
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(item.etypeid) || string.IsNullOrEmpty(item.efullname),
                                           string.Format("第{0}行没有选择业务员！", item.__rowIndex + 1)))
                    {
                        return CursorControl.FocusColumn(Form.Grid, "efullname", item.__rowIndex);
                    }
                    if (
                        UIUtils.CheckAlert(string.IsNullOrEmpty(item.subname),
                                           string.Format("第{0}行没有选择提成公式！", item.__rowIndex + 1)))
                    {
                        return CursorControl.FocusColumn(Form.Grid, "subname", item.__rowIndex);
                    }
                    
                }
                // Reached only when every detail row has an employee and a rule.
                return true;

            }



        }
        #endregion
        /// <summary>
        /// 商品选择器初始化
        /// </summary>
        public void doPtypeSelectorInit(object sender, SelectorButtonClickEventArgs e)
        {
            SelectorEdit eTypeSelect = e.Edit;
            string str = eTypeSelect.Text;
            if (!eTypeSelect.IsEnterPressed || !eTypeSelect.IsTextChanged)
            {
                str = "";
            }

            // Same parameter set as the employee selector except strflag.
            eTypeSelect.SelectorPageParams["strflag"] = "P";//商品资料
            eTypeSelect.SelectorPageParams["filterstr"] = str;
            eTypeSelect.SelectorPageParams["btypelx"] = "3";
            eTypeSelect.SelectorPageParams["durl"] = string.Empty;
            eTypeSelect.SelectorPageParams["dbilltypeflag"] = 0;
            eTypeSelect.SelectorPageParams["hclear"] = "1";
            eTypeSelect.SelectorPageParams["IsSelAll"] = "1";
            eTypeSelect.SelectorPageParams["tag"] = "del";
            eTypeSelect.SelectorPageParams["verifyid"] = "";
            eTypeSelect.SelectorPage = "~/Common/SearchOne.gaml";
        }

        public void doUserCodeFullNameEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            string dataField = (sender as SelectorColumn).DataField;
            DataGrid grid = (sender as SelectorColumn).OwningGrid;
            Form mainForm = Pack.Form;
            
            #region
            SelectorEdit selector = e.Edit;

            // Enter on non-empty, unedited text is cancelled. Empty text returns without
            // cancelling, so the selector's normal Enter handling goes ahead.
            if(selector.Text != "" && !selector.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            string val = selector.Text;
            if (val == "")
                return;
            var sourceData = grid.SelectedRowData;
            // Text equal to the value already stored in this column of the selected row needs no
            // lookup.
            if (sourceData != null && sourceData.ContainsKey(dataField) && val == Convert.ToString(sourceData[dataField]))
            {
                e.Cancel = true;
                return;
            }
            #endregion
            #region 获取条件
            PTypeUserCodeEnterPressRunner.Param_UserCodeFullNameEnterPress param = new PTypeUserCodeEnterPressRunner.Param_UserCodeFullNameEnterPress();
            param.dbname = "ptype";
            // Only the "usercode" column searches by code; every other column searches by full
            // name.
            if (dataField == "usercode")
            {
                param.usercode = val;
                param.fullname = "";
            }
            else
            {
                param.usercode = "";
                param.fullname = val;
            }
            param.gridid = 0;
            param.condition = "1";
            param.strktypename = "";
            param.ktypeid = "";
            // Header fields that are absent are sent as empty strings.
            param.btypetrack = Pack.Btype == null ? "" : Pack.Btype.Text;
            param.btypeid = Pack.Btype == null ? "" : Pack.Btype.Value;
            param.intbilltype = Pack.BillTypeEdit.Value;
            param.stretypename = Pack.Employee == null ? "" : Pack.Employee.Text;
            param.etypeid = Pack.Employee == null ? "" : Pack.Employee.Value;
            param.strbilldate = Pack.BillDate == null ? "" : Pack.BillDate.Text;
            param.strdtypename = Pack.Department == null ? "" : Pack.Department.Text;
            param.strvipcardcode = "";
            param.stypeid = "";
            #endregion

            var resultDataHash = Pack.Service.GridQueryInfo(param.ToHashObj());
            // A null result alerts, keeps focus in the cell (FocusNext = false) and cancels, so
            // the user can correct the entry.
            if (resultDataHash == null)
            {
                UIUtils.CheckAlert(true, "系统没有该商品或者该商品不在您权限范围内！");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }
            // When the returned usercode is "*", nothing is written and the event is left
            // uncancelled.
            if (resultDataHash["usercode"].ToString() != "*")
            {
                //根据输入的值code或者全名，返回该资料的名称或者code
                selector.Value = resultDataHash[dataField];
                var rowData = grid.SelectedRowData;
                // With no row selected, a new row object holding only typeid, usercode and
                // fullname is handed to the grid.
                if (rowData == null)
                {
                    HashObject tagetRowData = new HashObject();
                    tagetRowData.Add("typeid", resultDataHash.GetValue<string>("typeid"));
                    tagetRowData.Add("usercode", resultDataHash.GetValue<string>("usercode"));
                    tagetRowData.Add("fullname", resultDataHash.GetValue<string>("fullname"));
                    grid.ModifySelectedRowData(tagetRowData);
                }
                else
                {
                    rowData["typeid"] = resultDataHash.GetValue<string>("typeid");
                    rowData["usercode"] = resultDataHash.GetValue<string>("usercode");
                    rowData["fullname"] = resultDataHash.GetValue<string>("fullname");
                    grid.ModifySelectedRowData(rowData);
                }


                // Cancelling here stops the selector from going on once the row is already filled.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 商品选择器跳窗后返回值
        /// </summary>
        public void doPtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
           
            Form form = e.Form;
            // Fills the same three fields as the Enter lookup, but from the popup form's SaveData
            // and into Form.Grid rather than the sender's grid.
            IHashObject resultData = form.SaveData();
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                HashObject tagetRowData = new HashObject();
                tagetRowData.Add("typeid", resultData["typeid"]);
                tagetRowData.Add("usercode", resultData["usercode"]);
                tagetRowData.Add("fullname", resultData["fullname"]);
                Form.Grid.ModifySelectedRowData(tagetRowData);
            }
            else
            {
                rowData["typeid"] = resultData["typeid"];
                rowData["usercode"] = resultData["usercode"];
                rowData["fullname"] = resultData["fullname"];
                Form.Grid.ModifySelectedRowData(rowData);
            }


        }

        public TcBillAction(TcBillForm form) : base(form)
        {
        }

        public TcBillAction()
        {
        }

        protected override TcBillForm CreateForm()
        {
            return GamlReader.LoadForm<TcBillForm>("Vch/TcBill.gaml");
        }



        #endregion

    }


}
