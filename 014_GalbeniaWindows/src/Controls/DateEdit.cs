using System;
using System.Globalization;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// What a date editor holds.
    /// </summary>
    public enum ValueType
    {
        Date,
        DateTime,
        Time,
    }

    /// <summary>
    /// An editor of a date: Value is the date as text in Format ("yyyy-MM-dd"), Date the date
    /// itself; a typed text that is no date is refused.
    /// </summary>
    public class DateEdit : ButtonEdit
    {
        ValueType valueType;

        public DateEdit()
        {
            Format = "yyyy-MM-dd";
        }

        /// <summary>
        /// The text form of the value.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// The earliest date the editor takes; none when null.
        /// </summary>
        public DateTime? MinValue { get; set; }

        public ValueType ValueType
        {
            get { return valueType; }
            set
            {
                valueType = value;
                Format = value == ValueType.Date ? "yyyy-MM-dd" : value == ValueType.Time ? "HH:mm:ss" : "yyyy-MM-dd HH:mm:ss";
            }
        }

        /// <summary>
        /// The date; null when none is given.
        /// </summary>
        public DateTime? Date
        {
            get { return ToDate(Value); }
            set { Value = value; }
        }

        public override object Value
        {
            get { return base.Value; }
            set
            {
                DateTime? date = ToDate(value);
                base.Value = date.HasValue ? date.Value.ToString(Format, CultureInfo.InvariantCulture) : null;
            }
        }

        protected override object ParseText(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime? date = ToDate(text);
            if (!date.HasValue) throw new FormatException(string.Format("{0}不是有效的日期：{1}", Label ?? Name, text));
            if (MinValue.HasValue && date.Value < MinValue.Value) throw new FormatException(string.Format("{0}不能早于{1}", Label ?? Name, MinValue.Value.ToString(Format, CultureInfo.InvariantCulture)));
            return date.Value;
        }

        /// <summary>
        /// The date of a value: a DateTime, or a text in Format or any usual date form.
        /// </summary>
        public DateTime? ToDate(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is DateTime) return (DateTime)value;
            string text = value.ToString().Trim();
            if (text.Length == 0) return null;
            DateTime date;
            if (DateTime.TryParseExact(text, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            if (DateTime.TryParse(text, out date)) return date;
            return null;
        }
    }

    /// <summary>
    /// A date editor of the user's own format.
    /// </summary>
    public class DateCustomEdit : DateEdit
    {
    }

    /// <summary>
    /// A list of the months of a year: Value is the month's number, 1 to 12.
    /// </summary>
    public class MonthEdit : DropDownEdit
    {
        public MonthEdit()
        {
            for (int month = 1; month <= 12; month++) Items.Add(new ListItem { Value = month, Text = month.ToString(CultureInfo.InvariantCulture) });
        }
    }

    /// <summary>
    /// A list of the days of a month: Value is the day's number, 1 to 31.
    /// </summary>
    public class DayEdit : DropDownEdit
    {
        public DayEdit()
        {
            for (int day = 1; day <= 31; day++) Items.Add(new ListItem { Value = day, Text = day.ToString(CultureInfo.InvariantCulture) });
        }
    }

    /// <summary>
    /// An editor of a time of day ("HH:mm:ss", or "HH:mm" without ShowSecond).
    /// </summary>
    public class TimeEdit : DateEdit
    {
        bool showSecond;

        public TimeEdit()
        {
            ShowSecond = true;
        }

        public bool ShowSecond
        {
            get { return showSecond; }
            set
            {
                showSecond = value;
                Format = value ? "HH:mm:ss" : "HH:mm";
            }
        }
    }

    /// <summary>
    /// An editor of a number of days before a date (an alert's lead time).
    /// </summary>
    public class DateLimitEdit : NumberEdit
    {
        public DateLimitEdit()
        {
            NumberType = NumberType.Integer;
        }
    }
}
