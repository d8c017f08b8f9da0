using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The grid's summaries: the footer values of the columns whose SummaryKind asks for one,
    /// computed from the rows (CellBeginSum may leave a row out, SummaryLoading may change the
    /// values), or the page service's when the rows come in pages.
    /// </summary>
    public partial class DataGrid
    {
        /// <summary>
        /// The summaries are about to be shown; a handler may change them.
        /// </summary>
        public event EventHandler<DataGridSummaryEventArgs> SummaryLoading;

        /// <summary>
        /// The summaries were computed after the rows were bound.
        /// </summary>
        public event EventHandler SummaryLoaded;

        /// <summary>
        /// The summaries changed after an edit.
        /// </summary>
        public event EventHandler SummaryChanged;

        /// <summary>
        /// The summary of a field, converted to T; default(T) when there is none.
        /// </summary>
        public T GetSummaryValue<T>(string dataField)
        {
            object value;
            if (dataField == null || !summaryValues.TryGetValue(dataField, out value) || value == null) return default(T);
            if (value is T) return (T)value;
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Empties the summaries and the columns' footers.
        /// </summary>
        public void ClearSummaries()
        {
            summaryValues.Clear();
            foreach (Column column in columns) column.SummaryValue = null;
        }

        /// <summary>
        /// Whether the summaries are loaded again after RefreshState.
        /// </summary>
        protected virtual bool LoadSummaryAfterRefreshState()
        {
            return false;
        }

        internal bool NeedSummaryAfterRefreshState
        {
            get { return LoadSummaryAfterRefreshState(); }
        }

        void LoadSummary()
        {
            LoadSummary(false);
        }

        /// <summary>
        /// Computes the summaries; changed tells an edit from a new binding.
        /// </summary>
        internal void LoadSummary(bool changed)
        {
            List<Column> summaryColumns = new List<Column>();
            foreach (Column column in columns)
            {
                if (column.SummaryKind != ColumnSummaryKind.None && !string.IsNullOrEmpty(column.DataField)) summaryColumns.Add(column);
            }
            if (HasPager && Pager.PageCount > 1)
            {
                if (summaryColumns.Count > 0 || ShowFooter) Pager.LoadSummary();
                return;
            }
            List<IHashObject> data = new List<IHashObject>();
            foreach (IHashObject row in rows)
            {
                if (!IsEmpty(row)) data.Add(row);
            }
            List<KeyValuePair<string, ColumnSummaryKind>> fields = new List<KeyValuePair<string, ColumnSummaryKind>>();
            foreach (Column column in summaryColumns) fields.Add(new KeyValuePair<string, ColumnSummaryKind>(column.DataField, column.SummaryKind));
            Dictionary<string, object> values = GridRows.Summarize(data, fields, delegate(int index, IHashObject row, string field)
            {
                EventHandler<DataGridCellBeginSumEventArgs> handler = CellBeginSum;
                if (handler == null) return true;
                DataGridCellBeginSumEventArgs e = new DataGridCellBeginSumEventArgs(rows.IndexOf(row), row, FindColumn(field));
                handler(this, e);
                return !e.Cancel;
            });
            EventHandler<DataGridSummaryEventArgs> loading = SummaryLoading;
            if (loading != null) loading(this, new DataGridSummaryEventArgs(data, fields.Select(f => f.Key).ToList(), values));
            ApplySummary(values, changed);
        }

        /// <summary>
        /// Shows summaries: each column's footer takes its field's value.
        /// </summary>
        internal void ApplySummary(IDictionary<string, object> values, bool changed)
        {
            summaryValues.Clear();
            foreach (KeyValuePair<string, object> pair in values) summaryValues[pair.Key] = pair.Value;
            foreach (Column column in columns)
            {
                if (string.IsNullOrEmpty(column.DataField) || column.SummaryKind == ColumnSummaryKind.None) continue;
                object value;
                column.SummaryValue = values.TryGetValue(column.DataField, out value) ? GridRows.ToDecimal(value) : null;
            }
            ShowSummaries();
            EventHandler handler = changed ? SummaryChanged : SummaryLoaded;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The footer: SummaryText, then each summary column's caption and value (or its
        /// FooterReplaceText), in the column's FooterTextColor.
        /// </summary>
        void ShowSummaries()
        {
            footer.Children.Clear();
            footer.Visibility = ShowFooter ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            if (!ShowFooter) return;
            footer.Children.Add(new System.Windows.Controls.TextBlock { Text = SummaryText, Margin = new System.Windows.Thickness(4, 2, 12, 2) });
            foreach (Column column in columns)
            {
                if (!column.IsVisible || column.SummaryKind == ColumnSummaryKind.None) continue;
                NumberColumn number = column as NumberColumn;
                string value = column.FooterReplaceText ?? column.SummaryText ?? (column.SummaryValue == null ? "" : column.SummaryValue.Value.ToString("N" + (number == null ? 2 : Math.Max(0, number.DecimalDigits > 0 ? number.DecimalDigits : number.DecimalScale)), CultureInfo.CurrentCulture));
                System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock { Text = column.Caption + ": " + value, Margin = new System.Windows.Thickness(0, 2, 12, 2) };
                if (!string.IsNullOrEmpty(column.FooterTextColor)) text.Foreground = Galbenia.Windows.Common.ColorUtils.CreateSolidColorBrush(column.FooterTextColor);
                footer.Children.Add(text);
            }
        }
    }

    /// <summary>
    /// The grid's rules on plain rows and values: sums, averages and order by field, the rounding
    /// of a number cell, the text of a ReplaceText.
    /// </summary>
    internal static class GridRows
    {
        /// <summary>
        /// The summary of each field over the rows that include lets in; fields whose kind is Sum
        /// add the values, Avg averages them; values that are no number count for nothing.
        /// </summary>
        public static Dictionary<string, object> Summarize(IList<IHashObject> rows, IList<KeyValuePair<string, ColumnSummaryKind>> fields, Func<int, IHashObject, string, bool> include)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (KeyValuePair<string, ColumnSummaryKind> field in fields)
            {
                decimal sum = 0;
                int count = 0;
                for (int i = 0; i < rows.Count; i++)
                {
                    if (include != null && !include(i, rows[i], field.Key)) continue;
                    decimal? value = ToDecimal(rows[i].GetValue(field.Key));
                    if (value == null) continue;
                    sum += value.Value;
                    count++;
                }
                values[field.Key] = field.Value == ColumnSummaryKind.Avg ? (count == 0 ? 0m : sum / count) : sum;
            }
            return values;
        }

        public static decimal? ToDecimal(object value)
        {
            if (value == null || value is bool) return null;
            if (value is decimal) return (decimal)value;
            string text = value as string;
            if (text != null)
            {
                decimal parsed;
                return decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out parsed) ? parsed : (decimal?)null;
            }
            try
            {
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Orders the rows by a field, keeping the order of equal values: numbers by value, other
        /// values by text, empty values first.
        /// </summary>
        public static void Sort(List<IHashObject> rows, string field, bool ascending)
        {
            List<IHashObject> sorted = ascending
                ? rows.OrderBy(r => r.GetValue(field), ValueComparer.Instance).ToList()
                : rows.OrderByDescending(r => r.GetValue(field), ValueComparer.Instance).ToList();
            rows.Clear();
            rows.AddRange(sorted);
        }

        /// <summary>
        /// Round and Auto round half away from zero, Ceiling rounds away from zero, Floor towards
        /// it.
        /// </summary>
        public static decimal Round(decimal value, int digits, NumberRoundMode mode)
        {
            if (mode == NumberRoundMode.Round || mode == NumberRoundMode.Auto) return Math.Round(value, digits, MidpointRounding.AwayFromZero);
            decimal factor = 1;
            for (int i = 0; i < digits; i++) factor *= 10;
            decimal scaled = value * factor;
            decimal whole = mode == NumberRoundMode.Ceiling ? (value < 0 ? Math.Floor(scaled) : Math.Ceiling(scaled)) : decimal.Truncate(scaled);
            return whole / factor;
        }

        /// <summary>
        /// "{name}" in the pattern becomes the row's value of the field name.
        /// </summary>
        public static string ReplaceFields(string pattern, IHashObject row)
        {
            return Regex.Replace(pattern, @"\{(\w+)\}", m => Convert.ToString(row.GetValue(m.Groups[1].Value), CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// The value of a formula over a row: each field name ("qty" or "[qty]") stands for the
        /// row's number (0 when it has none); null when the formula cannot be computed.
        /// </summary>
        public static decimal? Evaluate(string expression, IHashObject row)
        {
            if (string.IsNullOrEmpty(expression)) return null;
            string text = Regex.Replace(expression, @"\[(\w+)\]|\b([A-Za-z_]\w*)\b", m =>
            {
                string field = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                return (ToDecimal(row.GetValue(field)) ?? 0m).ToString(CultureInfo.InvariantCulture);
            });
            try
            {
                return ToDecimal(new System.Data.DataTable { Locale = CultureInfo.InvariantCulture }.Compute(text, null));
            }
            catch (Exception)
            {
                return null;
            }
        }

        sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                bool xEmpty = x == null || "".Equals(x), yEmpty = y == null || "".Equals(y);
                if (xEmpty || yEmpty) return xEmpty == yEmpty ? 0 : (xEmpty ? -1 : 1);
                decimal? a = x is string ? null : ToDecimal(x), b = y is string ? null : ToDecimal(y);
                if (a != null && b != null) return a.Value.CompareTo(b.Value);
                return string.Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.CurrentCulture);
            }
        }
    }
}
