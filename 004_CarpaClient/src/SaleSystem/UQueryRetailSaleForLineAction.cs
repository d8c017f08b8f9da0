/*
 * Runs the retail gross-profit-by-product page. InitAttribType runs first and configures four
 * attribute selectors from the server context. The branch group's radio index and branch value
 * then come from PageParams, except for Jm operators, who are locked to index 1 with the
 * ctypeid/cfullname from the form data. The cloned form data is bound as DataSource. Returning a
 * parent type clears the child selector. OnOChildtypeClick opens a child selector scoped to the
 * chosen parent, and doStat validates inputs before refreshing the grid pager.
 */
using  System;
using  System.Windows;
using  CarpaServer.SaleSystem.Proxy;
using  Galbenia.Windows.Controls;
using  Galbenia.Windows.Common;
using  Galbenia.Windows.Gaml;
using  Carpa.Collections;
using  System.Data;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
///<summary>
///类名：零售毛利统计按商品查询
///</summary>
namespace CarpaClient.SaleSystem
{
    public class UQueryRetailSaleForLineAction:PageAction<UQueryRetailSaleForLineForm, UQueryRetailSaleForLineServiceProxy>
    {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

		public override void Initialize()
		{
			base.Initialize();
            // Called before any form data is read. It depends on ServerContext holding
            // "AssisttypeList".
            InitAttribType();
            var vparamsdata = Form.SaveData().Clone();
            string typeid = vparamsdata.GetValue<string>("ctypeid");
            string fullname = vparamsdata.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Only two controls are cleared on branch change here, with no employee selector.
            string clearValue = Form.sBtype.Name + "," + Form.sKtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearValue);
            _BCGroup.TCControl_SetClearControls(1, clearValue);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            // This handler only switches the select type and adds no selfhelp filter.
            rdo.Change += (sender1, e1) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "6");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };

            // The radio index comes from the caller's "rdobcgroup" parameter. The Jm path below
            // overrides it with index 1.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                // The caller must pass the branch id and name under the keys named by
                // Branch.DataField and Branch.DisplayField.
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                // A "rdobcgroup" of 1 gives select type "32", and any other value gives "6",
                // matching the radio handler.
                if (Form.PageParams.GetValue<int>("rdobcgroup") == 1)
                { SelectorUtils.SetSelectorSelectType(Form.sBtype, "32"); }
                else
                { SelectorUtils.SetSelectorSelectType(Form.sBtype, "6"); }
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, typeid);
                _BCGroup.TCControl_SetDefaultText(1, fullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }

			Form.DataSource = vparamsdata;

            // Each time a parent type is returned, the child's value, text and the
            // "ochildfullname" field are cleared so a child of the previous parent is not kept.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
            {
                ((EditControl)Form.sOChildtype).Value = null;
                ((EditBase)Form.sOChildtype).Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });
		}

        #region 初始化辅助属性
        /// <summary>
        /// Reads indexes 0 to 3 of the list, so it needs at least four entries, each with
        /// "readonly", "fullname" and "typeid". Selectors 1 to 4 map in order to entries 0 to 3.
        /// </summary>
        private void InitAttribType()
        {
            //加载辅助属性类别对象列表
            var vdata = ServerContext["AssisttypeList"] as System.Collections.IList;
            var vobj1 = (IHashObject)vdata[0];
            var vobj2 = (IHashObject)vdata[1];
            var vobj3 = (IHashObject)vdata[2];
            var vobj4 = (IHashObject)vdata[3];
            //加载辅助类别文本框
            Form.sOtype1.IsEnabled = (bool)vobj1["readonly"];
            Form.sOtype2.IsEnabled = (bool)vobj2["readonly"];
            Form.sOtype3.IsEnabled = (bool)vobj3["readonly"];
            Form.sOtype4.IsEnabled = (bool)vobj4["readonly"];
            Form.sOtype1.Label = vobj1["fullname"].ToString();
            Form.sOtype2.Label = vobj2["fullname"].ToString();
            Form.sOtype3.Label = vobj3["fullname"].ToString();
            Form.sOtype4.Label = vobj4["fullname"].ToString();
            // Each typeid is stored in the hidden otypeParentId field and also set as the matching
            // selector's parent id below.
            Form.otypeParentId1.Value = vobj1["typeid"].ToString();
            Form.otypeParentId2.Value = vobj2["typeid"].ToString();
            Form.otypeParentId3.Value = vobj3["typeid"].ToString();
            Form.otypeParentId4.Value = vobj4["typeid"].ToString();
            //设置辅助类别文本框的父查询编码
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, vobj1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, vobj2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, vobj3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, vobj4["typeid"].ToString());
        }
        #endregion

		#region 统计按钮单击事件
		internal void doStat(object sender, EventArgs e)
		{
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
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
                var QueryData = Form.SaveData();
                Form.grid.Pager.Refresh(QueryData);
            }
		}
		#endregion

        #region 子单位选择控件单击事件
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // Concatenating with string.Empty turns a null parent value into "", so one check
            // covers both. With no parent chosen, the click does nothing.
            string autoid = string.Empty + Form.sOParenttype.Value;
            if (string.IsNullOrEmpty(autoid)) return;

            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                // Cancelling or returning zero rows leaves the child selector unchanged.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                var vdata = selecteddata.GetValue<System.Collections.IList>("returndata");
                // Only the first returned item is used. Its value is read from the field named by
                // "returndisplayfield" in the selection result.
                Form.sOChildtype.Value = (vdata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, autoid);
        }
        #endregion

        public UQueryRetailSaleForLineAction(UQueryRetailSaleForLineForm form) : base(form)
        {
        }

        public UQueryRetailSaleForLineAction()
        {
        }

        protected override UQueryRetailSaleForLineForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryRetailSaleForLineForm>("SaleSystem/UQueryRetailSaleForLine.gaml");
        }
	}
}
