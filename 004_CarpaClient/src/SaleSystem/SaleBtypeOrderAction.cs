/*
 * Drives a sales-by-business-unit order query. Initialize wires a BCGroupControl over the
 * BranchGroup radio list and its selectors. The radio choice sets the group value and the sBtype
 * select type, and changing a selector clears sBtype, sKtype and Employee. Franchise operators are
 * fixed to their own organisation. Picking a branch loads an operation list into OpID1. doStat
 * validates two date ranges and the branch before it queries, and the page can open a list view or
 * a per-row product drill-down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class SaleBtypeOrderAction : PageAction<SaleBtypeOrderForm, SaleBtypeOrderServiceProxy>
    {
        /// <summary>
        /// Found by name in Initialize. doStat also reads it to require a chosen branch.
        /// </summary>
        XWSelectorEdit Branch; //声明公司控件
        BCGroupControl _BCGroup;	//声明BCGroupControl
        public override void Initialize()
        {
            base.Initialize();
            // The operator's ctypeid and cfullname are read from a clone of the form data. They
            // become the locked defaults for franchise operators below.
            IHashObject par = Form.SaveData().Clone();
            //得到当前操作员的信息
            var xtypeid = par.GetValue<string>("ctypeid");
            var xfullname = par.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");//初始化_BCGroup,并定义id前缀
            //定义BCGroup连动属性
            string strControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;//选择公司的同时单位、仓库、经手人自动清空
            _BCGroup.TCControl_SetClearControls(0, strControls);
            _BCGroup.TCControl_SetClearControls(1, strControls);
            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            _BCGroup.TCControl_SetSelectType(0, "SELECTTYPE=11|ISQUICKQUERY=1");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            // Each change resets the group value and text and the sBtype select type. Index 0
            // gives 00001 with select type 2, and any other index gives 00004 with select type 32.
            rdo.Change += (s, e) =>
            {
                if (rdo.SelectedIndex == 0)
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
                }
                else
                {
                    _BCGroup.TCControl_SetValueAndText("00004", "加盟机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            };
            // Non-franchise operators start in the same state as radio index 0. Franchise
            // operators get the radio list and selector 1 disabled, index 1 selected, and their
            // own ctypeid and cfullname as the default, so the form cannot change the
            // organisation.
            if (AppUtils.IsJmOperator == false)
            {
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "2");
            }
            else
            {
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, xtypeid);
                _BCGroup.TCControl_SetDefaultText(1, xfullname);
                 SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }


            // A new parent class clears the child's value, its text and ochildfullname together,
            // so no child from the old parent stays selected.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
            {
                //根据父类去改变子类别
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });

            (Branch.Selector as ReportSelector).AfterEnterPress = new SelectorAfterEnterPress(doBranchSelectedPress);
            (Branch.Selector as ReportSelector).AfterSelected = new SelectorAfterSelected(doBranchSelectedPress);
        }

        /// <summary>
        /// Both Enter and a selection on the Branch selector end here; Initialize casts its
        /// Selector to ReportSelector to attach them. The bctypeid of the last returndata entry is
        /// used, or an empty string if the list is empty. Operation list 1 for that branch goes
        /// into OpID1, and an added item with value 0 and empty text is selected, so the drop-down
        /// starts blank.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            if (objReturn == null)
                return;
            IList objreturnlist = objReturn.GetValue<IList>("returndata");
            string bctype = "";
            foreach (IHashObject returndata in objreturnlist)
            {
                bctype = returndata.GetValue<string>("bctypeid");
            }
            Service.GetOperationList(1,bctype, delegate(IList list1)
            {
                Form.OpID1.DataSource = list1;
                ListItem aa = new ListItem();
                aa.Value = 0;
                aa.Text = "";
                Form.OpID1.Items.Add(aa);
                Form.OpID1.Value = 0;
            });
        }

        /// <summary>
        /// Checks run in order: entry date range, then delivery date range, then branch. Only the
        /// first failure shows a message.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
            }
            else if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else if ((Branch.Text == "") || (Branch.Value == null || Branch.Value.ToString() == ""))
            {
                // A branch counts as chosen only when its text and its value are both non-empty.
                // Focus moves to the selector so it can be filled.
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
            }
            else
            {
                IHashObject queryParams = Form.SaveData().Clone();
                // Old rows are cleared before the pager reloads with a cloned snapshot of the
                // form.
                Form.grid.Clear();
                Form.grid.Pager.Refresh(queryParams);
            }
        }


        /// <summary>
        /// The list page opens in an MDI window with the form's current criteria, which may differ
        /// from the criteria of the last doStat query.
        /// </summary>
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction pa = new SaleBtypeOrderListAction();//获取明细
            IHashObject queryParams = Form.SaveData().Clone();//获取查询条件
            pa.PageParams = queryParams;//将查询条件传递到明细
            pa.ExecuteMDI();
        }

        internal void ShowPtypeOrder(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // The branch group choice, ctypeid and cfullname come from the pager's last query, not
            // the form, and are written into the selected row object itself. The product page
            // therefore gets the same branch context. The query must hold all three keys, because
            // ToString on a missing one fails.
            IHashObject queryParams = Form.grid.Pager.QueryParams;
            rowData["rdobcgroup"] = queryParams["rdobcgroup"].ToString();
            rowData["ctypeid"] = queryParams["ctypeid"].ToString();
            rowData["cfullname"] = queryParams["cfullname"].ToString();
            PageAction pa = new SalePtypeOrderAction()
                {
                    PageParams = rowData
                }; 
            pa.ExecuteMDI();
        }
           
		public SaleBtypeOrderAction(SaleBtypeOrderForm form) : base(form){}

        public SaleBtypeOrderAction() { }

        protected override SaleBtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<SaleBtypeOrderForm>("SaleSystem/SaleBtypeOrder.gaml");
        }

    }

}
