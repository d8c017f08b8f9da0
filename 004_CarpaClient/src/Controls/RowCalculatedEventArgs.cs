/*
 * Event data for a grid row that was recalculated: its index, the row data before the change and
 * the row data after.
 */
using Carpa.Collections;
using System;


namespace CarpaClient.Controls
{
    public class RowCalculatedEventArgs : EventArgs
    {
        private int rowIndex;
        private object oldRowData;
        private object rowData;

        public RowCalculatedEventArgs(int rowIndex, object oldRowData, object rowData)
        {
            this.rowIndex = rowIndex;
            this.oldRowData = oldRowData;
            this.rowData = rowData;
        }

        /// <summary>
        /// Only the index can be changed after construction; both data objects are fixed when the
        /// event data is created.
        /// </summary>
        public int RowIndex
        {
            get { return this.rowIndex; }
            set { this.rowIndex = value; }
        }

        /// <summary>
        /// 被修改前的行数据
        /// </summary>
        public object OldRowData
        {
            get { return this.oldRowData; }
        }

        public object RowData
        {
            get { return this.rowData; }
        }

    }
}
