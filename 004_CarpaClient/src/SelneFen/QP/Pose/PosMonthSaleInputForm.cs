/*
 * Prepares an input form whose only wired event is confirmation. InitializeAction resolves the
 * scheme panel and grid, the year and month pickers, four selector edits and three check boxes
 * into internal fields. It then attaches 按钮1's click to doConfirm on the PosMonthSaleInputAction.
 * saveAsScheme, delectScheme, showScheme and defaultScheme get no handler in this method and are
 * only exposed as fields.
 */
using CarpaClient.QP.Pose;
namespace SelneFen.QP.Pose
{

    public class PosMonthSaleInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The scheme controls schemePanel, SchemeGrid and the four scheme buttons are stored like
        /// the input controls, but none of them is subscribed below.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DropDownEdit ChooseYear;
        internal Galbenia.Windows.Controls.MonthEdit ChooseMonth;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit posFullName;
        internal Galbenia.Windows.Controls.CheckBox CheckRetail;
        internal Galbenia.Windows.Controls.CheckBox CheckRetailBack;
        internal Galbenia.Windows.Controls.CheckBox CheckPosBill;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            ChooseYear = GetControl<Galbenia.Windows.Controls.DropDownEdit>("ChooseYear");
            ChooseMonth = GetControl<Galbenia.Windows.Controls.MonthEdit>("ChooseMonth");
            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            ktypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            ptypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptypeFullName");
            posFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("posFullName");
            CheckRetail = GetControl<Galbenia.Windows.Controls.CheckBox>("CheckRetail");
            CheckRetailBack = GetControl<Galbenia.Windows.Controls.CheckBox>("CheckRetailBack");
            CheckPosBill = GetControl<Galbenia.Windows.Controls.CheckBox>("CheckPosBill");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			// 按钮1 is kept only as a local, so once its click is attached this form no longer
			// refers to it.
			var 按钮1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast fixes the action type: an action of any other type throws
            // InvalidCastException before doConfirm can be attached.
            var 动作=(PosMonthSaleInputAction)this.Action;
			按钮1.Click += new System.EventHandler(动作.doConfirm);
		}
    }
}
