using System;

namespace CarpaClient.QP.Vch
{
    public class QP_SaleAndRepairTreeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField checkValue; 
        internal Galbenia.Windows.Controls.XWGrid grid; 
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre; 
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            this.checkValue = base.GetControl<Galbenia.Windows.Controls.HiddenField>("checkValue");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            QP_SaleAndRepairTreeAction action = (QP_SaleAndRepairTreeAction)this.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            __button1.Click += new EventHandler(action.doGridPagerRefresh);
            __button2.Click += new EventHandler(action.doShowLine);
            __button3.Click += new EventHandler(action.doShowDetail);
        }
    }
}
