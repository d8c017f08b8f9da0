using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Asks a report's page for the master data and the master fields to print.
    /// </summary>
    public class ReportGetMasterDataEventArgs : EventArgs
    {
        readonly List<MasterFieldData> masterFields = new List<MasterFieldData>();

        public ReportGetMasterDataEventArgs(ReportExecuteAction executeAction)
        {
            ExecuteAction = executeAction;
        }

        public ReportExecuteAction ExecuteAction { get; private set; }

        public IHashObject Data { get; set; }

        public IList<MasterFieldData> MasterFields
        {
            get { return masterFields; }
        }

        /// <summary>
        /// Adds a field (to the report's head unless isFooter), or places it after the field whose
        /// data field is after; hidden fields go to the report's data but are not laid out.
        /// </summary>
        public void AddMasterField(string name, string dataField, bool isFooter = false, bool hidden = false, string after = null)
        {
            var field = new MasterFieldData { name = name, dataField = dataField, isFooter = isFooter, hidden = hidden, after = after };
            int index = after == null ? -1 : masterFields.FindIndex(f => f.dataField == after);
            if (index < 0) masterFields.Add(field);
            else masterFields.Insert(index + 1, field);
        }

        public void RemoveMasterField(string name)
        {
            masterFields.RemoveAll(f => f.name == name);
        }
    }

    /// <summary>
    /// Asks a report's page for the detail rows and their columns.
    /// </summary>
    public class ReportInitDetailListEventArgs : EventArgs
    {
        readonly List<DetailFieldData> detailFields = new List<DetailFieldData>();

        public ReportInitDetailListEventArgs(ReportExecuteAction executeAction, IHashObjectList list)
        {
            ExecuteAction = executeAction;
            List = list;
        }

        public ReportExecuteAction ExecuteAction { get; private set; }

        /// <summary>The detail rows, one hash object each (the pages read, change and replace them as such).</summary>
        public IHashObjectList List { get; set; }

        public IList<DetailFieldData> DetailFields
        {
            get { return detailFields; }
        }

        public void AddDetailField(string name, string dataField, bool visible, ReportImageInfo imageInfo = null)
        {
            AddDetailField(null, name, dataField, visible, imageInfo);
        }

        /// <summary>Adds a column of the detail table named table (a grid's name).</summary>
        public void AddDetailField(string table, string name, string dataField, bool visible, ReportImageInfo imageInfo = null)
        {
            detailFields.Add(new DetailFieldData { table = table, name = name, dataField = dataField, visible = visible, imageInfo = imageInfo });
        }

        public void RemoveDetailField(string name)
        {
            detailFields.RemoveAll(f => f.name == name);
        }

        public void ClearDetailFields()
        {
            detailFields.Clear();
        }
    }

    /// <summary>
    /// Asks a report's page which of the report's styles (templates) to print with: the
    /// handler appends the style names it offers and sets the one to use.
    /// </summary>
    public class ReportInitStyleEventArgs : EventArgs
    {
        readonly List<string> styles;

        public ReportInitStyleEventArgs(IList<string> styles, int styleIndex)
        {
            this.styles = new List<string>(styles ?? new string[0]);
            StyleIndex = styleIndex;
        }

        public IList<string> Styles
        {
            get { return styles; }
        }

        /// <summary>The index of the style used, -1 for none.</summary>
        public int StyleIndex { get; set; }

        /// <summary>The index of the named style, -1 when there is none.</summary>
        public int GetStyleIndex(string name)
        {
            return styles.IndexOf(name);
        }

        /// <summary>Adds the named style; returns its index, or -1 when it was there already.</summary>
        public int AppendStyle(string name)
        {
            if (styles.Contains(name)) return -1;
            styles.Add(name);
            return styles.Count - 1;
        }

        public void SetStyleIndex(string name)
        {
            StyleIndex = styles.IndexOf(name);
        }
    }
}
