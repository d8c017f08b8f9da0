using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class GoodsSaletypeAnalysisDisplay_ListForm : Form
    {
        #region Variables

        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        #endregion

        #region IForm Members

        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            this.btnPrint = GetControl<XWPrintButton>("btnPrint");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.btnPre = GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = GetControl<XWNextLayerButton>("btnNext");

            GoodsSaletypeAnalysisDisplay_ListAction action = (GoodsSaletypeAnalysisDisplay_ListAction)Action;
            this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
            GetControl<Button>("__button1").Click += new EventHandler(action.doGridRefresh);
            GetControl<Button>("__button2").Click += new EventHandler(action.doShowLine);
        }
        #endregion
    }
}
