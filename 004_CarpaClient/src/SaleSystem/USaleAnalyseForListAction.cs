/*
 * Drives a sales analysis query form: it sets up the branch chooser, the four attribute selectors
 * and the operation list, then validates dates and branch before refreshing the grid. Initialize
 * first labels the attribute selectors from the server context. It then builds a branch group
 * control from BranchGroup, the BranchType radio list and the Branch selector. Each branch-type
 * choice reconfigures the sBtype and sVtype selectors, and the same two settings are applied at
 * start-up, on radio change and for IsJmOperator users. Picking a branch or an operation type
 * reloads OpID from the service and preselects its first entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.SaleSystem;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient.Selector;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.SaleSystem
{
	 public class USaleAnalyseForListAction : PageAction<USaleAnalyseForListForm,USaleAnalyseForListServiceProxy>
	{
        /// <summary>
        /// Branch selector, found by name in Initialize; its DataField and DisplayField also serve
        /// as the page-parameter keys for the initial branch value and text.
        /// </summary>
        private XWSelectorEdit Branch;
        /// <summary>
        /// Wraps the branch-type radio list and its two branch selectors, which the TCControl_
        /// calls address as index 0 and 1.
        /// </summary>
        private CarpaClient.Selector.BCGroupControl _BCGroup;

        public USaleAnalyseForListAction(USaleAnalyseForListForm form) : base(form)
        {
        }

        public USaleAnalyseForListAction()
        {
        }

        protected override USaleAnalyseForListForm CreateForm()
        {
            return GamlReader.LoadForm<USaleAnalyseForListForm>("SaleSystem/USaleAnalyseForList.gaml");
        }

		public override void Initialize()
		{
            base.Initialize();
            InitAttribType();

            // ctypeid and cfullname are read from this snapshot of the form data before any
            // control is changed; the same object is bound back as Form.DataSource further down.
            IHashObject search = Form.SaveData().Clone();
            string ctypeid = search.GetValue<string>("ctypeid");
            string cfullname = search.GetValue<string>("cfullname");

            _BCGroup = new CarpaClient.Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Both branch selectors get the same comma-joined list of control names to clear,
            // built from the controls' own Name values, and both allow multiple selection.
            string[] arrControlNames = new string[] { Form.sBtype.Name, Form.sKtype.Name,Form.Employee.Name,Form.Dtype.Name,Form.sVtype.Name };
            string withClearControlNames = String.Join(",", arrControlNames);
            _BCGroup.TCControl_SetClearControls(0, withClearControlNames);
            _BCGroup.TCControl_SetClearControls(1, withClearControlNames);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;  //分支机构类型选择
            // This handler repeats the selector settings used at start-up below: index 0 gets the
            // first set and any other index the second. A change to either set has to be made in
            // every place it appears.
            rdo.Change += (o, ea) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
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


            // The radio index comes from "rdobcgroup". For IsJmOperator users it is overwritten
            // with 1 straight after.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (AppUtils.IsJmOperator  == false) //加盟操作员不能查看总部 
            {
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                // At start-up only a value of 1 picks the second selector setting; every other
                // value gets the first.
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
            {//如果是加盟操作员则分支机构只能查看加盟店的
                // The radio list is disabled and fixed on index 1. Selector 1 is disabled and
                // defaults to the ctypeid and cfullname read from the form data, so the branch
                // cannot be changed.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, ctypeid);
                _BCGroup.TCControl_SetDefaultText(1, cfullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
            }
            Form.DataSource = search;
            //设置事业部listCheck跟随父级查询框变化
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            }
                );

            (Branch.Selector as Selector.ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as Selector.ReportSelector).AfterSelected = doBranchSelectedPress;
		}

        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return;// 没有选择内容
            IList list = objReturn.GetValue<IList>("returndata");

            string bctypeid = "";
            // When several branches are returned, only the last row's bctypeid is kept; an empty
            // list leaves it as "".
            foreach (IHashObject returnrow in list)//数据类型此时肯定按string处理
            {
                bctypeid= returnrow.GetValue<string>("bctypeid");
            }
            // The operation type id is sent as "" when none is chosen. If the result has rows, the
            // first row's opid becomes OpID's value; otherwise the new data source is set but the
            // value is left unchanged.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), bctypeid,(list1) =>
                {
                    Form.OpID.DataSource = list1;
                    if (list1 != null && list1.Count >= 1)
                    {
                        Form.OpID.Value = (list1[0] as IHashObject).GetValue<string>("opid");
                    }
                });
        }

        //操作类型
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject saveData = Form.SaveData();
            if (saveData==null) return;
            // Same request as after a branch choice, but the branch id comes from the form data's
            // "ctypeid"; nothing happens when SaveData returns null.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), saveData.GetValue<string>("ctypeid"),(list1) =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = (list1[0] as IHashObject).GetValue<string>("opid");
                }
            } );
        }



        private void InitAttribType()
        {
            // AssisttypeList must hold at least four entries; entries 0–3 map in order to
            // sOtype1–4 and otypeParentId1–4.
            IList list = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["AssisttypeList"] as IList;
            IHashObject HashOTypeattrib1 = list[0] as IHashObject;
            IHashObject HashOTypeattrib2 = list[1] as IHashObject;
            IHashObject HashOTypeattrib3 = list[2] as IHashObject;
            IHashObject HashOTypeattrib4 = list[3] as IHashObject;
            
            Form.sOtype1.IsEnabled = (bool)HashOTypeattrib1["readonly"];
            Form.sOtype2.IsEnabled = (bool)HashOTypeattrib2["readonly"];
            Form.sOtype3.IsEnabled = (bool)HashOTypeattrib3["readonly"];
            Form.sOtype4.IsEnabled = (bool)HashOTypeattrib4["readonly"];

            // Each entry's fullname becomes the selector label, and its typeid goes both into the
            // matching parent-id control and into the selector's parent id.
            Form.sOtype1.Label = HashOTypeattrib1["fullname"].ToString();
            Form.sOtype2.Label = HashOTypeattrib2["fullname"].ToString();
            Form.sOtype3.Label = HashOTypeattrib3["fullname"].ToString();
            Form.sOtype4.Label = HashOTypeattrib4["fullname"].ToString();

            Form.otypeParentId1.Value = HashOTypeattrib1["typeid"].ToString();
            Form.otypeParentId2.Value = HashOTypeattrib2["typeid"].ToString();
            Form.otypeParentId3.Value = HashOTypeattrib3["typeid"].ToString();
            Form.otypeParentId4.Value = HashOTypeattrib4["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, HashOTypeattrib1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, HashOTypeattrib2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, HashOTypeattrib3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, HashOTypeattrib4["typeid"].ToString());
        }

        internal void doStat(object sender, EventArgs e) 
        {
            // Checks run in this order: start date set, end date set, start not later than end
            // (equal dates pass), then a branch chosen. The first failure shows its message and
            // stops without querying.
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
            if (Convert.ToDateTime (Form.startdate.Value )> Convert.ToDateTime (Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null value with non-empty text shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
			// The pager receives a clone of the form data as its query parameters.
			IHashObject search = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(search);
          
            
        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string parentId = Convert.ToString(Form.sOParenttype.Value);
            // Nothing opens until a parent type is chosen. The selector is called without a bound
            // control, with parentId as its last argument.
            if (string.IsNullOrEmpty(parentId)) return;
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                // With no returned rows nothing changes. Otherwise the child type's value becomes
                // the first row's value in the column named by "returndisplayfield".
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                IList list1 = selecteddata.GetValue<IList>("returndata");
                Form.sOChildtype.Value = (list1[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield") );
            },
                "O"
                , "5"
                ,""
                ,false,false,parentId);
           
        }

      
    }
	
}
