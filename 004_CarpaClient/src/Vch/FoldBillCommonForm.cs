/*
 * Partial page form for the bill-picking dialog; its constructor only calls InitializeComponent,
 * and FoldBillCommonAction loads and drives it.
 */
using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls.Query;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 合并单据窗体
    /// </summary>
    [GamlFormStyle()]
    public partial class FoldBillCommonForm : PageForm
    {
        public FoldBillCommonForm()
        {
            this.InitializeComponent();
        }
    }
}
