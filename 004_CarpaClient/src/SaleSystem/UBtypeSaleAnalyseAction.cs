/*
 * Drives a sales analysis page. Initialize wires a branch group control, filters the related
 * selectors and hooks the branch selector; the handlers then query, fill the operation list or
 * open follow-up pages. Initialize must run first, because it sets the Branch and _BCGroup fields
 * that doStat and doShowMX read. Picking a branch or changing the operation type both call
 * Service.GetOperationList and load the returned rows into Form.OpID. doStat validates the dates
 * and branch before refreshing the grid pager, and doShowLine and doShowMX hand a clone of the
 * form data to a new page as its PageParams.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector ;
namespace CarpaClient.SaleSystem
{
    public class UBtypeSaleAnalyseAction : PageAction<UBtypeSaleAnalyseForm, UBtypeSaleAnalyseServiceProxy>
    {
        /// <summary>
        /// Branch selector found by name in Initialize; doStat and doShowMX use its Text and Value
        /// to require a chosen branch before doing anything.
        /// </summary>
        XWSelectorEdit Branch;
        /// <summary>
        /// Couples the BranchGroup area with the controls named BranchType and Branch; its
        /// TCControl methods take position 0 or 1, matching the two radio list indexes.
        /// </summary>
        BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();
            // Defaults are read from a clone of the form data before the group control is set up;
            // the else branch below uses ctypeid and cfullname to preset position 1.
            IHashObject saveData = base.Form.SaveData().Clone();
            string defCtypeid = saveData.GetValue<string>("ctypeid");
            string defCfullname = saveData.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(base.Form, base.Form.BranchGroup, "BranchType", "Branch");
            // Comma-joined names of four selectors, given to both group positions as the controls
            // to clear; names A, B, C and D give "A,B,C,D".
            string clearControl = base.Form.sBtype.Name + "," + base.Form.sKtype.Name + "," + base.Form.Employee.Name + "," + base.Form.Dtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControl);
            _BCGroup.TCControl_SetClearControls(1, clearControl);
            Branch = base.Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = base.Form.FindControl("BranchType") as RadioButtonList;
            // On every radio change, index 0 sets sBtype's select type to "30" and puts the same
            // filter fragment on four selectors; any other index only switches sBtype to "32" and
            // leaves filters already set in place.
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.Employee, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.sKtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(base.Form.Dtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
                }             
            };
            // When AppUtils.IsJmOperator is false, all five selectors get the filter and the group
            // starts with a fixed value and text. When it is true, the radio list is locked at
            // index 1, that position is disabled and its default comes from ctypeid and cfullname.
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.sBtype, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.Employee, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.sKtype, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(base.Form.Dtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "30");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, defCtypeid);
                _BCGroup.TCControl_SetDefaultText(1, defCfullname);
                SelectorUtils.SetSelectorSelectType(base.Form.sBtype, "32");
            }
            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }
        /// <summary>
        /// Takes the branch id from the selector's result and reloads the operation list for the
        /// current operation type and that branch; a null result does nothing.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;
            IList returnData = objReturn.GetValue<IList>("returndata");
            string bcTypeId = "";
            // Each row overwrites bcTypeId, so only the last row's bctypeid is used; with no rows
            // an empty id is sent.
            foreach (IHashObject obj in returnData)
            {
                bcTypeId = obj.GetValue<string>("bctypeid");
            }
            // A null OpTypeID is sent as an empty string. The callback replaces OpID's data source
            // and selects the first row's opid only when at least one row came back, so an empty
            // or null list leaves the value as it was.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString()
                , bcTypeId
                , new WebServiceSucceedEventHandler<IList>((list1) =>
                {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1)
                    {
                        Form.OpID.Value = (list1[0] as HashObject).GetValue<string>("opid");
                    }
                }));
        }
        /// <summary>
        /// Same reload as doBranchSelectedPress, but the branch id is the form's saved ctypeid;
        /// nothing happens when SaveData returns null.
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData();
            if (hash == null) return;
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString()
                , hash.GetValue<string>("ctypeid")
                , new WebServiceSucceedEventHandler<IList>((list1) =>
                {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1)
                    {
                        Form.OpID.Value = (list1[0] as HashObject).GetValue<string>("opid");
                    }
                }));
        }
        /// <summary>
        /// Opens the line view in an MDI window and passes a clone of the form data as its
        /// PageParams, rather than the form's own object.
        /// </summary>
        internal void doShowLine(object sender, EventArgs e)
        {
            PageAction uBtypeSaleAnalyseForLineAction = new UBtypeSaleAnalyseForLineAction();
            IHashObject clonePageData = base.Form.SaveData().Clone();
            uBtypeSaleAnalyseForLineAction.PageParams = clonePageData;
            uBtypeSaleAnalyseForLineAction.ExecuteMDI();
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: start date set, end date set, start
        /// not after end, then a branch chosen. Equal dates pass, for example the same day for
        /// both.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (base.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (base.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(base.Form.startdate.Value) > Convert.ToDateTime(base.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                // The grid is cleared before the pager reloads, and the pager gets a clone of the
                // form data.
                base.Form.GetControl<XWGrid>("grid").Clear();
                IHashObject saveData = base.Form.SaveData().Clone();
                base.Form.grid.Pager.Refresh(saveData);
            }
        }
        /// <summary>
        /// Opens bill details for the selected grid row. The row's btypeid, and its
        /// btypeid_bfullname stored as bfullname, are copied into a clone of the form data; with no
        /// selected row it returns without opening anything.
        /// </summary>
        internal void doShowMX(object sender, EventArgs e)
        {
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
            }
            else
            {
                PageAction uBtypeSaleAnalyseForBillDetailAction = new UBtypeSaleAnalyseForBillDetailAction();               
                IHashObject selectRow = base.Form.grid.SelectedRowData;
                if (selectRow == null) return;
                IHashObject clonePageData = base.Form.SaveData().Clone();
                clonePageData["btypeid"] = selectRow["btypeid"];
                clonePageData["bfullname"] = selectRow["btypeid_bfullname"];
                uBtypeSaleAnalyseForBillDetailAction.PageParams = clonePageData;
                uBtypeSaleAnalyseForBillDetailAction.ExecuteMDI();
            }
        }
        public UBtypeSaleAnalyseAction(UBtypeSaleAnalyseForm form)
            : base(form)
        { }

        public UBtypeSaleAnalyseAction()
        { }

        #region 重载方法
        /// <summary>
        /// Supplies the page's form by loading the named gaml layout.
        /// </summary>
        protected override UBtypeSaleAnalyseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UBtypeSaleAnalyseForm>("SaleSystem/UBtypeSaleAnalyse.gaml");
        }
        #endregion
    }
}
