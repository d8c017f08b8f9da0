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
        /// The date, or DateTime.MinValue when none is given.
        /// </summary>
        public DateTime Date
        {
            get
            {
                DateTime? date = ToDate(Value);
                return date.HasValue ? date.Value : DateTime.MinValue;
            }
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
    /// A date editor of a month ("yyyy-MM").
    /// </summary>
    public class MonthEdit : DateEdit
    {
        public MonthEdit()
        {
            Format = "yyyy-MM";
        }
    }

    /// <summary>
    /// A date editor of a day of the month.
    /// </summary>
    public class DayEdit : DateEdit
    {
        public DayEdit()
        {
            Format = "dd";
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
