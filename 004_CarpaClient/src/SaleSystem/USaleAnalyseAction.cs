/*
 * Runs a query page. Initialize builds the branch group and sets the sBtype select type and the
 * sVtype voucher filter to one of two presets, chosen by AppUtils.IsJmOperator at start and by the
 * BranchType radio afterwards. Picking a branch, by Enter or by selection, asks the service for an
 * operation list, and so does changing the operation type; OpID is filled from the async callback.
 * doStat validates dates and branch before refreshing the grid. The Show handlers open other pages
 * in MDI with a clone of the form's data, plus the selected row's ptypeid where a row is needed.
 */
using System;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using System.Collections;

namespace CarpaClient.SaleSystem
{
    public class USaleAnalyseAction : PageAction<USaleAnalyseForm, USaleAnalyseServiceProxy>
    {
        /// <summary>
        /// Set in Initialize. doStat, ShowDetail and ShowCustomer all check it, and its
        /// ReportSelector callbacks are wired at the end of Initialize.
        /// </summary>
        XWSelectorEdit Branch;
		BCGroupControl _BCGroup;

        public USaleAnalyseAction(USaleAnalyseForm form)
            : base(form)
        {
        }

        public USaleAnalyseAction()
        {
        }

        protected override USaleAnalyseForm CreateForm()
        {
            return GamlReader.LoadForm<USaleAnalyseForm>("SaleSystem/USaleAnalyse.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            var currentData = Form.SaveData().Clone();
            string ctypeid = currentData.GetValue<string>("ctypeid");
            string cfullname = currentData.GetValue<string>("cfullname");


            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");

            // Five control names joined by commas form one clear list. Both group entries get this
            // list, and both entries allow selecting more than one item.
            var arrayclear = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name + "," + Form.Dtype.Name + "," + Form.sVtype.Name;
            _BCGroup.TCControl_SetClearControls(0, arrayclear);
            _BCGroup.TCControl_SetClearControls(1, arrayclear);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");

            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += (sender, e) => 
                {
                    // Index 0 applies select type 30 and the seven-value VchType filter, while any
                    // other index applies type 32 and the four-value filter. The same presets are
                    // also applied directly below for the starting state.
                    if (rdo.SelectedIndex == 0)//总公司
                    {
						SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
						SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
						SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
                    }
                    else//分支机构
                    {
						SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
						SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
						SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
                    }
                };


            if (!AppUtils.IsJmOperator) //不是加盟商操作员
            {
                // Operators for whom IsJmOperator is false start on branch 00001 with the index-0
                // preset.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");

				SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
				SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
				SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
            }
            else//是加盟商操作员
            {
                // IsJmOperator operators are locked to radio index 1 and their own ctypeid branch,
                // so they get the index-1 preset.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);


				SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
				SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
				SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
            }

            //设置往来地址、往来地点联动  ochildtype联动ochildfullname
			SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
			{
				//清空左侧往来地点和往来地点全称
				Form.sOChildtype.Value = null;
				// Choosing a parent clears the child selector's value and text and the
				// ochildfullname data field, so no child from an earlier parent stays on the form.
				Form.sOChildtype.Text = null;

				Form.DataController.SetValue("ochildfullname", null);
			});

			(Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
			(Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;

            // When several rows come back, the loop leaves bctypeid at the last row's value. With
            // no rows it stays empty.
            var list = objReturn.GetValue<IList>("returndata");
            var bctypeid = "";
            foreach (IHashObject item in list)
            {
                bctypeid = item.GetValue<string>("bctypeid");
            }
            // A null OpTypeID is sent as an empty string. In the callback OpID's list is replaced,
            // and its value is set to the first row's opid only when at least one row came back;
            // otherwise the previous value is left.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), bctypeid, delegate(IList list1)
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }

        internal void doOpTypeChange(object sender, EventArgs e)
        {
            var currentData = Form.SaveData();
            if (currentData == null)
                return;
            // Unlike the branch handler, this passes the ctypeid from the form's saved data as the
            // second argument.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), currentData.GetValue<string>("ctypeid"), (list1) => 
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }

        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return; 
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！"); 
                return;
            }
            // Equal start and end dates pass; only a start after the end is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return; 
            }

            // A blank Branch.Value, null or an empty string, counts as no branch.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }


            Form.GetControl<XWGrid>("grid").Clear();
            var parameter = Form.SaveData();
            Form.grid.Pager.Refresh(parameter);
        }

        internal void ShowList(object sender, EventArgs e)
        {
            PageAction pa = new USaleAnalyseForListAction();
            // ShowList and ShowCSDetail pass only the form data, so no grid row is needed.
            IHashObject pageparams = Form.SaveData().Clone();
            pa.PageParams = pageparams;
            pa.ExecuteMDI();
        }

        internal void ShowCSDetail(object sender, EventArgs e)
        {
            PageAction pa = new USaleAnalyseForDetailAction();
            IHashObject pageparams = Form.SaveData().Clone();
            pa.PageParams = pageparams;
            pa.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
                return;
            }

            // The branch must be chosen and a row selected. The detail page gets the form data
            // plus the row's ptypeid, and the row's ptypeid_pfullname as pfullname.
            PageAction pa = new UQuerySaleStatusForBillDetailAction();
            IHashObject SelectedRowData = Form.grid.SelectedRowData;
            if (SelectedRowData == null) return;
            IHashObject pageparams = Form.SaveData().Clone();
            pageparams["ptypeid"] = SelectedRowData["ptypeid"];
            pageparams["pfullname"] = SelectedRowData["ptypeid_pfullname"];
            pa.PageParams = pageparams;
            pa.ExecuteMDI();
        }

        internal void ShowCustomer(object sender, EventArgs e)
        {
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再操作！");
                Branch.Focus();
                return;
            }

            IHashObject retparams = Form.grid.SelectedRowData;
            if (retparams == null) return;
            PageAction pa = new USaleDiscountListAction();
            IHashObject pageparams = Form.SaveData().Clone();
            // Only ptypeid from the selected row is added here; the row's name column is not
            // passed on.
            pageparams["ptypeid"] = retparams["ptypeid"];
            pa.PageParams = pageparams;
            pa.ExecuteMDI();
        }

		internal void OnOChildtypeClick(object sender, EventArgs e)
		{
			// Convert.ToString turns a null parent into an empty string, so without a parent
			// selection no selector opens.
			string ofullname = Convert.ToString(Form.sOParenttype.Value);
			if (string.IsNullOrEmpty(ofullname))
			{
				return;
			}

			SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
			{
				// A null result or a zero returndatacount leaves sOChildtype unchanged. Otherwise
				// its value becomes the first returned row's field named by returndisplayfield.
				if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;

				var listResult = selecteddata.GetValue<IList>("returndata");
				Form.sOChildtype.Value = (listResult[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
			}, "O", "5", "", false, false, ofullname);
		}
    }
}
