// Written after SpecialtyUIVoucherBill.View.cs: DiySystem's view as Silverlight's build gave it from DiySystem.xaml, which the source does not hold.
using System;
using Galbenia.Windows.Controls;
using DataGrid = System.Windows.Controls.DataGrid;
using DataPager = System.Windows.Controls.Data.DataPager;
using TextBlock = System.Windows.Controls.TextBlock;
using TextBox = System.Windows.Controls.TextBox;

namespace CarpaClient.Test.DiyUi
{
    /// <summary>
    /// The DIY quote page's view: InitializeComponent loads the embedded view into the form, and
    /// each element that the code names is the view's element of that name (the quote's lines,
    /// the product list and its pager, the brand list, the totals, bill number, handler, checker
    /// and remark).
    /// </summary>
    public partial class DiySystem
    {
        private bool _contentLoaded;

        private void InitializeComponent()
        {
            if (_contentLoaded) return;
            _contentLoaded = true;
            System.Windows.SilverlightComponent.LoadComponent(this, new Uri("/CarpaClient;component/Test/DiyUi/DiySystem.xaml", UriKind.Relative));
        }

        internal DropDownEdit branddroplist { get { return FindControl<DropDownEdit>("branddroplist"); } }
        internal TextBlock brandtextname { get { return FindControl<TextBlock>("brandtextname"); } }
        internal TextBlock checkename { get { return FindControl<TextBlock>("checkename"); } }
        internal TextBox comment { get { return FindControl<TextBox>("comment"); } }
        internal DataGrid datagridname { get { return FindControl<DataGrid>("datagridname"); } }
        internal XWSelectorEdit Employee { get { return FindControl<XWSelectorEdit>("Employee"); } }
        internal TextBlock EmployeeLable { get { return FindControl<TextBlock>("EmployeeLable"); } }
        internal TextBlock IndexOrderId { get { return FindControl<TextBlock>("IndexOrderId"); } }
        internal TextBlock productcount { get { return FindControl<TextBlock>("productcount"); } }
        internal DataGrid productgridname { get { return FindControl<DataGrid>("productgridname"); } }
        internal DataPager productpagername { get { return FindControl<DataPager>("productpagername"); } }
        internal TextBlock savestructnameid { get { return FindControl<TextBlock>("savestructnameid"); } }
        internal TextBlock totalprice { get { return FindControl<TextBlock>("totalprice"); } }
    }
}
