/*
 * Sets up the branch/unit group on an operator report page and handles its query and chart
 * buttons. Initialize builds a BCGroupControl over BranchType and Branch and registers the operate
 * control for both indexes. It then either presets value 00001 with a selfhelp=0 Branch filter or,
 * for IsJmOperator users, fixes index 1 to the login's ctypeid. doStat requires a chosen branch
 * before refreshing the grid. doShowVeiw opens a chart page modally for the selected row.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Selector;
using CarpaClient.Controls;

using CarpaClient.SaleSystem;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public partial class UQryOperaterReportAction : PageAction<UQryOperaterReportForm, UQryOperaterReportServiceProxy>
    {
        #region 变量
        /// <summary>
        /// Looked up in Initialize. doStat reads it, so the query button must not fire before
        /// Initialize.
        /// </summary>
        private XWSelectorEdit Branch;//机构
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

            // ctypeid and cfullname from this data become the locked default only in the
            // IsJmOperator branch.
            IHashObject objLoginData = Form.SaveData().Clone();

            string defaultid = objLoginData.GetValue<string>("ctypeid");
            string defaultname = objLoginData.GetValue<string>("cfullname");

            //设置单位及机构的按钮显示
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            //单位功能与原机构功能不同。单位是不选择且显示，机构反之。
            String _ClearControls = Form.operate.Name;
            // Both indexes are given the operate control's name.
            _BCGroup.TCControl_SetClearControls(0, _ClearControls);
            _BCGroup.TCControl_SetClearControls(1, _ClearControls);

            _BCGroup.TCControl_SetIsSelectLeaf(1, true);          //选【机构】人员时往叶节点

            Branch = Form.FindControl<XWSelectorEdit>("Branch");//原页面上的机构隐藏，这样提前找不到对象,必须放在构造函数后面。
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Both branches of this handler are empty. Switching the radio runs no page code here,
            // unlike the other pages, which change sBtype's select type.
            rdo.Change += (sender, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {   //选择单位
                }
                else
                {
                }
            };

            //按单位及机构加载
            if (!AppUtils.IsJmOperator)  //内部机构才能选择运营人员
            {
                // Unlike the other pages, no sBtype select type is set here. Only the Branch
                // filter and the group's preset value are applied.
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            }
            else
            {
                // IsJmOperator users cannot change the radio or the second selector. Index 1 is
                // forced, with the login's ctypeid and cfullname as its value and text.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, defaultid);
                _BCGroup.TCControl_SetDefaultText(1, defaultname);
            }
        }

        /// <summary>
        /// 方法[doStat]，统计
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
             
            // A null Value shows the message as well.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                // Focus is moved to Branch so the user can pick one straight away. The grid is
                // left as it was.
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            IHashObject objData = Form.SaveData();
            // The pager queries with the form's current data and reloads the grid.
            Form.grid.Pager.Refresh(objData);
        }
        internal void doShowVeiw(object sender, EventArgs e)
        {
            // With no selected row the handler returns and opens nothing.
            IHashObject dataRow = Form.grid.SelectedRowData;    //选中行数据
            if (dataRow == null)
                return;

            //调用图形显示操作员的销量情况
            PageAction pa = new UQryOperaterReportPictureAction();
            // The whole selected row is passed under the griddata key. ExecuteModal blocks this
            // page until the chart page closes.
            pa.PageParams["griddata"] = dataRow;
            pa.ExecuteModal();
        }
    }
}
