/*
 * Runs an order-list query page. Initialize loads grid-column visibility from the voucher-type
 * filter, links the parent and child type selectors, and fills the two operator dropdowns from
 * ServerContext. doStat checks both date ranges, then takes a copy of the form data. It clears the
 * grid, sets column visibility again from that copy, and hands the copy to the grid pager. The
 * other handlers open the child-type selector and open a second page for the selected row.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.PH.Proxy;
using CarpaClient.Selector;
using Carpa.Collections;
using CarpaClient.vch;

namespace CarpaClient.PH
{
	// 执行业务逻辑的类
	public class JMPHPtypeOrderListAction : PageAction<JMPHPtypeOrderListForm, JMPHPtypeOrderListServiceProxy>
	{
		#region 内部构造函数
		public JMPHPtypeOrderListAction(JMPHPtypeOrderListForm form) : base(form) { }
		public JMPHPtypeOrderListAction():base(){}
		#endregion
		#region 可重载的方法
		/// <summary>
		/// Calls base.Initialize before any of its own setup, then reads Form and ServerContext.
		/// </summary>
		public override void Initialize()
		{
            base.Initialize();
            //刚开始不显示单据数量信息列
            string vchtype = Form.FilterVCH.Value.ToString();
            // The check is a substring test on the filter text. If the text contains both "221"
            // and "223", both five-column groups show. If it contains neither, all ten columns are
            // hidden. DesignVisible and IsVisible are both set to the same value.
            Form.grid.Columns["dhqty"].DesignVisible = Form.grid.Columns["dhqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["dhtotal"].DesignVisible = Form.grid.Columns["dhtotal"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["wcqty"].DesignVisible = Form.grid.Columns["wcqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["wwcqty"].DesignVisible = Form.grid.Columns["wwcqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["complete"].DesignVisible = Form.grid.Columns["complete"].IsVisible = (vchtype.IndexOf("221") >= 0);

            Form.grid.Columns["bdhqty"].DesignVisible = Form.grid.Columns["bdhqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bdhtotal"].DesignVisible = Form.grid.Columns["bdhtotal"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bwcqty"].DesignVisible = Form.grid.Columns["bwcqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bwwcqty"].DesignVisible = Form.grid.Columns["bwwcqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bcomplete"].DesignVisible = Form.grid.Columns["bcomplete"].IsVisible = (vchtype.IndexOf("223") >= 0);

            // Picking a new parent type clears the child selector's value and text and the
            // ochildfullname field. This keeps a child chosen under the earlier parent from
            // staying on the form.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });

            //由于操作ID较多，所以在初始化的时候填充数据；

            System.Collections.IList childfields1 = (System.Collections.IList)base.ServerContext["Opid1"];
            // GetOpTypeDataSource fills these through out parameters. Only the items string is
            // used afterwards.
            string items1 = "";
            string returndisplayfield1 = "";
            VchUtils.GetOpTypeDataSource(childfields1, out items1, out returndisplayfield1);
            // "0=," is put ahead of the items, so the list's first entry has key 0 and empty text.
            Form.Opid1.ListItems = "0=,"+items1;

            System.Collections.IList childfields3 = (System.Collections.IList)base.ServerContext["Opid3"];
            string items3 = "";
            string returndisplayfield3 = "";
            VchUtils.GetOpTypeDataSource(childfields3, out items3, out returndisplayfield3);
            Form.Opid3.ListItems = "0=," + items3;

            return;
        }
		#endregion
		#region 可重载且不自动注册的方法
		/// <summary>
		/// The form layout is read from the gaml file at this relative path.
		/// </summary>
		protected override JMPHPtypeOrderListForm CreateForm()
		{
			return GamlReader.LoadForm<JMPHPtypeOrderListForm>("PH/JMPHPtypeOrderList.gaml");
		}
		#endregion
		
		/// <summary>
		/// Checks run in a fixed order: entry start date set, entry end date set, entry start not
		/// after end, then the same three for delivery dates. The first failure shows its message
		/// and returns, leaving the grid and columns as they were. For example, an entry start of
		/// the 5th and an end of the 3rd stops at the third check.
		/// </summary>
		internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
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

			// The query uses a clone of the saved form data, not the object SaveData returned.
			IHashObject param = Form.SaveData().Clone();

            ((DataGrid)Form.GetControl<XWGrid>("grid")).Clear();

            // Visibility is worked out again from the copy's vchtype with the same rule as
            // Initialize, so the columns shown match the query being sent.
            string vchtype = param.GetValue<string>("vchtype");
            Form.grid.Columns["dhqty"].DesignVisible = Form.grid.Columns["dhqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["dhtotal"].DesignVisible = Form.grid.Columns["dhtotal"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["wcqty"].DesignVisible = Form.grid.Columns["wcqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["wwcqty"].DesignVisible = Form.grid.Columns["wwcqty"].IsVisible = (vchtype.IndexOf("221") >= 0);
            Form.grid.Columns["complete"].DesignVisible = Form.grid.Columns["complete"].IsVisible = (vchtype.IndexOf("221") >= 0);

            Form.grid.Columns["bdhqty"].DesignVisible = Form.grid.Columns["bdhqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bdhtotal"].DesignVisible = Form.grid.Columns["bdhtotal"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bwcqty"].DesignVisible = Form.grid.Columns["bwcqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bwwcqty"].DesignVisible = Form.grid.Columns["bwwcqty"].IsVisible = (vchtype.IndexOf("223") >= 0);
            Form.grid.Columns["bcomplete"].DesignVisible = Form.grid.Columns["bcomplete"].IsVisible = (vchtype.IndexOf("223") >= 0);

			Form.grid.Pager.Refresh(param);
        }
        #region 选择器
        /// <summary>
        /// The child selector opens only after a parent type is chosen. An empty parent value
        /// returns without opening anything.
        /// </summary>
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string pvalue = Convert.ToString(Form.sOParenttype.Value);
            if (string.IsNullOrEmpty(pvalue))
                return;
            SelectorActionAfterClosed afterSelected = delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // No result, or a returndatacount of 0, leaves the child value as it was.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;
                System.Collections.IList list = selecteddata.GetValue<System.Collections.IList>("returndata");
                // Only the first returned row is used. The field read from it is the one named by
                // returndisplayfield.
                Form.sOChildtype.Value = (list[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            };

            SelectorUtils.NoControlCallSelector(afterSelected, "O", "5", "", false, false, pvalue);
        }

        #endregion

        /// <summary>
        /// Opens the other order page in the MDI area with the selected grid row as its PageParams.
        /// If no row is selected, nothing opens.
        /// </summary>
        internal void ShowBCtypeOrder(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            new JMPHBtypeOrderAction { PageParams = row }.ExecuteMDI();
        }
    }

}
