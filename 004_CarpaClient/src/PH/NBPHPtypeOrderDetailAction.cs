/*
 * Drives a product order detail query page: on open it sets the grid's display mode, wires the
 * parent-type selector to clear the child type, fills two source dropdowns from lists in
 * ServerContext and sets which of them is enabled. The query handler checks an entry date range
 * and a delivery date range in turn, then refreshes the paged grid with the form's data plus a
 * "_stat" flag. PHChange runs at start-up and whenever phid changes, so only the dropdown that
 * fits the chosen phid stays editable. Other handlers toggle grid totals and display mode, pick a
 * child type under the chosen parent, and open another page for the selected row.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.vch;

using CarpaServer.PH.Proxy;

namespace CarpaClient.PH
{
	public class NBPHPtypeOrderDetailAction : PageAction<NBPHPtypeOrderDetailForm, NBPHPtypeOrderDetailServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
            //初始化控件值
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            // The grid mode is read back from the radio list so the grid starts in the same mode
            // that DoChangeDisplayMode would apply later.
            Form.grid.DisplayMode = (DressDisplayMode)(Form.rblDisplayMode.Value);

            // Choosing a new parent type clears the child type's value, its text and the
            // "ochildfullname" data value, so no child chosen under the previous parent is kept.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, (sender, e, selecteddata) =>
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null; ;
                Form.DataController.SetValue("ochildfullname", null);
            });


            //单据来源
            IList datasource1 = (IList)ServerContext["Opid1"];
            string strList = "";
            string strOther = "";
            VchUtils.GetOpTypeDataSource(datasource1, out strList, out strOther);
            // The "0=," prefix adds a blank entry with value 0 ahead of the server items, which is
            // the value PHChange writes when it disables this list.
            Form.Opid1.ListItems = "0=," + strList;
            //退换来源
            IList datasource3 = (IList)ServerContext["Opid3"];
            string strList3 = "";
            string strOther3 = "";
            VchUtils.GetOpTypeDataSource(datasource3, out strList3, out strOther3);
            Form.Opid3.ListItems = "0=," + strList3;

            // This runs last so the enabled state of Opid1 and Opid3 matches the phid value the
            // form starts with.
            PHChange();
      
        }
        /// <summary>
        /// The checks run in order and the first one that fails shows its message and returns, so
        /// the grid is not refreshed. Equal start and end dates pass; only a start later than its
        /// end is rejected.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            
            if (Form.startdate.Value == null)
            { 
                MessageBox.Show("请正确设置录单开始日期！");
				return ;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
				return ;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            { 
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return ;
            }

            if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            // The saved form data, with "_stat" set to true, becomes the condition for the pager
            // refresh.
            IHashObject condition = Form.SaveData();
            condition["_stat"] = true;
            Form.grid.Pager.Refresh(condition);
        }
		
		//表格显示总计
        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }
        //表格显示模式
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            // This holds the parent selector's value. With no parent chosen the child selector is
            // not opened; otherwise the value is passed as the last selector argument.
            string ochildtype = Convert.ToString(Form.sOParenttype.Value);
            if(string.IsNullOrEmpty(ochildtype))
                return;

			SelectorUtils.NoControlCallSelector(
                (sender1, e1, selecteddata) =>
                {
                    // A null result or a zero "returndatacount" leaves the child type unchanged.
                    // Otherwise the child takes the value of the "returndisplayfield" column from
                    // the first returned row.
                    if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                        return;

                    IList list = selecteddata.GetValue<IList>("returndata");
                   Form.sOChildtype.Value = (list[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));

                }, "O", "5", "", false, false, ochildtype
            );
        }
        internal void doPHchange(object sender, EventArgs e)
        {
            PHChange();
        }
        /// <summary>
        /// Both lists are enabled first, then phid 1 or 3 resets Opid3 to 0 and disables it, and
        /// phid 2 does the same to Opid1. For example, phid 2 gives Opid1 = 0 and disabled with
        /// Opid3 editable. Any other phid leaves both lists enabled with their values kept.
        /// </summary>
        private void PHChange()
        {
            Form.Opid1.IsEnabled = true;
            Form.Opid3.IsEnabled = true;
            switch (Convert.ToInt32(Form.phid.Value))
            {
                case 1:
                case 3:
                    Form.Opid3.Value = 0;
                    Form.Opid3.IsEnabled = false;
                    break;
                case 2:
                    Form.Opid1.Value = 0;
                    Form.Opid1.IsEnabled = false;
                    break;
            }
        }

        internal void ShowBCtypeOrder(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected or when the total row is selected.
            if (row == null || DressGrid.IsTotalRow(row)) return;
            // The selected row's data is passed unchanged as the new page's parameters, and the
            // page opens as an MDI page.
            PageAction BCtypeOrderAction = new NBPHBtypeOrderAction()
            {
                PageParams = row
            };
            BCtypeOrderAction.ExecuteMDI();
        }
        #region 构造函数
        public NBPHPtypeOrderDetailAction(NBPHPtypeOrderDetailForm form)
			: base(form)
        { }

        public NBPHPtypeOrderDetailAction():
        base()
        { }
        #endregion

        #region 创建 Form Controller Service
        protected override NBPHPtypeOrderDetailForm CreateForm()
        {
			return GamlReader.LoadForm<NBPHPtypeOrderDetailForm>("PH/NBPHPtypeOrderDetail.gaml");
        }
        #endregion

        #region 方法
        #endregion
	}
}
