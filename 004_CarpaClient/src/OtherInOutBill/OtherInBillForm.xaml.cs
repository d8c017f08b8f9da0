using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using System.Windows.Browser;
using CarpaClient.Coupon;
using Carpa.Silverlight.Framework;


namespace CarpaClient.OtherInOutBill
{
    public partial class OtherInBillForm : Form
    {
    }
}
