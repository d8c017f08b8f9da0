/*
 * Edits a decimal amount in twelve single-character text boxes. tx1 to tx10 hold up to ten integer
 * characters aligned to the right, so tx10 is the units place, and tx11 and tx12 hold two decimal
 * digits. Key presses go through TextBox_KeyDown, which edits the LeftText list or the decimal
 * boxes, redraws the integer boxes with ResetLeftValue, then rebuilds the decimal with
 * SetValueInternal and raises OnTextChanged when it changed. Setting Value goes the other way,
 * splitting a decimal into LeftText and the decimal boxes under the isSettingValue guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Galbenia.Windows.Controls;
using Control = System.Windows.Controls.Control;

namespace CarpaClient.Controls
{
    public partial class BLNTotalControl : UserControl, IEditControl
    {
        public object[] ratelist;
        /// <summary>
        /// Integer characters in reading order, most significant first, with at most ten entries
        /// including an optional leading "-". ResetLeftValue shows the last entry in tx10, the one
        /// before it in tx9, and so on.
        /// </summary>
        private List<string> LeftText = new List<string>();
        public delegate void DelegateOnSelected(object sender, EventArgs e);
        public DelegateOnSelected OnSelected = null;
        public delegate void DoEnterPressHandler(object sender, EventArgs e);

        public DoEnterPressHandler EnterPress = null;
        public delegate void DelegateOnTextChanged(object sender, EventArgs e);

        public DelegateOnTextChanged OnTextChanged = null;

        public static readonly DependencyProperty IsReadOnlyProperty =
         DependencyProperty.Register("IsIsReadOnly",
         typeof(bool),
         typeof(BLNTotalControl),
         null);
        /// <summary>
        /// Set by a box's TextChanged handler just before it calls TextBox_KeyDown with a null
        /// event, so that call acts as a Delete. It is cleared as soon as it is consumed.
        /// </summary>
        bool isBLTotalDel = false;
        /// <summary>
        /// True while InternalValue rewrites the boxes, so their TextChanged handlers do not treat
        /// programmatic clearing as a user deletion.
        /// </summary>
        bool isSettingValue = false;
        bool isFocus = false;
        /// <summary>
        /// When true, TextBox_KeyDown still swallows keys but makes no edits.
        /// </summary>
        public bool NewReadOnly = false;
        public BLNTotalControl()
        {
            InitializeComponent();
            initControl();
            this.GotFocus += BLTotalControl_GotFocus;
            this.LostFocus += BLTotalControl_LostFocus;
            this.SizeChanged += BLNTotalControl_SizeChanged;
            for (int i = 1; i <= 12; i++)
            {
                var block = this.FindName("tx" + i) as TextBox;
                block.TextChanged += (sender, e)=> {
                    // A box emptied while the control has focus, other than by InternalValue, is
                    // handled as a Delete key on that box.
                    if (string.IsNullOrEmpty(block.Text))
                    {
                        if (isFocus && !isSettingValue)
                        {
                            isBLTotalDel = true;
                            TextBox_KeyDown(sender, null);
                        }
                    }
                };
                block.GotFocus += (sender, e) =>
                {
                    if (this.OnSelected!=null)
                    {
                        this.OnSelected(sender, e);
                    }
                };
                block.Width = 14;
            }
        }

        /// <summary>
        /// Pushes each box's text down by a third of the control's height, so a height of 30 gives
        /// a top padding of 10. A NaN height leaves the padding unchanged.
        /// </summary>
        private void BLNTotalControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (double.IsNaN(this.Height))
                return;
            var height = Height;
            this.tx1.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx2.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx3.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx4.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx5.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx6.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx7.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx8.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx9.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx10.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx11.Padding = new Thickness(0, height / 3, 0, 0);
            this.tx12.Padding = new Thickness(0, height / 3, 0, 0);
        }

        /// <summary>
        /// Focus toggles the IsReadOnly property, so the control is editable while focused and
        /// read-only after it loses focus.
        /// </summary>
        void BLTotalControl_LostFocus(object sender, RoutedEventArgs e)
        {
            isFocus = false;
            this.IsReadOnly = true;
        }

        void BLTotalControl_GotFocus(object sender, RoutedEventArgs e)
        {
            isFocus = true;
            this.IsReadOnly = false;
        }

        public new double Width
        {
            get { return base.Width; }
        }

        public new double Height
        {
            get { return base.Height; }
            // Setting the height fixes every digit box at 20 and gives Ratename and RateValue the
            // remainder, so a height of 50 leaves them 30.
            set
            {
                base.Height = value;
                for (int i = 1; i <= 12; i++)
                {
                    var block = this.FindName("tx" + i) as TextBox;
                    block.Height = 20;
                }
                Ratename.Height = value - 20;
                RateValue.Height = value - 20;
            }
        }
        /// <summary>
        /// Wires every digit box to the shared key handlers: KeyDown does the editing and KeyUp
        /// strips stray characters.
        /// </summary>
        private void initControl()
        {
            for (int i = 1; i <= 12; i++)
            {
                var block = this.FindName("tx" + i) as TextBox;
                block.Height = this.Height;
                block.AcceptsReturn = false;
                block.KeyDown += new KeyEventHandler(TextBox_KeyDown);
                block.KeyUp += new KeyEventHandler(temp_KeyUp);
            }
        }
        private decimal? internalValue = null;
        private decimal? InternalValue
        {
            get
            {
                return this.internalValue;
            }
            set
            {
                this.internalValue = value;
                isSettingValue = true;
                if (!value.HasValue)
                {
                    this.LeftText = new List<string>();
                    this.ResetLeftValue();
                    this.tx11.Text = string.Empty;
                    this.tx12.Text = string.Empty;
                }
                else
                {
                    // For example, 1234.5 becomes "1234.5", giving LeftText 1,2,3,4 in tx7 to
                    // tx10, tx11 "5" and tx12 "0". A value with no point gets ".00", and digits
                    // past the second decimal place are not shown.
                    decimal valueold = value.Value;
                    string v = valueold.ToString();
                    if (v.IndexOf('.') < 0)
                    {
                        v = v + ".00";
                    }
                    string[] vs = v.Split('.');
                    // Only the last ten integer characters fit, so higher digits are dropped, and
                    // a minus sign counts toward the ten.
                    if (vs[0].Length > 10)
                    {
                        vs[0] = vs[0].Substring(vs[0].Length - 10);
                    }
                    List<string> newList = new List<string>();
                    List<string> tCurrentType = new List<string>();
                    foreach (var ch in vs[0])
                    {
                        newList.Add(ch.ToString());
                    }
                    this.LeftText = newList;
                    this.ResetLeftValue();
                    if (vs[1].Length >= 2)
                    {
                        this.tx11.Text = vs[1][0].ToString();
                        this.tx12.Text = vs[1][1].ToString();
                    }
                    else
                        if (vs[1].Length == 1)
                        {
                            this.tx11.Text = vs[1][0].ToString();
                            this.tx12.Text = "0";
                        }
                        else
                            if (vs[1].Length == 0)
                            {
                                this.tx11.Text = "0";
                                this.tx12.Text = "0";
                            }
                }
                isSettingValue = false;
            }
        }

        private void temp_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // KeyUp removes "=" from a box, and removes "-" once the box holds more than one
            // character, so a sign cannot share a box with a digit.
            if (txt.Text.Contains("="))
            {
                txt.Text = txt.Text.Replace("=", "");
            }
            if (txt.Text.Trim().Length > 1 && txt.Text.Contains("-"))
            {
                txt.Text = txt.Text.Replace("-", "");
            }
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Real key presses are swallowed while tx1 is read-only; the null-event call from a
            // TextChanged handler skips this check.
            if (this.tx1.IsReadOnly && e != null)
            {
                e.Handled = true;
            }
            else
            {
                Key f = Key.None;
                // A null event is acted on only as a pending delete from the TextChanged handler;
                // otherwise it is ignored.
                if (e == null)
                {
                    if (isBLTotalDel)
                    {
                        f = Key.Delete;
                        isBLTotalDel = false;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    f = e.Key;
                    // The key is marked handled so the TextBox never inserts the character itself;
                    // all box text is written by this method.
                    e.Handled = true;
                }
                if (!NewReadOnly && IsEnabled)
                {
                    // Box names are "tx" plus a position, so tx7 gives 7.
                    int currentIndex = int.Parse(((Control)sender).Name.Substring(2));
                    string tt = string.Empty;
                    if (f == Key.Enter)
                    {
                        if (this.EnterPress != null)
                        {
                            this.EnterPress(sender, e);
                            e.Handled = true;
                            return;
                        }
                    }
                    // Minus is accepted only in the integer boxes, and only when LeftText holds no
                    // minus yet.
                    if ((Key.NumPad0 <= f && f <= Key.NumPad9)
                        || (Key.D0 <= f && f <= Key.D9)
                        || ((f == Key.Subtract) && currentIndex <= 10 && (!LeftText.Contains("-")))
                        )
                    {
                        if (f == Key.Subtract)
                        {
                            tt = "-";
                        }
                        else
                        {
                            // Key names end in their digit, so both D5 and NumPad5 give "5".
                            tt = f.ToString().Substring(f.ToString().Length - 1, 1);
                        }

                        // With LeftText 1,2 in tx9 and tx10, typing in tx10 inserts at 10+2-10=2,
                        // giving 123, and typing in tx9 inserts at 1, giving 132. Typing in an
                        // empty box left of the digits makes the character the new leading one. A
                        // full list of ten, or a box past tx10, falls to the decimal branch.
                        if (currentIndex <= 10 && LeftText.Count < 10)
                        {
                            if (currentIndex + LeftText.Count >= 10)
                                this.LeftText.Insert(currentIndex + LeftText.Count - 10, tt);
                            else
                                this.LeftText.Insert(0, tt);


                        }
                        else
                        {
                            // A digit in tx11 moves focus on to tx12, while tx12 keeps focus.
                            if (currentIndex == 11)
                            {
                                this.tx11.Text = tt;
                                this.tx12.Focus();
                            }
                            else if (currentIndex == 12)
                            {
                                this.tx12.Text = tt;
                            }


                        }
                    }
                    if (f == Key.Back || f == Key.Delete)
                    {
                        if (currentIndex <= 10)
                        {
                            // Only a box that currently shows a character removes one. With
                            // LeftText 1,2,3 in tx8 to tx10, Delete in tx9 removes index 3-1-1=1,
                            // the "2".
                            if (currentIndex + LeftText.Count > 10)
                                this.LeftText.RemoveAt(this.LeftText.Count - 1 - (10 - currentIndex));
                            if (LeftText.Count == 0)
                            {
                                this.tx11.Focus();
                            }
                        }
                        else
                        {
                            if (currentIndex == 11)
                            {
                                this.tx11.Text = "";
                                this.tx12.Focus();
                            }

                            if (currentIndex == 12)
                            {
                                this.tx12.Text = "";
                                if (string.IsNullOrEmpty(tx12.Text == "0" ? "" : tx12.Text))
                                {
                                    ((Control)(this.FindName("tx" + (currentIndex - 1)) as TextBox)).Focus();
                                }
                            }
                        }
                        // Once both decimals are empty or "0", focus steps back one box, from tx11
                        // to tx10 or from tx12 to tx11.
                        if (currentIndex > 10 && (string.IsNullOrEmpty(tx11.Text == "0" ? "" : tx11.Text)
                            && string.IsNullOrEmpty(tx12.Text == "0" ? "" : tx12.Text)))
                        {
                            ((Control)(this.FindName("tx" + (currentIndex - 1)) as TextBox)).Focus();
                        }
                    }
                    if (f == Key.Left && currentIndex - 1 > 0)
                    {
                        ((Control)(this.FindName("tx" + (currentIndex - 1)) as TextBox)).Focus();
                    }
                    if (f == Key.Right && currentIndex + 1 <= 12)
                    {
                        ((Control)(this.FindName("tx" + (currentIndex + 1)) as TextBox)).Focus();
                    }
                    if (f == Key.Decimal)
                    {
                        this.tx11.Focus();
                    }
                    // Drops a single leading zero, so typing 5 after 0 gives 5 rather than 05.
                    if (LeftText.Count > 0 && LeftText[0] == "0")
                        LeftText.RemoveAt(0);
                    this.ResetLeftValue();
                    // The old and new decimals are compared so OnTextChanged fires only when the
                    // amount actually changes.
                    var oldvalue = this.InternalValue;
                    this.SetValueInternal();
                    if (OnTextChanged != null && !(oldvalue == InternalValue))
                    {
                        OnTextChanged(this, e);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the decimal from the boxes, counting an empty box as "0" and placing a point
        /// after tx10. For example, tx9 "1", tx10 "2" and tx11 "5" give "0000000012.50", which is
        /// 12.50. When every box is empty the value is null.
        /// </summary>
        private void SetValueInternal()
        {
            var resultL = string.Empty;
            var allValue = string.Empty;
            for (int i = 1; i <= 12; i++)
            {
                var block = this.FindName("tx" + i) as TextBox;
                var aa = block.Text.Trim();
                if (!string.IsNullOrEmpty(aa))
                {
                    resultL += block.Text.Trim();
                }
                else
                {
                    resultL += "0";
                }
                if (i == 10)
                {
                    resultL += ".";
                }
                allValue += aa;

            }

            if (string.IsNullOrEmpty(allValue))
            {
                this.internalValue = null;
            }
            else
            {
                // Everything before the minus sign is zeros, so the text after it keeps the
                // magnitude. A typed "-" then "0" gives "-0.00", which becomes a tiny negative so
                // the sign is kept rather than collapsing to zero.
                if (resultL.Contains('-'))
                {
                    resultL = "-" + resultL.Split('-')[1];
                    if (resultL == "-0.00")
                    {
                        resultL = "-0.000000001";
                    }
                }
                this.internalValue = decimal.Parse(resultL);
            }
        }
        /// <summary>
        /// Right-aligns LeftText from tx10 downward and blanks the unused boxes. When any integer
        /// character is present, empty decimal boxes get "0", and a lone "0" is blanked from tx10
        /// while the stored value is zero.
        /// </summary>
        private void ResetLeftValue()
        { 
            for (int i = 0; i < 10; i++)
            {
                if (i < LeftText.Count)
                    (this.FindName("tx" + (10 - i)) as TextBox).Text = LeftText[LeftText.Count - 1 - i];
                else
                    (this.FindName("tx" + (10 - i)) as TextBox).Text = "";
            }
            if (LeftText.Count > 0)
            {
                tx11.Text = string.IsNullOrEmpty(tx11.Text) ? "0" : tx11.Text;
                tx12.Text = string.IsNullOrEmpty(tx12.Text) ? "0" : tx12.Text;
            }
            if (LeftText.Count == 1 && LeftText[0] == "0" && this.internalValue == 0)
            {
                this.tx10.Text = "";
            }

        }

        /// <summary>
        /// Null or empty text clears the value; anything else goes through decimal.Parse of its
        /// string form, which throws for non-numeric text. Reading returns the decimal, or null.
        /// </summary>
        public object Value
        {
            get
            {
                return this.InternalValue;
            }
            set
            {
                if (value == null || value.ToString() == "")
                    this.InternalValue = null;
                else
                    this.InternalValue = decimal.Parse(value.ToString());
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }
    }
}
