/*
 * Implements a templated time entry control with separate hour, minute and second text boxes and
 * up/down image buttons, bound to form data. OnApplyTemplate fetches the template parts, wires
 * their events and shows the pending time value. DataBind stores that value in timeValue first and
 * redraws only once the template has been applied, as tracked by flag. Focus handlers record the
 * current box, and typed keys, arrow keys and the two buttons all act on it, stepping with
 * wraparound and limiting typed digits to valid times. GetValue joins the boxes as
 * hours:minutes:seconds, and the SaveData methods write that as JSON or into form fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Web.Ajax;
using Control = Galbenia.Windows.Controls.Control;

namespace CarpaClient.Controls
{
    public class TimeBox : Control, IControl, IFormInject, IDataBoundControl,IReportControl
    {
        /// 所在form
        Form form;
        /// 小时元素
        TextBox hour;
        /// 秒钟元素
        TextBox second;
        /// 分钟元素
        TextBox minute;
        /// 设置时间上调按钮
        Galbenia.Windows.Controls.Image bt_up;
        /// 设置时间下调按钮
        Galbenia.Windows.Controls.Image bt_down;

        /// 组件节点
        Grid TimeBoxRoot;
        /// 控件的三个输入文本框元素队列
        List<TextBox> elements;
        /// 当前获取焦点的元素
        TextBox currentFocusElement;
        /// 报表文本
        private string _ReportText;
        public string ReportField
        {
            get;
            set;
        }
        public string ReportText
        {
            get { return _ReportText; }
            set { _ReportText = value; }
        }
        public bool ReportVisible
        {
            get;
            set;
        }

        /// 绑定字段
        private string _DataField;
        public string DataField
        {
            get { return _DataField; }
            set { _DataField = value; }
        }
        public bool IsVisible
        {
            get { return UIUtils.GetElementVisible(this); }
            set { UIUtils.SetElementVisible(this, value); }
        }

        public Form Form
        {
            get { return UIUtils.GetForm(this, ref form); }
        }

        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }

        public bool CanFocus
        {
            get { return true; }
        }

        /// <summary>
        /// Becomes true only at the end of OnApplyTemplate; DataBind checks it to decide whether
        /// the boxes exist and can be refreshed now, or whether Init will pick up timeValue later.
        /// </summary>
        private bool flag = false;//是否需要初始化

        /// <summary>
        /// Maps top-row and numpad digit keys to their values 0 to 9; SetElementText uses it to
        /// read the typed digit.
        /// </summary>
        private System.Collections.Hashtable keysValues = new Hashtable();

        /// <summary>
        /// Pending time text to show. Empty means Init shows the current clock time, "::" means
        /// blank boxes, and anything else must split on ':' into three integers.
        /// </summary>
        private string timeValue = string.Empty;

        /// 日期字段名
        private string _MainComponentDataField;

        public string MainComponentDataField
        {
            get { return _MainComponentDataField; }
            set { _MainComponentDataField = value; }
        }
        public TimeBox()
        {
            // Points the control at its default style so the template holding the named parts can
            // be found and applied.
            DefaultStyleKey = typeof(TimeBox);
        }

        /// <summary>
        /// Order matters: the parts must be fetched before BindEvent subscribes to them, elements
        /// is built in Init, and flag is set last so later DataBind calls refresh the display
        /// directly.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            InitKeyValue();
            InitElements();
            BindEvent();
            Init();
            flag = true;
        }

        private void InitElements()
        {

            // GetTemplateChild with "as" yields null when a part is missing or of another type,
            // and BindEvent would then fail on the first subscription.
            hour = GetTemplateChild("hour") as TextBox;
            second = GetTemplateChild("second") as TextBox;
            minute = GetTemplateChild("minute") as TextBox;

            bt_up = GetTemplateChild("bt_up") as Galbenia.Windows.Controls.Image;
            bt_down = GetTemplateChild("bt_down") as Galbenia.Windows.Controls.Image;

            TimeBoxRoot = GetTemplateChild("TimeBoxRoot") as Grid;
        }

        private void Init()
        {
            elements = new List<TextBox>();

            elements.Add(hour);
            elements.Add(minute);
            elements.Add(second);

            // No bound value yet, so the control defaults to the current local time formatted with
            // a 24-hour clock, e.g. 14:05:09.
            if (string.IsNullOrEmpty(timeValue))
            {
                DateTime dateTime = DateTime.Now;
                string dateString = dateTime.ToString("HH:mm:ss");
                timeValue = dateString;
            }

            // "::" is the marker DataBind sets when the date field holds an empty string; it
            // clears all three boxes instead of parsing.
            if (timeValue == "::")
            {
                SetValue();
            }
            else
                SetValue(timeValue);
        }

        private void BindEvent()
        {
            hour.GotFocus += new RoutedEventHandler(ElementGotFocus);
            minute.GotFocus += new RoutedEventHandler(ElementGotFocus);
            second.GotFocus += new RoutedEventHandler(ElementGotFocus);

            hour.LostFocus += new RoutedEventHandler(ElementLostFocus);
            minute.LostFocus += new RoutedEventHandler(ElementLostFocus);
            second.LostFocus += new RoutedEventHandler(ElementLostFocus);

            // Leaving the whole control pads and recolours all three boxes, while each box's own
            // LostFocus only pads that box.
            this.LostFocus += new EventHandler(TimeBox_LostFocus);

            hour.KeyDown += new KeyEventHandler(ElementKeyDown);
            minute.KeyDown += new KeyEventHandler(ElementKeyDown);
            second.KeyDown += new KeyEventHandler(ElementKeyDown);

            // The buttons step whichever box currently has focus; hover and leave only swap the
            // button images and reset the highlight.
            bt_up.Click += new EventHandler(BtUpClick);
            bt_down.Click += new EventHandler(BtDownClick);
            bt_down.MouseLeave += new MouseEventHandler(ElementMouseLeave);
            bt_up.MouseLeave += new MouseEventHandler(ElementMouseLeave);
            bt_up.MouseMove += new MouseEventHandler(ElementMouseMove);
            bt_down.MouseMove += new MouseEventHandler(ElementMouseMove);
        }

        private void InitKeyValue()
        {
            keysValues.Add(Key.D0, 0);
            keysValues.Add(Key.D1, 1);
            keysValues.Add(Key.D2, 2);
            keysValues.Add(Key.D3, 3);
            keysValues.Add(Key.D4, 4);
            keysValues.Add(Key.D5, 5);
            keysValues.Add(Key.D6, 6);
            keysValues.Add(Key.D7, 7);
            keysValues.Add(Key.D8, 8);
            keysValues.Add(Key.D9, 9);
            keysValues.Add(Key.NumPad0, 0);
            keysValues.Add(Key.NumPad1, 1);
            keysValues.Add(Key.NumPad2, 2);
            keysValues.Add(Key.NumPad3, 3);
            keysValues.Add(Key.NumPad4, 4);
            keysValues.Add(Key.NumPad5, 5);
            keysValues.Add(Key.NumPad6, 6);
            keysValues.Add(Key.NumPad7, 7);
            keysValues.Add(Key.NumPad8, 8);
            keysValues.Add(Key.NumPad9, 9);
        }

        /// 控件获得焦点
        private void ElementGotFocus(object sender, EventArgs e)
        {
            TextBox element = (TextBox)sender;

            // The direct cast throws for a non-TextBox sender, so this check only catches a null
            // sender.
            if (element == null)
            {
                return;
            }

            // Disabled boxes are neither highlighted nor made current, so the buttons keep acting
            // on the previously focused box.
            if (!element.IsEnabled)
            {
                return;
            }

            SetStyle(element);

            currentFocusElement = element;
        }

        /// 控件失去焦点
        private void TimeBox_LostFocus(object sender, EventArgs e)
        {
            IControl control = (IControl)sender;

            if (control == null)
            {
                return;
            }
            // Pads every box to two digits and restores black on white, clearing both the
            // light-blue focus colour and the dark stepping highlight.
            foreach (var element in elements)
            {
                FullElementText(element);

                element.Foreground = new SolidColorBrush(Colors.Black);

                element.Background = new SolidColorBrush(Colors.White);
            }
        }

        private void ElementLostFocus(object sender, EventArgs e)
        {
            if (sender != null)
            {
                FullElementText(sender as TextBox);
            }
        }

        private void SetStyle(TextBox element)
        {
            // When the whole control is disabled, focus changes neither colours nor padding.
            if (!IsEnabled)
            {
                return;
            }

            // Light blue marks the focused box; the others are padded and reset so only one box
            // appears highlighted at a time.
            element.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 173, 216, 230));
            foreach (TextBox e in elements)
            {
                if (e == element)
                {
                    continue;
                }
                FullElementText(e);

                e.Foreground = new SolidColorBrush(Colors.Black);
                e.Background = new SolidColorBrush(Colors.White);
            }
        }
        /// 设置输入文本框的文本
        private void ElementKeyDown(object sender, KeyEventArgs args)
        {
            TextBox eventElement = currentFocusElement;

            if (!IsEnabled)
            {
                args.Handled = true;
                return;
            }
            // Tab or Enter moves hour to minute and minute to second; on the second box focus is
            // not moved here.
            if (args.Key == Key.Tab || args.Key == Key.Enter)
            {
                if (currentFocusElement == hour)
                    minute.Focus();
                else if (currentFocusElement == minute)
                    second.Focus();
            }
            else if (args.Key == Key.Up)
            {
                // The arrow keys reuse the button handlers, which ignore sender and step
                // currentFocusElement.
                BtUpClick(sender, new EventArgs());
            }
            else if (args.Key == Key.Down)
            {
                BtDownClick(sender, new EventArgs());
            }
            else if (((args.Key < Key.D0 || args.Key > Key.D9)
                && (args.Key < Key.NumPad0 || args.Key > Key.NumPad9)
                && !Key.Delete.Equals(args.Key))
                || ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && !Key.Delete.Equals(args.Key)))
            {
                args.Handled = true;
                return;
            }
            else
                SetElementText(eventElement, args.Key, args);
        }

        private void ElementMouseLeave(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.Image clickBt = (Galbenia.Windows.Controls.Image)sender;
            if (clickBt == bt_down)
            {
                // Restores the normal button image and undoes the white-on-dark highlight that a
                // button click put on the focused box.
                bt_down.Url = "images/down_Leave.png";
            }
            else
            {
                bt_up.Url = "images/up_Leave.png";
            }

            if (currentFocusElement != null)
            {

                currentFocusElement.Foreground = new SolidColorBrush(Colors.Black);

                currentFocusElement.Background = new SolidColorBrush(Colors.White);
            }
        }
        private void ElementMouseMove(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.Image clickBt = (Galbenia.Windows.Controls.Image)sender;
            if (clickBt == bt_down)
            {
                // Hover image for whichever button the mouse is over.
                bt_down.Url = "images/down_Move.png";
            }
            else
            {
                bt_up.Url = "images/up_Move.png";
            }
        }
        /// 向上调节时分秒的时间数
        private void BtUpClick(object sender, EventArgs e)
        {
            TextBox element = currentFocusElement;

            if (element == null)
            {
                return;
            }

            if (!IsEnabled)
            {
                return;
            }
            // White text on a translucent dark background marks the box being stepped;
            // ElementMouseLeave resets it.
            currentFocusElement.Foreground = new SolidColorBrush(Colors.White);
            currentFocusElement.Background = new SolidColorBrush(Color.FromArgb(180, 0, 0, 0));

            string elementText = element.Text;

            // An empty box counts as 0, so the first step up gives "01" after padding.
            if (elementText.Length == 0)
            {
                elementText = "0";
            }

            // Convert.ToInt16 throws FormatException if the box holds non-numeric text.
            int num = Convert.ToInt16(elementText);

            if (element == hour)
            {
                // Wraps at the top: hour 23 becomes "00", minute or second 59 becomes "00". These
                // are already two digits, so no padding is needed before returning.
                if (num == 23)
                {
                    element.Text = "00";
                    return;
                }
            }
            else
            {
                if (num == 59)
                {
                    element.Text = "00";
                    return;
                }
            }
            // Ordinary step, e.g. "07" parses to 7, becomes "8", then is padded to "08".
            element.Text = (++num).ToString();
            FullElementText(element);
        }

        private void ElementMouseEnter(object sender, MouseEventArgs e)
        {
            // Applies the same white-on-dark highlight the buttons use to the focused box when the
            // control is enabled.
            if (currentFocusElement != null && IsEnabled)
            {
                currentFocusElement.Foreground = new SolidColorBrush(Colors.White);
                currentFocusElement.Background = new SolidColorBrush(Color.FromArgb(180, 0, 0, 0));
            }
        }

        private void BtDownClick(object sender, EventArgs e)
        {
            TextBox element = currentFocusElement;

            if (element == null)
            {
                return;
            }

            if (!IsEnabled)
            {
                return;
            }
            currentFocusElement.Foreground = new SolidColorBrush(Colors.White);
            currentFocusElement.Background = new SolidColorBrush(Color.FromArgb(180, 0, 0, 0));

            string elementText = element.Text;

            // Stepping down from an empty box takes the zero branch below and wraps to the
            // maximum.
            if (elementText.Length == 0)
            {
                elementText = "0";
            }

            int num = Convert.ToInt16(elementText);

            // Wraps at the bottom: 0 becomes "23" for hours and "59" for minutes and seconds;
            // otherwise e.g. "10" becomes "9" and is padded to "09".
            if (element == hour)
            {
                if (num == 0)
                {
                    element.Text = "23";
                    return;
                }
            }
            else
            {
                if (num == 0)
                {
                    element.Text = "59";
                    return;
                }
            }
            element.Text = (--num).ToString();
            FullElementText(element);
        }

        /// 根据按下的时间类型计算后输入到指定的位置
        private void SetElementText(TextBox element, Key key, KeyEventArgs args)
        {
            // Writes no digit itself: it either clears the box so the typed digit starts a fresh
            // value, or marks the key handled to reject it; an allowed digit reaches the box only
            // through the box's own key input.
            string elementText = element.Text;

            int length = elementText.Length;

            // Only the parse needs a number here; length stays 0, so an empty box takes the same
            // start-a-new-value path as a full one.
            if (length == 0)
            {
                elementText = "0";
            }

            int value = 0;
            int num = Convert.ToInt16(elementText);

            if (keysValues.ContainsKey(key))
            {
                value = (int)keysValues[key];
            }
            else
            {
                return;
            }

            if (hour == element)
            {
                // A full or empty hour box starts a new value, whose first digit may only be 0 to
                // 2. E.g. typing 3 into "14" is rejected, while 1 clears it so "1" follows.
                if (length == 2 || length == 0)
                {
                    if (value > 2)
                    {
                        args.Handled = true;
                        return;
                    }
                    else
                        element.Text = "";
                }
                else
                {
                    // Second digit of an hour: after "2", digits above 3 are rejected so 24 to 29
                    // cannot be typed; after "0" or "1" any digit is allowed.
                    if (num > 1 && value > 3)
                    {
                        args.Handled = true;
                        return;
                    }
                }
            }
            else if (minute == element || second == element)
            {
                // A new minute or second value may start only with 0 to 5, which keeps it at 59 or
                // below; the second digit is unrestricted, e.g. "5" then 9 gives 59.
                if (length == 2 || length == 0)
                {
                    if (value > 5)
                    {
                        args.Handled = true;
                        return;
                    }
                    element.Text = "";
                }
            }
        }

        private void FullElementText(TextBox element)
        {
            // Pads a single digit to two, e.g. "7" to "07"; empty and two-digit text are left as
            // they are.
            if (element.Text.Length == 1)
            {
                element.Text = "0" + element.Text;
            }
        }

        public string GetValue()
        {
            string timeString = string.Empty;

            // Returns an empty string unless all three boxes have text, so a partly filled control
            // reads as no value.
            if (hour.Text != ""
                && minute.Text != ""
                && second.Text != "")
            {
                timeString = hour.Text + ":" + minute.Text + ":" + second.Text;
            }

            return timeString;
        }


        public void SetValue(int hour, int minute, int second)
        {

            // Each part is range-checked before any box is changed, so an out-of-range argument
            // throws and leaves the display as it was.
            if (hour > 23 || hour < 0)
            {
                throw new Exception("小时数不合法。");
            }

            if (minute > 59 || minute < 0)
            {
                throw new Exception("分钟数不合法。");
            }

            if (second > 59 || second < 0)
            {
                throw new Exception("秒钟数不合法。");
            }

            this.hour.Text = hour.ToString();
            this.minute.Text = minute.ToString();
            this.second.Text = second.ToString();

            // Pads after assignment, e.g. (9, 5, 0) shows 09, 05, 00.
            foreach (var element in elements)
            {
                FullElementText(element);
            }
        }
        public void SetValue()
        {
            // Blank boxes make GetValue return an empty string.
            this.hour.Text = "";
            this.minute.Text = "";
            this.second.Text = "";
        }

        public void SetValue(string timeStr)
        {
            string[] tempStr;
            // Needs exactly two ':' separators, e.g. "9:5:3" gives 09:05:03 on screen;
            // Convert.ToInt32 throws on non-numeric parts, and SetValue(int, int, int) throws on
            // out-of-range values.
            tempStr = timeStr.Split(':');

            if (tempStr.Length != 3)
            {
                throw new Exception("输入的时间字符不合法。");
            }

            int hour = 0;
            int minute = 0;
            int second = 0;

            hour = Convert.ToInt32(tempStr[0]);
            minute = Convert.ToInt32(tempStr[1]);
            second = Convert.ToInt32(tempStr[2]);

            SetValue(hour, minute, second);
        }

        public string SaveData()
        {
            // Serializes a one-item list whose object has a single "value" key holding GetValue's
            // text, empty when any box is blank.
            string returnStr = string.Empty;
            IHashObjectList valueList = new HashObjectList();
            IHashObject valueHashObject = new HashObject();
            valueHashObject["value"] = this.GetValue();
            valueList.Add(valueHashObject);
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
            returnStr = serializer.Serialize(valueList);
            return returnStr;
        }
        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            // Writes the time text to DataField when set, and separately rewrites
            // MainComponentDataField as that field's date part plus this time.
            string timeItem = GetValue();
            if (!string.IsNullOrEmpty(this.DataField))
            {
                dataController.SetValue(this.DataField, timeItem);
            }

            if (!string.IsNullOrEmpty(this.MainComponentDataField))
            {
                object dateTimeObject = dataController.GetValue(this.MainComponentDataField);
                string dateTime = string.Empty;
                // With a stored date the result is its short date string, a space and the time,
                // e.g. date text followed by " 08:30:00"; with no date it is the time alone.
                if (dateTimeObject != null && dateTimeObject.ToString() != "")
                {
                    dateTime = Convert.ToDateTime(dateTimeObject.ToString()).ToShortDateString() + " " + timeItem;
                }
                else
                {
                    dateTime = timeItem;
                }
                // When both the date and the time are empty, the field receives null instead of an
                // empty string.
                if (dateTime == "") dateTime = null;//有时因为日期设为null，导致这里报错
                dataController.SetValue(this.MainComponentDataField, dateTime);
            }
        }

        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            // Cleared first, so a null date field returns early leaving timeValue empty, and a
            // later Init then shows the current time.
            timeValue = "";
            if (!string.IsNullOrEmpty(MainComponentDataField) && dataController.GetValue(MainComponentDataField) == null) return;
            // An empty-string date field stores the "::" marker for Init and, once the template is
            // applied, blanks the boxes at once.
            if (!string.IsNullOrEmpty(MainComponentDataField) && dataController.GetValue(MainComponentDataField).ToString() == "")
            {//由于主数据源没有从数据库中读到值，加载时应该设为空
                timeValue = "::";
                if (flag)
                    SetValue();
            }
            else
            {
                if (!string.IsNullOrEmpty(this.MainComponentDataField))
                {
                    object dateTimeObject = dataController.GetValue(this.MainComponentDataField);
                    if (dateTimeObject != null && dateTimeObject.ToString() != "")
                    {
                        //获得当mainfield的时分秒
                        timeValue = Convert.ToDateTime(dateTimeObject.ToString()).ToLongTimeString();
                    }
                }
                else if (!string.IsNullOrEmpty(this.DataField))
                {
                    // Without a date field, the bound time text is used as it stands and must be
                    // in a form SetValue(string) accepts.
                    object timeObject = dataController.GetValue(this.DataField);
                    if (timeObject != null)
                    {
                        timeValue = timeObject.ToString();
                    }
                }
                // Before OnApplyTemplate the boxes do not exist yet; timeValue is kept and
                // OnApplyTemplate's own Init applies it.
                if (flag)
                    Init();
            }
        }
    }
}
