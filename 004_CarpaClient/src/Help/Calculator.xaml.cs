/*
 * Implements a popup calculator. Digit buttons feed ProcessNumbers; operator buttons and
 * numeric-keypad keys feed ProcessOperation by button name. State is kept as the first operand
 * text (OperNum1), the pending operator (CurOper) and several flags that decide whether the next
 * digit starts a new number and whether another operator press computes a chained result.
 * CalcResults parses the operands as decimal and rounds to four places, and any exception inside
 * ProcessOperation shows a message and clears the state. Show hosts the control in a Popup and
 * flips it in, exit flips it out and closes the popup, and dragging the grid moves the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Help
{
    public partial class Calculator : UserControl
    {

        /// <summary>
        /// The popup hosts the calculator through grid, into which Show adds this control.
        /// </summary>
        Popup pop;
        Grid grid;
        /// <summary>
        /// IsDrag is true between mouse down and mouse up; beginX and beginY hold the last pointer
        /// position in root coordinates.
        /// </summary>
        bool IsDrag = false;
        double beginX, beginY;
        /// <summary>
        /// Static, so every instance shares it; in this class it is only reset to false, on exit.
        /// </summary>
        public static bool IsCalcOpen = false;
        public Calculator()
        {
            InitializeComponent();
            DisplayBox.Text = "0";
            pop = new Popup();
            grid = new Grid();          
            pop.Child = grid;            
        }
        #region "变量定义"

        /// <summary>
        /// Operands are kept as display text and are only parsed to decimal inside CalcResults.
        /// </summary>
        Operation CurOper = Operation.None;
        string OperNum1 = string.Empty;
        string OperNum2 = string.Empty;

        /// <summary>
        /// IsOper is set by an operator key so the next digit replaces the display. IsContinue
        /// marks a just-computed value, and IsClearDisplay is set by equals. IsFlag marks that an
        /// operator has captured its operand, and IsPreKeyOper lets keyboard input clear the
        /// display after an operator.
        /// </summary>
        bool IsOper = false;
        bool IsContinue = false;
        bool IsClearDisplay = false;
        bool IsFlag = false;
        bool IsPreKeyOper = false;

        /// <summary>
        /// Display text saved just before keyboard input; DisplayBox_TextChanged restores it when
        /// the new text does not parse.
        /// </summary>
        string tempInputNumber = string.Empty;
        Stack<object> BtnStack = new Stack<object>();

        #endregion      

        #region "按钮事件处理"

        private void DigitBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clearing IsFlag makes the next operator key take the computing branch for the
            // pending operation.
            IsFlag = false;
            // Only the first character of the button content is used, for example '7' or '.'.
            string content = ((Button)sender).Content.ToString();
            char[] chars = content.ToCharArray();
            ProcessNumbers(chars[0]);
        }

        private void OperBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's Name selects the case, so it must be one of the names matched in
            // ProcessOperation, the same strings DisplayBox_KeyDown passes.
            ProcessOperation(((Button)sender).Name.ToString());
        }

        #endregion

        #region "VB仿制的方法实现"

        private decimal CalcResults(Operation oper)
        {
            // The result stays 0 for any operation value not listed in the switch.
            decimal result = 0;
            // Marks the display as holding a computed value, so a following operator press only
            // changes CurOper until a digit is typed.
            IsContinue = true;

            switch (oper)
            {
                case Operation.Add:
                    result = decimal.Parse(OperNum1) + decimal.Parse(OperNum2);
                    break;
                case Operation.Subtract:
                    result = decimal.Parse(OperNum1) - decimal.Parse(OperNum2);
                    break;
                case Operation.Multiply:
                    result = decimal.Parse(OperNum1) * decimal.Parse(OperNum2);
                    break;
                case Operation.Devide:
                    if (OperNum2=="0")
                        throw new Exception("除数不能为0");
                    result = decimal.Parse(OperNum1) / decimal.Parse(OperNum2);
                    break;
                case Operation.None:
                    result = decimal.Parse(OperNum1);
                    break;
            }

            // Rounds to four decimals; for example 1/3 gives 0.3333. decimal.Round defaults to
            // rounding halves to even, so 0.00005 becomes 0.0000 and 0.00015 becomes 0.0002.
            return decimal.Round(result, 4);

        }

        private void ProcessOperation(string OperationName)
        {
            try
            {
                switch (OperationName)
                {
                    case "BPM":
                        // Negates the displayed number, for example "12.5" becomes "-12.5"; text
                        // that does not parse throws and ends in the catch.
                        DisplayBox.Text = (decimal.Parse(DisplayBox.Text) * -1).ToString();
                        break;
                    case nameof(BDevide):
                        IsOper = true;
                        // First operator of a calculation: the display becomes the first operand.
                        // For example, typing 8 then ÷ gives OperNum1="8" and CurOper=Devide.
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = DisplayBox.Text;
                            CurOper = Operation.Devide;
                            IsFlag = true;
                        }
                        else if (IsContinue || IsFlag)
                        {
                            CurOper = Operation.Devide;
                        }
                        else
                        {
                            // Chained case: for 8 ÷ 2 then ÷, OperNum2 is "2", the result 4
                            // becomes OperNum1 and is shown, and division stays pending.
                            IsContinue = true;
                            OperNum2 = DisplayBox.Text;
                            OperNum1 = CalcResults(CurOper).ToString("g0");
                            CurOper = Operation.Devide;
                            DisplayBox.Text = OperNum1;
                            IsFlag = true;
                        }
                        // Lets DisplayBox_TextInputStart clear the display when the next key typed
                        // is a digit.
                        IsPreKeyOper = true;
                        break;
                    // Same three cases as division, with multiplication as the pending operator.
                    case nameof(BMultiply):
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = DisplayBox.Text;
                            CurOper = Operation.Multiply;
                            IsFlag = true;
                        }
                        else if (IsContinue || IsFlag)
                        {
                            CurOper = Operation.Multiply;
                        }
                        else
                        {
                            IsContinue = true;
                            OperNum2 = DisplayBox.Text;
                            OperNum1 = CalcResults(CurOper).ToString("g0");
                            CurOper = Operation.Multiply;
                            DisplayBox.Text = OperNum1;
                            IsFlag = true;
                        }
                        IsPreKeyOper = true;
                        break;
                    // Same three cases as division, with subtraction as the pending operator.
                    case nameof(BMinus):
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = DisplayBox.Text;
                            CurOper = Operation.Subtract;
                            IsFlag = true;
                        }
                        else if (IsContinue || IsFlag)
                        {
                            CurOper = Operation.Subtract;
                        }
                        else
                        {
                            IsContinue = true;
                            OperNum2 = DisplayBox.Text;
                            OperNum1 = CalcResults(CurOper).ToString("g0");
                            CurOper = Operation.Subtract;
                            DisplayBox.Text = OperNum1;
                            IsFlag = true;
                        }
                        IsPreKeyOper = true;
                        break;
                    // Same first two cases as division, with addition as the pending operator.
                    case nameof(BPlus):
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = DisplayBox.Text;
                            CurOper = Operation.Add;
                            IsFlag = true;
                        }
                        else if (IsContinue || IsFlag)
                        {
                            CurOper = Operation.Add;
                        }
                        else
                        {
                            OperNum2 = DisplayBox.Text;
                            OperNum1 = CalcResults(CurOper).ToString("g0");
                            CurOper = Operation.Add;
                            DisplayBox.Text = OperNum1;
                            IsFlag = true;
                        }
                        IsPreKeyOper = true;
                        break;
                    case nameof(BEqual):
                        // Equals leaves the result on display; IsClearDisplay makes the next digit
                        // start a new number.
                        IsOper = false;
                        IsClearDisplay = true;

                        // With no pending operator, equals only sets the flags. For 3 + 4 =,
                        // OperNum2 is "4", the display shows 7, and both operands are emptied.
                        if (!(CurOper == Operation.None))
                        {
                            OperNum2 = DisplayBox.Text;
                            DisplayBox.Text = CalcResults(CurOper).ToString("g0");
                            CurOper = Operation.None;

                            OperNum1 = string.Empty;
                            OperNum2 = string.Empty;
                            IsFlag = false;
                        }
                        break;
                    case nameof(BC):
                        Clear();
                        break;
                    case nameof(BCE):
                        // Backspace behaviour: "12" becomes "1", "5" becomes "0", and "-5" becomes
                        // "-" and then "0".
                        if (DisplayBox.Text == "0") return;
                        if (DisplayBox.Text.Length == 1)
                        {
                            DisplayBox.Text = "0";
                            return;
                        }
                        else
                        {
                            DisplayBox.Text = DisplayBox.Text.Substring(0, DisplayBox.Text.Length - 1);
                            if (DisplayBox.Text == "-")
                                DisplayBox.Text = "0";
                        }
                        break;

                    default:
                        break;
                }

            }
            catch (Exception )
            {
                MessageBox.Show("操作不能进行！");
                Clear();
                return;
            }
        }

        private void Clear()
        {
            DisplayBox.Text = "0";
            OperNum1 = string.Empty;
            OperNum2 = string.Empty;
            CurOper = Operation.None;
            IsOper = false;
            IsClearDisplay = false;
            IsContinue = false;
            IsFlag = false;

        }

        private void ProcessNumbers(char c)
        {
            if (!IsOper)//如果不是操作状态
            {

                // After equals, the first digit starts a fresh number; when no operator is
                // pending, the previous result is dropped as the first operand.
                if (IsClearDisplay)
                {
                    IsClearDisplay = false;
                    DisplayBox.Text = string.Empty;

                    if (CurOper == Operation.None)
                        OperNum1 = string.Empty;
                }


                // Input stops only when the text already has more than 14 characters, so a number
                // can reach 15 characters, counting '.' and '-'.
                if (DisplayBox.Text.Length > 14)
                {
                    MessageBox.Show("对不起，您输入的数字已超过14位，不能继续输入！");
                    return;
                }

                if (c == '.')//如果是点
                {
                    // A second decimal point is ignored.
                    if (DisplayBox.Text.IndexOf('.', 0) >= 0)
                        return;//如果已有点则返回
                    if (string.IsNullOrEmpty(DisplayBox.Text))//如果本次输入是第一位则输出0使其成为小数
                    {
                        DisplayBox.Text = "0" + c;
                        return;
                    }
                    else
                        DisplayBox.Text += c;

                }
                else if (c >= '0' && c <= '9')//如果是0～9数字
                {
                    // A lone "0" is replaced rather than extended: "0" then 5 gives "5", while
                    // "0." then 5 gives "0.5".
                    if (DisplayBox.Text == "0")
                        DisplayBox.Text = c.ToString();
                    else
                        DisplayBox.Text += c;
                }

                // Typing a digit ends the just-computed state, so the next operator press computes
                // the pending operation.
                IsContinue = false;

            }
            else//如果是操作符接下来的输入数字 现实区域置空
            {
                // After an operator, the display is emptied so this key starts the second operand.
                // A point then yields ".", which DisplayBox_TextChanged rewrites to "0.".
                DisplayBox.Text = string.Empty;
                if (c == '.')//如果是点
                {
                    if (DisplayBox.Text.IndexOf('.', 0) >= 0)
                        return;//如果已有点则返回                   
                    DisplayBox.Text += c;
                }
                else if (c >= '0' && c <= '9')//如果是0～9数字
                {
                    if (DisplayBox.Text == "0")
                        DisplayBox.Text = c.ToString();
                    else
                        DisplayBox.Text += c;
                }

                // Clears the flags so that following digits append to this operand.
                IsOper = false;
                IsContinue = false;
                IsClearDisplay = false;

            }

        }

        #endregion

       
        private void OpenFlip()
        {         
            // The grid is hinged at its bottom edge (CenterOfRotationY=1) and horizontal center,
            // and rotates about X from -90 (edge-on) to 0 (flat) over one second with a power-3
            // ease-out.
            PlaneProjection projection1 = new PlaneProjection()
                { CenterOfRotationY = 1, CenterOfRotationX = 0.5};

            // A new projection replaces whatever the previous flip left on the grid.
            this.grid.Projection = projection1;

            Storyboard sboard1 = new Storyboard();
            DoubleAnimation daX1 = new DoubleAnimation()
            {
                From = -90,
                To = 0,
                Duration = TimeSpan.FromSeconds(1),
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power =3 }
            };
            Storyboard.SetTargetProperty(daX1, new PropertyPath("RotationX"));
            Storyboard.SetTarget(daX1, projection1);
            sboard1.Children.Add(daX1);

            sboard1.Begin();
        }

        private void ExitFlip()
        {
            // The reverse flip, from flat to edge-on.
            PlaneProjection projection2 = new PlaneProjection()
                { CenterOfRotationY = 1, CenterOfRotationX = 0.5};

            this.grid.Projection = projection2;

            Storyboard sboard2 = new Storyboard();
            DoubleAnimation daX2 = new DoubleAnimation()
            {
                From = 0,
                To = -90,
                Duration = TimeSpan.FromSeconds(1),
                EasingFunction = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 }
            };

            Storyboard.SetTargetProperty(daX2, new PropertyPath("RotationX"));
            Storyboard.SetTarget(daX2, projection2);
            sboard2.Children.Add(daX2);
            sboard2.Begin();

            // Completed fires after the one-second animation and closes the popup. Each call
            // builds a new storyboard, so the handler is attached only once per storyboard.
            sboard2.Completed +=new EventHandler(sboard_Completed);
        }

        void sboard_Completed(object sender, EventArgs e)
        {
            pop.IsOpen = false;

        }

        public void Show()
        {
            // Places this control in the popup's grid, opens the popup and then plays the flip-in.
            grid.Children.Add(this);
            pop.AllowDrop = true;
            pop.IsOpen = true;

            OpenFlip();
            
        }
        /// <summary>
        /// These properties pass straight through to the popup.
        /// </summary>
        public bool IsOpen
        {
            get { return pop.IsOpen; }
            set { pop.IsOpen = value; }
        }

        public double HorizontalOffset
        {
            get { return pop.HorizontalOffset; }
            set { pop.HorizontalOffset = value; }
        }
        public double VerticalOffset
        {
            get { return pop.VerticalOffset; }
            set { pop.VerticalOffset = value; }
        }

        private void BExit_Click(object sender, RoutedEventArgs e)
        {
            Calculator.IsCalcOpen = false;
            ExitFlip();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the root (GetPosition(null)), matching how the popup
            // offsets are applied.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;
            (sender as Grid).CaptureMouse();
        }
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDrag)
            {
                double currentX = e.GetPosition(null).X;
                double currentY = e.GetPosition(null).Y;

                // Each move adds the pointer delta to the offsets. When the popup is already past
                // an edge, that axis is pinned to the edge and the other axis follows. Edges are
                // tested as top, bottom, left, then right, with one handled per event. For
                // example, with a host height of 800 and a Height of 300, the vertical offset is
                // pinned at 500.
                double hOffset = (double)pop.GetValue(Popup.HorizontalOffsetProperty);
                double vOffset = (double)pop.GetValue(Popup.VerticalOffsetProperty);
                if (vOffset < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, hOffset + currentX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, 0.0);
                    // Every branch updates the start point, so the next delta is measured from
                    // this event.
                    beginX = currentX;
                    beginY = currentY;

                }
                else if (vOffset > Application.Current.Host.Content.ActualHeight - Height)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, hOffset + currentX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, Application.Current.Host.Content.ActualHeight - Height);
                    beginX = currentX;
                    beginY = currentY;
                }
                else if (hOffset < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, 0.0);
                    pop.SetValue(Popup.VerticalOffsetProperty, vOffset + currentY - beginY);
                    beginX = currentX;
                    beginY = currentY;
                }
                else if (hOffset > Application.Current.Host.Content.ActualWidth - Width)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, Application.Current.Host.Content.ActualWidth - Width);
                    pop.SetValue(Popup.VerticalOffsetProperty, vOffset + currentY - beginY);
                    beginX = currentX;
                    beginY = currentY;
                }
                else
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, hOffset + currentX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, vOffset + currentY - beginY);
                    beginX = currentX;
                    beginY = currentY;
                }
            }
        }
        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag and releases the capture taken on mouse down.
            IsDrag = false;
            (sender as Grid).ReleaseMouseCapture();
        }

        private void DisplayBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Normalizes typed text. A leading '.' becomes "0.". Text without a point and longer
            // than one character loses its leading zeros, for example "007" becomes "7" and "00"
            // becomes "0". Empty text becomes "0".
            DisplayBox.Text = DisplayBox.Text.Trim();
            if (DisplayBox.Text.IndexOf('.', 0) == 0)
            {
                DisplayBox.Text = "0.";
            }
            if (!DisplayBox.Text.Contains('.') && DisplayBox.Text.Length > 1)
            {
                DisplayBox.Text = DisplayBox.Text.TrimStart('0');
            }
            if (DisplayBox.Text == string.Empty)
            {
                DisplayBox.Text = "0";
            }
            try
            {
                // Text that is not a number, such as "-" or "1a", is replaced by the snapshot
                // taken at input start.
                double.Parse(DisplayBox.Text);
            }
            catch (FormatException)
            {
                DisplayBox.Text = tempInputNumber;
            }
            // Moves the caret to the end so typed characters append.
            DisplayBox.SelectionStart = DisplayBox.Text.Length;
        }

        private void DisplayBox_TextInputStart(object sender, TextCompositionEventArgs e)
        {
            // Snapshot used by DisplayBox_TextChanged to undo input that does not parse.
            tempInputNumber = DisplayBox.Text;
            DisplayBox.SelectionStart = DisplayBox.Text.Length;
            var inputNumber = e.Text;
            // When the first key typed after an operator is accepted by AppUtils.IsNumber, the
            // display is emptied so it starts the second operand. The flags are reset so that the
            // next operator computes.
            if (IsOper && IsPreKeyOper && AppUtils.IsNumber(inputNumber))
            {
                DisplayBox.Text = string.Empty;
                IsPreKeyOper = false;
                IsFlag = false;
                IsContinue = false;
            }
        }

        private void DisplayBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Numeric-keypad keys map to the operator buttons' names and Enter maps to equals;
            // other keys are not handled here.
            if (e.Key == Key.Add)
            {
                ProcessOperation("BPlus");
            }
            else if (e.Key == Key.Multiply)
            {
                ProcessOperation("BMultiply");
            }
            else if (e.Key == Key.Subtract)
            {
                ProcessOperation("BMinus");
            }
            else if (e.Key == Key.Divide)
            {
                ProcessOperation("BDevide");
            }
            else if (e.Key == Key.Enter)//键盘回车键
            {
                ProcessOperation("BEqual");
            }
        }

    }
}
