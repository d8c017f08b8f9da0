using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Columns added at run time (a column expanded into one column per field, as the page
    /// service's data source or the action gives them) and the formula columns computed from the
    /// other fields of their row.
    /// </summary>
    public partial class DataGrid
    {
        readonly Dictionary<Column, List<Column>> expandedColumns = new Dictionary<Column, List<Column>>();

        /// <summary>
        /// Expands the column of this name into one column per field: items maps each data field
        /// to its caption. The expanded columns take the column's kind and settings and stand
        /// after it; the column itself is hidden. An earlier expansion is replaced.
        /// </summary>
        public void ExpandColumn(string columnName, IHashObject items)
        {
            List<string> fields = new List<string>();
            List<string> captions = new List<string>();
            if (items != null)
            {
                foreach (KeyValuePair<string, object> pair in items)
                {
                    fields.Add(pair.Key);
                    captions.Add(Convert.ToString(pair.Value));
                }
            }
            ExpandColumn(columnName, fields, captions);
        }

        /// <summary>
        /// Expands the column of this name into one column per field of the list, each captioned
        /// with its field.
        /// </summary>
        public void ExpandColumn(string columnName, IList fields)
        {
            List<string> names = ToStrings(fields);
            ExpandColumn(columnName, names, names);
        }

        internal void ExpandColumn(string columnName, IList<string> fields, IList<string> captions)
        {
            Column template = FindColumn(columnName);
            if (template == null) return;
            List<Column> old;
            if (expandedColumns.TryGetValue(template, out old))
            {
                foreach (Column column in old) columns.Remove(column);
            }
            List<Column> added = new List<Column>();
            int index = columns.IndexOf(template);
            for (int i = 0; i < fields.Count; i++)
            {
                Column column = template.CreateExpanded(fields[i], i < captions.Count ? captions[i] : fields[i]);
                columns.Insert(++index, column);
                added.Add(column);
            }
            expandedColumns[template] = added;
            template.IsVisible = false;
        }

        /// <summary>
        /// Expands the columns that the page service's data source names (a list of
        /// {name, dataFields, captions}).
        /// </summary>
        internal void ApplyColumnExpands(IList expands)
        {
            if (expands == null) return;
            foreach (object item in expands)
            {
                IHashObject expand = item as IHashObject;
                if (expand == null) continue;
                ExpandColumn(expand.GetValue<string>("name"), ToStrings(expand.GetValue<IList>("dataFields")), ToStrings(expand.GetValue<IList>("captions")));
            }
        }

        static List<string> ToStrings(IList list)
        {
            List<string> result = new List<string>();
            if (list != null)
            {
                foreach (object item in list) result.Add(Convert.ToString(item));
            }
            return result;
        }

        /// <summary>
        /// Computes the formula columns of every row again.
        /// </summary>
        public void RefreshExpressionColumns()
        {
            for (int i = 0; i < rows.Count; i++)
            {
                if (!IsEmpty(rows[i])) ComputeFormulas(i, null);
            }
            RefreshView();
            LoadSummary(true);
        }

        /// <summary>
        /// Computes a row's formula columns (XWNumberColumn with IsFormulaColumn and an
        /// Expression): their GetCellValue handlers give the value, else the expression does. A
        /// formula cell the user just typed into keeps its value when its column KeepUserInput.
        /// </summary>
        internal void ComputeFormulas(int rowIndex, Column edited)
        {
            IHashObject row = GetRowData(rowIndex);
            if (row == null) return;
            foreach (Column column in columns)
            {
                XWNumberColumn formula = column as XWNumberColumn;
                if (formula == null || !formula.IsFormulaColumn || string.IsNullOrEmpty(formula.Expression) || string.IsNullOrEmpty(formula.DataField)) continue;
                if (formula == edited && formula.KeepUserInput) continue;
                row[formula.DataField] = formula.GetCellValueOf(rowIndex, row);
            }
        }
    }
}
