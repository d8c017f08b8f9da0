using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.ReportSelectorBase
{
    public class RSSingleForm : Form
    {
        #region Variables

        internal TextEdit filter;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.filter = GetControl<TextEdit>("filter");
            this.grid = GetControl<XWGrid>("grid");
            this.btnPre = GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = GetControl<XWNextLayerButton>("btnNext");

            RSSingleAction action = (RSSingleAction)Action;
            this.Loading += new EventHandler(action.doFormLoading);
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            GetControl<Button>("__button1").Click += new EventHandler(action.doFilter);
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            GetControl<Button>("__button2").Click += new EventHandler(action.doConfirm);
        }
        #endregion
    }
}
