/*
 * Binds an auxiliary account report view, made of labels, a tree grid, a detail grid, a print
 * report action and buttons, to fields looked up by control name. InitializeAction then hands the
 * view's events to AuxiliaryAccountRepotAction. A selection change in the tree grid goes to
 * doTreeChange, and a row double-click in the main grid goes to doRowClick. The remaining events
 * come from buttons: two named ones for detail and change, and two unnamed ones for the two kinds
 * of refresh.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// AuxiliaryAccountRepot-表单视图
    /// </summary>
    public class AuxiliaryAccountRepotForm : Form
    {
    	internal Galbenia.Windows.Controls.Label Title;
    	internal Galbenia.Windows.Controls.Label lbStype;
    	internal Galbenia.Windows.Controls.Label accountname;
    	internal Galbenia.Windows.Controls.Label aacategoryname;
    	internal Galbenia.Windows.Controls.Label aacategorypro;
    	internal Galbenia.Windows.Controls.Label lblStartDate;
    	internal Galbenia.Windows.Controls.Label lblEndDate;
    	internal Galbenia.Windows.Controls.Label lbCname;
    	internal Galbenia.Windows.Controls.XWGrid tree;
    	internal Galbenia.Windows.Controls.XWGrid grid;
    	/// <summary>
    	/// The print ReportAction is looked up with the other controls but gets no event
    	/// subscription in this method.
    	/// </summary>
    	internal Galbenia.Windows.Controls.ReportAction printGrid;
    	internal Galbenia.Windows.Controls.Button btnDetail;
    	internal Galbenia.Windows.Controls.Button btnChange;
    	
    	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction()
    	{
            Title = base.GetControl<Galbenia.Windows.Controls.Label>("Title");
            lbStype = base.GetControl<Galbenia.Windows.Controls.Label>("lbStype");
            accountname = base.GetControl<Galbenia.Windows.Controls.Label>("accountname");
            aacategoryname = base.GetControl<Galbenia.Windows.Controls.Label>("aacategoryname");
            aacategorypro = base.GetControl<Galbenia.Windows.Controls.Label>("aacategorypro");
            lblStartDate = base.GetControl<Galbenia.Windows.Controls.Label>("lblStartDate");
            lblEndDate = base.GetControl<Galbenia.Windows.Controls.Label>("lblEndDate");
            lbCname = base.GetControl<Galbenia.Windows.Controls.Label>("lbCname");
            tree = base.GetControl<Galbenia.Windows.Controls.XWGrid>("tree");
            grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            printGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            btnDetail = base.GetControl<Galbenia.Windows.Controls.Button>("btnDetail");
            btnChange = base.GetControl<Galbenia.Windows.Controls.Button>("btnChange");
            
            // These two buttons are found by their layout names and held only as locals. Their
            // handlers below are the only thing tying them to the form.
            Galbenia.Windows.Controls.Button ____button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button ____button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            AuxiliaryAccountRepotAction action = ((AuxiliaryAccountRepotAction)(this.Action));
            tree.SelectionChanged += new System.EventHandler(action.doTreeChange);
            grid.RowDoubleClick += new System.EventHandler(action.doRowClick);
            // Mapping by lookup name: __button1 runs doGridPagerRefresh and __button2 runs
            // doGridRefresh. Swapping the two lookup strings would swap which refresh each button
            // performs.
            ____button1.Click += new System.EventHandler(action.doGridPagerRefresh);
            btnDetail.Click += new System.EventHandler(action.doDetail);
            ____button2.Click += new System.EventHandler(action.doGridRefresh);
            btnChange.Click += new System.EventHandler(action.doChange);
        }
    }
}
