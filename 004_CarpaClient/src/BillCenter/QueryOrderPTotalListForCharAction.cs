/*
 * Drives a chart page that summarises order quantity or order amount per auxiliary product
 * attribute. Initialize fills the measure drop-down (sjdrp) before the form loads, and the Loaded
 * handler can only select its first entry because that list already exists. On load the page
 * closes itself if the server context lists of attribute types ("xmsource") or product attributes
 * ("ptypeattribute") are empty. Changing the attribute drop-down (xmdrp) reloads the grid with a
 * "mode" parameter. The measure choice only decides which of grid columns 1 and 2 is visible, and
 * it is reapplied on every measure change and around every data bind. DoshowPicture hands the grid
 * rows, tagged with the chosen measure, to a modal chart page.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.BillCenter.Proxy;
using CarpaClient.Account;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MessageBox = Galbenia.Windows.Common.MessageBox;

//@CodeCopy
//MdStart
namespace CarpaClient.BillCenter
{	/// <summary>
	/// 表单操作类文件: QueryOrderPTotalListForCharAction
	/// 创建时间：2014-05-27
	/// 说明：本文件只能手动修改
	/// </summary>
	public class QueryOrderPTotalListForCharAction:PageAction<QueryOrderPTotalListForCharForm,QueryOrderPTotalListForCharServiceProxy>
	{
		#region 初始化
		/// <summary>
		/// 表单初始化 初始化控件数据源
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			GetsjSource();
			// The checks and default selections need the loaded form, so they wait for Loaded
			// instead of running here.
			this.Form.Loaded+=new EventHandler(Form_Loaded);
		}
		private void Form_Loaded(object sender, EventArgs e)
		{
			IList xmsource = this.ServerContext["xmsource"] as IList;
			// With no attribute types there is nothing to group by, so the user is told and the
			// form is closed before any selection is made.
			if(xmsource.Count < 1)
			{
				MessageBox.Show("未启用任何辅助属性类型不能进行图表分析！");
				this.Form.Close();
				return;
			}
			IList attrsource = this.ServerContext["ptypeattribute"] as IList;
			if(attrsource.Count < 1)
			{
				MessageBox.Show("商品未启用辅助属性不能进行图表分析！");
				this.Form.Close();
				return;
			}

			// Index 0 of sjdrp is the quantity entry that GetsjSource adds first.
			this.Form.xmdrp.SelectedIndex = 0;
			this.Form.sjdrp.SelectedIndex =0;
			GridIsVisible(this.Form.sjdrp.SelectedIndex);
		}
		#endregion

		#region 动态生成数据源
		/// <summary>
		/// Builds the two measure entries in a fixed order: index 0 is quantity (field "qty") and
		/// index 1 is amount (field "total"). GridIsVisible depends on this order.
		/// </summary>
		private void GetsjSource()
		{
			const string DATAFIELD = "datafield";
			const string DATANAME = "dataname";
			IList list = new HashObjectList();
			IHashObject ho = new HashObject();
			ho[DATANAME] = "订货数量";
			ho[DATAFIELD] = "qty";
			list.Add(ho);
			ho = new HashObject();
			ho[DATANAME] = "订货金额";
			ho[DATAFIELD] = "total";
			list.Add(ho);
			this.Form.sjdrp.DataSource = list;
		}
		#endregion

        /// <summary>
        /// Index 0 shows column 1 and hides column 2. Any other index shows column 2 instead, so
        /// exactly one of the two columns is visible.
        /// </summary>
        private void GridIsVisible(int sjdrpSelIndex)
        {
            if (sjdrpSelIndex == 0)//一按数量
            {
                this.Form.grid.Columns[1].IsVisible = true;
                this.Form.grid.Columns[2].IsVisible = false;
            }
            else
            {
                this.Form.grid.Columns[1].IsVisible = false;
                this.Form.grid.Columns[2].IsVisible = true;
            }
        }

		internal void sjdrpchange(object sender,EventArgs e)
		{
            GridIsVisible(this.Form.sjdrp.SelectedIndex);
        }

		internal void  xmdrpchange(object sender,EventArgs e)
		{
            string mode1 = "";
            // The mode is "attrib" followed by the Value of the selected xmdrp item. For example,
            // an item whose Value is 3 gives "attrib3".
            mode1 = "attrib" + ((this.Form.xmdrp.Items)[this.Form.xmdrp.SelectedIndex].Value).ToString();
            IHashObject queryParams = this.Form.SaveData();
            // The "mode" value replaces any "mode" entry collected from the form by SaveData
            // before the pager reloads.
            queryParams["mode"] = mode1;
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);
		}

		/// <summary>
		/// Visibility is set both before and after binding, so the chosen measure's column is the
		/// one shown after each reload.
		/// </summary>
		internal void DoBeforeDataBind(object sender,EventArgs e)
		{
            GridIsVisible(this.Form.sjdrp.SelectedIndex);
		}

		internal void DoAfterDataBind(object sender,EventArgs e)
		{
           GridIsVisible(this.Form.sjdrp.SelectedIndex);
		}

		internal void DoshowPicture(object sender,EventArgs e)
		{
            IList griddata2 = new HashObjectList();
            IList griddata = this.Form.grid.DataSource;
            IHashObject row = new HashObject();
            // Each grid row gets an "sjdrp" key holding the Value of the selected measure item, so
            // the chart page knows which measure to plot.
            for (int i = 0; i < griddata.Count; i++)
            {
                row = (IHashObject)griddata[i];
                row["sjdrp"] = (this.Form.sjdrp.Items)[this.Form.sjdrp.SelectedIndex].Value.ToString();
                griddata2.Add(row);
            }
            PageAction DrawBarAction = new QueryOrderPTotalListForCharForPictureAction();
            DrawBarAction.PageParams["griddata"] = griddata2;
            DrawBarAction.ExecuteModal();
		}
		#region 构造函数
		/// <summary>
		/// 用表单作为参数的构造函数
		/// </summary>
		/// <param name="form">表单(QueryOrderPTotalListForCharForm)实例</param>
		public QueryOrderPTotalListForCharAction(QueryOrderPTotalListForCharForm form):base(form)
		{
		}
		/// <summary>
		/// 不指定表单的构造函数
		/// </summary>
		public QueryOrderPTotalListForCharAction()
		{
		}
		/// <summary>
		/// 装载页面方法
		/// </summary>
		/// <returns></returns>
		protected override QueryOrderPTotalListForCharForm CreateForm()
		{
			return GamlReader.LoadForm<QueryOrderPTotalListForCharForm>("BillCenter/QueryOrderPTotalListForChar.gaml");
		}
        #endregion
	}
	//MdEnd
}
