using System;
using Galbenia.Windows.Controls;
using Border = System.Windows.Controls.Border;
using Grid = System.Windows.Controls.Grid;
using StackPanel = System.Windows.Controls.StackPanel;
using TextBlock = System.Windows.Controls.TextBlock;

namespace CarpaClient.AC
{
    /// <summary>
    /// The voucher page's view, as Silverlight's build gave it from SpecialtyUIVoucherBill.xaml (the
    /// source holds no such file): InitializeComponent loads the embedded view into the form,
    /// and each element that the code names is the view's element of that name.
    /// </summary>
    public partial class SpecialtyUIVoucherBill
    {
        private bool _contentLoaded;

        private void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            System.Windows.SilverlightComponent.LoadComponent(this, new Uri("/CarpaClient;component/AC/SpecialtyUIVoucherBill.xaml", UriKind.Relative));
        }

        internal TextLabel Accounting { get { return FindControl<TextLabel>("Accounting"); } }
        internal HiddenField AcEditOtherVoucher { get { return FindControl<HiddenField>("AcEditOtherVoucher"); } }
        internal HiddenField AcEditSysVoucher { get { return FindControl<HiddenField>("AcEditSysVoucher"); } }
        internal Border AssistBorder { get { return FindControl<Border>("AssistBorder"); } }
        internal Label assistbtype { get { return FindControl<Label>("assistbtype"); } }
        internal Label assistbtypeLab { get { return FindControl<Label>("assistbtypeLab"); } }
        internal Label assistdptype { get { return FindControl<Label>("assistdptype"); } }
        internal Label assistdptypeLab { get { return FindControl<Label>("assistdptypeLab"); } }
        internal Label assistetype { get { return FindControl<Label>("assistetype"); } }
        internal Label assistetypeLab { get { return FindControl<Label>("assistetypeLab"); } }
        internal Grid AssistGrid { get { return FindControl<Grid>("AssistGrid"); } }
        internal Label assiststype { get { return FindControl<Label>("assiststype"); } }
        internal Label assiststypeLab { get { return FindControl<Label>("assiststypeLab"); } }
        internal NumberEdit AttachfileCount { get { return FindControl<NumberEdit>("AttachfileCount"); } }
        internal HiddenField Audited { get { return FindControl<HiddenField>("Audited"); } }
        internal TextBlock balanceName { get { return FindControl<TextBlock>("balanceName"); } }
        internal TextBlock balancenum { get { return FindControl<TextBlock>("balancenum"); } }
        internal HPanel Balancepanel { get { return FindControl<HPanel>("Balancepanel"); } }
        internal TextBlock balancetime { get { return FindControl<TextBlock>("balancetime"); } }
        internal TextBlock balancetype { get { return FindControl<TextBlock>("balancetype"); } }
        internal Button BillAdd { get { return FindControl<Button>("BillAdd"); } }
        internal XWMenuButton BillAssistant { get { return FindControl<XWMenuButton>("BillAssistant"); } }
        internal DateEdit BillDate { get { return FindControl<DateEdit>("BillDate"); } }
        internal HiddenField BillFPeriod { get { return FindControl<HiddenField>("BillFPeriod"); } }
        internal HiddenField BillNumberId { get { return FindControl<HiddenField>("BillNumberId"); } }
        internal HiddenField BillType { get { return FindControl<HiddenField>("BillType"); } }
        internal MenuItem btnAudited { get { return FindControl<MenuItem>("btnAudited"); } }
        internal MenuItem btnCanceled { get { return FindControl<MenuItem>("btnCanceled"); } }
        internal MenuItem btnCheck { get { return FindControl<MenuItem>("btnCheck"); } }
        internal MenuItem btnDelete { get { return FindControl<MenuItem>("btnDelete"); } }
        internal MenuItem btnMarkError { get { return FindControl<MenuItem>("btnMarkError"); } }
        internal MenuItem btnPostAccount { get { return FindControl<MenuItem>("btnPostAccount"); } }
        internal XWPrintButton btnPrint { get { return FindControl<XWPrintButton>("btnPrint"); } }
        internal MenuItem btnReAduited { get { return FindControl<MenuItem>("btnReAduited"); } }
        internal MenuItem btnReCanceled { get { return FindControl<MenuItem>("btnReCanceled"); } }
        internal MenuItem btnReCheck { get { return FindControl<MenuItem>("btnReCheck"); } }
        internal MenuItem btnRePostAccount { get { return FindControl<MenuItem>("btnRePostAccount"); } }
        internal MenuItem btnWriteOff { get { return FindControl<MenuItem>("btnWriteOff"); } }
        internal Button CashMoney { get { return FindControl<Button>("CashMoney"); } }
        internal HiddenField CashMoneyData { get { return FindControl<HiddenField>("CashMoneyData"); } }
        internal TextLabel Checker { get { return FindControl<TextLabel>("Checker"); } }
        internal TextLabel Currperiod { get { return FindControl<TextLabel>("Currperiod"); } }
        internal HiddenField FChecked { get { return FindControl<HiddenField>("FChecked"); } }
        internal XWSelectorEdit FComment { get { return FindControl<XWSelectorEdit>("FComment"); } }
        internal Button Find { get { return FindControl<Button>("Find"); } }
        internal NumberEdit FlowNo { get { return FindControl<NumberEdit>("FlowNo"); } }
        internal HiddenField HasPeriod { get { return FindControl<HiddenField>("HasPeriod"); } }
        internal HiddenField IDS { get { return FindControl<HiddenField>("IDS"); } }
        internal HiddenField IfCheck { get { return FindControl<HiddenField>("IfCheck"); } }
        internal HiddenField InOutType { get { return FindControl<HiddenField>("InOutType"); } }
        internal Button InvokerTemp { get { return FindControl<Button>("InvokerTemp"); } }
        internal HiddenField IsCommission { get { return FindControl<HiddenField>("IsCommission"); } }
        internal HiddenField last { get { return FindControl<HiddenField>("last"); } }
        internal Grid LayoutRoot { get { return FindControl<Grid>("LayoutRoot"); } }
        internal Grid LayoutRoot1 { get { return FindControl<Grid>("LayoutRoot1"); } }
        internal Button Left { get { return FindControl<Button>("Left"); } }
        internal TextLabel Maker { get { return FindControl<TextLabel>("Maker"); } }
        internal Button MakePriceLevel { get { return FindControl<Button>("MakePriceLevel"); } }
        internal Button Modify { get { return FindControl<Button>("Modify"); } }
        internal HiddenField next { get { return FindControl<HiddenField>("next"); } }
        internal HiddenField OldSfullname { get { return FindControl<HiddenField>("OldSfullname"); } }
        internal HiddenField OldStypeid { get { return FindControl<HiddenField>("OldStypeid"); } }
        internal HiddenField Orders { get { return FindControl<HiddenField>("Orders"); } }
        internal HiddenField OriginalFlowNo { get { return FindControl<HiddenField>("OriginalFlowNo"); } }
        internal HiddenField OriginalVGId { get { return FindControl<HiddenField>("OriginalVGId"); } }
        internal HiddenField Period { get { return FindControl<HiddenField>("Period"); } }
        internal HiddenField Printbillperiod { get { return FindControl<HiddenField>("Printbillperiod"); } }
        internal HiddenField PrintCount { get { return FindControl<HiddenField>("PrintCount"); } }
        internal Button RefrenceTemp { get { return FindControl<Button>("RefrenceTemp"); } }
        internal TextLabel Review { get { return FindControl<TextLabel>("Review"); } }
        internal Button Right { get { return FindControl<Button>("Right"); } }
        internal Button SaveToAdd { get { return FindControl<Button>("SaveToAdd"); } }
        internal TextBlock shuliang { get { return FindControl<TextBlock>("shuliang"); } }
        internal MenuItem Source { get { return FindControl<MenuItem>("Source"); } }
        internal StackPanel SpecialtyUIStack { get { return FindControl<StackPanel>("SpecialtyUIStack"); } }
        internal HiddenField Standardmoneyname { get { return FindControl<HiddenField>("Standardmoneyname"); } }
        internal XWSelectorEdit Subsite { get { return FindControl<XWSelectorEdit>("Subsite"); } }
        internal NumberEdit SumTotalA { get { return FindControl<NumberEdit>("SumTotalA"); } }
        internal NumberEdit SumTotalR { get { return FindControl<NumberEdit>("SumTotalR"); } }
        internal TextLabel Teller { get { return FindControl<TextLabel>("Teller"); } }
        internal Label thTitle { get { return FindControl<Label>("thTitle"); } }
        internal Button VaildataSave { get { return FindControl<Button>("VaildataSave"); } }
        internal DropDownEdit VGId { get { return FindControl<DropDownEdit>("VGId"); } }
        internal HiddenField VoucherType { get { return FindControl<HiddenField>("VoucherType"); } }
    }
}
