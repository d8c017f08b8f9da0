/*
 * Page action for the TodayTheme form that loads the form from its GAML file and sizes its grid to
 * the host. A double-click on a row opens that row's article detail page, and the grid's current
 * page is refreshed when the detail form closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using Galbenia.Windows.Common;

using CarpaClient.NewOA;

using CarpaServer.PersonalHomePage.Proxy;
using System.Windows;


namespace CarpaClient.PersonalHomePage
{
    public class TodayThemeAction : PageAction<TodayThemeForm, TodayThemeServiceProxy>
    {

		public override void Initialize()
		{
			base.Initialize();
			Size frmsz = UIUtils.ApplicationHostSize;
			// This leaves 260 units of the host width beside the grid, so a 1280-wide host gives a
			// 1020-wide grid.
			this.Form.oaGrid.Width = frmsz.Width-260;

		}

		internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject selectedObj = this.Form.oaGrid.SelectedRowData;
            // Without a selected row there is no id to pass, so nothing opens.
            if (null == selectedObj) return;
            //加载查看界面
            var view = ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_ArticleDetailAction));
            //加载查看数据
            view.PageParams["id"] = selectedObj["id"];
            view.ExecuteModal();

            view.Form.Closed += (sender1, e1) => this.Form.oaGrid.Pager.RefreshPage();
        }

  #region 构造函数
        public TodayThemeAction(TodayThemeForm form)
            : base(form)
        {
		}
		
		public TodayThemeAction()
		:base(){}

  #endregion

  #region 显示页面
		protected override TodayThemeForm CreateForm()
		{
			return GamlReader.LoadForm<TodayThemeForm>("PersonalHomePage/TodayTheme.gaml");
		}

  #endregion

    }
}
