/*
 * Displays a decimal amount as twelve single-character cells. tb1 to tb10 hold the integer digits
 * right-aligned, with tb10 as the units digit, and tb11 and tb12 hold the first two decimal
 * digits. Value parses the incoming object, InternalValue splits it into digit strings, and
 * ResetLeftValue writes the integer part into the cells.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls
{
    public partial class BLTotalView : UserControl, Galbenia.Windows.Controls.IEditControl
    {
        private List<string> LeftText = new List<string>();//整数


        public BLTotalView()
        {
            this.InitializeComponent();
        }


        public new double Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // Each cell gets the control's height with a top padding of a quarter of it, and a
                // focus or click on any cell is forwarded to OnSelected.
                for (int i = 1; i <= 12; i++)
                {
                    TextBlock tb = FindName("tb" + i) as TextBlock;
                    tb.Height = value;

                    tb.Padding = new Thickness(0, value / 4, 0, 0);
                    tb.GotFocus += delegate(object sender, RoutedEventArgs e)
                    {
                        if (OnSelected != null) OnSelected(sender, e);
                    };
                    tb.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs e)
                    {
                        if (OnSelected != null) OnSelected(sender, e);
                    };
                }
            }
        }

        public delegate void DelegateOnSelected(object sender, EventArgs e);
        public DelegateOnSelected OnSelected;

        private decimal? internalValue = null;

        private decimal? InternalValue
        {
            get { return internalValue; }
            set
            {
                internalValue = value;

                if (value == null)
                {
                    this.LeftText = new List<string>();
                    this.ResetLeftValue();


                    this.tb11.Text = string.Empty;
                    this.tb12.Text = string.Empty;
                }
                else
                {
                    decimal v = value.Value;

                    string s = v.ToString();

                    if(s.IndexOf('.') < 0)
                    {
                        s += ".00";
                    }

                    string[] strArray = s.Split('.');

                    // Only the last 10 integer digits fit; for 12345678901.5 the kept part is
                    // "2345678901".
                    if (strArray[0].Length>10)
                    {
                        strArray[0] = strArray[0].Substring(strArray[0].Length - 10);
                    }

                    //最后结果集
                    List<string> l = new List<string>();

                    foreach (char c in strArray[0])
                    {
                        l.Add(c.ToString());
                    }

                    this.LeftText = l;
                    this.ResetLeftValue();
                    


                    //处理小数部分
                    if (strArray[1].Length >= 2) //至少2位
                    {
                        // Decimals are truncated to two digits, not rounded: 3.456 shows 4 and 5,
                        // and 1.5 shows 5 and 0. These assignments run after ResetLeftValue, so
                        // they overwrite any zeros it filled in.
                        this.tb11.Text = strArray[1][0].ToString();
                        this.tb12.Text = strArray[1][1].ToString();
                    }
                    else if (strArray[1].Length == 1)
                    {
                        this.tb11.Text = strArray[1][0].ToString();
                        this.tb12.Text = "0";
                    }
                    else if (strArray[1].Length == 0)
                    {
                        this.tb11.Text = "0";
                        this.tb12.Text = "0";
                    }
                }


            }
        }
        private void ResetLeftValue()
        {
            // Cell tb(10-i) gets the i-th digit from the right; for "305", tb10=5, tb9=0 and
            // tb8=3, and tb1 to tb7 are cleared.
            for (int i = 0; i < 10; i++)
            {
                if (i < this.LeftText.Count)
                    (FindName("tb" + (10-i).ToString())as TextBlock).Text = this.LeftText[this.LeftText.Count - 1 - i];
                else
                    (FindName("tb" + (10 - i).ToString()) as TextBlock).Text = "";
            }

            if (this.LeftText.Count > 0)
            {
                this.tb11.Text = string.IsNullOrEmpty(this.tb11.Text) ? "0" : this.tb11.Text;
                this.tb12.Text = string.IsNullOrEmpty(this.tb12.Text) ? "0" : this.tb12.Text;
            }

            // An integer part of exactly "0" blanks the units cell, so 0.50 shows only the decimal
            // cells 5 and 0.
            if (this.LeftText.Count == 1 && this.LeftText[0] == "0")
            {
                this.tb10.Text = "";
            }

            

            
        }

        #region IEditControl 成员

        public object Value
        {
            get
            {
                return InternalValue;
            }
            set
            {
                // Null or an empty string clears all cells; any other value goes through
                // decimal.Parse on its string form, which throws FormatException for non-numeric
                // text.
                if (value == null || value.ToString() == "")
                    this.InternalValue = null;
                else
                    this.InternalValue = decimal.Parse(value.ToString());
            }
        }
        #endregion
    }

}
