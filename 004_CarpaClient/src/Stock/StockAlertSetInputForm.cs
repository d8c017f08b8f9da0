using System;
using SelneFen.Stock;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class StockAlertSetInputForm : Form
    {
        internal NumberEdit sx;
        internal NumberEdit xx;
        internal NumberEdit kc;
        protected override void InitializeAction()
        {
            sx = GetControl<NumberEdit>("sx");
            xx = GetControl<NumberEdit>("xx");
            kc = GetControl<NumberEdit>("kc");
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            // Throws InvalidCastException unless the form's Action is a StockAlertSetInputAction.
            StockAlertSetInputAction _StockAlertSetInputAction = (StockAlertSetInputAction)this.Action;
            _Button1.Click += new EventHandler(_StockAlertSetInputAction.doConfirm);
        }
    }
}
