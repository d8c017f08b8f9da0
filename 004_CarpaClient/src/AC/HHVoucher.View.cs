using System;
using Galbenia.Windows.Controls;
using Border = System.Windows.Controls.Border;
using Grid = System.Windows.Controls.Grid;
using ScrollViewer = System.Windows.Controls.ScrollViewer;
using StackPanel = System.Windows.Controls.StackPanel;

namespace CarpaClient.AC
{
    /// <summary>
    /// The voucher form's view, as Silverlight's build gave it from HHVoucher.xaml (the source holds
    /// no such file): InitializeComponent loads the embedded view into the form, and each
    /// element that the code names is the view's element of that name.
    /// </summary>
    public partial class HHVoucher
    {
        private bool _contentLoaded;

        private void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            System.Windows.SilverlightComponent.LoadComponent(this, new Uri("/CarpaClient;component/AC/HHVoucher.xaml", UriKind.Relative));
        }

        internal Label Accounting { get { return FindControl<Label>("Accounting"); } }
        internal NumberEdit AttachfileCount { get { return FindControl<NumberEdit>("AttachfileCount"); } }
        internal DateEdit BillDate { get { return FindControl<DateEdit>("BillDate"); } }
        internal Button btnAudited { get { return FindControl<Button>("btnAudited"); } }
        internal Button btnMarkError { get { return FindControl<Button>("btnMarkError"); } }
        internal Button btnPostAccount { get { return FindControl<Button>("btnPostAccount"); } }
        internal Button btnSignature { get { return FindControl<Button>("btnSignature"); } }
        internal Label btype { get { return FindControl<Label>("btype"); } }
        internal Button butExit { get { return FindControl<Button>("butExit"); } }
        internal Button CashMoney { get { return FindControl<Button>("CashMoney"); } }
        internal HiddenField CashMoneyData { get { return FindControl<HiddenField>("CashMoneyData"); } }
        internal DropDownEdit cbxVoucherChr { get { return FindControl<DropDownEdit>("cbxVoucherChr"); } }
        internal Label Checker { get { return FindControl<Label>("Checker"); } }
        internal ScrollViewer ContentScoll { get { return FindControl<ScrollViewer>("ContentScoll"); } }
        internal Label dtype { get { return FindControl<Label>("dtype"); } }
        internal Label etype { get { return FindControl<Label>("etype"); } }
        internal TextEdit FComment { get { return FindControl<TextEdit>("FComment"); } }
        internal TextEdit FlowNo { get { return FindControl<TextEdit>("FlowNo"); } }
        internal Hotkey KeyCtrlDel { get { return FindControl<Hotkey>("KeyCtrlDel"); } }
        internal Hotkey KeyCtrlShiftL { get { return FindControl<Hotkey>("KeyCtrlShiftL"); } }
        internal Hotkey KeyCtrlShiftN { get { return FindControl<Hotkey>("KeyCtrlShiftN"); } }
        internal Hotkey KeyF1 { get { return FindControl<Hotkey>("KeyF1"); } }
        internal Hotkey KeyF11 { get { return FindControl<Hotkey>("KeyF11"); } }
        internal Hotkey KeyF8 { get { return FindControl<Hotkey>("KeyF8"); } }
        internal Hotkey KeyF9 { get { return FindControl<Hotkey>("KeyF9"); } }
        internal Hotkey KeyIns { get { return FindControl<Hotkey>("KeyIns"); } }
        internal Grid LayoutRoot { get { return FindControl<Grid>("LayoutRoot"); } }
        internal Label lbFlagName { get { return FindControl<Label>("lbFlagName"); } }
        internal Label lblCurRow { get { return FindControl<Label>("lblCurRow"); } }
        internal Label lblSumRow { get { return FindControl<Label>("lblSumRow"); } }
        internal Button Left { get { return FindControl<Button>("Left"); } }
        internal HiddenField limit { get { return FindControl<HiddenField>("limit"); } }
        internal HiddenField limittype { get { return FindControl<HiddenField>("limittype"); } }
        internal Label Maker { get { return FindControl<Label>("Maker"); } }
        internal HPanel paFlagName { get { return FindControl<HPanel>("paFlagName"); } }
        internal Button Print { get { return FindControl<Button>("Print"); } }
        internal Button Right { get { return FindControl<Button>("Right"); } }
        internal Button Source { get { return FindControl<Button>("Source"); } }
        internal Border SpecialtyUIBorder { get { return FindControl<Border>("SpecialtyUIBorder"); } }
        internal StackPanel SpecialtyUIStack { get { return FindControl<StackPanel>("SpecialtyUIStack"); } }
        internal NumberEdit SumTotalA { get { return FindControl<NumberEdit>("SumTotalA"); } }
        internal NumberEdit SumTotalR { get { return FindControl<NumberEdit>("SumTotalR"); } }
        internal Label Teller { get { return FindControl<Label>("Teller"); } }
        internal Label thTitle { get { return FindControl<Label>("thTitle"); } }
        internal Label ticket { get { return FindControl<Label>("ticket"); } }
        internal Label ticketdate { get { return FindControl<Label>("ticketdate"); } }
        internal Button VaildataSave { get { return FindControl<Button>("VaildataSave"); } }
    }
}
