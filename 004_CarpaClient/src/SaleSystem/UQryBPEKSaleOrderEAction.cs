/*
 * Runs a sale-order query page. Initialize reads the operator's ctypeid and cfullname from the
 * form data. It also wires a BCGroupControl over the BranchType radio list and the Branch
 * selector, and sets the select type and selfhelp=0 filters on sBtype and sKtype according to the
 * radio choice and whether the operator is a Jm operator. doStat checks the date range and the
 * branch, then reloads the grid pager with the form's saved data. doShowLine opens a line view
 * over the grid through LineTwoTraveler. doStat relies on the Branch field that Initialize sets,
 * so Initialize must run first.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.SaleSystem
{
    public class UQryBPEKSaleOrderEAction : PageAction<UQryBPEKSaleOrderEForm, CarpaServer.SaleSystem.Proxy.UQryBPEKSaleOrderEServiceProxy>
    {
        /// <summary>
        /// Set by Initialize and checked by doStat before any query, so it is null until Initialize
        /// has run.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public UQryBPEKSaleOrderEAction(UQryBPEKSaleOrderEForm form)
            : base(form)
        {
        }

        public UQryBPEKSaleOrderEAction()
        {
        }

        protected override UQryBPEKSaleOrderEForm CreateForm()
        {
            return GamlReader.LoadForm<UQryBPEKSaleOrderEForm>("SaleSystem/UQryBPEKSaleOrderE.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            #region 设置各种条件值
            IHashObject userdata = Form.SaveData().Clone();
            //当前进入操作员的ID与姓名
            String cTypeid = userdata.GetValue<string>("ctypeid");
            String cFullname = userdata.GetValue<string>("cfullname");

            // The TCControl_ and RdoControl_ calls below configure this group helper, using
            // indexes 0 and 1 that match the two radio positions.
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // The Name values of sBtype and sKtype, joined by a comma, are registered for clearing
            // on both indexes.
            String clearControls = Form.sBtype.Name + "," + Form.sKtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);
            _BCGroup.TCControl_SetClearControls(1, clearControls);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            //分支机构单选，内部机构和外部机构选择器设置
            rdo.Change += delegate
            {
                // Index 0 sets select type "30" and adds the selfhelp=0 filter to sBtype and
                // sKtype. Any other index only switches sBtype to "32".
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                    SelectorUtils.SetSelectorSqlForWhere(Form.sKtype, "and selfhelp=0 ");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                   
                }
            };
            //如果是Jm操作员，则默认查询机构为它所属的机构
            if (!AppUtils.IsJmOperator)
            {
                // Non-Jm operators get the selfhelp=0 filter on Branch, sBtype and sKtype up
                // front, before any radio change fires.
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sKtype, "and selfhelp=0 ");
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            }
            else
            {
                // The radio list is locked at index 1 and the index-1 branch control is disabled,
                // with the operator's own ctypeid and cfullname as defaults, so every query stays
                // on that branch.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, cTypeid);
                _BCGroup.TCControl_SetDefaultText(1, cFullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");

            }
            #endregion
        }

        //查询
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
            // Equal start and end dates pass, so a single-day range is allowed.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null Value counts as no branch, as an empty Text does.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            // Rows from the previous query are cleared before the pager reloads with the current
            // form values.
            Form.GetControl<XWGrid>("grid").Clear();
            IHashObject oQueryDatas = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(oQueryDatas);
        }
        //查看员工分支机构对应线路
        internal void doShowLine(object sender, EventArgs e)
        {
            // The four strings go to LineTwoTraveler as given, and ShowLine then works from the
            // grid and a new UQrySaleListEAction.
            LineTwoTraveler lineTwoTraveler = new LineTwoTraveler("employee", "parid", "etypeid", "");
            lineTwoTraveler.ShowLine(Form.grid, new UQrySaleListEAction());
        }
    }
}
