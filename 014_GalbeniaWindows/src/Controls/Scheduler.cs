using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Carpa.Collections;
using Carpa.Net;

namespace Galbenia.Windows.Controls
{
    /// <summary>The span a scheduler shows.</summary>
    public enum SchedulerMode
    {
        Day,
        Week,
        Month,
    }

    /// <summary>
    /// A calendar of schedules by day, week or month. Each schedule is a hash object (SchedulerId,
    /// title, hint, dateTime or scheduletime, isReadOnly). RefreshSchedulerList loads the shown
    /// span from the form's page service (GetScheduleList(beginDateTime, endDateTime), answering
    /// TodayDate and list); a day's label, its add button, a schedule and a schedule's delete
    /// button raise their events.
    /// </summary>
    public class Scheduler : Control
    {
        readonly Grid days = new Grid();
        readonly Popup tipPopup = new Popup { Placement = PlacementMode.Mouse, StaysOpen = true };
        readonly List<IHashObject> schedules = new List<IHashObject>();
        IHashObject dataSource;
        DateTime currentDateTime = DateTime.Today;
        DateTime todayDate = DateTime.Today;
        SchedulerMode schedulerMode = SchedulerMode.Month;
        bool isVisibleDeleteIco = true;

        public Scheduler()
        {
            BorderHight = 24;
            CurentDayColor = "Red";
            Content = days;
        }

        public event EventHandler<SechedulerEventArgs> AddButtonClick;

        public event EventHandler<SechedulerEventArgs> DeleteButtonClick;

        public event EventHandler<SechedulerEventArgs> DayLabelClick;

        public event EventHandler<SechedulerEventArgs> ScheduleItemClick;

        /// <summary>The popup that shows a schedule's hint while the mouse is over it.</summary>
        public Popup tip
        {
            get { return tipPopup; }
        }

        /// <summary>The height of a day's label.</summary>
        public double BorderHight { get; set; }

        /// <summary>The colour today's label is drawn in (a name or #RRGGBB).</summary>
        public string CurentDayColor { get; set; }

        public DateTime CurrentDateTime
        {
            get { return currentDateTime; }
            set { currentDateTime = value.Date; Render(); }
        }

        public SchedulerMode SchedulerMode
        {
            get { return schedulerMode; }
            set { schedulerMode = value; Render(); }
        }

        /// <summary>The first day shown: the day, the Sunday of its week, or the Sunday before the month's first day.</summary>
        public DateTime CurPageBeginDate
        {
            get
            {
                switch (schedulerMode)
                {
                    case SchedulerMode.Day: return currentDateTime;
                    case SchedulerMode.Week: return currentDateTime.AddDays(-(int)currentDateTime.DayOfWeek);
                    default:
                        DateTime first = currentDateTime.AddDays(1 - currentDateTime.Day);
                        return first.AddDays(-(int)first.DayOfWeek);
                }
            }
        }

        /// <summary>The day after the last day shown.</summary>
        public DateTime CurPageEndDate
        {
            get
            {
                switch (schedulerMode)
                {
                    case SchedulerMode.Day: return currentDateTime.AddDays(1);
                    case SchedulerMode.Week: return CurPageBeginDate.AddDays(7);
                    default:
                        DateTime last = currentDateTime.AddDays(1 - currentDateTime.Day).AddMonths(1).AddDays(-1);
                        return last.AddDays(7 - (int)last.DayOfWeek);
                }
            }
        }

        /// <summary>The schedules shown: TodayDate and list, as GetScheduleList answers.</summary>
        public IHashObject DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                schedules.Clear();
                if (value != null)
                {
                    if (value.ContainsKey("TodayDate")) todayDate = Convert.ToDateTime(value["TodayDate"]).Date;
                    IEnumerable list = value["list"] as IEnumerable;
                    if (list != null) schedules.AddRange(list.OfType<IHashObject>());
                }
                Render();
            }
        }

        /// <summary>
        /// The schedules that are not read-only show their delete button (×); true unless set
        /// otherwise.
        /// </summary>
        public bool IsVisibleDeleteIco
        {
            get { return isVisibleDeleteIco; }
            set
            {
                if (isVisibleDeleteIco == value) return;
                isVisibleDeleteIco = value;
                Render();
            }
        }

        public void RefreshDataSource(IHashObject dataSource)
        {
            DataSource = dataSource;
        }

        /// <summary>Loads the schedules of the span shown again.</summary>
        public void RefreshSchedulerList()
        {
            LoadSchedules(CurPageBeginDate, CurPageEndDate);
        }

        /// <summary>Asks the form's page service for the schedules from begin to end.</summary>
        protected virtual void LoadSchedules(DateTime begin, DateTime end)
        {
            Form form = Form;
            PageServiceProxy service = form == null || form.Action == null ? null : form.Action.PageService;
            if (service == null)
            {
                Render();
                return;
            }
            new ScheduleServiceProxy(service.ServicePath).GetScheduleList(begin, end, delegate(IHashObject result) { DataSource = result; });
        }

        public void AddScheduler(IHashObject schedule)
        {
            if (schedule != null) schedules.Add(schedule);
            Render();
        }

        /// <summary>Shows the schedule again after its fields changed.</summary>
        public void UpdateScheduler(IHashObject schedule)
        {
            Render();
        }

        public void DeleteScheduler(IHashObject schedule)
        {
            schedules.Remove(schedule);
            Render();
        }

        static DateTime DateOf(IHashObject schedule)
        {
            object date = schedule.ContainsKey("scheduletime") ? schedule["scheduletime"] : schedule["dateTime"];
            return date == null ? DateTime.MinValue : Convert.ToDateTime(date).Date;
        }

        void Raise(EventHandler<SechedulerEventArgs> handler, DateTime date, IHashObject schedule)
        {
            if (handler != null) handler(this, new SechedulerEventArgs(date, schedule));
        }

        protected void Render()
        {
            days.Children.Clear();
            days.RowDefinitions.Clear();
            days.ColumnDefinitions.Clear();
            DateTime begin = CurPageBeginDate;
            int count = (int)(CurPageEndDate - begin).TotalDays;
            int columns = Math.Min(count, 7);
            for (int c = 0; c < columns; c++) days.ColumnDefinitions.Add(new ColumnDefinition());
            for (int r = 0; r < (count + columns - 1) / columns; r++) days.RowDefinitions.Add(new RowDefinition());
            for (int i = 0; i < count; i++)
            {
                UIElement cell = CreateDay(begin.AddDays(i));
                Grid.SetRow(cell, i / columns);
                Grid.SetColumn(cell, i % columns);
                days.Children.Add(cell);
            }
        }

        UIElement CreateDay(DateTime date)
        {
            var label = new System.Windows.Controls.Button { Content = date.ToString(schedulerMode == SchedulerMode.Month ? "%d" : "M-d ddd"), Height = BorderHight };
            if (date == todayDate) label.Foreground = (Brush)new BrushConverter().ConvertFrom(CurentDayColor);
            label.Click += delegate { Raise(DayLabelClick, date, null); };
            var add = new System.Windows.Controls.Button { Content = "+", Height = BorderHight };
            add.Click += delegate { Raise(AddButtonClick, date, null); };
            var header = new DockPanel();
            DockPanel.SetDock(add, Dock.Right);
            header.Children.Add(add);
            header.Children.Add(label);

            var items = new StackPanel();
            items.Children.Add(header);
            foreach (IHashObject schedule in schedules.Where(s => DateOf(s) == date).ToList())
            {
                IHashObject item = schedule;
                var row = new DockPanel();
                if (IsVisibleDeleteIco && !Convert.ToBoolean(item["isReadOnly"]))
                {
                    var delete = new System.Windows.Controls.Button { Content = "×" };
                    delete.Click += delegate { Raise(DeleteButtonClick, date, item); };
                    DockPanel.SetDock(delete, Dock.Right);
                    row.Children.Add(delete);
                }
                var title = new System.Windows.Controls.Button { Content = Convert.ToString(item["title"]), HorizontalContentAlignment = HorizontalAlignment.Left };
                title.Click += delegate { Raise(ScheduleItemClick, date, item); };
                title.MouseEnter += delegate
                {
                    tipPopup.Child = new Border { Background = Brushes.LightYellow, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = new TextBlock { Text = Convert.ToString(item["hint"]) } };
                    tipPopup.IsOpen = true;
                };
                title.MouseLeave += delegate { tipPopup.IsOpen = false; };
                row.Children.Add(title);
                items.Children.Add(row);
            }
            return new Border { BorderBrush = Brushes.LightGray, BorderThickness = new Thickness(0.5), Child = items };
        }

        /// <summary>The page service of the scheduler's form, asked for the schedules of a span.</summary>
        sealed class ScheduleServiceProxy : PageServiceProxy
        {
            public ScheduleServiceProxy(string servicePath)
                : base(servicePath)
            {
            }

            public void GetScheduleList(DateTime beginDateTime, DateTime endDateTime, WebServiceSucceedEventHandler<IHashObject> onSuccess)
            {
                Invoke("GetScheduleList", new HashObject(new[] { "beginDateTime", "endDateTime" }, beginDateTime, endDateTime), onSuccess);
            }
        }
    }
}
