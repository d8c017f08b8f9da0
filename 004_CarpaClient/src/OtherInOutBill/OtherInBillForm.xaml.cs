using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Extensions;
using Carpa.Controls.GProgressBar;
using CarpaClient.Coupon;
using Carpa.Silverlight.Framework;


namespace CarpaClient.OtherInOutBill
{
    public partial class OtherInBillForm : Form
    {
    }
}
