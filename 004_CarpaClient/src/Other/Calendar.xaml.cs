/*
 * Drives a month-view calendar panel hosted in a popup. The constructor fills the year (1900–2050)
 * and month dropdowns, selects the current date and builds a 42-cell grid of dates through
 * setList. Changing a dropdown, clicking the previous or next buttons, or clicking a grey cell
 * from a neighbouring month all end in a dropdown selection change. That change rebuilds the grid
 * and refreshes the year labels through setYearInfo. Show opens the popup with a flip-in
 * animation, Escape or the exit button flips it back and closes it, and left-button dragging moves
 * the popup within the host area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

namespace CarpaClient.Other
{
    public partial class Calendar : UserControl
    {
        /// <summary>
        /// Backing list for the dates list. setList clears and refills it with exactly 42 cells
        /// each time, so indices into it line up with dates.SelectedIndex.
        /// </summary>
        ObservableCollection<CalendarItem> items = new ObservableCollection<CalendarItem>();
        /// <summary>
        /// Captured once when the control is created. The Today button and the highlighted cell use
        /// this moment, not the clock at the time of the click.
        /// </summary>
        DateTime now = DateTime.Now;
        #region 属性及定义变量
        /// <summary>
        /// True between left-button down and up on the drag grid. MouseMove does nothing while it
        /// is false.
        /// </summary>
        bool IsDrag = false;
        /// <summary>
        /// Last pointer position in root coordinates. Each MouseMove applies only the change since
        /// this point and then moves the point forward, so the popup offset builds up step by step.
        /// </summary>
        double beginX, beginY;
        /// <summary>
        /// Created in the constructor with grid as its child. The offset properties and the drag
        /// handlers all read and write its offsets.
        /// </summary>
        System.Windows.Controls.Primitives.Popup pop;
        Grid grid;

        /// <summary>
        /// Forwards to the popup, so callers can position the calendar before or after calling
        /// Show.
        /// </summary>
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
        /// <summary>
        /// Stays false while the constructor sets the initial dropdown selections, so the
        /// SelectionChanged handlers skip rebuilding until setToday has built the list itself.
        /// </summary>
        bool isInit;
        public static bool IsCalcOpen = false;
        #endregion
        /// <summary>
        /// Call after construction: it puts this control into the popup's grid, hooks Escape
        /// handling and opens the popup before starting the flip-in.
        /// </summary>
        public void Show()
        {
            grid.Children.Add(this);
            this.KeyDown += new KeyEventHandler(grid_KeyDown);
            pop.AllowDrop = true;
            pop.IsOpen = true;
            OpenFlip();
        }
        void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape takes the same path as the exit button.
            if (e.Key == Key.Escape)
            {
                Calculator.IsCalcOpen = false;
                ExitFlip();
            }
        }

        void OpenFlip()
        {
            // The projection pivots on the bottom edge (CenterOfRotationY 1) at the horizontal
            // middle. Animating RotationX from -90 to 0 swings the panel up into view, and the
            // cubic ease-out puts most of the motion early in the one-second run.
            PlaneProjection pp = new PlaneProjection();
            pp.CenterOfRotationY = 1;
            pp.CenterOfRotationX = .5;
            grid.Projection = pp;

            Storyboard sboard = new Storyboard();

            DoubleAnimation da = new DoubleAnimation();
            da.From = -90;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            PowerEase pe = new PowerEase();
            pe.EasingMode = EasingMode.EaseOut;
            pe.Power = 3;
            da.EasingFunction = pe;
            Storyboard.SetTargetProperty(da, new PropertyPath("RotationX"));
            Storyboard.SetTarget(da, pp);
            sboard.Children.Add(da);
            sboard.Begin();
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Calendar()
        {
            InitializeComponent();
            for (int i = 1900; i <= 2050; i++)
            {
                yeardrop.Items.Add(i.ToString());
            }
            for (int i = 1; i <= 12; i++)
            {
                monthdrop.Items.Add(i.ToString());
            }
            setToday();

            isInit = true;

            // The popup and its grid exist from construction, but nothing is shown until Show adds
            // this control and opens the popup.
            pop = new System.Windows.Controls.Primitives.Popup();
            grid = new Grid();
            pop.Child = grid;
            this.Loaded += new RoutedEventHandler(Calendar_Loaded);
        }

        void Calendar_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives keyboard focus to the Today button once loaded, so key presses such as Escape
            // bubble up to the KeyDown handler added in Show.
            today.Focus();
        }

        private void BExit_Click(object sender, RoutedEventArgs e)
        {
            Calculator.IsCalcOpen = false;
            ExitFlip();
        }

        #region Exit 动画
        bool IsExitFlip = false;
        void ExitFlip()
        {
            // Blocks a second exit while one is running. sboard_Completed clears the flag and
            // closes the popup.
            if (IsExitFlip)
            {
                return;
            }
            // Uses the same pivot and easing as OpenFlip but animates from 0 to -90, so the panel
            // swings back down before the popup closes.
            PlaneProjection pp = new PlaneProjection();
            pp.CenterOfRotationY = 1;
            pp.CenterOfRotationX = .5;
            grid.Projection = pp;

            Storyboard sboard = new Storyboard();

            DoubleAnimation da = new DoubleAnimation();
            da.From = 0;
            da.To = -90;
            da.Duration = TimeSpan.FromSeconds(1);
            PowerEase pe = new PowerEase();
            pe.EasingMode = EasingMode.EaseOut;
            pe.Power = 3;
            da.EasingFunction = pe;
            Storyboard.SetTargetProperty(da, new PropertyPath("RotationX"));
            Storyboard.SetTarget(da, pp);
            sboard.Children.Add(da);
            sboard.Begin();
            IsExitFlip = true;
            sboard.Completed += new EventHandler(sboard_Completed);
        }
        #endregion

        #region 拖动事件
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the start point in root coordinates. Capturing the mouse keeps moves and the
            // button release arriving when the pointer leaves the grid.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;
            (sender as UIElement).CaptureMouse();
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDrag)
            {
                double nowX = 0.0, nowY = 0.0;
                double offsetX = 0.0, offsetY = 0.0;
                nowX = e.GetPosition(null).X;
                nowY = e.GetPosition(null).Y;
                offsetX = (double)pop.GetValue(Popup.HorizontalOffsetProperty);
                offsetY = (double)pop.GetValue(Popup.VerticalOffsetProperty);
                // Only the first matching edge is handled on each move: top, then bottom, then
                // left, then right. The pinned axis is clamped and the other still follows the
                // pointer. The checks use the offsets from before this move, so the popup can pass
                // an edge by one step before the next move pins it. Example: with offsets (40, -5)
                // and a pointer change of (+10, +3), the popup goes to (50, 0).
                if (offsetY < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + nowX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, (double)0);
                    beginX = nowX;
                    beginY = nowY;
                }
                else if (offsetY > (Application.Current.Host.Content.ActualHeight - this.Height))
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + nowX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, (double)(Application.Current.Host.Content.ActualHeight - this.Height));
                    beginX = nowX;
                    beginY = nowY;
                }
                else if (offsetX < 0)
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, (double)0);
                    pop.SetValue(Popup.VerticalOffsetProperty, offsetY + nowY - beginY);
                    beginX = nowX;
                    beginY = nowY;
                }
                else if (offsetX > (Application.Current.Host.Content.ActualWidth - this.Width))
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, (double)(Application.Current.Host.Content.ActualWidth - this.Width));
                    pop.SetValue(Popup.VerticalOffsetProperty, offsetY + nowY - beginY);
                    beginX = nowX;
                    beginY = nowY;
                }                
                else
                {
                    pop.SetValue(Popup.HorizontalOffsetProperty, offsetX + nowX - beginX);
                    pop.SetValue(Popup.VerticalOffsetProperty, offsetY + nowY - beginY);
                    beginX = nowX;
                    beginY = nowY;
                }
            }
        }

        /// <summary>
        /// Runs when the exit flip ends. It clears the guard so a later exit can animate again,
        /// then closes the popup.
        /// </summary>
        void sboard_Completed(object sender, EventArgs e)
        {
            IsExitFlip = false;
            pop.IsOpen = false;
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsDrag = false;
            (sender as UIElement).ReleaseMouseCapture();
        }
        #endregion
        /// <summary>
        /// 日期点击离开时
        /// </summary>
        private void dates_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and that case falls back to the first
            // cell.
            CalendarItem sitem = items[dates.SelectedIndex < 0 ? 0 : dates.SelectedIndex];
            // The labels first follow the clicked date. For a grey cell, the month move below
            // fires the dropdown handlers, which rebuild the grid and reset the labels from day 1
            // of the new month.
            setYearInfo(Convert.ToInt32(sitem.Date.Year), Convert.ToInt32(sitem.Date.Month), Convert.ToInt32(sitem.Date.Day));
            if (sitem.position == Position.Before)
            {
                MovePrevMonth();
            }
            if (sitem.position == Position.After)
            {
                MoveNextMonth();
            }
        }
        /// <summary>
        /// 选中月份
        /// </summary>
        private void monthdrop_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isInit)
            {
                // Rebuilds the grid for the selected year and month. The year labels are taken
                // from the 1st of that month.
                setList(Convert.ToInt32(yeardrop.SelectedItem), Convert.ToInt32(monthdrop.SelectedItem));
                setYearInfo(Convert.ToInt32(yeardrop.SelectedItem), Convert.ToInt32(monthdrop.SelectedItem), 1);
            }
        }
        /// <summary>
        /// 下个月
        /// </summary>
        private void nextmonth_Click(object sender, RoutedEventArgs e)
        {
            MoveNextMonth();
        }

        private void MoveNextMonth()
        {
            // From December, the month wraps to January and the year advances unless it is already
            // 2050. At 2050 only the month wraps, staying in 2050. Each SelectedIndex change fires
            // a SelectionChanged handler that rebuilds the grid.
            if (Convert.ToInt32(monthdrop.SelectedItem) < 12)
            {
                monthdrop.SelectedIndex++;
            }
            else
            {
                monthdrop.SelectedIndex = 0;
                if (Convert.ToInt32(yeardrop.SelectedItem) < 2050)
                {
                    yeardrop.SelectedIndex++;
                }
            }
        }

        /// <summary>
        /// 下一年
        /// </summary>
        private void nextyear_Click(object sender, RoutedEventArgs e)
        {
            // 2050 is the last year added to the dropdown, so the index never runs past the end.
            if (Convert.ToInt32(yeardrop.SelectedItem) < 2050)
            {
                yeardrop.SelectedIndex++;
            }
        }

        /// <summary>
        /// 指定年月的天数
        /// </summary>
        int NumOfDays(int year, int month)
        {
            // Returns 31 for the seven long months and 30 for the rest. February's count comes
            // from MyCalendar.LeepYear.
            if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
            {
                return 31;
            }
            else if (month == 2)
            {
                return MyCalendar.LeepYear(year);
            }
            else
            {
                return 30;
            }
        }

        /// <summary>
        /// 上一月
        /// </summary>
        private void prevmonth_Click(object sender, RoutedEventArgs e)
        {
            MovePrevMonth();
        }

        private void MovePrevMonth()
        {
            // Mirrors MoveNextMonth: January wraps to December and the year steps back unless it
            // is already 1900.
            if (Convert.ToInt32(monthdrop.SelectedItem) > 1)
            {
                monthdrop.SelectedIndex--;
            }
            else
            {
                monthdrop.SelectedIndex = 11;
                if (Convert.ToInt32(yeardrop.SelectedItem) > 1900)
                {
                    yeardrop.SelectedIndex--;
                }
            }
        }

        /// <summary>
        /// 上一年
        /// </summary>
        private void prevyear_Click(object sender, RoutedEventArgs e)
        {
            if (Convert.ToInt32(yeardrop.SelectedItem) > 1900)
            {
                yeardrop.SelectedIndex--;
            }
        }

        /// <summary>
        /// 设置日期列表
        /// </summary>
        void setList(int year, int month)
        {
            items.Clear();
            // Used as the number of leading cells filled from the previous month before the 1st.
            int sday = MyCalendar.GetDayOfWeek(year, month, 1);
            int day = 1;
            int i = 0;
            int j = 1;
            int beforeYear = 0;
            int beforeMonth = 0;
            int afterYear = 0;
            int afterMonth = 0;
            // Neighbour months: January's previous month is December of year-1, and December's
            // next month is January of year+1.
            if (month == 1)
            {
                beforeYear = year - 1;
                beforeMonth = 12;
            }
            else
            {
                beforeYear = year;
                beforeMonth = month - 1;
            }
            if (month == 12)
            {
                afterYear = year + 1;
                afterMonth = 1;
            }
            else
            {
                afterYear = year;
                afterMonth = month + 1;
            }
            // The 42 cells make six rows of seven. Example with sday 3, a 30-day month and a
            // 31-day previous month: indices 0–2 produce the 31st, 30th and 29th, each inserted at
            // the front, so they read 29, 30, 31. Indices 3–32 produce days 1–30, and indices
            // 33–41 produce days 1–9 of the next month.
            for (int index = 0; index < 42; index++)
            {
                CalendarItem item = new CalendarItem();
                // Taken once the leading cells are done and while days of the month remain.
                // NumOfDays is evaluated again on every pass.
                if (index >= sday && (day <= NumOfDays(year, month)))
                {
                    DayInfo dayInfo = MyNewCalendar.ChineseCalendar(new DateTime(year, month, day));
                    item.NameOfDay = dayInfo.Day;
                    // When the day name equals this literal, the cell shows the DayInfo month name
                    // instead.
                    if (item.NameOfDay == "初一")
                    {
                        item.NameOfDay = dayInfo.Month;
                    }

                    item.MonthAndDay = dayInfo.MonthAndDay;
                    item.NumberOfDay = day.ToString();
                    item.Date = new DateTime(year, month, day);
                    // Foreground holds a colour name as a string: black for this month, gray for
                    // neighbouring months. The position tag decides which month move a click
                    // triggers.
                    item.Foreground = "Black";
                    item.position = Position.Now;
                    day++;
                    items.Add(item);
                }
                else if (index < sday)
                {
                    // Counts back from the last day of the previous month, using i for cells
                    // already placed.
                    int bd = DateTime.DaysInMonth(beforeYear, beforeMonth);
                    DayInfo beforeInfo = MyNewCalendar.ChineseCalendar(new DateTime(beforeYear, beforeMonth, bd - i));
                    item.NameOfDay = beforeInfo.Day;
                    if (item.NameOfDay == "初一")
                    {
                        item.NameOfDay = beforeInfo.Month;
                    }

                    item.MonthAndDay = beforeInfo.MonthAndDay;
                    item.NumberOfDay = (bd - i).ToString();
                    item.Date = new DateTime(beforeYear, beforeMonth, bd - i);
                    item.Foreground = "Gray";
                    item.position = Position.Before;
                    i++;
                    items.Insert(0, item);
                }
                else if (day > NumOfDays(year, month))
                {
                    DayInfo afterInfo = MyNewCalendar.ChineseCalendar(new DateTime(afterYear, afterMonth, j));
                    item.NameOfDay = afterInfo.Day;
                    if (item.NameOfDay == "初一")
                    {
                        item.NameOfDay = afterInfo.Month;
                    }
                    item.MonthAndDay = afterInfo.MonthAndDay;
                    item.NumberOfDay = j.ToString();
                    item.Date = new DateTime(afterYear, afterMonth, j);
                    item.Foreground = "Gray";
                    item.position = Position.After;
                    j++;
                    items.Add(item);
                }
            }
            dates.ItemsSource = items;
            // Selects the cell whose date matches the captured now. If today is not among the 42
            // cells, no index is set here.
            for (int d = 0; d < items.Count; d++)
            {
                if (items[d].Date.Date == now.Date)
                {
                    dates.SelectedIndex = d;
                }
            }
        }
        /// <summary>
        /// 初始化时设置为当前日期，初始化日历列表
        /// </summary>
        void setToday()
        {
            // The dropdown indices map directly: year index is year−1900 and month index is
            // month−1, matching the fill order. For example, year 1990 gives index 90.
            yeardrop.SelectedIndex = Convert.ToInt32(now.Year) - 1900;
            monthdrop.SelectedIndex = Convert.ToInt32(now.Month) - 1;
            int initYear = Convert.ToInt32(now.Year);
            int initMonth = Convert.ToInt32(now.Month);
            setYearInfo(initYear, initMonth, Convert.ToInt32(now.Day));

            int y = Convert.ToInt32(now.Year);
            // Builds the list explicitly, because during construction isInit is false and the
            // handlers skip it. After init, the selection changes above have already triggered
            // their own rebuilds.
            setList(y, Convert.ToInt32(now.Month));
        }

        void setYearInfo(int year, int month, int day)
        {
            // Both labels come from the DayInfo year of the given date. sx gets the animal string
            // with the year suffix appended.
            DayInfo dayInfo = MyNewCalendar.ChineseCalendar(new DateTime(year, month, day));
            string animal = MyNewCalendar.AnimalString(dayInfo.Year);
            nl.Text = MyNewCalendar.GanZhiYearString(dayInfo.Year);
            sx.Text = animal + "年";
        }

        /// <summary>
        /// 今天
        /// </summary>
        private void today_Click(object sender, RoutedEventArgs e)
        {
            setToday();
        }
        /// <summary>
        /// 选中
        /// </summary>
        private void yeardrop_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same rebuild as the month handler, with the labels taken from the 1st of the
            // selected month.
            if (isInit)
            {
                setList(Convert.ToInt32(yeardrop.SelectedItem), Convert.ToInt32(monthdrop.SelectedItem));

                setYearInfo(Convert.ToInt32(yeardrop.SelectedItem), Convert.ToInt32(monthdrop.SelectedItem), 1);
            }
        }
    }
}
