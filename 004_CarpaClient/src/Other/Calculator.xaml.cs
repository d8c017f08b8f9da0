/*
 * A draggable pop-up four-function calculator that places itself inside a Popup and flips in and
 * out with a projection animation. Digit buttons go through ProcessNumbers, which builds the
 * display text, while operator buttons and keypad keys go through ProcessOperation, which stores
 * the first operand, chains pending operations and calls CalcResults on equals. All steps share
 * state in fields: operand strings, the pending operation and several flags that decide whether
 * the next digit starts a new number or is appended. Show must be called to put the control into
 * the popup and open it, and ExitFlip closes it once its animation ends; text typed straight into
 * DisplayBox is normalised and validated in DisplayBox_TextChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaClient;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Other
{
    public partial class Calculator : UserControl
    {   
        /// <summary>
        /// The popup that hosts the calculator, and its fixed-size child grid; Show adds this
        /// control to the grid, and both flip animations apply their projection to the grid.
        /// </summary>
        Popup pop;
        Grid grid;

        //计数机暂时关掉，重新打开还按上次的数据
        public static bool IsCalcOpen=false;

        bool IsDrag=false; //计数器拖动
        /// <summary>
        /// Last pointer position in root coordinates, refreshed on every move so that each move
        /// shifts the popup by an incremental delta.
        /// </summary>
        double beginX;
        double beginY;

        //计算器变量
        private string OperNum1=string.Empty ;
        /// <summary>
        /// Operands are kept as text and parsed with decimal.Parse in CalcResults; an empty
        /// OperNum1 means no operation has been started yet.
        /// </summary>
        private string OperNum2=string.Empty;
        private Operation CurOper ;
        private bool IsOper ;//是否是除去运算符的数字标志
        /// <summary>
        /// Set by CalcResults and cleared by digit input; while it is true, another operator key
        /// only replaces CurOper and does not compute again.
        /// </summary>
        private bool IsContinue;//是否是连续加减运算
        private bool IsClearDisplay ;//等号后是否清空显示的数字标志

        Stack<object> BtnStack = new Stack<object>();

        private bool IsFlag = false;//用来生成下次单击符号键时，CurOper被赋予的值
        private bool IsPreKeyOper = false;//是否是运算符处理后的键盘操作
        /// <summary>
        /// Saved in DisplayBox_TextInputStart and restored by DisplayBox_TextChanged when the new
        /// text fails to parse.
        /// </summary>
        private string tempInputNumber = string.Empty;//当要处理的输入不符合数据格式时，将保存输入之前的值

        /// <summary>
        /// The popup is sized to match the grid, but the control itself is only placed in the grid
        /// by Show.
        /// </summary>
        public Calculator()
        {
            InitializeComponent();

            // Starting at "0" lets the first digit replace the display rather than append to it
            // (see ProcessNumbers).
            this.DisplayBox.Text = "0";

            pop = new Popup();
            pop.Width = 300;
            pop.Height = 337.5;
            grid = new Grid();
            grid.Width = 300;
            grid.Height = 337.5;
            pop.Child = grid;

            this.Loaded += new RoutedEventHandler(Calculator_Loaded);          
        }

        void Calculator_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the equals button initial focus once the control is in the visual tree.
            this.BEqual.Focus();
        }
              
        /// <summary>
        /// Attached to the grid in Show; Escape closes the calculator the same way the exit button
        /// does.
        /// </summary>
        void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Calculator.IsCalcOpen = false ;
                ExitFlip();
            }
        }

        #region 数字键
        /// <summary>
        /// Only the first character of the button content is used, so each digit button's content
        /// must begin with its digit or '.'. Clearing IsFlag means the next operator press will
        /// compute the pending operation using the newly entered number.
        /// </summary>
        private void DigitBtn_Click(object sender, RoutedEventArgs e)
        {
            IsFlag = false;
            string tempBtnInput = ((Button)sender).Content.ToString();
            char[] buttonChars = tempBtnInput.ToCharArray();

            ProcessNumbers(buttonChars[0]);
        }
        #endregion

        #region 操作符运算

        private void OperBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button's Name selects the case in ProcessOperation, so operator button names
            // must match those case labels.
            ProcessOperation(((Button)sender).Name.ToString());
        }

        /// <summary>
        /// Parses both operand strings and applies the operation. Any failure, whether a parse
        /// error, a division by zero or an overflow, propagates to the catch in ProcessOperation.
        /// Setting IsContinue here means a repeated operator press without new digits only switches
        /// the operation.
        /// </summary>
        private decimal CalcResults(Operation oper)
        {
            decimal results=0;
            IsContinue = true;
            switch (oper)
            {
                case Operation.Add:
                    results = decimal.Parse(OperNum1) + decimal.Parse(OperNum2);
                    break;
                case Operation.Subtract:
                    results = decimal.Parse(OperNum1) - decimal.Parse(OperNum2);
                    break;
                case Operation.Multiply:
                    results = decimal.Parse(OperNum1) * decimal.Parse(OperNum2);
                    break;
                case Operation.Devide:
                    if (OperNum2 == "0")
                        throw new Exception("除数不能为0");
                    results = decimal.Parse(OperNum1) / decimal.Parse(OperNum2);
                    break;
                case Operation.None:
                    // With no pending operation the first operand is returned unchanged.
                    results = decimal.Parse(OperNum1);
                    break;
            }
            // Results are rounded to four decimal places with decimal's default midpoint-to-even
            // rule, e.g. 10 / 3 = 3.3333333… gives 3.3333.
            return decimal.Round(results, 4);
        }

        /// <summary>
        /// Each of the four operator cases follows the same pattern. The first operator copies the
        /// display into OperNum1. A later operator typed after a new number computes the pending
        /// operation with the display as OperNum2, shows the result and keeps it as the new first
        /// operand. For example, 2 + 3 + computes 5, displays it and leaves Add pending. Any
        /// exception shows a message and resets through Clear.
        /// </summary>
        private void ProcessOperation(string OperationName)
        {
            try
            {
                switch (OperationName)
                {
                    case "BPM"://正数负数
                        // Negates only the displayed number; stored operands and the pending
                        // operation are untouched.
                        this.DisplayBox.Text = (decimal.Parse(this.DisplayBox.Text) * (-1)).ToString();
                        break;
                    case "BDevide":
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = this.DisplayBox.Text;
                            CurOper = Operation.Devide;
                            IsFlag = true;
                        }
                        else
                        {
                            // No new number has been entered since the last operator, so only the
                            // pending operation is replaced, e.g. 5 + × leaves 5 × pending.
                            if (IsContinue || IsFlag)
                            {
                                CurOper = Operation.Devide;
                                break;
                            }
                            else
                            {
                                IsContinue = true;
                                OperNum2 = this.DisplayBox.Text;
                                var tempresults = CalcResults(this.CurOper);
                                // The rounded result becomes the new first operand as text, so the
                                // chain continues from it.
                                OperNum1 = tempresults.ToString("g0");
                                CurOper = Operation.Devide;
                                this.DisplayBox.Text = OperNum1;
                                IsFlag = true;
                            }
                        }
                        // Lets a digit typed on the keyboard next clear the display in
                        // DisplayBox_TextInputStart.
                        IsPreKeyOper = true;
                        break;
                    case "BMultiply":
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = this.DisplayBox.Text;
                            CurOper = Operation.Multiply;
                            IsFlag = true;
                        }
                        else
                        {
                            if (IsContinue || IsFlag)
                            {
                                CurOper = Operation.Multiply;
                                break;
                            }
                            else
                            {
                                IsContinue = true;
                                OperNum2 = this.DisplayBox.Text;
                                var tempresults = CalcResults(this.CurOper);
                                OperNum1 = tempresults.ToString("g0");
                                CurOper = Operation.Multiply;
                                this.DisplayBox.Text = OperNum1;
                                IsFlag = true;
                            }
                        }
                        IsPreKeyOper = true;
                        break;
                    case "BMinus":
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = this.DisplayBox.Text;
                            CurOper = Operation.Subtract;
                            IsFlag = true;
                        }
                        else
                        {
                            if (IsContinue || IsFlag)
                            {
                                CurOper = Operation.Subtract;
                                break;
                            }
                            else
                            {
                                IsContinue = true;
                                OperNum2 = this.DisplayBox.Text;
                                var tempresults = CalcResults(this.CurOper);
                                OperNum1 = tempresults.ToString("g0");
                                CurOper = Operation.Subtract;
                                this.DisplayBox.Text = OperNum1;
                                IsFlag = true;
                            }
                        }
                        IsPreKeyOper = true;
                        break;
                    case "BPlus":
                        IsOper = true;
                        if (string.IsNullOrEmpty(OperNum1))
                        {
                            OperNum1 = this.DisplayBox.Text;
                            CurOper = Operation.Add;
                            IsFlag = true;
                        }
                        else
                        {
                            if (IsContinue || IsFlag)
                            {
                                CurOper = Operation.Add;
                                break;
                            }
                            else
                            {
                                OperNum2 = this.DisplayBox.Text;
                                var tempresults = CalcResults(this.CurOper);
                                OperNum1 = tempresults.ToString("g0");
                                CurOper = Operation.Add;
                                this.DisplayBox.Text = OperNum1;
                                IsFlag = true;
                            }
                        }
                        IsPreKeyOper = true;
                        break;
                    // With a pending operation, the display becomes the second operand and is
                    // replaced by the result, and all operation state is reset (7 × 6 = shows 42).
                    // IsClearDisplay makes the next digit start a fresh number, while a following
                    // operator picks up the shown result as OperNum1 because OperNum1 is empty
                    // again.
                    case "BEqual":
                        IsOper = false;
                        IsClearDisplay = true;

                        if (CurOper != Operation.None)
                        {
                            OperNum2 = this.DisplayBox.Text;
                            this.DisplayBox.Text = CalcResults(CurOper).ToString("g0");
                            this.CurOper = Operation.None;
                            OperNum1 = string.Empty;
                            OperNum2 = string.Empty;
                            this.IsFlag = false;
                        }                        
                        break;
                    case "BC":
                        this.Clear();
                        break;
                    // Acts as a backspace: a single character collapses to "0", and removing the
                    // digit from "-5" leaves "-", which is also turned into "0".
                    case "BCE":
                        if (this.DisplayBox.Text == "0") return;
                        if (this.DisplayBox.Text.Length == 1)
                        {
                            this.DisplayBox.Text = "0";
                            return;
                        }
                        this.DisplayBox.Text = this.DisplayBox.Text.Substring(0, this.DisplayBox.Text.Length - 1);
                        if (this.DisplayBox.Text == "-") this.DisplayBox.Text = "0";
                        break;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("操作不能进行！");
                this.Clear();
            }
        }

        /// <summary>
        /// Returns all operation state and the display to their initial values; IsPreKeyOper and
        /// tempInputNumber are not reset here.
        /// </summary>
        private void Clear()
        {
            this.DisplayBox.Text = "0";
            OperNum1 = string.Empty;
            OperNum2 = string.Empty;
            this.CurOper = Operation.None;
            this.IsOper = false;
            this.IsClearDisplay = false;
            this.IsContinue = false;
            this.IsFlag = false;
        }

        #endregion

        /// <summary>
        /// Has two paths. While IsOper is false, digits are appended to the current number, after
        /// the display is first cleared if equals has just been pressed. Right after an operator,
        /// the display is emptied and the digit starts the second operand.
        /// </summary>
        private void ProcessNumbers(char c)
        {
            if (IsOper==false)//非除去运算符的后续数字输入
            {                
                if (this.IsClearDisplay)//运算符之后的输入
                {
                    this.IsClearDisplay = false;
                    this.DisplayBox.Text = string.Empty;
                    if (CurOper == Operation.None)
                        OperNum1 = string.Empty;
                }
                // Appending is refused once the display already holds more than 14 characters;
                // DisplayBox_TextChanged enforces the same limit on every change.
                if (this.DisplayBox.Text.Length > 14)
                    return;
                if (c == '.')
                {
                    if (this.DisplayBox.Text.IndexOf('.') >= 0)//数值中有小数点
                        return;
                    else
                    {
                        if (string.IsNullOrEmpty(DisplayBox.Text))
                        {
                            // A leading '.' becomes "0." so that the text stays parseable.
                            DisplayBox.Text = '0' + c.ToString();
                            return;
                        }
                        else
                            DisplayBox.Text += c;
                    }
                }
                else if (c >= '0' && c <= '9')
                {
                    if (this.DisplayBox.Text == "0")//如果开始数字为0则直接替换
                    {
                        this.DisplayBox.Text = c.ToString();
                    }
                    else
                    {
                        this.DisplayBox.Text += c;
                    }
                }
                IsContinue = false;
            }
            else     //运算符之后的首次数字输入
            {
                // Because the display was just emptied, the '.' and "0" checks below never match;
                // a '.' yields ".", which DisplayBox_TextChanged rewrites to "0.".
                this.DisplayBox.Text = string.Empty;
                if (c == '.')
                {
                    if (this.DisplayBox.Text.IndexOf('.') >= 0)
                        return;
                    else
                        this.DisplayBox.Text += c;
                }
                else if (c >= '0' && c <= '9')
                {
                    if (this.DisplayBox.Text == "0")//如果开始数字为0则直接替换
                    {
                        this.DisplayBox.Text = c.ToString();
                    }
                    else
                    {
                        this.DisplayBox.Text += c;
                    }
                }
                // From here on digits are appended to this second operand until the next operator.
                IsOper = false;
                IsContinue = false;
                this.IsClearDisplay = false;
            }            
        }

        //计算器动画
        private void OpenFlip()
        {
            // Rotates the grid about its horizontal axis through the bottom edge
            // (CenterOfRotationY = 1), from -90° (edge-on, invisible) to 0° over one second with a
            // cubic ease-out. A new projection replaces any earlier one each time.
            PlaneProjection p = new PlaneProjection();
            p.CenterOfRotationY = 1;
            p.CenterOfRotationX = 0.5;
            this.grid.Projection = p;
            Storyboard sboard = new Storyboard();
            DoubleAnimation danimation = new DoubleAnimation();
            danimation.From = -90;
            danimation.To = 0;
            danimation.Duration = TimeSpan.FromSeconds(1);
            PowerEase pEase = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 };

            danimation.EasingFunction = pEase;
            Storyboard.SetTargetProperty(danimation, new PropertyPath("RotationX"));
            Storyboard.SetTarget(danimation, p);
            sboard.Children.Add(danimation);
            sboard.Begin();
        }

        private void ExitFlip()
        {
            // Ignores repeat calls while a close animation is already running; sboard_Completed
            // clears the flag.
            if (IsExitFlip == true) return;
            PlaneProjection p = new PlaneProjection();
            p.CenterOfRotationY = 1;
            p.CenterOfRotationX = 0.5;
            this.grid.Projection = p;
            Storyboard sboard = new Storyboard();
            // The reverse of OpenFlip, turning the grid from face-on to edge-on about the same
            // bottom-edge axis.
            DoubleAnimation danimation = new DoubleAnimation();
            danimation.From = 0;
            danimation.To = -90;
            danimation.Duration = TimeSpan.FromSeconds(1);
            PowerEase pEase = new PowerEase() { EasingMode = EasingMode.EaseOut, Power = 3 };

            danimation.EasingFunction = pEase;
            Storyboard.SetTargetProperty(danimation, new PropertyPath("RotationX"));
            Storyboard.SetTarget(danimation, p);
            sboard.Children.Add(danimation);
            sboard.Begin();
            IsExitFlip = true;
            // The popup is closed only when the animation finishes, so the flip stays visible.
            sboard.Completed += new EventHandler(sboard_Completed);         
            
        }

        bool IsExitFlip = false;
        void sboard_Completed(object sender, EventArgs e)
        {
            IsExitFlip = false;
            pop.IsOpen = false;
        }

        /// <summary>
        /// Places the control in the popup grid, attaches the Escape handler and opens the popup
        /// with the flip-in animation.
        /// </summary>
        public void Show()
        {
            grid.Children.Add(this);
            this.grid.KeyDown +=new KeyEventHandler(grid_KeyDown);
            pop.AllowDrop = true;
            pop.IsOpen = true;
            
            //计算器动画
            OpenFlip();
        }

        /// <summary>
        /// These properties pass straight through to the popup; the offsets are the same values the
        /// drag handlers move.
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

        //计数器退出
        private void BExit_Click(object sender, RoutedEventArgs e)
        {
            IsCalcOpen = false;
            ExitFlip();           
        }
        //拖动的 三个事件
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the root visual (null) so they stay comparable while
            // the popup itself moves.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;
            ((UIElement)sender).CaptureMouse();
        }

        /// <summary>
        /// Moves the popup by the pointer delta since the last event. If the current offset is
        /// already past an edge of the plug-in content area, that axis is snapped to the edge and
        /// only the other axis moves. For example, a vertical offset of -3 is reset to 0 while the
        /// horizontal offset still follows the pointer.
        /// </summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDrag)
            {
                double nowX, nowY, offsetX, offsetY;
                nowX = e.GetPosition(null).X;
                nowY = e.GetPosition(null).Y;
                offsetX = (double)pop.GetValue(Popup.HorizontalOffsetProperty);
                offsetY = (double)pop.GetValue(Popup.VerticalOffsetProperty);

                //拖到上边缘
                if (offsetY < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + (nowX - beginX));
                    pop.SetValue(Popup.VerticalOffsetProperty, 0.0);
                    beginX = nowX;
                    beginY = nowY;
                    return;
                }
                //拖到下边缘
                if (offsetY > Application.Current.Host.Content.ActualHeight - this.Height)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + (nowX - beginX));
                    pop.SetValue(Popup.VerticalOffsetProperty, Application.Current.Host.Content.ActualHeight - this.Height);
                    beginX = nowX;
                    beginY = nowY;
                    return;
                }
                //拖到左边缘
                if (offsetX < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, 0.0);
                    pop.SetValue(Popup.VerticalOffsetProperty, offsetY + (nowY - beginY));
                    beginX = nowX;
                    beginY = nowY;
                    return;
                }
                //拖到右边缘
                if (offsetX > Application.Current.Host.Content.ActualWidth - this.Width)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, Application.Current.Host.Content.ActualWidth - this.Width);
                    pop.SetValue(Popup.VerticalOffsetProperty, offsetY + (nowY - beginY));
                    beginX = nowX;
                    beginY = nowY;
                    return;
                }
                //正常拖拽
                pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + (nowX - beginX));
                pop.SetValue(Popup.VerticalOffsetProperty, offsetY + (nowY - beginY));
                beginX = nowX;
                beginY = nowY;
            }
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag and releases the capture taken on mouse down, so later moves no longer
            // shift the popup.
            IsDrag = false;
            ((UIElement)sender).ReleaseMouseCapture();
        }
                
        #region 键盘输入

        /// <summary>
        /// Normalises text typed into the display. Each assignment to Text raises this handler
        /// again, and the repeated passes settle once the text stops changing. In order, it trims
        /// spaces, rejects more than 14 characters, replaces text beginning with '.' with "0.",
        /// strips leading zeros from whole numbers ("007" becomes "7"), maps empty text to "0" and
        /// restores the previous text if double.Parse fails.
        /// </summary>
        private void DisplayBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            DisplayBox.Text = DisplayBox.Text.Trim();
            //字符个数验证
            if (DisplayBox.Text.Length > 14)
            {
                MessageBox.Show("最大支持14位数据计算，请重新输入！");
                DisplayBox.Text = "0";
                return;
            }
            //单个小数点处理
            if (DisplayBox.Text.IndexOf('.') == 0)
            {
                DisplayBox.Text = "0.";
            }
            //清除整数部分以0开头的情况
            if (!DisplayBox.Text.Contains('.') && DisplayBox.Text.Length > 1)
            {
                DisplayBox.Text = DisplayBox.Text.TrimStart('0');
            }
            //输入为空时
            if (DisplayBox.Text == string.Empty)
            {
                DisplayBox.Text = "0";
            }

            //数据验证，如果不符合数据格式，则恢复之前的输入
            try
            {
                double.Parse(DisplayBox.Text);
            }
            catch (FormatException)
            {
                DisplayBox.Text = this.tempInputNumber;
            }

            // Keeps the caret at the end so that typing continues to append.
            DisplayBox.SelectionStart = DisplayBox.Text.Length;
        }

        /// <summary>
        /// Runs before typed text is applied. It saves the current text for DisplayBox_TextChanged
        /// to restore, and when AppUtilsClient.IsNumber accepts the key right after a keyboard
        /// operator, it empties the display so the key starts the second operand, as ProcessNumbers
        /// does for buttons.
        /// </summary>
        private void DisplayBox_TextInputStart(object sender, TextCompositionEventArgs e)
        {
            this.tempInputNumber = DisplayBox.Text;
            DisplayBox.SelectionStart = DisplayBox.Text.Length;

            string key = e.Text;
            if ((this.IsOper == true) && (this.IsPreKeyOper == true) && AppUtilsClient.IsNumber(key))
            {
                DisplayBox.Text = string.Empty;
                this.IsPreKeyOper = false;
                this.IsFlag = false;
                this.IsContinue = false;
            }
        }

        /// <summary>
        /// Maps the numeric-keypad operator keys and Enter to the matching button names, so
        /// keyboard and buttons share ProcessOperation; any other key is left to normal text input.
        /// </summary>
        private void DisplayBox_KeyDown(object sender, KeyEventArgs e)
        {
            //加
            if (e.Key == Key.Add)
            {
                this.ProcessOperation(this.BPlus.Name);
                return;
            }
            //乘
            if (e.Key == Key.Multiply)
            {
                this.ProcessOperation(this.BMultiply.Name);
                return;
            }
            //减
            if (e.Key == Key.Subtract)
            {
                this.ProcessOperation(this.BMinus.Name);
                return;
            }
            //除
            if (e.Key == Key.Divide)
            {
                this.ProcessOperation(this.BDevide.Name);
                return;
            }
            //Enter
            if (e.Key == Key.Enter)
            {
                this.ProcessOperation(this.BEqual.Name);
                return;
            }
        }

        #endregion
    } 
}
