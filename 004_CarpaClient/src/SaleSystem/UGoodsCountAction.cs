/*
 * Backs a goods statistics page that is loaded from SaleSystem/UGoodsCount.gaml. doStat checks the
 * date range and then refreshes the grid pager with the form's saved data. ShowList and ShowDetail
 * pass that same data as page parameters to the list and detail pages, each opened as an MDI
 * child.
 */
namespace CarpaClient.SaleSystem
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;

	public class UGoodsCountAction : PageAction<UGoodsCountForm, CarpaServer.SaleSystem.Proxy.UGoodsCountServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}


		internal void doStat(object sender, EventArgs e)
		{
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
			// The saved form data becomes the query parameters, so the grid is filtered by
			// whatever the form holds, the date range included.
			var data = Form.SaveData();
			Form.grid.Pager.Refresh(data);
		}

		internal void ShowList(object sender, EventArgs e)
		{
            PageAction action = new UGoodsCountForListAction();
            // The detail pages receive the current form values as they are, with no date check,
            // unlike doStat.
            IHashObject param = Form.SaveData();
            action.PageParams = param;
            action.ExecuteMDI();
		}

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction action = new UGoodsCountForDetailAction();
            IHashObject param = Form.SaveData();
            action.PageParams = param;
            action.ExecuteMDI();
        } 
		#region 构造

		public UGoodsCountAction(UGoodsCountForm form) : base(form)
		{
		}

		public UGoodsCountAction()
		{
		}

		protected override UGoodsCountForm CreateForm()
		{
			return GamlReader.LoadForm<UGoodsCountForm>("SaleSystem/UGoodsCount.gaml");
		}

		#endregion
	}
}
