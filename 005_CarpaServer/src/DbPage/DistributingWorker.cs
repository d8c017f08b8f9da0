/*
 * Pivots a DataTable. Source rows are grouped by KeyFields, and each group becomes one output row.
 * Each distinct value of DistributingField becomes a set of columns, one per ChildField, named by
 * GetDistributingField. GetDistributingTable validates the settings and sorts the source by key
 * fields and then the distributing field. It clones the output schema, gathers up to 100 keys and
 * adds their columns. It then walks each group range from DataTableWorker.TryGetIndex to fill
 * rows. Finally it optionally adds computed total columns and builds Groups. The distributingKeys
 * list is shared, mutable state that persists across calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.DbPage {
    [Serializable]
    public class DistributingWorker {
        #region
        public DistributingWorker() {
            this.allowDistributingFieldSort = false;
            this.distributingFieldSortAsc = false;
            // Starts empty so keys can be gathered from the data or added with
            // SetDistributingKeys.
            this.distributingKeys = new List<string>();
        }

        public DistributingWorker(IList<string> distributingKeys) :
            this() {
            // Keeps the caller's list by reference, so keys the worker discovers are added to that
            // same list.
            this.distributingKeys = distributingKeys;
        }

        /// <summary>
        /// Each key names a column present in both the source and output tables. That column is
        /// summed over every row of a group.
        /// </summary>
        IDictionary<string, string> qtyExpandDic;
        public IDictionary<string, string> QtyExpandDic {
            get { return qtyExpandDic; }
            set { qtyExpandDic = value; }
        }

        /// <summary>
        /// Key used for the total group and its columns, hashed like any other key by
        /// GetDistributingField.
        /// </summary>
        const string STR_TotalKey = "total";
        /// <summary>
        /// Cap on distinct keys. Once reached, further values get no columns, and their rows add
        /// nothing to child columns.
        /// </summary>
        const int MAX_DisColumnsCount = 100;
        /// <summary>
        /// Default copied into each new instance's ignoreNull when the instance is created, so
        /// changing it later only affects workers created afterwards.
        /// </summary>
        static bool globalIgnoreNull = true;

        public static bool GlobalIgnoreNull {
            get { return globalIgnoreNull; }
            set {
                if (globalIgnoreNull == value)
                    return;
                globalIgnoreNull = value;
            }
        }

        private DataTable table;
        public DataTable Table {
            get { return table; }
            set {
                if (table == value)
                    return;
                table = value;
            }
        }

        private string distributingField;
        public string DistributingField {
            get { return distributingField; }
            set {
                if (distributingField == value)
                    return;
                distributingField = value;
            }
        }

        bool showDistributingTotal = true;
        public bool ShowDistributingTotal {
            get { return showDistributingTotal; }
            set { showDistributingTotal = value; }
        }

        private ICollection<string> keyFields;
        public ICollection<string> KeyFields {
            // When unset, a new empty list is returned each time, so adding to the result is not
            // kept.
            get {
                if (keyFields == null) {
                    return new List<string>();
                }
                return keyFields;
            }
            set {
                if (keyFields == value)
                    return;
                keyFields = value;
            }
        }

        private ICollection<string> childFields;
        public ICollection<string> ChildFields {
            get {
                if (childFields == null) {
                    return new List<string>();
                }
                return childFields;
            }
            set {
                if (childFields == value)
                    return;
                childFields = value;
                // Clears the cached ChildTotalFields and OtherTotalFields so they are rebuilt from
                // the new child fields.
                ResetFields();
            }
        }

        private ICollection<string> totalFields;
        public ICollection<string> TotalFields {
            get {
                if (totalFields == null) {
                    return new List<string>();
                }
                return totalFields;
            }
            set {
                if (totalFields == value)
                    return;
                totalFields = value;
            }
        }

        private ICollection<string> childTotalFields;
        protected ICollection<string> ChildTotalFields {
            get {
                if (childTotalFields == null) {
                    // After caching, the recursive read returns the cached list. These are
                    // TotalFields that are also ChildFields, compared without case, and they are
                    // summed per key.
                    childTotalFields = GetChildTotalFields();
                    return ChildTotalFields;
                }
                return childTotalFields;
            }
        }

        private ICollection<string> otherTotalFields;
        public ICollection<string> OtherTotalFields {
            get {
                if (otherTotalFields == null) {
                    // TotalFields that are not per-key totals. They are summed over the whole
                    // group into a single output column.
                    otherTotalFields = GetOtherTotalFields();
                }
                return otherTotalFields;
            }
        }

        private ICollection<string> otherChildFields;
        public ICollection<string> OtherChildFields {
            get {
                if (otherChildFields == null) {
                    // Child fields that are not totals. Each row copies its value into the column
                    // for its key, so the last row with that key wins.
                    otherChildFields = GetOtherChildFields();
                    return OtherChildFields;
                }
                return otherChildFields;
            }
        }

        private ICollection<string> otherFields;
        /// <summary>
        /// Source columns that are not key, distributing, child or total fields. They are taken
        /// from the first row of each group.
        /// </summary>
        protected ICollection<string> OtherFields {
            get { return this.otherFields; }
            private set {
                if (otherFields == value)
                    return;
                otherFields = value;
            }
        }

        bool ignoreNull = globalIgnoreNull;
        public bool IgnoreNull {
            get { return ignoreNull; }
            set {
                if (ignoreNull == value)
                    return;
                ignoreNull = value;
            }
        }

        public DataTable DistributingTable {
            // Runs the whole GetDistributingTable pass on every read.
            get { return GetDistributingTable(); }
        }

        ICollection<DistributingFieldGroup> groups;
        public ICollection<DistributingFieldGroup> Groups {
            // Null until GetDistributingTable first completes with a non-null table.
            get { return groups; }
        }

        private IList<string> totalNotShowFields;
        /// <summary>
        /// 加载在明细中的合计，不会在小计里显示
        /// </summary>
        public IList<string> TotalNotShowFields {
            get {
                if (totalNotShowFields == null)
                    totalNotShowFields = new List<string>();
                return totalNotShowFields;
            }
            set {
                totalNotShowFields = value;
            }
        }

        /// <summary>
        /// Receives the expanded column names of TotalNotShowFields each time group info is built.
        /// Entries are only ever added, never removed.
        /// </summary>
        private IList<string> expandInfoForNotTotal = new List<string>();
        public IList<string> ExpandInfoForNotTotal {
            get { return expandInfoForNotTotal; }
        }

        #region Args Properties
        bool allowDistributingFieldSort;

        public bool AllowDistributingFieldSort {
            get { return allowDistributingFieldSort; }
            set { allowDistributingFieldSort = value; }
        }

        bool distributingFieldSortAsc;

        public bool DistributingFieldSortAsc {
            get { return distributingFieldSortAsc; }
            set { distributingFieldSortAsc = value; }
        }

        bool showEmptyRow;
        /// <summary>
        /// 是否显示空行
        /// </summary>
        public bool ShowEmptyRow {
            get { return this.showEmptyRow; }
            set { this.showEmptyRow = value; }
        }

        [NonSerialized]
        DataTable dtDistributing;
        private bool useDistributingFields;
        /// <summary>
        /// 如果值不为true，那么从源数据表获取distributingKeys
        /// </summary>
        public bool UseDistributingFields {
            get { return this.useDistributingFields; }
            set { this.useDistributingFields = value; }
        }
        IList<string> distributingKeys; 
        #endregion

        #endregion

        #region Public Method
        /// <summary>
        /// 根据参数,转分布填充到数据表中
        /// </summary>
        /// <returns></returns>
        public DataTable GetDistributingTable() {
            if (table == null) {
                // With no source table nothing is validated, and Groups is left unchanged.
                return new DataTable();
            }
            CheckParameters();
            CheckColumns();
            // Must run before InitDistributingTable and row creation, which both copy these
            // columns.
            otherFields = GetOtherFields();//不为分布相关的字段先写入新建的系
            // Replaces the source with its sorted copy, so Table returns the sorted table
            // afterwards. Sorting keeps each key group in one contiguous range.
            table = GetPretreatmentTable();
            dtDistributing= InitDistributingTable();
            if (!UseDistributingFields) {
                SetDistributingKeys();
            }
            AddDistributingColumns();
            int fromIndex;
            int toIndex;
            int startIndex = 0;
            // Each pass handles one inclusive row range. Setting startIndex past toIndex moves the
            // loop on to the next range.
            while (DataTableWorker.TryGetIndex(table, keyFields, startIndex, out fromIndex, out toIndex)) {
                startIndex = toIndex + 1;
                // Adds any key in this range that is not yet known, with its columns, before the
                // row is filled.
                CheckDistributingColumn(fromIndex, toIndex);
                DataRow dr = GetDistributingNewRow(fromIndex, toIndex);
                // Null means every key field was null and ShowEmptyRow is false, so the group
                // produces no row.
                if (dr != null) {
                    dtDistributing.Rows.Add(dr);
                }
            }
            if (ShowDistributingTotal) {
                // Added after the walk so that each expression covers every key column created
                // during it.
                AddDistributingTotalColumn();
            }
            // Built from the final key list, so it includes keys appended during the walk.
            groups = GetDistributingInfo(distributingKeys);
            return dtDistributing;
        }

        /// <summary>
        /// Column types copy the source child column. Existing columns are skipped because preset
        /// keys may already have them.
        /// </summary>
        private void AddDistributingColumns() {
            foreach (string keyValue in distributingKeys) {
                foreach (string childField in childFields) {
                    string column = GetDistributingField(keyValue, childField);
                    if (dtDistributing.Columns.Contains(column)) {
                        continue;
                    }
                    DataColumn dc = table.Columns[childField];
                    dtDistributing.Columns.Add(column, dc.DataType);
                }
            }
        }

        /// <summary>
        /// Appends without removing duplicates or applying the 100-key cap.
        /// </summary>
        public void SetDistributingKeys(IList<string> distributingKeys) {
            foreach (string key in distributingKeys) {
                this.distributingKeys.Add(key);
            }
        }
       
        /// <summary>
        /// Pre-pass over every group range that gathers keys in sorted data order, stopping once
        /// the cap is reached.
        /// </summary>
        private void SetDistributingKeys() {
            int fromIndex;
            int toIndex;
            int startIndex = 0;
            while (DataTableWorker.TryGetIndex(table, keyFields, startIndex, out fromIndex, out toIndex)) {
                startIndex = toIndex + 1;
                if (distributingKeys.Count >= MAX_DisColumnsCount) {
                    return;
                }
                SetDistributingKeys(table, fromIndex, toIndex);
            }
        }

        private void SetDistributingKeys(DataTable table, int fromIndex, int toIndex) {
            for (int i = fromIndex; i <= toIndex; i++) {
                DataRow row = table.Rows[i];
                object o = row[distributingField];
                // With ignoreNull false, a DBNull cell gives the empty key, because
                // DBNull.ToString() returns an empty string.
                if (IsNullCell(o) && ignoreNull) {
                    continue;
                }
                string key = GetDistributingKey(o);
                CheckDistributingKey(key);
            }
        }

        private void CheckDistributingKey(string distributingKey) {
            if (distributingKeys.Count >= MAX_DisColumnsCount) { return; }
            if (distributingKeys.Contains(distributingKey))
                return;
            //空值放到最前面
            if (String.IsNullOrEmpty(distributingKey)) {
                // The empty key goes first so that its columns and group lead the others.
                distributingKeys.Insert(0, distributingKey);
            }
            else {
                distributingKeys.Add(distributingKey);
            }
        }

        

        /// <summary>
        /// Produces one group per key, in list order. Each group maps a child field name
        /// (case-insensitive) to its expanded column. When totals are shown, a total group keyed
        /// STR_TotalKey is appended last.
        /// </summary>
        private ICollection<DistributingFieldGroup> GetDistributingInfo(IList<string> distributingKeys) {
            ICollection<DistributingFieldGroup> result = new List<DistributingFieldGroup>();
            foreach (string key in distributingKeys) {
                DistributingFieldGroup group = new DistributingFieldGroup();
                group.Key = key;
                group.Fields = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                foreach (string field in ChildFields) {
                    string f = field;
                    if (TotalNotShowFields.Contains(f)) {
                        expandInfoForNotTotal.Add(DistributingWorker.GetDistributingField(key, f));
                    }
                    group.Fields.Add(f, GetDistributingField(key, f));
                }
                result.Add(group);
            }
            if (!ShowDistributingTotal) {
                return result;
            }
            //添加合计分组信息
            DistributingFieldGroup totalGroup = new DistributingFieldGroup();
            totalGroup.IsTotalGroup = true;
            totalGroup.Key = STR_TotalKey;
            totalGroup.Fields = new Dictionary<string, string>();
            foreach (string field in ChildFields) {
                string f = field;
                if (TotalNotShowFields.Contains(f)) {
                    expandInfoForNotTotal.Add(DistributingWorker.GetDistributingField(STR_TotalKey,f));
                }
                totalGroup.Fields.Add(f, GetDistributingField(STR_TotalKey, f));
            }
            result.Add(totalGroup);
            return result;
        }

        private DataRow GetDistributingNewRow(int fromIndex, int toIndex) {
            DataRow drDistributing = dtDistributing.NewRow();
            // Copies key and other fields from the first row of the range.
            drDistributing = _GetNewDistributingRow(table, dtDistributing, fromIndex, KeyFields, otherFields,ShowEmptyRow);
            if (drDistributing == null) {
                return null;
            }
            //先判断值是不是空值
            for (int i = fromIndex; i <= toIndex; i++) {
                DataRow row = table.Rows[i];
                // Group-wide totals and quantity sums are added before the null check, so rows
                // with a null distributing value still count toward them.
                SetOtherTotalFields(drDistributing, row);
                SetQtyExpandFields(drDistributing, row);
                object distributingFieldValue = row[distributingField];
                if (IsNullCell(distributingFieldValue) && ignoreNull) {
                    continue;
                }
                string distributingKeyValue = GetDistributingKey(distributingFieldValue);
                if (UseDistributingFields) {
                    // Under UseDistributingFields, a blank key is inserted at the front with its
                    // columns, in case the caller's list lacked it.
                    if (String.IsNullOrEmpty(distributingKeyValue.Trim())) {
                        SetNullDistributing(distributingKeyValue);
                    }
                }
                // Keys beyond the cap are not listed, so their child values are dropped. Example:
                // rows Red/Qty 2, Red/Qty 3 and Blue/Qty 1 give a Red Qty column of 5 and a Blue
                // Qty column of 1.
                if (!distributingKeys.Contains(distributingKeyValue)) {
                    continue;
                }
                SetChildTotalFields(row, drDistributing, distributingKeyValue);
                SetOtherChildFields(row, drDistributing, distributingKeyValue);
            }
            return drDistributing;
        }

        private void SetNullDistributing(string distributingKeyValue) {
            if (!distributingKeys.Contains(distributingKeyValue)) {
                distributingKeys.Insert(0, distributingKeyValue);
            }
            foreach (string childField in childFields) {
                string column = GetDistributingField(distributingKeyValue, childField);
                if (!dtDistributing.Columns.Contains(column)) {
                    DataColumn dc = table.Columns[childField];
                    dtDistributing.Columns.Add(column, dc.DataType);
                }
            }
        }

        private void SetQtyExpandFields(DataRow drDistributing, DataRow row) {
            // Without a dictionary no quantity sums are kept.
            if (QtyExpandDic == null) return;
            foreach (var item in QtyExpandDic) {
                drDistributing[item.Key] = DataTableWorker.GetDecimalValue(drDistributing[item.Key]) + DataTableWorker.GetDecimalValue(row[item.Key]);
            }
        }

        private void SetOtherTotalFields(DataRow drDistributing, DataRow row) {
            foreach (string mergerField in OtherTotalFields) {
                drDistributing[mergerField] = DataTableWorker.GetDecimalValue(drDistributing[mergerField]) + DataTableWorker.GetDecimalValue(row[mergerField]);
            }
        }

        private void CheckDistributingColumn(int fromIndex, int toIndex) {
            for (int i = fromIndex; i <= toIndex; i++) {
                DataRow row = table.Rows[i];
                object o = row[distributingField];
                if (IsNullCell(o) && ignoreNull) {
                    continue;
                }
                string key = GetDistributingKey(o);
                CheckDistributingColumn(table, dtDistributing, key);
            }
        }


        /// <summary>
        /// Builds a sort string such as "k1,k2,dist" for DataTableWorker.GetSortTable.
        /// </summary>
        private DataTable GetPretreatmentTable() {
            StringBuilder sb = new StringBuilder();
            foreach (string keyField in keyFields) {
                sb.AppendFormat("{0},", keyField);
            }
            sb.Append(distributingField);
            DataTable sortedTable = DataTableWorker.GetSortTable(table, sb.ToString());
            return sortedTable;
        }


        private static bool IsNullCell(object o) {
            return o == null || o == DBNull.Value;
        }

        private IDictionary<string, IList<string>> GetExpandInfo(ICollection<string> distributingKeys) {
            IDictionary<string, IList<string>> result = new Dictionary<string, IList<string>>();
            foreach (string key in distributingKeys) {
                IList<string> fieldList = new List<string>();
                foreach (string field in ChildFields) {
                    string f = field;
                    if (TotalNotShowFields.Contains(f)) {
                        expandInfoForNotTotal.Add(DistributingWorker.GetDistributingField(key, f));
                    }
                    fieldList.Add(GetDistributingField(key, f));
                }
                result.Add(key, fieldList);
            }
            if (!ShowDistributingTotal) {
                return result;
            }
            //添加合计扩展字段
            string keyValue = "DistributingTotal";
            IList<string> totalList = new List<string>();
            foreach (string field in ChildFields) {
                string f = field;
                if (TotalNotShowFields.Contains(f)) {
                    expandInfoForNotTotal.Add(DistributingWorker.GetDistributingField(STR_TotalKey, f));
                }
                totalList.Add(GetDistributingField(STR_TotalKey, f));
            }
            result.Add(keyValue, totalList);
            return result;
        }

        private void AddDistributingTotalColumn() {
            foreach (string field in childFields) {
                DataColumn dc = table.Columns[field];
                DataColumn column = dtDistributing.Columns.Add(GetDistributingField(STR_TotalKey, field), dc.DataType);
                // Starting at "0" keeps the expression valid with no keys. For keys A and B and
                // field Qty it becomes 0+ISNULL(A's Qty column,0)+ISNULL(B's Qty column,0), so the
                // totals here are 5+1=6.
                string expression = "0";
                foreach (string kv in distributingKeys) {
                    expression += $"+ISNULL({GetDistributingField(kv, field)},0)";
                }
                column.Expression = expression;
            }
        }

        private void SetOtherChildFields(DataRow drSource, DataRow drDistributing, string distributingKeyValue) {
            foreach (string field in OtherChildFields) {
                // Each matching row overwrites the column, so the last one in sorted order is
                // kept.
                drDistributing[GetDistributingField(distributingKeyValue, field)] = drSource[field];
            }
        }

        private void SetChildTotalFields(DataRow drSource, DataRow drDistributing, string distributingKeyValue) {
            foreach (string field in ChildTotalFields) {
                string column = GetDistributingField(distributingKeyValue, field);
                // Accumulates into the output cell, so several rows with the same key add up.
                drDistributing[column] = DataTableWorker.GetDecimalValue(drDistributing[column]) + DataTableWorker.GetDecimalValue(drSource[field]);
            }
        }

        /// <summary>
        /// The row index i is the first row of the group, and keys and other fields are copied from
        /// that row only. A row counts as empty when every key field is null or DBNull.
        /// </summary>
        private static DataRow _GetNewDistributingRow(DataTable dtSource, DataTable dtDistributing, int i, ICollection<string> keyFields, ICollection<string> otherFields, bool showEmptyRows) {
            bool emptyRow = true;
            DataRow drDistributing = dtDistributing.NewRow();
            foreach (string field in keyFields) {
                object o = drDistributing[field] = dtSource.Rows[i][field];
                if (o != null && o != DBNull.Value) {
                    emptyRow = false;
                }
            }
            if (emptyRow && !showEmptyRows) return null;
            foreach (string field in otherFields) {
                drDistributing[field] = dtSource.Rows[i][field];
            }
            return drDistributing;
        }

        private void CheckDistributingColumn(DataTable dtSource, DataTable dtDistributing, string distributingKey) {
            // The key check must come first. Columns are added here without checking for
            // duplicates, which relies on a new key having none yet.
            if (distributingKeys.Contains(distributingKey)) {
                return;
            }
            if (distributingKeys.Count == MAX_DisColumnsCount) {
                return;
            }
            foreach (string childField in childFields) {
                DataColumn dc = dtSource.Columns[childField];
                dtDistributing.Columns.Add(GetDistributingField(distributingKey, childField),
                    dc.DataType);
            }
            distributingKeys.Add(distributingKey);
        }

        private DataTable InitDistributingTable() {
            // Output columns are the key, other and total fields, in that order. Per-key child
            // columns are added later.
            List<string> lists = new List<string>(this.keyFields);
            lists.AddRange(OtherFields);
            lists.AddRange(TotalFields);
            return DataTableWorker.CloneTable(table, lists);
        }

        /// <summary>
        /// Throws InvalidOperationException, before any state changes, when key fields, the
        /// distributing field or child fields are missing or empty.
        /// </summary>
        private void CheckParameters() {
            if (keyFields == null || keyFields.Count == 0) {
                throw new InvalidOperationException("分布表的关键字段不能为空。");
            }
            if (String.IsNullOrEmpty(distributingField)) {
                throw new InvalidOperationException("分布表的转分布字段不能为空。");
            }
            if (childFields == null) {
                throw new InvalidOperationException("分布的显示字段不能为NULL");
            }
            if (childFields.Count == 0) {
                throw new InvalidOperationException("分布表的转分布后显示字段至少需要包含一个。");
            }
        }

        /// <summary>
        /// Checks only key, distributing and child columns. Total fields are not checked here.
        /// </summary>
        private void CheckColumns() {
            IList<string> columnNames = new List<string>();
            foreach (string field in this.keyFields) {
                columnNames.Add(field);
            }
            columnNames.Add(this.distributingField);
            foreach (string field in this.childFields) {
                columnNames.Add(field);
            }
            foreach (string columnName in columnNames) {
                if (!table.Columns.Contains(columnName)) {
                    throw new InvalidOperationException(String.Format("数据源表格中不存在“{0}”列，请确认。", columnName));
                }
            }
        }

        private IList<string> GetOtherFields() {
            List<string> fields = new List<string>();
            foreach (string keyField in KeyFields) {
                fields.Add(keyField);
            }
            if (!String.IsNullOrEmpty(distributingField)) {
                fields.Add(distributingField);
            }
            foreach (string item in ChildFields) {
                fields.Add(item);
            }
            foreach (string item in TotalFields) {
                fields.Add(item);
            }
            IList<string> columnNameList = new List<string>();
            // Any source column not in the listed field groups becomes an other field. These
            // lookups compare names case-sensitively.
            foreach (DataColumn dcSource in table.Columns) {
                if (!fields.Contains(dcSource.ColumnName)) {
                    columnNameList.Add(dcSource.ColumnName);
                }
            }
            return columnNameList;
        }
        #endregion

        #region Field Calculate Method
        private void ResetFields() {
            this.childTotalFields = null;
            this.otherTotalFields = null;
        }

        private IList<string> GetChildTotalFields() {
            IList<string> list = new List<string>();
            foreach (string totalField in TotalFields) {
                if (IgnoreCaseUtils.CollectionContain(ChildFields, totalField) &&
                    !IgnoreCaseUtils.CollectionContain(list, totalField)) {
                    list.Add(totalField);
                }
            }
            return list;
        }

        private IList<string> GetOtherTotalFields() {
            IList<string> list = new List<string>();
            foreach (string totalField in TotalFields) {
                if (!IgnoreCaseUtils.CollectionContain(ChildTotalFields, totalField) &&
                    !IgnoreCaseUtils.CollectionContain(list, totalField)) {
                    list.Add(totalField);
                }
            }
            return list;
        }

        private IList<string> GetOtherChildFields() {
            IList<string> list = new List<string>();
            foreach (string childField in ChildFields) {
                if (!IgnoreCaseUtils.CollectionContain(ChildTotalFields, childField) &&
                    !IgnoreCaseUtils.CollectionContain(list, childField)) {
                    list.Add(childField);
                }
            }
            return list;
        }

        public static string GetDistributingField(string distributingKeyValue, string fieldName) {
            // Column names use the key's hash code cast to uint plus the field name, for example
            // "_dtb_<hash>_Qty". Callers should map keys to columns through this method or Groups.
            string name = string.Format("_dtb_{0}_{1}", ((uint)distributingKeyValue.GetHashCode()).ToString(),
                fieldName);
            return name;
        } 
        #endregion

        private static string GetDistributingKey(object o) {
            // Trimmed text, so " Red" and "Red" share one set of columns.
            return o.ToString().Trim();
        }
    }
}
