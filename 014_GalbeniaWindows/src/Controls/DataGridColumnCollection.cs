using System.Collections.ObjectModel;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The columns of a grid, found by index or by ColumnName (else DataField); the grid shows
    /// them in this order.
    /// </summary>
    public class DataGridColumnCollection : Collection<Column>
    {
        readonly DataGrid owner;

        internal DataGridColumnCollection(DataGrid owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The column of this ColumnName, else of this DataField; null when none is.
        /// </summary>
        public Column this[string columnNameOrDataField]
        {
            get
            {
                if (string.IsNullOrEmpty(columnNameOrDataField)) return null;
                foreach (Column column in this)
                {
                    if (column.ColumnName == columnNameOrDataField) return column;
                }
                foreach (Column column in this)
                {
                    if (column.DataField == columnNameOrDataField) return column;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a column given as the framework's base column type.
        /// </summary>
        public void Add(DataGridColumn column)
        {
            Add((Column)column);
        }

        protected override void InsertItem(int index, Column item)
        {
            base.InsertItem(index, item);
            item.OwningGrid = owner;
            owner.View.Columns.Insert(index, item);
            owner.OnColumnsChanged();
        }

        protected override void SetItem(int index, Column item)
        {
            Column old = this[index];
            base.SetItem(index, item);
            old.OwningGrid = null;
            item.OwningGrid = owner;
            owner.View.Columns[index] = item;
            owner.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            Column old = this[index];
            base.RemoveItem(index);
            old.OwningGrid = null;
            owner.View.Columns.RemoveAt(index);
            owner.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (Column column in this) column.OwningGrid = null;
            base.ClearItems();
            owner.View.Columns.Clear();
            owner.OnColumnsChanged();
        }
    }
}
