/*
 * A paged report page that shows the start and end dates passed in page parameters and hides the
 * cost columns unless the user may view cost prices. Export and print depend on their own
 * permission flags. Its handlers show row tips on hover, open a detail page or a line page for the
 * selected grid row, and open a modal condition-input page with a fixed parameter set. CreateForm
 * loads the form from a gaml layout.
 */
namespace CarpaClient.GiveBill
{
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using CarpaServer.GiveBill.Proxy;

	public class BTypeGiveMeListAction : ReportBasePager<BTypeGiveMeListForm, BTypeGiveMeListServiceProxy>
	{
		#region 方法

		public override void Initialize()
		{
			base.Initialize();
			// Both dates are read straight from PageParams, so the page that opens this one must
			// supply "startdate" and "enddate".
			this.Form.startdate.Text = this.PageParams["startdate"].ToString();
			this.Form.enddate.Text = this.PageParams["enddate"].ToString();
			// Without cost-price permission, both cost columns show "****" in place of their
			// values; otherwise ReplaceText is set to an empty string.
			this.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			this.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

		}
		public override bool ExportLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GIVEME_P_VCHTYPE_PRINT;
        }
		#endregion

		#region ActionEvent

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipListTraveler().Set(sender, e);
		}

		public void doShowDetail(object sender, EventArgs e)
		{
			// The detail page is built through ObjectFactory and receives the grid, the two key
			// field names and this form's Action.
			new DetailTwoTraveler("dealbtypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(BTypeGiveMeDetailAction)), this.Form.Action);
		}

		public void doShowLine(object sender, EventArgs e)
		{
			new LineTwoTraveler("btype", "dealbtypeid", "typeid", "00000").ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(BTypeGiveMeLineAction)));
		}

		public void doInput(object sender, EventArgs e)
		{
			IHashObject obj = new HashObject();
			obj["ntype"]="2";//代销单据及明细数据
	        obj["flag"]="b";
			// The condition-input page runs modally over this form and takes the two fixed values
			// as its parameters.
			new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(ConditionInputAction)), obj, this.Form);
		}

		#endregion

		#region 构造函数

		/// <summary>
		/// 
		/// 构造函数
		/// 
		/// </summary>
		/// <param name="form"></param>
		public BTypeGiveMeListAction(BTypeGiveMeListForm form) : base(form) {
		}

		/// <summary>
		/// 
		/// 构造函数
		/// 
		/// </summary>
		public BTypeGiveMeListAction() : base() {
		}

		#endregion

		#region IPageAction 成员

		protected override BTypeGiveMeListForm CreateForm()
		{
			BTypeGiveMeListForm form = GamlReader.LoadForm<BTypeGiveMeListForm>("GiveBill/BTypeGiveMeList.gaml");
			return form;
		}

		#endregion
	}

}
