/*
 * Drives a tree report of sale and repair data. Cost, cost total and profit columns are masked for
 * users without the cost-viewing right. Line and detail handlers open drill-down pages from the
 * selected row. doGridPagerRefresh reopens the input page as a dialog with notre set to 1. When
 * that dialog's Ok fires, the entered conditions are merged into this page's PageParams and the
 * grid and form are refreshed.
 */
using System;
using System.IO;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Vch.Proxy;
using Carpa.Silverlight;
using Galbenia.Windows;
using CarpaClient.Utils;
using CarpaServer.Base.Proxy;

namespace CarpaClient.QP.Vch
{
	public class QP_SaleAndRepairTreeAction : ReportBasePager<QP_SaleAndRepairTreeForm, QP_SaleAndRepairTreeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Without LIMIT_CHECKCOSTPRICE these four columns show "****" in place of their
			// values. With the right, the replace text is empty and values show as normal.
			Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
			Form.grid.Columns["maoliper"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
		}

		/// <summary> 导出权限</summary>
		public override bool ExportLimit()
		{
			return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_EXPORT;
		}

		/// <summary> 打印权限</summary>
		public override bool PrintLimit()
		{
			return Limit.LIMIT_QP_SALEANDREPAIRINPUTACTION_QUERY_PRINT;
		}

		public void doShowLine(object sender, EventArgs e)
		{			
			// Builds the line drill-down from the grid's ptype and typeid fields, with "00000" as
			// the fixed id passed to the traveler.
			LineTwoTraveler line = new LineTwoTraveler("ptype", "typeid", "typeid", "00000");
			line.ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(QP_SaleAndRepairLineAction)));
		}

		public void doShowDetail(object sender, EventArgs e)
		{
			DetailTwoTraveler detail = new DetailTwoTraveler("ptypeid", "typeid");
			detail.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(QP_SaleAndRepairDetailAction)));
		}

		public void doGridPagerRefresh(object sender, EventArgs e)
		{
			var data = new HashObject();
			// notre = 1 makes the input page finish with Form.DoOk instead of opening a new
			// report, so control comes back to this page.
			data["notre"] = 1;
			var action = ObjectFactory.Create<PageAction>(typeof(QP_SaleAndRepairInputAction));
			action.PageParams = data;
			action.ExecuteModal();
			// On Ok, the input form's saved values overwrite matching keys in this page's
			// PageParams. An empty ptypeid refreshes the grid without tree keys; otherwise it
			// refreshes with ptypeid as the key and parid as the parent key. The form is then
			// reloaded from the same gaml file with the updated PageParams.
			action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
			{
				IHashObject res = action.Form.SaveData();
				res.CopyTo(((PageAction)this).PageParams);
				if(res["ptypeid"].ToString() == "")
					GridPagerRefresh.doGridPagerRefresh(res, null, null, Form.grid);
				else 
					GridPagerRefresh.doGridPagerRefresh(res, "ptypeid", "parid", Form.grid);
				Form.Refresh(@"QP/Vch/QP_SaleAndRepairTree.gaml", PageParams);
			};
		}

		#region 构造
		public QP_SaleAndRepairTreeAction(QP_SaleAndRepairTreeForm form)
			: base(form)
		{ }

		public QP_SaleAndRepairTreeAction()
		{ }
		#endregion

		protected override QP_SaleAndRepairTreeForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<QP_SaleAndRepairTreeForm>(@"QP/Vch/QP_SaleAndRepairTree.gaml");
		}

	}
}
