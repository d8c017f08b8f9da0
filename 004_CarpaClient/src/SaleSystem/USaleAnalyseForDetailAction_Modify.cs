/*
 * Drives a detail analysis page that restores its filters from page parameters. Initialize first
 * labels four custom type selectors from the server context. It then builds the branch/unit group,
 * restores its radio index and branch from PageParams, and sets sBtype and the sVtype voucher
 * filter to match. Picking a branch or an operation type reloads OpID's list through the service
 * and selects its first entry. doStat checks the dates and the branch before refreshing the grid.
 * Separate handlers switch the grid's display mode and open the child-type selector under the
 * chosen parent.
 */
using System;
using System.Collections;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaClient.Controls;
using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public partial class USaleAnalyseForDetailAction : PageAction<USaleAnalyseForDetailForm, USaleAnalyseForDetailServiceProxy>
    {
        #region 私有变量
        /// <summary>
        /// Set in Initialize together with its ReportSelector hooks. doBranchSelectedPress and
        /// doStat both rely on it being non-null.
        /// </summary>
        private XWSelectorEdit Branch;
        /// <summary>
        /// 单位组件。
        /// </summary>
        private BCGroupControl _BCGroup;
        #endregion
        /// <summary>
        /// 方法[Initialize]，初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //初始化自定义属性
            InitAttribType();

            // Read before Form.DataSource is replaced near the end of Initialize. ctypeid and
            // cfullname serve as the locked default for IsJmOperator users, and the object itself
            // becomes the form's data source.
            IHashObject objLoginData = Form.SaveData().Clone();

            string defaultid = objLoginData.GetValue<string>("ctypeid");
            string defaultname = objLoginData.GetValue<string>("cfullname");

            //设置单位及机构的按钮显示
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Five control names are joined with commas into one string and registered for both
            // indexes.
            string _ClearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name + "," + Form.Dtype.Name + "," + Form.sVtype.Name;
            _BCGroup.TCControl_SetClearControls(0, _ClearControls);
            _BCGroup.TCControl_SetClearControls(1, _ClearControls);

            // Both indexes allow multiple selection, so Branch may return several rows.
            // doBranchSelectedPress keeps only the last row's bctypeid.
            _BCGroup.TCControl_SetIsSelectMore(0, true);      //选【单位】人员时往多选   
            _BCGroup.TCControl_SetIsSelectMore(1, true);      //选【机构】人员时往多选  

            Branch = Form.FindControl<XWSelectorEdit>("Branch");//原页面上的机构隐藏，这样提前找不到对象,必须放在构造函数后面。
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 uses select type 30 and voucher types 100,11,24,45,12,222,224. Any other
            // index uses 32 and only 11,12,24,45. sVtype is list-only in both cases.
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {   //选择单位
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
            };        //选机构时再改回来

            //按单位及机构加载
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                // Branch's DataField and DisplayField name the PageParams keys read here. The
                // calling page must pass the branch value and text under those keys.
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));
                // These are the same settings as the radio handler, applied directly. Any
                // rdobcgroup other than 1, such as 0 or 2, takes the type-30 settings.
                if (Form.PageParams.GetValue<int>("rdobcgroup") != 1)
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
            }
            else
            {
                // IsJmOperator users get a locked index 1 with the login's own unit, type 32, and
                // the shorter voucher list.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, defaultid);
                _BCGroup.TCControl_SetDefaultText(1, defaultname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
            }

            // Done after the group setup. The values read at the start are bound to the form as
            // its data source.
            Form.DataSource = objLoginData;

            // Returning a parent type clears the child's value, text and the ochildfullname field,
            // so no child from another parent remains.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname",null);
            });

            (Branch.Selector as ReportSelector).AfterEnterPress = doBranchSelectedPress;
            (Branch.Selector as ReportSelector).AfterSelected = doBranchSelectedPress;

            // The radio starts at Standard and the grid gets the same mode. DoChangeDisplayMode
            // keeps them in step afterwards.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        /// <summary>
        /// 分支机构选择后，刷新运营中心。
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            // A null result means nothing was chosen. OpID keeps its current list.
            if (objReturn == null)
                return;
            IList objReturnData = objReturn.GetValue<IList>("returndata");
            string BCTypeID = "";
            // Each returned row overwrites BCTypeID, so the last row's bctypeid wins. An empty
            // list leaves it as an empty string.
            foreach (IHashObject drReturn in objReturnData)
            {
                BCTypeID = drReturn.GetValue<string>("bctypeid");
            }

            // A null operation type is sent as an empty string. The callback replaces OpID's list
            // and selects the first entry's opid; an empty or null list leaves Value unset.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), BCTypeID, list1 =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid"); //列表中第一个
                }
            });
        }
        /// <summary>
        /// 方法[doOpTypeChange]，选择营运类型时触发
        /// 
        /// </summary>
        internal void doOpTypeChange(object sender, EventArgs e)
        {

            // The branch id here comes from the form data's ctypeid, not from the Branch
            // selector's returned bctypeid used in doBranchSelectedPress.
            IHashObject dr1 = Form.SaveData();
            if (dr1 == null)
                return;
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(), dr1.GetValue<string>("ctypeid"), list1 =>
            {
                Form.OpID.DataSource = list1;
                if (list1 != null && list1.Count >= 1)
                {
                    Form.OpID.Value = ((HashObject)list1[0]).GetValue<string>("opid"); //列表中第一个
                }
            });
        }
        /// <summary>
        /// 初始化自定义类别(经办人，部门，采购员，市场区域类别有后期自定义建立)  
        /// </summary>
        private void InitAttribType()
        {

            // AssisttypeList must hold at least four entries, matched in order to sOtype1 through
            // sOtype4. Each needs a boxed Boolean readonly and non-null fullname and typeid.
            IList list1 = ServerContext["AssisttypeList"] as IList;

            IHashObject item1 = (IHashObject)list1[0];
            IHashObject item2 = (IHashObject)list1[1];
            IHashObject item3 = (IHashObject)list1[2];
            IHashObject item4 = (IHashObject)list1[3];

            Form.sOtype1.IsEnabled = (Boolean)item1["readonly"];
            Form.sOtype2.IsEnabled = (Boolean)item2["readonly"];
            Form.sOtype3.IsEnabled = (Boolean)item3["readonly"];
            Form.sOtype4.IsEnabled = (Boolean)item4["readonly"];

            Form.sOtype1.Label = item1["fullname"].ToString();
            Form.sOtype2.Label = item2["fullname"].ToString();
            Form.sOtype3.Label = item3["fullname"].ToString();
            Form.sOtype4.Label = item4["fullname"].ToString();

            // Each entry's typeid goes into the hidden otypeParentId value and also becomes the
            // parent id of the matching selector.
            Form.otypeParentId1.Value = item1["typeid"].ToString();
            Form.otypeParentId2.Value = item2["typeid"].ToString();
            Form.otypeParentId3.Value = item3["typeid"].ToString();
            Form.otypeParentId4.Value = item4["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, item1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, item2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, item3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, item4["typeid"].ToString());
        }
        /// <summary>
        /// 方法[doStat]，统计
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {

            // The same three date checks as the other query pages. The branch check follows only
            // after the dates pass.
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

            // Both text and value must be non-empty; a null Value shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "") {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            // Both the dates and the branch have been checked before the pager receives the data.
            IHashObject objData = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(objData);
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
             // The radio's Value is cast directly to DressDisplayMode, so every option must hold a
             // value of that enum.
             Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        /// <summary>
        /// 方法[OnOChildtypeClick]，触发综合查询器
        /// </summary>
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {

            // With no parent type chosen Value is null, which reads as empty, so the selector is
            // not opened.
            string strOParentID = Convert.ToString(Form.sOParenttype.Value);

            if (string.IsNullOrEmpty(strOParentID))
                return;

            // The selector is opened without a bound control. Its result is written to sOChildtype
            // only through the callback, with strOParentID passed as the last argument.
            SelectorUtils.NoControlCallSelector(
                (sender1, e1, selecteddata) =>
                {
                    // A null result or a zero returndatacount means nothing was picked, so the
                    // child keeps its earlier value.
                    if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                        return;
                    IList list1 = selecteddata.GetValue<IList>("returndata");
                    // Only the first returned row is used. The value taken is the field named by
                    // returndisplayfield, so sOChildtype.Value gets that display field's content.
                    Form.sOChildtype.Value = (list1[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                }, "O", "5", "", false, false, strOParentID);
        }
    }
}
