namespace CarpaClient.Serial
{
    /// <summary>
    /// Serial-number print page (Serial/SerialPrint.gaml, opened from the buy bill with its rows):
    /// the serial grid, the barcode print control, and the delete, filter, clear, print-setup and
    /// print buttons, wired as SerialPrintAction declares its handlers.
    /// </summary>
    public class SerialPrintForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        internal Galbenia.Windows.Controls.BarcodePrint barcodePrint;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.barcodePrint = this.GetControl<Galbenia.Windows.Controls.BarcodePrint>("barcodePrint");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button _button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button _button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            Galbenia.Windows.Controls.Button _button5 = this.GetControl<Galbenia.Windows.Controls.Button>("__button5");
            SerialPrintAction imp = ((SerialPrintAction)(this.Action));
            _button1.Click += imp.DoDelete;
            _button2.Click += imp.DoScreen;
            _button3.Click += imp.DoEmpty;
            _button4.Click += imp.DoSerialOption;
            _button5.Click += imp.SerialPrint;
        }
    }
}
