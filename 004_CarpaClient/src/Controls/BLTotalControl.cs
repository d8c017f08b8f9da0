/*
 * Edits a money amount as twelve one-character cells: tx1 to tx10 hold the integer digits
 * right-aligned, with tx10 as units, and tx11 and tx12 hold the two decimals. Typed keys go
 * through TextBox_KeyDown and InputValHandle, which edit the LeftText digit list or the decimal
 * cells. ResetLeftValue then redraws the integer cells, and SetValueInternal reads all twelve back
 * into internalValue, so each edit runs edit, redraw, read back. Setting Value goes the other way.
 * The control can also fill in a balancing amount: LendOrLoanValueChange stores it and
 * AutoSetLendOrLoanPrice applies it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using Galbenia.Windows.Controls;
using CarpaClient.AC;

namespace CarpaClient.Controls
{
    public partial class BLTotalControl : UserControl, IEditControl
    {
        #region 依赖属性

        /// <summary>
        /// Backs IsReadOnly, which the control sets false when it or a cell gains focus and true
        /// when focus leaves; TextBox_KeyDown checks tx1's own IsReadOnly instead.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsIsReadOnly", typeof(bool), typeof(BLTotalControl), null);

        #endregion

        #region FlashBigBill事件

        /// <summary>
        /// A cell of the control focused: the control's amount as text, the control's name, the
        /// amount on its own side (lendprice for a debit control, loanprice for a credit one; the
        /// other 0), no original amount and the rate 1, which the page replaces by the row's.
        /// </summary>
        public delegate void DelegateOnSelected(object sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate);
        public DelegateOnSelected OnSelected;

        public delegate void TextKeyDownHandler(object sender, KeyEventArgs e);
        /// <summary>
        /// Called from the control's KeyDown only for platform key code 187.
        /// </summary>
        public TextKeyDownHandler TextKeyDown;

        /// <summary>Enter in a cell; control_type is the control's own side (ELendOrLoan), the rest as OnSelected.</summary>
        public delegate void DoEnterPressHandler(int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate);
        public DoEnterPressHandler EnterPress;

        /// <summary>A double click on the control; the arguments as EnterPress.</summary>
        public delegate void TextDoubleClickHandler(int control_type, BLTotalControl sender, string value, string username, decimal lendprice, decimal loanprice, decimal? balanceprice, int rate);
        public TextDoubleClickHandler TextDoubleClick;
        #endregion

        /// <summary>
        /// Which side this control holds; OwnPrice places the amount by it and
        /// AutoSetLendOrLoanPrice picks the sign by it.
        /// </summary>
        private ELendOrLoan ownLendOrLoanType;
        public ELendOrLoan OwnLendOrLoanType
        {
            get { return ownLendOrLoanType; }
            set { ownLendOrLoanType = value; }
        }

        /// <summary>
        /// Balancing total and its side, created by LendOrLoanValueChange when null and read by
        /// AutoSetLendOrLoanPrice.
        /// </summary>
        private BLTotalColumnProperty columnProperty;

        /// <summary>
        /// Cell texts treated as commands rather than digits; the check is string.Contains, so a
        /// text counts when it is any part of this string, such as "-" or "=".
        /// </summary>
        private string SpecialStr = ".-=";
        /// <summary>
        /// 左侧十位上的数值集合,需要去掉此数组中的0
        /// </summary>
        private List<string> LeftText = new List<string>();

        /// <summary>
        /// _date and OldName keep the first click of a possible double click for
        /// BLTotalControl_MouseLeftButtonDown.
        /// </summary>
        private System.DateTime _date;
        private string OldName;

        /// <summary>
        /// Set by txtBlockTextChange when a cell empties while the control has focus; a later
        /// TextBox_KeyDown call with no key event then acts once as Back and clears it.
        /// </summary>
        private bool isDelete = false;
        private bool isFocus = false;//用来判断上一个文本框是否已经焦点
        /// <summary>
        /// Consumed by the next GotFocus, which sends focus to tx10 and sets it back to false.
        /// </summary>
        public bool isFirstFocus = false;//用来判断数值框是否默认进入第一个文本框

        #region 属性字段

        #region 属性

        /// <summary>
        /// 退货第一个文本框只读，这个是后续类型框为‘库存或者无体现’时，自动生成数值。这个值为true
        /// </summary>
        public bool NewReadOnly = false;        

        #endregion



        #region 事件

        /// <summary>
        /// Called with the key event after a key edit changes the amount, and with null sender and
        /// args after AutoSetLendOrLoanPrice.
        /// </summary>
        public delegate void DelegateOnTextChanged(object sender, EventArgs e);
        public DelegateOnTextChanged OnTextChanged;

        /// <summary>
        /// Raised after an "=" typed in a cell has filled the control with the balancing amount.
        /// </summary>
        public event EventHandler TextEqualKeyDown;

        #endregion

        #endregion

        #region 数值缓冲区
        /// <summary>
        /// Current amount; null means every cell is blank. SetValueInternal writes it directly,
        /// Value through InternalValue.
        /// </summary>
        private Nullable<decimal> internalValue;
        /// <summary>
        /// Left-click counter for double-click detection, reset on the second click.
        /// </summary>
        private int focusCount = 0;

        #endregion

        #region 构造函数
        public BLTotalControl()
            : base()
        {
            // All twelve cells tx1 to tx12 must exist under these names, as FindName results are
            // used directly.
            InitializeComponent();
            initControl();
            this.GotFocus += new RoutedEventHandler(BLTotalControl_GotFocus);
            this.LostFocus += new RoutedEventHandler(BLTotalControl_LostFocus);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(BLTotalControl_MouseLeftButtonDown);
            this.KeyDown += new KeyEventHandler(BLTotalControl_KeyDown);
            this.SizeChanged += new SizeChangedEventHandler(BLTotalControl_SizeChanged);

            // Each cell reports its focus through OnSelected with the whole control's amount, not
            // its own digit.
            for (int i = 1; i <= 12; i++)
            {
                var tb = this.FindName("tx" + i.ToString()) as TextBox;
                tb.TextChanged += new TextChangedEventHandler(txtBlockTextChange);
                tb.GotFocus += (sender, e) =>
                {
                    if (OnSelected != null)
                    {
                        OnSelected(sender, ValueText, this.Name, OwnPrice(ELendOrLoan.Lend), OwnPrice(ELendOrLoan.Loan), null, 1);
                    }
                };
                tb.Width = 14;
            }
        }

        private void BLTotalControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Pushes each cell's text down by a third of the control's Height, read through the
            // new Height property.
            double height = this.Height;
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
        private void BLTotalControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only platform key code 187 is forwarded; other keys are handled by the cells.
            if (this.TextKeyDown != null && e != null && e.PlatformKeyCode == 187)
            {
                this.TextKeyDown(sender, e);
            }
        }
        private void txtBlockTextChange(object sender, TextChangedEventArgs e)
        {

            TextBox tempControl = sender as TextBox;
            // An emptied cell only marks a pending delete, and only while the control has focus.
            if (string.IsNullOrEmpty(tempControl.Text))
            {
                if (this.isFocus)
                {
                    this.isDelete = true;
                }
                return;
            }
            string tempText = tempControl.Text;
            // "-" adds the minus sign, "=" fills the balancing amount, "." is ignored; any other
            // text that is not all digits is erased.
            if (this.SpecialStr.Contains(tempText))
            {
                if (tempText == "-")
                {
                    this.InputValHandle(sender, Key.Subtract);
                    // The handler is detached while ResetLeftValue rewrites the cells, so
                    // redrawing this cell does not re-enter it.
                    tempControl.TextChanged -= this.txtBlockTextChange;
                    this.ResetLeftValue();
                    tempControl.TextChanged += this.txtBlockTextChange;
                }
                else if (tempText == "=")
                {
                    // Clearing the cell raises TextChanged again with empty text, which only
                    // reaches the pending-delete branch; Key.Unknown then makes InputValHandle
                    // fill the balancing amount before TextEqualKeyDown is raised.
                    tempControl.Text = tempControl.Text.Replace(tempText, "");
                    this.InputValHandle(sender, Key.Unknown);
                    EventHandler textEqualKeyDown = this.TextEqualKeyDown;
                    if (textEqualKeyDown != null) textEqualKeyDown(this, EventArgs.Empty);
                }
            }
            else if (!this.ValidateInputValue(tempText))
            {
                // Replacing the whole text empties the cell, e.g. "a" or "1." become blank.
                tempControl.Text = tempControl.Text.Replace(tempText, "");
            }
        }
        private void BLTotalControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Two left clicks within 1000 ms raise TextDoubleClick; a slower second click or no
            // handler just resets the count, so the next click starts a new pair.
            focusCount++;
            if (focusCount == 1)
            {
                _date = System.DateTime.Now;
                OldName = this.Name;
            }
            if (focusCount == 2)
            {
                string tempName = this.Name;
                if (tempName == OldName)
                {
                    if (DateTime.Now.Subtract(_date).TotalMilliseconds <= 1000 && this.TextDoubleClick != null)
                    {
                        focusCount = 0;
                        TextDoubleClick((int)OwnLendOrLoanType, this, ValueText, this.Name, OwnPrice(ELendOrLoan.Lend), OwnPrice(ELendOrLoan.Loan), null, 1);
                    }
                    else
                    {
                        focusCount = 0;
                        return;
                    }
                }
                else
                {
                    // A changed Name between the clicks restarts the pair from the new name.
                    OldName = this.Name;
                    focusCount = 0;
                }
            }
        }
        private void BLTotalControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus and LostFocus are routed, so these run as well when focus moves into or out
            // of a cell.
            this.IsReadOnly = true;
            this.isFocus = false;
        }
        private void BLTotalControl_GotFocus(object sender, RoutedEventArgs e)
        {
            this.IsReadOnly = false;
            this.isFocus = true;

            // Sends the first focus to tx10, the units cell, once.
            if (this.isFirstFocus)
            {
                this.tx10.Focus();
                this.isFirstFocus = false;
            }
        }

        /// <summary>
        /// Hides the settable Width with a getter only.
        /// </summary>
        public new double Width
        {
            get
            {
                return base.Width;
            }
        }
        public new double Height
        {
            get
            {
                return base.Height;
            }
            // Setting Height through this property also sizes every cell; setting it through a
            // UserControl reference calls the base property and leaves the cells unchanged.
            set
            {
                base.Height = value;

                for (int i = 1; i <= 12; i++)
                {
                    var tb = this.FindName("tx" + i.ToString()) as TextBox;
                    tb.Height = value;
                }
            }
        }


        #region 初始化处理

        void initControl()
        {
            // Gives each cell the current Height, keeps Enter from inserting a line break, and
            // routes its keys to TextBox_KeyDown and temp_KeyUp.
            for (int i = 1; i <= 12; i++)
            {
                var tb = this.FindName("tx" + i.ToString()) as TextBox;
                tb.Height = this.Height;
                tb.AcceptsReturn = false;
                tb.KeyDown += TextBox_KeyDown;
                tb.KeyUp += new KeyEventHandler(temp_KeyUp);
            }
        }

        /// <summary>
        /// Set when TextBox_KeyDown has handled Back or Delete, so the matching key up does not
        /// handle it a second time.
        /// </summary>
        private bool isKeyDown = false;
        void temp_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs the delete handling on key up only when the key down did not get that far, then
            // clears the flag for the next press.
            if (e.Key == Key.Delete || e.Key == Key.Back)
            {
                if (!this.isKeyDown)
                {
                    this.TextBox_KeyDown(sender, e);
                }
                this.isKeyDown = false;
            }
        }

        #endregion
        #endregion



        #region 数值属性处理
        /// <summary>
        ///值内部缓冲区
        /// </summary>
        private Nullable<decimal> InternalValue
        {
            set
            {
                // Splits the amount into cells: 12.5 gives LeftText ["1","2"] in tx9 and tx10,
                // tx11 "5", tx12 "0". An integer gains ".00", an integer part over ten characters
                // keeps its last ten, and only two decimals show, so 1.239 shows 1.23; null blanks
                // all cells.
                this.internalValue = value;
                if (!value.HasValue)
                {
                    this.LeftText = new List<string>();
                    this.ResetLeftValue();
                    this.tx11.Text = string.Empty;
                    this.tx12.Text = string.Empty;
                }
                else
                {
                    string tempVal = this.internalValue.Value.ToString();
                    if (tempVal.IndexOf('.') < 0)
                    {
                        tempVal += ".00";
                    }
                    string[] valueArr = tempVal.Split('.');//整数部分和小数部分分开
                    if (valueArr[0].Length > 10)
                    {
                        valueArr[0] = valueArr[0].Substring(valueArr[0].Length - 10);
                    }
                    List<string> temp = new List<string>();
                    for (int i = 0; i < valueArr[0].Length; i++)
                    {
                        temp.Add(valueArr[0][i].ToString());
                    }
                    LeftText = temp;
                    this.ResetLeftValue();
                    // With integer part 0 and first decimal 0, tx11 shows a space: 0.05 shows
                    // blank tx10, blank tx11 and "5" in tx12.
                    string strValue = internalValue.ToString().Split('.')[0];
                    if (valueArr[1].Length >= 2)
                    {
                        if (Convert.ToDecimal(strValue) == 0 && valueArr[1][0].ToString().Equals("0"))
                        {
                            this.tx11.Text = " ";
                        }
                        else
                        {
                            this.tx11.Text = valueArr[1][0].ToString();
                        }
                        this.tx12.Text = valueArr[1][1].ToString();
                    }
                    else
                        if (valueArr[1].Length == 1)
                        {
                            if (Convert.ToDecimal(strValue) == 0 && valueArr[1][0].ToString().Equals("0"))
                            {
                                this.tx11.Text = " ";
                            }
                            else
                            {
                                this.tx11.Text = valueArr[1][0].ToString();
                            }
                            this.tx12.Text = "0";
                        }
                        else
                            if (valueArr[1].Length == 0)
                            {
                                this.tx11.Text = "0";
                                this.tx12.Text = "0";
                            }
                }
            }
            get
            {
                return this.internalValue;
            }
        }


        #region textbox控件处理

        /// <summary>
        /// 退格，方向键，回车，特殊键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // A read-only tx1 swallows every real key event; a call with no event skips this check
            // and only proceeds for a pending delete.
            if (this.tx1.IsReadOnly && e != null)
            {
                e.Handled = true;
                return;
            }
            else
            {
                Key tmpkey = new Key();
                if (e == null)
                {
                    if (this.isDelete)
                    {
                        tmpkey = Key.Back;
                        this.isDelete = false;
                    }
                    else
                        return;
                }
                else
                {
                    tmpkey = e.Key;
                    e.Handled = true;
                }
                // A key ignored here has already been marked Handled above.
                if (this.NewReadOnly || !this.IsEnabled)
                    return;
                // Cell index from its name, e.g. "tx11" gives 11.
                int tmpindex = int.Parse((sender as TextBox).Name.Substring(2));
                // Platform key code 187 fills the balancing amount and stops.
                if (e != null && e.PlatformKeyCode == 187)
                {
                    AutoSetLendOrLoanPrice();
                    e.Handled = true;
                    return;
                }

                // Key.Unknown is left unhandled so the TextBox deals with it itself.
                if (tmpkey == Key.Unknown)
                {
                    e.Handled = false;
                    return;
                }

                // Digits and the minus sign are applied before the key-specific steps below.
                InputValHandle(sender, tmpkey);

                // With an EnterPress handler, Enter reports the amount and returns before any
                // read-back; without one it falls through like other keys.
                if (tmpkey == Key.Enter)
                {
                    if (this.EnterPress != null)
                    {
                        this.EnterPress((int)OwnLendOrLoanType, this, ValueText, this.Name, OwnPrice(ELendOrLoan.Lend), OwnPrice(ELendOrLoan.Loan), null, 1);
                        e.Handled = true;
                        return;
                    }
                }

                if (tmpkey == Key.Back || tmpkey == Key.Delete)
                {
                    this.isKeyDown = true;

                    // Removes the digit shown in the pressed cell: LeftText [1,2,3] in tx8 to tx10
                    // and Back in tx9 gives 9+3>10, index 3-1-1=1, leaving [1,3]. A blank cell
                    // left of the digits removes nothing.
                    if (tmpindex <= 10)
                    {
                        if (tmpindex + this.LeftText.Count > 10)
                            this.LeftText.RemoveAt(LeftText.Count - 1 - (10 - tmpindex));

                        if (LeftText.Count == 0)
                        {
                            this.tx11.Focus();
                            isFocus = true;
                        }

                    }
                    else
                        if (tmpindex == 11)
                        {
                            // Back or Delete in tx11 clears it and moves focus to tx12.
                            this.tx11.Text = "";
                            this.tx12.Focus();
                            this.isFocus = true;

                        }
                        else
                            if (tmpindex == 12)
                            {
                                // After clearing tx12, focus goes back to tx11.
                                this.tx12.Text = "";
                                if (string.IsNullOrEmpty(this.tx12.Text == "0" ? "" : this.tx12.Text))
                                {
                                    (this.FindName("tx" + (tmpindex - 1).ToString()) as TextBox).Focus();
                                    this.isFocus = true;
                                }

                            }
                    // Once both decimals are blank or "0", focus steps one cell left from the
                    // decimal cell.
                    if (tmpindex > 10 && (string.IsNullOrEmpty(this.tx11.Text == "0" ? "" : this.tx11.Text)
                    && string.IsNullOrEmpty(this.tx12.Text == "0" ? "" : this.tx12.Text)))
                    {
                        (this.FindName("tx" + (tmpindex - 1).ToString()) as TextBox).Focus();
                        this.isFocus = true;
                    }
                }



                // Left and Right move one cell within tx1 to tx12; Divide jumps to tx11, the first
                // decimal.
                if (tmpkey == Key.Left)
                {

                    if (tmpindex - 1 > 0)
                    {
                        (this.FindName("tx" + (tmpindex - 1).ToString()) as TextBox).Focus();
                        this.isFocus = true;
                    }
                }
                if (tmpkey == Key.Right)
                {
                    if (tmpindex + 1 <= 12)
                    {
                        (this.FindName("tx" + (tmpindex + 1).ToString()) as TextBox).Focus();
                        this.isFocus = true;
                    }
                }
                if (tmpkey == Key.Divide)
                {
                    this.tx11.Focus();
                    this.isFocus = true;
                }

                #region 移除0值
                // Drops one leading "0" per key, so a 0 typed before any other digit leaves no
                // digit.
                if (LeftText.Count > 0 && LeftText[0] == "0")
                    LeftText.RemoveAt(0);

                this.ResetLeftValue();
                #endregion
                // The amount is read back from the redrawn cells; OnTextChanged fires only if it
                // changed, with the key event, which is null for a pending delete.
                Nullable<decimal> oldValue = this.InternalValue;
                this.SetValueInternal();
                if (this.OnTextChanged != null && oldValue != this.InternalValue)
                    this.OnTextChanged(this, e);
            }
        }
        /// <summary>
        /// 处理底的处理
        /// </summary>
        /// <param name="sender"></param>
        private void InputValHandle(object sender, Key tmpkey)
        {
            int tmpindex = int.Parse((sender as TextBox).Name.Substring(2));
            string tmpval = string.Empty;
            // Key.Unknown, sent for a typed "=", fills the balancing amount first.
            if (tmpkey == Key.Unknown)
            {
                AutoSetLendOrLoanPrice();
            }
            // Only digits, or a minus when LeftText has none, go on; tmpval is the key name's last
            // character, so D7 and NumPad7 both give "7".
            if ((tmpkey >= Key.D0 && tmpkey <= Key.D9
            || tmpkey >= Key.NumPad0 && tmpkey <= Key.NumPad9)
            || (tmpkey == Key.Subtract && !LeftText.Contains("-")))
            {
                if (tmpkey == Key.Subtract)
                {
                    tmpval = "-";
                }
                else
                {
                    tmpval = tmpkey.ToString().Substring(tmpkey.ToString().Length - 1, 1);
                }
                // Integer cells take a digit only while fewer than ten are held; with ten, a digit
                // typed in tx1 to tx10 is dropped.
                if (tmpindex <= 10 && LeftText.Count < 10)
                {
                    // A cell further left than the one beside the leading digit adds a new leading
                    // digit and focuses tx10: [1,2] in tx9 and tx10 with 3 typed in tx5 gives
                    // 5+2<10 and 312.
                    if (tmpindex + LeftText.Count < 10)
                    {
                        LeftText.Insert(0, tmpval);
                        this.tx10.Focus();
                        this.isFocus = true;
                    }
                    else
                    {
                        if (tmpval == "-")//如果是负号 那么插入到首索引
                        {
                            LeftText.Insert(0, tmpval);
                        }
                        else
                        {
                            // Otherwise the digit takes the pressed cell and the digits left of it
                            // shift one cell left: [1,2] with 3 typed in tx9 inserts at 9+2-10=1,
                            // giving 132.
                            LeftText.Insert(tmpindex + LeftText.Count - 10, tmpval);//增加一个 末尾clear掉一个
                        }

                    }

                }
                else
                {
                    if (tmpindex == 11)
                    {
                        // A minus in a decimal cell leaves it unchanged; tx11 then passes focus to
                        // tx12.
                        this.tx11.Text = tmpval == "-" ? this.tx11.Text : tmpval;
                        this.tx12.Focus();
                        this.isFocus = true;

                    }
                    else
                        if (tmpindex == 12)
                        {
                            this.tx12.Text = tmpval == "-" ? this.tx12.Text : tmpval;
                        }
                }
            }
        }


        /// <summary>The amount as text, empty when the control holds none.</summary>
        private string ValueText
        {
            get { return this.internalValue.HasValue ? this.internalValue.Value.ToString() : string.Empty; }
        }

        /// <summary>The control's amount when side is its own side, else 0.</summary>
        private decimal OwnPrice(ELendOrLoan side)
        {
            return side == this.OwnLendOrLoanType ? (this.internalValue ?? 0) : 0;
        }

        /// <summary>
        /// 某一类绑按钮只能更新另一类按钮: the side that a value chosen in this control updates.
        /// </summary>
        public ELendOrLoan blOtherControl;

        /// <summary>
        /// The other side's amount changed: that amount (its view's value when it shows one, else
        /// price) at rate, with the side type, becomes this control's debit/credit total, which
        /// AutoSetLendOrLoanPrice fills in.
        /// </summary>
        public void LendOrLoanValueChange(decimal price, object otherValue, int rate, ELendOrLoan type)
        {
            // A non-empty otherValue replaces price and must convert to decimal: price 100,
            // otherValue null and rate 6 give a total of 600 on side type.
            decimal amount = (otherValue == null || otherValue.ToString() == "") ? price : Convert.ToDecimal(otherValue);
            if (this.property == null)
                this.property = new BLTotalColumnProperty();
            this.property.LendOrLoanPriceTotal = amount * rate;
            this.property.ELendOrLoanType = type;
        }

        /// <summary>
        /// Fills the control with the balancing total, negated when the stored side equals this
        /// control's side and as its absolute value otherwise: 600 from Lend gives a Loan control
        /// 600 and a Lend control -600. A missing property or zero total leaves it unchanged.
        /// </summary>
        public void AutoSetLendOrLoanPrice()
        {
            if (property == null)
                return;
            if (property.LendOrLoanPriceTotal == 0) //合计为零时，自动方向退出
                return;
            switch (this.property.ELendOrLoanType)
            {
                case ELendOrLoan.Lend:
                    switch (this.OwnLendOrLoanType)
                    {
                        case ELendOrLoan.Lend:
                            this.Value = -this.property.LendOrLoanPriceTotal;
                            break;
                        case ELendOrLoan.Loan:
                            this.Value = Math.Abs((decimal)this.property.LendOrLoanPriceTotal);
                            break;
                    }
                    break;
                case ELendOrLoan.Loan:
                    switch (this.OwnLendOrLoanType)
                    {
                        case ELendOrLoan.Lend:
                            this.Value = Math.Abs((decimal)this.property.LendOrLoanPriceTotal);
                            break;
                        case ELendOrLoan.Loan:
                            this.Value = -this.property.LendOrLoanPriceTotal;
                            break;
                    }
                    break;
            }
            // Raised with null sender and args even when the amount did not change.
            if (this.OnTextChanged != null)
                this.OnTextChanged(null, null);
        }
        /// <summary>
        /// 赋值操作
        /// </summary>
        private void SetValueInternal()
        {
            // Reads the cells as a fixed-point string, a blank cell counting as 0 and a point
            // after tx10: tx9 "1", tx10 "2", tx11 "5", blank tx12 give "0000000012.50", i.e.
            // 12.50.
            string tempVal = string.Empty;
            string orignVal = string.Empty;

            for (int i = 1; i <= 12; i++)
            {
                var tb = this.FindName("tx" + i.ToString()) as TextBox;
                var trimVal = tb.Text.Trim();
                if (!string.IsNullOrEmpty(trimVal))
                {
                    tempVal += tb.Text.Trim();
                }
                else
                {
                    tempVal += "0";
                }
                if (i == 10)
                {
                    tempVal += ".";
                }
                orignVal += trimVal;
            }
            // All cells blank gives null, not 0.
            if (string.IsNullOrEmpty(orignVal))
            {
                this.internalValue = null;
            }
            else
            {
                // Keeps the minus and what follows it: tx9 "-" and tx10 "3" give "00000000-3.00",
                // then "-3.00". A lone minus becomes -0.000000001, a nonzero negative.
                if (tempVal.Contains('-'))
                {
                    tempVal = "-" + tempVal.Split('-')[1];
                    if (tempVal == "-0.00" || tempVal == "-.00")
                    {
                        tempVal = "-0.000000001";
                    }

                }

                // A leftover "=" in a cell is dropped before parsing.
                if (tempVal.Contains('='))
                {
                    tempVal = tempVal.Replace("=", "");
                }
                this.internalValue = decimal.Parse(tempVal);
            }

        }
        /// <summary>
        /// 重置左边的值
        /// </summary>
        private void ResetLeftValue()
        {
            // Right-aligns LeftText from tx10 leftward, its last element in tx10, blanking the
            // cells left of it.
            for (int i = 0; i < 10; i++)
            {
                if (i < LeftText.Count)
                    (this.FindName("tx" + (10 - i).ToString()) as TextBox).Text = LeftText[LeftText.Count - 1 - i];
                else
                    (this.FindName("tx" + (10 - i).ToString()) as TextBox).Text = "";

            }
            // When any digit is held, blank decimal cells show "0".
            if (LeftText.Count > 0)
            {
                this.tx11.Text = string.IsNullOrEmpty(this.tx11.Text) ? "0" : this.tx11.Text;
                this.tx12.Text = string.IsNullOrEmpty(this.tx12.Text) ? "0" : this.tx12.Text;
            }
            // A single "0" shows as a blank tx10.
            if (LeftText.Count == 1 && LeftText[0] == "0")
            {
                this.tx10.Text = "";
            }
            // A lone minus shows as "-" in tx9 and "0" in tx10.
            if (LeftText.Count == 1 && LeftText[0] == "-")
            {
                this.tx10.Text = "0";
                this.tx9.Text = "-";
            }
        }

        #endregion

        /// <summary>
        /// 合计属性
        /// </summary>
        public object Value
        {
            get
            {
                return this.InternalValue;
            }
            set
            {
                // A non-empty value is parsed from its text with decimal.Parse, which throws
                // FormatException for non-numeric text.
                if (value == null || value.ToString() == "")
                    this.InternalValue = null;
                else
                    this.InternalValue = decimal.Parse(value.ToString());
            }
        }

        /// <summary>
        /// The same object LendOrLoanValueChange creates when it is null; a page may supply its
        /// own.
        /// </summary>
        public BLTotalColumnProperty property
        {
            get { return this.columnProperty; }
            set { this.columnProperty = value; }
        }

        /// <summary>
        /// 控件是否只读
        /// </summary>
        private bool positive = true;

        /// <summary>
        /// Blue or red words (HHVoucher.SetBLColor, 设置红蓝字): the amounts show in blue when
        /// positive, in red when not.
        /// </summary>
        public bool Positive
        {
            get { return positive; }
            set
            {
                positive = value;
                this.Foreground = new System.Windows.Media.SolidColorBrush(value ? System.Windows.Media.Colors.Blue : System.Windows.Media.Colors.Red);
            }
        }

        public Boolean IsReadOnly
        {
            get { return (Boolean)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
        /// <summary>
        /// 验证一个字符串是否为符合金额要求
        /// </summary>
        /// <param name="inputVal"></param>
        /// <returns></returns>
        private bool ValidateInputValue(string inputVal)
        {
            // True only for one or more digits, e.g. "7"; "7.", "-" and "a" fail.
            string IntPartPattern = @"^\d+$";
            //匹配整数部分
            return Regex.IsMatch(inputVal, IntPartPattern) ? true : false;
        }

        #endregion

    }

    /// <summary>
    /// BLTotalColumn 表格合计列(竖排的样式)相关的属性
    /// </summary>
    public class BLTotalColumnProperty
    {
        /// <summary>
        /// 借贷差值合计，首次值可能会为零！
        /// </summary>
        private decimal lendOrLoanPriceTotal;
        /// <summary>
        /// Balancing amount already multiplied by the rate; zero makes AutoSetLendOrLoanPrice do
        /// nothing.
        /// </summary>
        public decimal LendOrLoanPriceTotal
        {
            get { return lendOrLoanPriceTotal; }
            set { lendOrLoanPriceTotal = value; }
        }
        /// <summary>
        /// 需要计算的值，计算后才会生成LendOrLoanPriceTotal 与 ELendOrLoanType
        /// </summary>
        private ELendOrLoan lendOrLoanType;
        /// <summary>
        /// The side the total came from, compared with the control's own side to pick the sign.
        /// </summary>
        public ELendOrLoan ELendOrLoanType
        {
            get { return lendOrLoanType; }
            set { lendOrLoanType = value; }
        }
    }

}
