/*
 * Sets up a sales-detail list that filters on one or more branches and opens the voucher behind a
 * row. Initialize clones the form data and binds BCGroupControl with multi-select enabled.
 * Depending on the radio index and AppUtils.IsJmOperator, it sets sBtype's select type and limits
 * sVtype to a fixed VchType list. Branch selection and doOpTypeChange fill OpID asynchronously,
 * while a row double-click or doShowBill opens the bill by vchtype and vchcode. doStat validates
 * the dates and then the branch before refreshing the pager.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.SaleSystem
{
    public class UQuerySaleDetailForListAction : global::Galbenia.Windows.Controls.PageAction<UQuerySaleDetailForListForm, global::CarpaServer.SaleSystem.Proxy.UQuerySaleDetailForListServiceProxy>
    {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public UQuerySaleDetailForListAction(UQuerySaleDetailForListForm form)
            : base(form)
        {
        }

        public UQuerySaleDetailForListAction()
        {
        }

        protected override UQuerySaleDetailForListForm CreateForm()
        {
            return GamlReader.LoadForm<UQuerySaleDetailForListForm>("SaleSystem/UQuerySaleDetailForList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The clone is taken before reconfiguration. Its ctypeid and cfullname become the
            // locked default for JM operators, and the clone is the DataSource at the end.
            IHashObject obj = Form.SaveData().Clone();
            string _ctypeid = obj.GetValue<string>("ctypeid");
            string _cfullname = obj.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // The group's data and display fields are set to the same ctypeid and cfullname keys
            // read from the cloned data.
            _BCGroup.TCControl_SetDataField("ctypeid");
            _BCGroup.TCControl_SetDisplayField("cfullname");
            // Both sub-controls allow several selections, which is why doBranchSelectedPress joins
            // ids instead of keeping one.
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);
            string _subClearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.sVtype.Name;
            _BCGroup.TCControl_SetClearControls(0, _subClearControls);
            _BCGroup.TCControl_SetClearControls(1, _subClearControls);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 sets sBtype to 30 with the selfhelp clause and allows the longer VchType
            // list. Any other index sets 32 and the shorter list, without adding a clause to
            // sBtype.
            rdo.Change += (o, e) => {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
                }
            };
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            // For a non-JM operator, the selfhelp clause goes on Branch and sBtype and the branch
            // is prefilled from the page parameters. rdobcgroup 1 maps to 32 and the short list;
            // any other value maps to 30 and the long list.
            if (AppUtils.IsJmOperator == false)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
                }
            }
            else
            {
                // A JM operator gets the same sBtype and sVtype settings as radio index 1. The
                // radio and sub-control 1 are disabled and defaulted to the cloned branch, and no
                // selfhelp clause is set.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, _ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, _cfullname);

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");

            }
            Form.DataSource = obj;

            (Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;
            // Does the same as doShowBill. The (int) unboxing needs vchcode to be stored as an
            // int, or the cast throws.
            Form.grid.RowDoubleClick += (o, e) => {
                IHashObject mObj = Form.grid.SelectedRowData;
                if (mObj == null)
                    return;
                string vchType = mObj["vchtype"].ToString();
                int vchID = (int)mObj["vchcode"];
                VchUtils_OperateBill.ShowBill(vchType, vchID);
            };
        }

        /// <summary>
        /// Every row's bctypeid is joined with commas and the outer commas are trimmed: rows A and
        /// B build "A,B," and then "A,B", and an empty list gives "". The joined ids and OpTypeID,
        /// or "" when null, go to the service, which fills OpID.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e,IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            System.Collections.IList reObj = objReturn.GetValue<System.Collections.IList>("returndata");
            string ctypeid = "";
            foreach (IHashObject item in reObj)
            {
                ctypeid += string.Format("{0},", item.GetValue<string>("bctypeid"));
            }
            ctypeid = ctypeid.Trim(new char[] { ',' });
            this.Service.GetOperationList((this.Form.OpTypeID.Value == null ? "" : this.Form.OpTypeID.Value.ToString()), ctypeid, delegate(System.Collections.IList list1)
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
            // Takes the branch ids from the saved form data's ctypeid; a null SaveData skips the
            // lookup.
            IHashObject obj = Form.SaveData();
            if (obj == null)
                return;
            this.Service.GetOperationList((this.Form.OpTypeID.Value == null ? "" : this.Form.OpTypeID.Value.ToString()), obj.GetValue<string>("ctypeid"), delegate(System.Collections.IList list1)
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid");
                }
            });
        }
        internal void doShowBill(object sender, EventArgs e)
        {
            // Does nothing when no row is selected; otherwise the row's vchtype and vchcode choose
            // the bill to open.
            IHashObject mObj = Form.grid.SelectedRowData;
            if (mObj == null)
                return;
            string vchType = mObj["vchtype"].ToString();
            int vchID = (int)mObj["vchcode"];
            VchUtils_OperateBill.ShowBill(vchType, vchID);
        }

        internal void doStat(object sender, EventArgs e)
        {
            // The dates are checked first, in order: start missing, end missing, then start after
            // end. Branch is checked only after that, and the first failure shows its message and
            // stops.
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
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            IHashObject obj1 = Form.SaveData();

            Form.grid.Pager.Refresh(obj1);
        }
    }
}
