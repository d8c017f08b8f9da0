/*
 * Runs the sales detail query page: the form is loaded from GAML and a branch/customer group
 * selector is set up, whose radio choice decides both the sBtype select type and which voucher
 * types sVtype lists. Picking branches through the Branch selector, or changing the operation
 * type, reloads the operation list from the service and preselects its first entry. doStat
 * validates the dates and branch before refreshing the grid pager, and doShowBill opens the
 * voucher behind the selected row. Branch and _BCGroup are set in Initialize, so the handlers
 * depend on it having run first.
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
using CarpaClient.vch;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using CarpaClient.Selector;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// Action和.Net风格的事件处理函数（以do开头的方法）都将以代码方式编写，而其它Form、Control及ServerContext则由GAML编写。
    /// </summary>
    public class UQuerySaleDetailForDetailAction : PageAction<UQuerySaleDetailForDetailForm, UQuerySaleDetailForDetailServiceProxy>
    {
        private XWSelectorEdit Branch;
        private Selector.BCGroupControl _BCGroup;

        public UQuerySaleDetailForDetailAction(UQuerySaleDetailForDetailForm form)
            : base(form)
        {
        }

        public UQuerySaleDetailForDetailAction()
        {
        }

        protected override UQuerySaleDetailForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQuerySaleDetailForDetailForm>("SaleSystem/UQuerySaleDetailForDetail.gaml");
        }
        
        public override void Initialize()
        {
            base.Initialize();
            Form.DressGridShowTotal.IsChecked = Form.grid.ShowTotal;

            IHashObject head = Form.SaveData().Clone();
            string CtypeID = head.GetValue<string>("ctypeid");
            string CFullName = head.GetValue<string>("cfullname");
            // Changing the branch clears sBtype, sKtype and sVtype, so no customer, unit or
            // voucher type from another branch survives.
            _BCGroup = new Selector.BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string controlList = Form.sBtype.Name + "," + //往来
                                 Form.sKtype.Name + "," +//客户
                                 Form.sVtype.Name; //单据
            _BCGroup.TCControl_SetClearControls(0, controlList);
            _BCGroup.TCControl_SetClearControls(1, controlList);
            _BCGroup.TCControl_SetIsSelectMore(0, true);
            _BCGroup.TCControl_SetIsSelectMore(1, true);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Index 0 gives sBtype type "30" with the selfhelp=0 filter and the longer voucher
            // type list; any other index gives type "32" and the shorter list. In both cases
            // sVtype only lists entries.
            rdo.Change += (sender, e) =>
            {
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
            // Outside IsJmOperator, the Branch and sBtype selectors are both filtered to
            // selfhelp=0, and the branch is seeded from PageParams before the same index split as
            // the Change handler is applied.
            if (!AppUtils.IsJmOperator)
            {
                SelectorUtils.SetSelectorSqlForWhere(Branch, "and selfhelp=0 ");
                SelectorUtils.SetSelectorSqlForWhere(Form.sBtype, "and selfhelp=0 ");

                _BCGroup.TCControl_SetValueAndText(Form.PageParams.GetValue<string>(Branch.DataField), Form.PageParams.GetValue<string>(Branch.DisplayField));

                if (Form.PageParams.GetValue<int>("rdobcgroup") != 1)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (100,11,24,45,12,222,224)");
                    //第一种情况下，不介入分支机构输入过滤条件，因为有客户归属，也不介入个人往来输入过滤条件
                }
                else//第二种情况下检索条件
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
                }
            }
            else
            {
                // For an IsJmOperator user, the group is locked to index 1 and defaulted to the
                // customer id and name from the form data, with the index-1 selector setup applied
                // directly.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, CtypeID);
                _BCGroup.TCControl_SetDefaultText(1, CFullName);

                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, "and VchType in (11,12,24,45)");
            }
            Form.DataSource = head;
            // Choosing branches by Enter or by selection both route to doBranchSelectedPress,
            // which keeps the operation list matched to the chosen branches.
            Selector.ReportSelector selector = Branch.Selector as Selector.ReportSelector;
            selector.AfterEnterPress = doBranchSelectedPress;
            selector.AfterSelected = doBranchSelectedPress;
        }

        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null) return; 
            IList list = objReturn.GetValue<IList>("returndata");
            string str = "";
            // Joins each returned row's bctypeid with commas and trims the trailing one, so ids A
            // and B give "A,B," and then "A,B".
            foreach (IHashObject selecteddata in list)
            {
                str += string.Format("{0},", selecteddata.GetValue<string>("bctypeid"));
            }
            str = str.Trim(new char[] { ',' });

            // A null operation type is sent as an empty string. The callback rebinds OpID to the
            // returned list and selects the first row's opid; an empty or null list leaves OpID's
            // value unchanged.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(),
                                    str, delegate(IList list1)
                                    {
                                        Form.OpID.DataSource = list1;
                                        if (list1 != null && list1.Count >= 1)
                                        {
                                            Form.OpID.Value = (list1[0] as HashObject).GetValue<string>("opid");
                                        }
                                    });
        }
        internal void doOpTypeChange(object sender, EventArgs e)
        {
            IHashObject dr = Form.SaveData();
            if (dr == null) return;
            // Same reload as a branch selection, but it filters by the ctypeid held in the form
            // data rather than by the branches just picked.
            Service.GetOperationList(Form.OpTypeID.Value == null ? "" : Form.OpTypeID.Value.ToString(),
                                dr.GetValue<string>("ctypeid"), delegate(IList list1)
                                {
                                    Form.OpID.DataSource = list1;
                                    if (list1 != null && list1.Count >= 1)
                                    {
                                        Form.OpID.Value = (list1[0] as HashObject).GetValue<string>("opid");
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
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null or empty Value blocks the query even when text is showing; focus moves back
            // to the branch selector.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
            IHashObject head = Form.SaveData();
            // The pager gets the data SaveData collected with _stat set to true to run the query.
            head["_stat"] = true;
            Form.grid.Pager.Refresh(head);
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }
        
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject dr = Form.grid.SelectedRowData;
            if (dr == null) return;
            // vchcode must be stored as a boxed int for the cast to succeed; any error while
            // reading the row or opening the bill is swallowed, so the page stays as it was.
            try
            {
                string vchtype = dr["vchtype"].ToString();
                int vchcode = (int)dr["vchcode"];
                VchUtils_OperateBill.ShowBill(vchtype, vchcode);
            }
            catch { }
        }

    }
}
