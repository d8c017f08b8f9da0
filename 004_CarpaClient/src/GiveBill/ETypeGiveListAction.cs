/*
 * Drives the employee giveaway list report: it loads its form from a GAML layout, fills the date
 * fields from the incoming page parameters, and hides cost figures from users without cost
 * permission. Export and print each have their own permission flag. Row handlers show tooltips and
 * open a detail page, a line view or the query-condition dialog.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


using Carpa.Collections;
using Galbenia.Windows;
using System.Runtime.CompilerServices;
using System.Windows;

using CarpaServer.GiveBill.Proxy;

using Galbenia.Windows.Controls.Primitives;
using System.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.GiveBill
{
	/// <summary>
	///职员赠送清单
	/// </summary>
	public class ETypeGiveListAction: ReportBasePager<ETypeGiveListForm, ETypeGiveListServiceProxy>
	{
		public ETypeGiveListAction(ETypeGiveListForm form) : base(form)
		{
		}
		public ETypeGiveListAction()
		{
		}
		protected override ETypeGiveListForm CreateForm()
		{
			return GamlReader.LoadForm<ETypeGiveListForm>("GiveBill/ETypeGiveList.gaml");
		}
		public override void Initialize()
		{
			base.Initialize();
			// PageParams must carry startdate and enddate; a null value for either throws at
			// ToString.
			Form.startdate.Text = PageParams["startdate"].ToString();
			Form.enddate.Text = PageParams["enddate"].ToString();
			// Both cost columns show **** unless LIMIT_CHECKCOSTPRICE is set; otherwise
			// ReplaceText is empty.
			Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
		}
		public override Boolean ExportLimit()
		{
			return Limit.LIMIT_GIVE_E_VCHTYPE_EXPORT;
		}
		public override Boolean PrintLimit()
		{
			return Limit.LIMIT_GIVE_E_VCHTYPE_PRINT;
		}
		#region 表格项目
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipListTraveler().Set(sender, e);
		}
		#endregion
		#region 查看明细
		public void doShowDetail(object sender, EventArgs e)
		{
			new DetailTwoTraveler("etypeid", "typeid")
				.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(ETypeGiveDetailAction), new object[0]), Form.Action);
		}
		#endregion
		#region
		public void doShowLine(object sender, EventArgs e)
		{
			new LineTwoTraveler("employee", "etypeid", "typeid", "00001")
				.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ETypeGiveLineAction), new object[0]));
		}
		#endregion
		#region 查询输入条件
		public void doInput(object sender, EventArgs e)
		{
			// ntype and flag are set as page parameters before the modal run, so the shared
			// ConditionInputAction receives this report's settings.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(ConditionInputAction), new object[0]);
			action.PageParams["ntype"] = "1";
			action.PageParams["flag"] = "e";
			action.ExecuteModal();
		}
		#endregion
	}
}
