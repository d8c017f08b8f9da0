using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
	/// <summary>
	/// The query conditions of the batch tracking query (Stock/PTypePcGzInput.gaml), after the other input
	/// forms of this folder: the date range, the sale-type panel and the batch number panel the action shows
	/// or hides; confirm runs PTypePcGzInputAction.doConfirm.
	/// </summary>
	public class PTypePcGzInputForm : Form
	{
        internal DateEdit startTime;
        internal DateEdit endTime;
        internal HPanel stypePanel;
        internal HPanel goodsnumber;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            startTime = GetControl<DateEdit>("startTime");
            endTime = GetControl<DateEdit>("endTime");
            stypePanel = GetControl<HPanel>("stypePanel");
            goodsnumber = GetControl<HPanel>("goodsnumber");
            Button confirmButton = GetControl<Button>("__button1");

            PTypePcGzInputAction action = (PTypePcGzInputAction)this.Action;
            confirmButton.Click += action.doConfirm;
        }
	}
}
