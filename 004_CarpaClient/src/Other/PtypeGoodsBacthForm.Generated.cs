/*
 * Binds a title, text labels, a panel and a grid, and routes the form's events to a
 * PtypeGoodsBacthAction. A row can be chosen three ways, by double-click, by pressing Enter in the
 * grid or by the local button, and all three call DoSelect. CloseBtn calls DoCancle, and the
 * form's Closing event calls FormClosing.
 */
namespace CarpaClient.Other
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class PtypeGoodsBacthForm : Form
    {
        
        #pragma warning disable 169
    	internal Label lblTitle;
        internal TextLabel PfullName;
        internal HPanel KBPanel;
        internal TextLabel KBfullName;
        internal Galbenia.Windows.Controls.TextLabel KwfullName;
        internal Galbenia.Windows.Controls.TextLabel SlfullName;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal CloseButton CloseBtn;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.lblTitle = this.GetControl<Label>("lblTitle");
			this.PfullName = this.GetControl<TextLabel>("PfullName");
			this.KBPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("KBPanel");
			this.KBfullName = this.GetControl<TextLabel>("KBfullName");
			this.KwfullName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("KwfullName");
			this.SlfullName = this.GetControl<Galbenia.Windows.Controls.TextLabel>("SlfullName");
			this.Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			 GraspButton __graspButton1 = this.GetControl<GraspButton>("__graspButton1");
			this.CloseBtn = this.GetControl<CloseButton>("CloseBtn");

            PtypeGoodsBacthAction action = ((PtypeGoodsBacthAction)this.Action);
			// Closing is wired apart from CloseBtn, so the action gets both the button's click and
			// the form's own Closing event.
			this.Closing += action.FormClosing;
            this.Grid.RowDoubleClick += action.DoSelect;
			this.Grid.RowEnterPress += action.DoSelect;
			__graspButton1.Click += action.DoSelect;
			this.CloseBtn.Click += action.DoCancle;
        }
    }
}
