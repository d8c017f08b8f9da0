using System;
using System.Globalization;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// What the editors of numbers share: the limits of the value and the text shown in its place.
    /// </summary>
    public class NumberEditBase : TextEditBase
    {
        public decimal? MaxValue { get; set; }

        public decimal? MinValue { get; set; }

        /// <summary>
        /// The text shown instead of the number, where one is given.
        /// </summary>
        public string ReplaceText { get; set; }
    }

    /// <summary>
    /// An editor of a number: the typed text is parsed, kept within MinValue..MaxValue and rounded
    /// to DecimalScale places by RoundMode (an Integer NumberType keeps no decimals); TypeName names
    /// the configured number type it follows. Value is the decimal, or null when empty.
    /// </summary>
    public class NumberEdit : NumberEditBase
    {
        public NumberEdit()
        {
            DecimalScale = 2;
            DecimalPrecision = 18;
            NumberType = NumberType.Decimal;
            TextAlign = System.Windows.TextAlignment.Right;
        }

        public string TypeName { get; set; }

        public int DecimalScale { get; set; }

        /// <summary>
        /// The most digits the number may have.
        /// </summary>
        public int DecimalPrecision { get; set; }

        public NumberRoundMode RoundMode { get; set; }

        public NumberType NumberType { get; set; }

        /// <summary>
        /// Whether a calculator can be opened from the editor.
        /// </summary>
        public bool ShowCalculator { get; set; }

        protected override object ParseText(string text)
        {
            return ToNumber(text);
        }

        /// <summary>
        /// The number a text stands for, within the limits and rounded; null for an empty text.
        /// </summary>
        public decimal? ToNumber(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            decimal number;
            if (!decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException(string.Format("{0}不是有效的数字：{1}", Label ?? Name, text));
            }
            if (MaxValue.HasValue && number > MaxValue.Value) number = MaxValue.Value;
            if (MinValue.HasValue && number < MinValue.Value) number = MinValue.Value;
            return Round(number, NumberType == NumberType.Integer ? 0 : DecimalScale, RoundMode);
        }

        /// <summary>
        /// Rounds to scale places: Round half away from zero, Ceiling and Floor toward the larger or
        /// smaller number.
        /// </summary>
        public static decimal Round(decimal number, int scale, NumberRoundMode mode)
        {
            decimal factor = 1;
            for (int i = 0; i < scale; i++) factor *= 10;
            switch (mode)
            {
                case NumberRoundMode.Ceiling:
                    return Math.Ceiling(number * factor) / factor;
                case NumberRoundMode.Floor:
                    return Math.Floor(number * factor) / factor;
                default:
                    return Math.Round(number, scale, MidpointRounding.AwayFromZero);
            }
        }

        public override object Value
        {
            get { return base.Value; }
            set { base.Value = value == null || value is DBNull || (value is string && ((string)value).Length == 0) ? null : (object)ToNumber(Convert.ToString(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// The value as a number; null when the editor holds none.
        /// </summary>
        public decimal? Decimal
        {
            get { return Value as decimal?; }
        }

        protected override string FormatValue(object value)
        {
            if (value == null) return string.Empty;
            if (!string.IsNullOrEmpty(ReplaceText)) return ReplaceText;
            return ((decimal)value).ToString(NumberType == NumberType.Integer ? "0" : "0." + new string('#', Math.Max(DecimalScale, 1)), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A number editor with up and down buttons; OldValue is the value before the last change.
    /// </summary>
    public class SpinEdit : NumberEdit
    {
        public SpinEdit()
        {
            NumberType = NumberType.Integer;
            Increment = 1;
        }

        public decimal Increment { get; set; }

        public object OldValue { get; private set; }

        /// <summary>
        /// The last change came from the keyboard (typing or the arrow keys).
        /// </summary>
        public bool IsKeyPress { get; private set; }

        public override object Value
        {
            get { return base.Value; }
            set
            {
                OldValue = base.Value;
                base.Value = value;
            }
        }

        /// <summary>
        /// Steps the value up (or down) by Increment.
        /// </summary>
        public void Spin(bool up, bool byKey)
        {
            IsKeyPress = byKey;
            decimal current = base.Value == null ? 0 : (decimal)base.Value;
            Value = current + (up ? Increment : -Increment);
        }

        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
            {
                Spin(e.Key == System.Windows.Input.Key.Up, true);
                e.Handled = true;
                return;
            }
            IsKeyPress = true;
            base.OnPreviewKeyDown(e);
        }
    }
}

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A number editor of whole numbers.
    /// </summary>
    public class IntEdit : NumberEdit
    {
        public IntEdit()
        {
            NumberType = NumberType.Integer;
        }
    }
}
