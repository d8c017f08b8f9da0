/*
 * Binds a grid and four buttons from the layout and routes their events to
 * BBS_NewArticleListAction. Double-clicking a grid row goes to DoShow, and each button's Click
 * goes to its own handler. The desktitle label is only fetched, not wired.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_NewArticleListForm : Form
    {
        internal Label desktitle;
        internal XWGrid grid;
        internal Button presonaldesktop;
        internal Button beforedaynews;
        internal Button yesterdaynews;
        internal Button todaynews;

        protected override void InitializeAction()
        {
            #region 控件初始化区域
            desktitle = this.GetControl<Label>(nameof(desktitle));
            grid = this.GetControl<XWGrid>(nameof(grid));
            presonaldesktop = this.GetControl<Button>(nameof(presonaldesktop));
            beforedaynews = this.GetControl<Button>(nameof(beforedaynews));
            yesterdaynews = this.GetControl<Button>(nameof(yesterdaynews));
            todaynews = this.GetControl<Button>(nameof(todaynews));
            #endregion

            // 事件绑定
            BBS_NewArticleListAction action = (BBS_NewArticleListAction)this.Action;
            // Each lookup above must come before these lines, because adding a handler to a null
            // control reference throws NullReferenceException.
            this.grid.RowDoubleClick += action.DoShow;
            this.presonaldesktop.Click += action.doDeskTop;
            this.beforedaynews.Click += action.doQianRi;
            this.yesterdaynews.Click += action.doYsetorday;
            this.todaynews.Click += action.doTodayNews;
        }
    }
}
