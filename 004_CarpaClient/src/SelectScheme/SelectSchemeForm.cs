/*
 * Connects a scheme picking popup to a SelectSchemeAction. Double-clicking a grid row calls
 * DoRowDouble and the delete button calls doDel. The repName label and okBtn are stored in fields,
 * but the OK button gets no handler here.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.SelectScheme
{	
	/// <summary>
	/// 选择方案弹出框
	/// </summary>
	public class SelectSchemeForm : Form
	{
        internal Label repName;
        internal XWGrid grid;
        internal OkButton okBtn;
        internal Button btnDel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            repName = GetControl<Label>("repName");
            grid = GetControl<XWGrid>("grid");
            okBtn = GetControl<OkButton>("okBtn");
            btnDel = GetControl<Button>("btnDel");

            SelectSchemeAction action = (SelectSchemeAction)this.Action;
            grid.RowDoubleClick += action.DoRowDouble;
            btnDel.Click += action.doDel;
        }
	}	
}
