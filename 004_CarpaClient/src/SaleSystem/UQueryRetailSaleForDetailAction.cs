/*
 * Runs the retail sale detail query page: it loads the form from its GAML layout and sets up a
 * branch/customer group selector whose radio choice decides how the sBtype selector lists entries.
 * It fills four assist-type selectors from server context, and on query checks the dates and
 * branch before the grid pager refreshes with the form data. Initialize must run first, because it
 * sets the Branch field that doStat reads. It also rebinds the form to a copy of its own data
 * taken at load. A parent-type selector clears the dependent child type whenever a parent is
 * picked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// Action和.Net风格的事件处理函数（以do开头的方法）都将以代码方式编写，而其它Form、Control及ServerContext则由GAML编写。
    /// </summary>
    public class UQueryRetailSaleForDetailAction : PageAction<UQueryRetailSaleForDetailForm, UQueryRetailSaleForDetailServiceProxy>
    {
        /// <summary>
        /// Set in Initialize from the control named "Branch" and read by doStat, which refuses to
        /// query while it holds no value.
        /// </summary>
        private XWSelectorEdit Branch;
        /// <summary>
        /// Links the BranchType radio list to the Branch selector inside BranchGroup; both radio
        /// indexes clear sBtype and sKtype when the branch changes and allow multiple selection.
        /// </summary>
        private Selector.BCGroupControl _BCGroup;

        public UQueryRetailSaleForDetailAction(UQueryRetailSaleForDetailForm form)
            : base(form)
        {
        }

        public UQueryRetailSaleForDetailAction()
        {
        }

        protected override UQueryRetailSaleForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryRetailSaleForDetailForm>("SaleSystem/UQueryRetailSaleForDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Start in Standard mode, because DoChangeDisplayMode later casts this list's value
            // straight back to DressDisplayMode.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            // Mirror the grid's current setting so the checkbox and DoChangeShowTotal start in
            // step.
            Form.cbShowTotal.IsChecked = Form.grid.ShowTotal;
            InitAttribType();


            // Copied before DataSource is replaced below, so the customer id and name read here
            // come from the data the form held at load.
            IHashObject head = Form.SaveData().Clone();
            string CtypeID = head.GetValue<string>("ctypeid");
            string CFullName = head.GetValue<string>("cfullname");
            _BCGroup = new Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string controlList = Form.sBtype.Name + "," + //往来
                                 Form.sKtype.Name; //客户
            _BCGroup.TCControl_SetClearControls(0, controlList);
            _BCGroup.TCControl_SetClearControls(1, controlList);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Keep sBtype's select type in step with the radio choice: index 0 uses "6", any other
            // index uses "32".
            rdo.Change += (sender, e) =>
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
            // Restore the radio choice the caller passed in PageParams under rdobcgroup.
            _BCGroup.RdoControl_SetSelectIndex(Form.PageParams.GetValue<int>("rdobcgroup"));
            if (!AppUtils.IsJmOperator)
            {
                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));

                // The same "6"/"32" split as the Change handler, but keyed on the page parameter,
                // so any value other than 1 takes the first case.
                if (Form.PageParams.GetValue<int>("rdobcgroup") != 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "6"); 
                    //第一种情况下，不介入分支机构输入过滤条件，因为有客户归属，也不介入个人往来输入过滤条件
                }
                else//第二种情况下检索条件
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32"); 

                }
            }
            else
            {
                // When IsJmOperator holds, the group is locked to index 1 with its selector
                // disabled and defaulted to the customer id and name from the form data, so every
                // query stays bound to that one entry.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, CtypeID);
                _BCGroup.TCControl_SetDefaultText(1, CFullName);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32"); 
            }
            Form.DataSource = head;
            // Clearing the child type, its text and ochildfullname whenever a parent is picked
            // stops a child chosen under an earlier parent from being sent with the new one.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
                return;
            });
            
        }

        private void InitAttribType()
        {
            // Expects at least four entries, each with readonly, fullname and typeid; entry i sets
            // up sOtype(i+1): its enabled state, label, otypeParentId field and the parent id that
            // limits what the selector lists.
            IList list = this.ServerContext["AssisttypeList"] as IList;
            IHashObject attrib1 = list[0] as IHashObject;
            IHashObject attrib2 = list[1] as IHashObject;
            IHashObject attrib3 = list[2] as IHashObject;
            IHashObject attrib4 = list[3] as IHashObject;
            Form.sOtype1.IsEnabled = (bool)attrib1["readonly"];
            Form.sOtype2.IsEnabled = (bool)attrib2["readonly"];
            Form.sOtype3.IsEnabled = (bool)attrib3["readonly"];
            Form.sOtype4.IsEnabled = (bool)attrib4["readonly"];
            Form.sOtype1.Label = attrib1["fullname"].ToString();
            Form.sOtype2.Label = attrib2["fullname"].ToString();
            Form.sOtype3.Label = attrib3["fullname"].ToString();
            Form.sOtype4.Label = attrib4["fullname"].ToString();
            Form.otypeParentId1.Value = attrib1["typeid"].ToString();
            Form.otypeParentId2.Value = attrib2["typeid"].ToString();
            Form.otypeParentId3.Value = attrib3["typeid"].ToString();
            Form.otypeParentId4.Value = attrib4["typeid"].ToString();
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, attrib1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, attrib2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, attrib3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, attrib4["typeid"].ToString());
        }

        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in order and the first failure shows its message and stops, so a start
            // date later than the end date passes both null checks and is caught at the
            // comparison.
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
            // Both Text and Value must be filled; a branch whose Value is null or empty blocks the
            // query even if text was typed, and focus returns to the selector.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            IHashObject head = Form.SaveData();
            // The pager gets the data SaveData collected with _stat set to true, so the refresh
            // runs the statistics query for the entered range.
            head["_stat"] = true;
            Form.grid.Pager.Refresh(head);
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // Relies on the radio list always holding a DressDisplayMode value, as Initialize sets
            // it to Standard.
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }


        internal void DoChangeShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.cbShowTotal.IsChecked;
        }
        
        //往来单位明细类型点击，选择对应的往来单位明细档案
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // With no parent type chosen Value is null, which reads as empty and is caught by the
            // test below.
            string parentType = Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(parentType))
            {
                return;
            }
            // Opens the selector without a bound control, limited to the chosen parent type. The
            // callback ignores a null result or a zero returndatacount; otherwise it writes the
            // field named by returndisplayfield from only the first returned row into sOChildtype.
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    {
                        return;
                    }
                    IList result =selecteddata.GetValue<IList>("returndata");
                    Form.sOChildtype.Value = (result[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                }
                , "O"
                , "5"
                , ""
                , false
                , false
                , parentType);
        }

    }
}
