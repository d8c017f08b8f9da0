/*
 * Drives a list report. The double-click, chart and filter commands each hand Form.grid and a
 * newly created target action to a traveler helper. doHistory reruns the grid's current query as
 * of one chosen date, so any filters already in the pager's QueryParams stay in effect.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;


namespace CarpaClient.Account
{
	public class DepYsCxDwListAction : PageAction<DepYsCxDwListForm, DepYsCxDwListServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }

		//设置鼠标进入proGrid显示备注
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipListTraveler traveler = new SetTipListTraveler();
			traveler.Set(sender, e);
		}

		/// <summary>
		/// 双击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowDetail(object sender, EventArgs e)
		{
			// Rows are identified to the detail action by their btypeid and typeid fields.
			new DetailTwoTraveler("btypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepYsCxDwDetailAction)));
		}

		/// <summary>
		/// 显示图形
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowLine(object sender, EventArgs e)
		{
            // The chart and the custom filter both target DepYsCxDwLineAction; only the chart
            // passes the extra "00000" argument.
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepYsCxDwLineAction)));
		}

		/// <summary>
		/// 自定义过滤
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doFilter(object sender, EventArgs e)
		{
            new FilterTravelerToAnother("btype").PtypeReplaceNoEntryCodeFilter(Form.grid, "btypeid", "", ObjectFactory.Create<PageAction>(typeof(DepYsCxDwLineAction)));
		}

		/// <summary>
		/// 历史查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doHistory(object sender, EventArgs e)
		{
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
			action.ExecuteModal();
			// The refresh happens only when the date dialog's Ok fires, so closing it any other
			// way leaves the grid unchanged.
			action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender2, CancelEventArgs e2)
			{
                IHashObject qrydata = action.Form.SaveData();
				#region Query

                // Working on a clone keeps the timepoint key off the pager's own QueryParams
                // object. The clone carries every existing filter plus timepoint.
                IHashObject hashParams = Form.grid.Pager.QueryParams.Clone();
				// strHint.Value must be non-null, or ToString throws before the query runs.
				Form.hint.Text = "（所查部门：" + Form.strHint.Value.ToString() + "（" + DateUtils.DateToStr(qrydata["startdate"]) + "日））";
                hashParams["timepoint"] = DateUtils.DateToStr(qrydata["startdate"]);
                Form.grid.Pager.Refresh(hashParams);
				#endregion
			});
		}

		#region Initialize

		public DepYsCxDwListAction(DepYsCxDwListForm form)
			: base(form)
		{
		}

		public DepYsCxDwListAction()
		{
		}

		protected override DepYsCxDwListForm CreateForm()
		{
            return GamlReader.LoadForm<DepYsCxDwListForm>("Account/DepYsCxDwList.gaml");
		}
		#endregion
	}
}
