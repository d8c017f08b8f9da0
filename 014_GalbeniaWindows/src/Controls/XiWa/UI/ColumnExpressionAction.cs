using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls.XiWa.UI
{
    /// <summary>
    /// An action that stores a column's formula itself (on the server, or by changing the
    /// column): the formula editor hands it the formula on OK instead of setting the column.
    /// </summary>
    public interface ISelfColumnExpression
    {
        void SaveSelfColumnExpression(string expression);
    }

    /// <summary>
    /// The editor of a grid column's formula. The user sees it in readable form, each field as
    /// the caption of its column in brackets ("[数量]*[单价]"), and picks columns from the
    /// grid's list; OK turns it back into field names ("[qty]*[price]", as XWNumberColumn's
    /// Expression holds it) and gives it to SaveSelfColumnExpression when the action is an
    /// ISelfColumnExpression, else makes the column a formula column with it and with Digits
    /// decimals.
    /// </summary>
    public class ColumnExpressionAction : PageAction<ColumnExpressionAction.ColumnExpressionForm>
    {
        readonly XWGrid grid;
        readonly string dataFieldName;
        readonly string columnName;
        readonly string express;
        readonly int digits;

        /// <summary>
        /// An editor for the grid's formulas that is not shown: it converts them (ConvertToReadable).
        /// </summary>
        public ColumnExpressionAction(XWGrid xwGrid)
        {
            grid = xwGrid;
        }

        /// <param name="xwGrid">the grid of the column</param>
        /// <param name="dataFieldName">the column's DataField</param>
        /// <param name="columnName">the column's name</param>
        /// <param name="express">the formula in readable form</param>
        /// <param name="digits">the decimals of the formula's value</param>
        public ColumnExpressionAction(XWGrid xwGrid, string dataFieldName, string columnName, string express, int digits)
            : this(xwGrid)
        {
            this.dataFieldName = dataFieldName;
            this.columnName = columnName;
            this.express = express;
            this.digits = digits;
        }

        public override void Initialize()
        {
            base.Initialize();
            Column column = FindColumn();
            Form.Title = "设置计算公式" + (column == null ? "" : "：" + column.Caption);
            Form.Expression.Text = express ?? string.Empty;
            Form.Fields.ItemsSource = grid.Columns.Where(c => !string.IsNullOrEmpty(c.DataField) && !string.IsNullOrEmpty(c.Caption)).Select(c => c.Caption).Distinct().ToList();
            Form.Fields.MouseDoubleClick += delegate
            {
                string caption = Form.Fields.SelectedItem as string;
                if (caption == null) return;
                int at = Form.Expression.SelectionStart;
                Form.Expression.Text = Form.Expression.Text.Insert(at, "[" + caption + "]");
                Form.Expression.SelectionStart = at + caption.Length + 2;
                Form.Expression.Focus();
            };
            Form.Ok += delegate
            {
                string expression = ConvertToExpression(Form.Expression.Text.Trim());
                ISelfColumnExpression self = this as ISelfColumnExpression;
                if (self != null)
                {
                    self.SaveSelfColumnExpression(expression);
                    return;
                }
                XWNumberColumn target = FindColumn() as XWNumberColumn;
                UIUtils.CheckError(target == null, "只有数字列可以设置计算公式");
                target.Expression = expression;
                target.IsFormulaColumn = !string.IsNullOrEmpty(expression);
                target.DecimalScale = digits;
                grid.RefreshExpressionColumns();
            };
        }

        Column FindColumn()
        {
            return grid.Columns.FirstOrDefault(c => (!string.IsNullOrEmpty(columnName) && c.ColumnName == columnName) || (!string.IsNullOrEmpty(dataFieldName) && c.DataField == dataFieldName));
        }

        /// <summary>
        /// The formula in readable form: each field of the grid ("qty" or "[qty]") as its column's
        /// caption in brackets; other names stay.
        /// </summary>
        public string ConvertToReadable(string expression)
        {
            if (string.IsNullOrEmpty(expression)) return string.Empty;
            return Regex.Replace(expression, @"\[(\w+)\]|\b([A-Za-z_]\w*)\b", m =>
            {
                string field = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                Column column = grid.Columns.FirstOrDefault(c => string.Equals(c.DataField, field, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(c.Caption));
                return column == null ? m.Value : "[" + column.Caption + "]";
            });
        }

        /// <summary>
        /// The formula with each bracketed caption of the grid's columns as its field.
        /// </summary>
        string ConvertToExpression(string readable)
        {
            return Regex.Replace(readable, @"\[([^\]]+)\]", m =>
            {
                Column column = grid.Columns.FirstOrDefault(c => c.Caption == m.Groups[1].Value && !string.IsNullOrEmpty(c.DataField));
                return column == null ? m.Value : "[" + column.DataField + "]";
            });
        }

        /// <summary>
        /// The formula's text, the grid's columns to insert, and OK and Cancel.
        /// </summary>
        public class ColumnExpressionForm : Form
        {
            public ColumnExpressionForm()
            {
                Expression = new System.Windows.Controls.TextBox { Width = 360, Height = 80, TextWrapping = TextWrapping.Wrap, AcceptsReturn = false, Margin = new Thickness(0, 0, 0, 8) };
                Fields = new System.Windows.Controls.ListBox { Width = 360, Height = 160 };
                StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
                System.Windows.Controls.Button ok = new System.Windows.Controls.Button { Content = "确定", MinWidth = 72, IsDefault = true };
                System.Windows.Controls.Button cancel = new System.Windows.Controls.Button { Content = "取消", MinWidth = 72, Margin = new Thickness(6, 0, 0, 0), IsCancel = true };
                ok.Click += delegate { DoOk(); };
                cancel.Click += delegate { DoCancel(); };
                buttons.Children.Add(ok);
                buttons.Children.Add(cancel);
                StackPanel panel = new StackPanel { Margin = new Thickness(12) };
                panel.Children.Add(new TextBlock { Text = "公式（双击下列字段插入）：", Margin = new Thickness(0, 0, 0, 4) });
                panel.Children.Add(Expression);
                panel.Children.Add(Fields);
                panel.Children.Add(buttons);
                Content = panel;
            }

            public System.Windows.Controls.TextBox Expression { get; private set; }

            public System.Windows.Controls.ListBox Fields { get; private set; }
        }
    }
}
