using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Base
{
    public class ETypeSelectorColumnForm : Form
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

            ETypeSelectorColumnAction action = (ETypeSelectorColumnAction)Action;
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            GetControl<Button>("__button1").Click += new EventHandler(action.doFilter);
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            this.grid.RowDoubleClick += new EventHandler(action.DoRowDoubleClick);
            GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1").Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            GetControl<Button>("__button2").Click += new EventHandler(action.doBtnSelectClick);
        }
        #endregion
    }
}
