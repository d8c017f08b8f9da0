/*
 * Builds a grid's result table by joining each source row with base-info display values from the
 * profile cache and by appending computed expression columns. SetGridConfig, UpdateJoins and
 * UpdateExpressions fill the join, expression, number-field and number-type collections.
 * JoinBaseInfo then clones SourceTable's schema, appends one column per join and fills those
 * columns row by row, in the same grouped order that created them. BindExpressionFields adds one
 * column per expression to a given table, such as JoinBaseInfo's result, and writes each row's
 * evaluated and rounded values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.XiWa.Script.Internal.Expression;

namespace Galbenia.XiWa.Script.Internal
{
    /// <summary>
    /// XWPagerDataSourceHelper
    /// </summary>
    public sealed class XWPagerDataSourceHelper
    {
        /// <summary>
        /// Ordered join definitions. The constructor replaces this list with the caller's, so every
        /// later Add also lands in the caller's list. The order within a type and data field sets
        /// the order of the joined columns.
        /// </summary>
        private IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();
        /// <summary>
        /// Holds the NewDataField of every join added through AddBaseInfoJoin and is used to drop
        /// later duplicates. Joins from the constructor or UpdateJoins are not recorded here.
        /// </summary>
        private IHashObject baseInfoJoinKeys = new HashObject();
        private IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();
        /// <summary>
        /// Names collected as numeric fields, from summary fields and expression columns. Entries
        /// are added only when absent, and after construction this is the caller's own list.
        /// </summary>
        private IList<string> numberFields = new List<string>();
        /// <summary>
        /// Number type settings per field, handed to every expression evaluation.
        /// AddNumberTypeNames keeps the first value seen for a key.
        /// </summary>
        private IDictionary<string, object> numberTypeNames = new Dictionary<string, object>();
        /// <summary>
        /// column expressions
        /// </summary>
        private const string cColumnsExpressionsKey = "ColumnsExpressions";

        /// <summary>
        /// Column expressions
        /// </summary>
        private IList<XWColumnExpressionInfo> ColumnExpressions
        {
            get { return columnExpressions; }
        }


        /// <summary>
        /// Must be set before JoinBaseInfo. AppendBaseInfoColumn may remove columns from it, and
        /// CreateExpressions wraps it when XWSettings.UseXiWa3 is set.
        /// </summary>
        private DataTable sourceTable;
        /// <summary>
        /// Source table
        /// </summary>
        public DataTable SourceTable
        {
            get { return sourceTable; }
            set { sourceTable = value; }
        }

        /// <summary>
        /// XWPagerDataSource
        /// </summary>
        public XWPagerDataSourceHelper(IList<XWBaseInfoJoin> baseInfoJoins, IList<string> numberFields, IList<XWColumnExpressionInfo> columnExpressions)
        {
            this.baseInfoJoins = baseInfoJoins;
            this.numberFields = numberFields;
            this.columnExpressions = columnExpressions;
        }

        public XWPagerDataSourceHelper(IList<XWBaseInfoJoin> baseInfoJoins, IList<string> numberFields, IList<XWColumnExpressionInfo> columnExpressions, IDictionary<string, object> numberTypeNames)
            : this(baseInfoJoins, numberFields, columnExpressions)
        {
            this.numberTypeNames = numberTypeNames;
        }

        /// <summary>
        /// Groups the joins by TypeName and then by DataField, keeping their list order inside each
        /// group. For joins (T1,K,Name), (T1,K,Spec) and (T2,K2,Name) the map is
        /// {T1:{K:[Name,Spec]}, T2:{K2:[Name]}}. AppendBaseInfoColumn and BindBaseInfoFields both
        /// walk this one unchanged map, so its enumeration order is the shared column order.
        /// </summary>
        private IDictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>> GetJoinBaseInfoMap()
        {
            IDictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>> joinBaseInfoMap = new Dictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>>();

            foreach (XWBaseInfoJoin baseInfoJoin in baseInfoJoins)
            {
                IDictionary<string, IList<XWBaseInfoJoin>> fieldMap;

                if (!joinBaseInfoMap.TryGetValue(baseInfoJoin.TypeName, out fieldMap))
                {
                    fieldMap = new Dictionary<string, IList<XWBaseInfoJoin>>();
                    joinBaseInfoMap[baseInfoJoin.TypeName] = fieldMap;
                }

                IList<XWBaseInfoJoin> joins;

                if (!fieldMap.TryGetValue(baseInfoJoin.DataField, out joins))
                {
                    joins = new List<XWBaseInfoJoin>();
                    fieldMap[baseInfoJoin.DataField] = joins;
                }

                joins.Add(baseInfoJoin);
            }

            return joinBaseInfoMap;
        }

        /// <summary>
        /// Adds one output column per join whose key field is among the table columns, custom
        /// placeholders included, in map order. Returns the number of join columns added minus
        /// those removed; custom key columns are not counted.
        /// </summary>
        private int AppendBaseInfoColumn(DataTable desTable, IDictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>> baseInfoJoinMap, IHashObject tableColumns)
        {
            int offset = 0;
            foreach (KeyValuePair<string, IDictionary<string, IList<XWBaseInfoJoin>>> typePair in baseInfoJoinMap)
            {
                foreach (KeyValuePair<string, IList<XWBaseInfoJoin>> fieldPair in typePair.Value)
                {
                    foreach (XWBaseInfoJoin baseInfoJoin in fieldPair.Value)
                    {
                        if (tableColumns.ContainsKey(baseInfoJoin.DataField))
                        {
                            // If the output column already exists, it is removed from both the
                            // source and the clone. This keeps each copied item array lined up
                            // with the clone's leading columns, and the column is then re-added
                            // below in join order.
                            if (tableColumns.ContainsKey(baseInfoJoin.NewDataField))
                            {
                                sourceTable.Columns.Remove(baseInfoJoin.NewDataField);
                                desTable.Columns.Remove(baseInfoJoin.NewDataField);
                                offset--;
                            }
                            // GetTableColumns sets LoadKeyValue for custom joins whose key field
                            // is not in the source, so such a join gets a string column for its
                            // key. That column is added once even when several custom joins share
                            // the field, and it comes before the join's display column, matching
                            // the slot GetCacheRecord writes first.
                            if (baseInfoJoin.FieldType == XWFieldType.CustomBaseInfo && !desTable.Columns.Contains(baseInfoJoin.DataField) && baseInfoJoin.LoadKeyValue)
                            {
                                desTable.Columns.Add(baseInfoJoin.DataField, typeof(string));
                            }
                            // Custom joins take their type from the custom info's EditType, or
                            // Text when it is absent. Number gives a Decimal column; every other
                            // type gives a string column.
                            XWFieldType fieldType = baseInfoJoin.CustomBaseInfo == null ? baseInfoJoin.FieldType : baseInfoJoin.CustomBaseInfo.GetValue<XWFieldType>("EditType", XWFieldType.Text);
                            if(fieldType == XWFieldType.Number)
                            {
							    desTable.Columns.Add(baseInfoJoin.NewDataField, typeof(System.Decimal));
                            }
                            else
                            {
                                desTable.Columns.Add(baseInfoJoin.NewDataField, typeof(string));
                            }
                            offset++;
                        }
                    }
                }
            }
            return offset;
        }

        /// <summary>
        /// Create expressions for column expression list 
        /// </summary>
        /// <returns>expressions</returns>
        private IList<XWColumnExpression> CreateExpressions()
        {
            IList<XWColumnExpression> rslt = new List<XWColumnExpression>();
            XWBusinessStatData customBD = new XWBusinessStatData((DataTable)null);
            if (XWSettings.UseXiWa3)
            {
                customBD = new XWBusinessStatData(sourceTable);
            }

            foreach (XWColumnExpressionInfo expressionInfo in columnExpressions)
            {
                rslt.Add(new XWColumnExpression(expressionInfo.Expression, customBD));
            }

            return rslt;
        }

        /// <summary>
        /// Appends one column per expression after every existing column: Decimal when
        /// IsNumberTypeExpression says so, string otherwise. A name already present makes
        /// Columns.Add throw DuplicateNameException.
        /// </summary>
        private void AppendExpressionColumns(DataTable desTable)
        {
            foreach (XWColumnExpressionInfo exp in columnExpressions)
            {
                if (IsNumberTypeExpression(desTable.Columns, exp.Expression))
                {
                    desTable.Columns.Add(exp.DataField, typeof(System.Decimal));
                }
                else
                {
                    desTable.Columns.Add(exp.DataField, typeof(string));
                }
            }
        }

        /// <summary>
        /// Splits the text on arithmetic operators, parentheses and tabs and treats each piece as a
        /// possible column name. Any piece naming a String or Object column makes the result false.
        /// For example, with decimal columns Qty and Price, "Qty*Price" is numeric, while
        /// "Name+Qty" with a string column Name is not. Pieces that name no column are ignored.
        /// </summary>
        private bool IsNumberTypeExpression(DataColumnCollection columns, string Expression)
        {
            char[] opts = { '+', '-', '*', '/', '(', ')', '\t' };
            string[] columnNames = Expression.Split(opts);

            foreach (string columnName in columnNames)
            {
                if (columns.Contains(columnName))
                {
                    if (columns[columnName].DataType == typeof(System.String) || columns[columnName].DataType == typeof(System.Object))
                        return false;
                }
            }
            //如果是公式中没有涉及表列名的，都可以认为是数字类型.目前发现只有{#页码}这种
            return true;
        }

        /// <summary>
        /// Fills this row's join slots starting at index and moves index past them. It walks the
        /// map in the same order AppendBaseInfoColumn used to create the columns, fetching one
        /// cache per type by the lower-cased type name.
        /// </summary>
        private void BindBaseInfoFields(IDictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>> baseInfoJoinMap, XWProfileCache profileCache, DataRow row, object[] newValues, IHashObject tableColumns, ref int index)
        {
            foreach (KeyValuePair<string, IDictionary<string, IList<XWBaseInfoJoin>>> typePair in baseInfoJoinMap)
            {
                string typeName = typePair.Key.ToLower();

                XWBaseInfoCache baseCache = GetBaseInfoCache(profileCache, typeName);

                foreach (KeyValuePair<string, IList<XWBaseInfoJoin>> fieldPair in typePair.Value)
                {
                    // 键字段
                    string fieldName = fieldPair.Key;
                    
                    // 原表没有的键字段不进行关联
                    if (tableColumns.ContainsKey(fieldName))
                    {
                        // 读取原表该字段的值
                        object keyValue = string.Empty;
                        // A key that is in tableColumns but missing from the row's table, such as
                        // a custom join's placeholder, leaves keyValue as an empty string. That
                        // value is not null, so the lookup still runs; custom joins read their key
                        // from their own KeyField column anyway.
                        if (row.Table.Columns.Contains(fieldName))
                        {
                            keyValue = row[fieldName];
                        }

                        // 原表字段值为空时，无需关联基本信息，赋空即可
                        if (keyValue == null || (keyValue == System.DBNull.Value))
                        {
                            // Only the first slot gets DBNull. The index then jumps one slot per
                            // join in the group, leaving the others null, which
                            // DataRowCollection.Add stores as the column default.
                            newValues[index] = System.DBNull.Value;
                            index += fieldPair.Value.Count;
                        }
                        // 使用原表字段值从基本信息缓存中读取该键字段对应的记录，并将所有的需关联信息写入
                        else
                        {
                            // A custom join's GetCacheRecord writes its own key and display values
                            // and returns null. So only the other join types take the display
                            // value from the record here, and every value is then checked against
                            // its field type.
                            foreach (XWBaseInfoJoin baseInfoJoin in fieldPair.Value)
                            {
                                // 获取对应记录
                                IHashObject record = GetCacheRecord(baseInfoJoin, profileCache, baseCache, row, newValues, keyValue, ref index);

                                // 默认返回一个和基本信息关联的显示字段值(可能为自定义基本信息字段关联信息)
                                if (baseInfoJoin.FieldType != XWFieldType.CustomBaseInfo)
                                {
                                    //防止数据库中取到有nullvalue。
                                    newValues[index] = (record == null) ? System.DBNull.Value : (record.GetValue<object>(baseInfoJoin.DisplayField) ?? System.DBNull.Value);
                                }

                                //类型转换
                                ConvertFieldType(newValues, index, baseInfoJoin);
                                index++; // 移到下一个字段
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 统计类型转换
        /// </summary>
        /// <param name="newValues"></param>
        /// <param name="baseInfoJoin"></param>
        private static void ConvertFieldType(object[] newValues, int index, XWBaseInfoJoin baseInfoJoin)
        {
            // Values that fail to parse as the field type become DBNull; parsed ones stay as they
            // were. For Number, "12.5" is kept and "abc" is cleared; for Date, unparsable text is
            // cleared. Parsing uses the current culture, and custom joins take the type from
            // EditType (Text when absent).
            if (newValues[index] == DBNull.Value) return;

            XWFieldType fieldType =  baseInfoJoin.CustomBaseInfo != null ? baseInfoJoin.CustomBaseInfo.GetValue<XWFieldType>("EditType", XWFieldType.Text) : baseInfoJoin.FieldType;

            if (XWFieldType.Number == fieldType)
            {
                decimal resultValue;
                if (null == newValues[index] || (!decimal.TryParse(newValues[index].ToString(), out resultValue)))
                {
                    newValues[index] = System.DBNull.Value;
                }
            }

            if (XWFieldType.Date == fieldType)
            {
                DateTime resultValue;
                if (null == newValues[index] || (!DateTime.TryParse(newValues[index].ToString(), out resultValue)))
                {
                    newValues[index] = System.DBNull.Value;
                }
            }
        }

        /// <summary>
        /// For ordinary joins, returns the cache record looked up by the row's key value. For a
        /// custom join it finds a record of the custom info's TypeName by the row's KeyField
        /// column, writes the key (when LoadKeyValue) and the display value into newValues, moves
        /// index past the key slot and returns null. When no such record exists, it only skips the
        /// key slot.
        /// </summary>
        private IHashObject GetCacheRecord(XWBaseInfoJoin baseInfoJoin, XWProfileCache profileCache, XWBaseInfoCache baseCache,
            DataRow row, object[] newValues, object keyValue, ref int index)
        {
            if (baseInfoJoin.FieldType != XWFieldType.CustomBaseInfo)
            {
                return baseCache.GetRecord(keyValue);
            }

            IHashObject customBaseInfo = baseInfoJoin.CustomBaseInfo;
            XWBaseInfoCache customBaseCache = GetBaseInfoCache(profileCache, customBaseInfo.GetValue<string>("TypeName"));
            string customKeyField = customBaseInfo.GetValue<string>("KeyField");

            // A row table without the KeyField column counts as having no record.
            IHashObject customRecord = row.Table.Columns.Contains(customKeyField) ? customBaseCache.GetRecord(row[customKeyField]) : null;

            // 读取自定义信息值
            if (customRecord == null)
            {
                if (baseInfoJoin.LoadKeyValue)
                {
                    index++;
                }
                return null;
            }
            // The key is read from the custom record's DataField, so the keyValue the caller
            // passed in plays no part for custom joins.
            keyValue = customRecord.GetValue<string>(baseInfoJoin.DataField);
            if (baseInfoJoin.LoadKeyValue)
            {
                newValues[index] = keyValue ?? System.DBNull.Value;
                index++;
            }
            newValues[index] = customRecord.GetValue<string>(baseInfoJoin.DisplayField);
            return null;
        }

        /// <summary>
        /// Writes each expression's value into the row at index, index+1 and so on, advancing
        /// index. This relies on expressions and columnExpressions being in the same order.
        /// </summary>
        private void BindExpressionFields(IList<XWColumnExpression> expressions, DataRow newRow, ref int index)
        {
            for (int i = 0; i < columnExpressions.Count; i++)
            {
                int j = index++;//计算表达式返回的字段索引

                XWColumnExpressionInfo columnExpressionInfo = columnExpressions[i];
                object value = expressions[i].Evaluate(newRow, numberTypeNames);
                if (null == value)
                {
                    newRow[j] = DBNull.Value;
                }
                else
                {
                    // Strings are stored as returned, with no zero or rounding handling.
                    if (value.GetType() == typeof(string))
                    {
                        newRow[j] = value;
                        continue;
                    }

                    try
                    {
                        // Convert.ToDecimal throws OverflowException for NaN, infinity or
                        // magnitudes beyond decimal. All of these are caught below and stored as
                        // DBNull.
                        decimal decValue = Convert.ToDecimal(value);
                        // With DisplayEmptyForZero, a zero result shows as an empty cell: 5 - 5
                        // gives 0, and the cell becomes DBNull.
                        if (columnExpressionInfo.DisplayEmptyForZero && decValue.Equals(new decimal(0)))
                        {
                            newRow[j] = DBNull.Value;
                            continue;
                        }

                        // When no number type is configured for the column's FieldTypeName, the
                        // unrounded value is stored. Otherwise the value is rounded to that type's
                        // Digits; with 2 digits, 3.14159 becomes 3.14.
                        XWNumberTypeInfo numberType = XWNumberConfig.FindInfo(columnExpressionInfo.FieldTypeName);
                        if (null == numberType)
                        {
                            newRow[j] = value == null ? 0 : value;
                            continue;
                        }
                        newRow[j] = NumberUtils.Round(decValue, numberType.Digits);
                    }
                    catch (OverflowException)
                    {
                        newRow[j] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 关联基本信息
        /// </summary>
        /// <returns></returns>
        public DataTable JoinBaseInfo()
        {
            // Clone得到表结构，用于构造失效的基本信息缓存导致的关联后查询表结构和一次查询得到的表结构不一致的问题
            DataTable desTable = sourceTable.Clone();

            // Built from the clone before any join columns exist, so it holds the lower-cased
            // source column names plus custom-join key placeholders. Building it also sets
            // LoadKeyValue on those custom joins, which AppendBaseInfoColumn and GetCacheRecord
            // rely on.
            var tableColumns = GetTableColumns(desTable);

            // 使用原表结构初始化产生连接后表的表结构
            IDictionary<string, IDictionary<string, IList<XWBaseInfoJoin>>> joinBaseInfoMap = GetJoinBaseInfoMap();

            // 追加基本信息连接的字段到原表
            AppendBaseInfoColumn(desTable, joinBaseInfoMap, tableColumns);

            // 新表字段数
            int fieldCount = desTable.Columns.Count;

            // Every lookup in this pass goes through the one current profile cache.
            XWProfileCache profileCache = XWProfileCache.Current;

            CreateExpressions();

            foreach (DataRow row in sourceTable.Rows)
            {
                //连接基本信息后表的一行
                object[] newValues = new object[fieldCount];

                // Taken after AppendBaseInfoColumn, so a source column it removed is not counted,
                // and the first join slot follows the last copied source value.
                int index = sourceTable.Columns.Count;//表达式字段要占用位置

                // The copy fills the source positions; later slots are filled by
                // BindBaseInfoFields or stay null.
                row.ItemArray.CopyTo(newValues, 0);

                // 遍历设置关联的基本信息各个字段的值
                BindBaseInfoFields(joinBaseInfoMap, profileCache, row, newValues, tableColumns, ref index);

                desTable.Rows.Add(newValues);
            }

            return desTable;
        }

        /// <summary>
        /// 填充表达式列的值
        /// </summary>
        public void BindExpressionFields(DataTable newTable)
        {
            // 追加表达式字段到原表
            IList<XWColumnExpression> expressions = CreateExpressions();
            AppendExpressionColumns(newTable);

            // Expression columns were appended last. For a table with 10 columns and 3
            // expressions, the first expression slot is 13 - 3 = 10, and values go to 10, 11 and
            // 12; each row is evaluated on its own, last row first.
            for (int i = newTable.Rows.Count - 1; i >= 0; i--)
            {
                //表达式字段要占用位置
                int index = newTable.Columns.Count - expressions.Count;
                BindExpressionFields(expressions, newTable.Rows[i], ref index);
            }
        }

        /// <summary>
        /// 获取表列字典
        /// </summary>
        /// <param name="table">目标表</param>
        /// <returns>表的列</returns>
        private IHashObject GetTableColumns(DataTable table)
        {
            // Keys are lower-cased column names, each mapped to its DataColumn.
            IHashObject columns = new HashObject();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                columns.Add(table.Columns[i].ColumnName.ToLower(),table.Columns[i]);
            }
            //自定义基本信息字段总是存在
            foreach (XWBaseInfoJoin join in baseInfoJoins)
            {
                // A custom join whose key field is not a source column gets LoadKeyValue set and a
                // placeholder entry holding just its name. The join is still processed, and its
                // key value gets its own column. XWBaseInfoJoin is a reference type here, so this
                // changes the shared join object.
                if (join.FieldType == XWFieldType.CustomBaseInfo && !columns.ContainsKey(join.DataField))
                {
                    join.LoadKeyValue = true;
                    columns.Add(join.DataField, join.DataField);
                }
            }
            return columns;
        }

        /// <summary>
        /// Builds a join from data's TypeName, KeyField, DisplayField, FieldType and CustomBaseInfo
        /// entries, with KeyField passed where the other builders pass the data field. The join is
        /// appended unless an existing join already has the same NewDataField.
        /// </summary>
        public void UpdateJoins(object data)
        {
            HashObject dataInfo = data as HashObject;
            string typeName = dataInfo.GetValue<string>("TypeName");
            string keyField = dataInfo.GetValue<string>("KeyField");
            string displayField = dataInfo.GetValue<string>("DisplayField");
            XWFieldType fieldType = dataInfo.GetValue<XWFieldType>("FieldType");
            IHashObject customBaseInfo = dataInfo.GetValue<HashObject>("CustomBaseInfo");
            XWBaseInfoJoin baseInfoJoin = new XWBaseInfoJoin(typeName, keyField, displayField, fieldType, customBaseInfo);
            if (CheckBaseInfoJoins(baseInfoJoin.NewDataField))
            {
                baseInfoJoins.Add(baseInfoJoin);
            }
        }

        /// <summary>
        /// Linear, case-sensitive scan; true means no existing join produces this output field.
        /// </summary>
        private bool CheckBaseInfoJoins(string displayField)
        {
            foreach (XWBaseInfoJoin baseInfoJoin in baseInfoJoins)
            {
                if (displayField.Equals(baseInfoJoin.NewDataField))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces all column expressions with those in data's expressionInfo, keyed by output
        /// field name. Every such field, plus each summaryFields entry, is recorded in numberFields
        /// regardless of AllowSummary. Clearing also empties the list passed to the constructor.
        /// </summary>
        public void UpdateExpressions(object data)
        {
            columnExpressions.Clear();
            IHashObject expressionItems = (data as HashObject).GetValue<HashObject>("expressionInfo");

            foreach (KeyValuePair<string, object> kvp in expressionItems)
            {
                HashObject expInfo = kvp.Value as HashObject;
                string typeName = expInfo.GetValue<string>("TypeName");
                string expression = expInfo.GetValue<string>("Expression");
                bool allowSummary = expInfo.GetValue<bool>("AllowSummary");
                bool displayEmptyForZero = expInfo.GetValue<bool>("DisplayEmptyForZero");
                XWColumnExpressionInfo exprInfo = new XWColumnExpressionInfo(typeName, kvp.Key, expression, allowSummary, displayEmptyForZero);
                columnExpressions.Add(exprInfo);

                if (!numberFields.Contains(kvp.Key))
                {
                    numberFields.Add(kvp.Key);
                }
            }

            object innerFields = (data as HashObject)["summaryFields"];
            LoadNumberFields((IList)innerFields);
        }

        /// <summary>
        /// Appends one expression per map entry, keyed by output field, without clearing or
        /// removing duplicates; a null map adds nothing. It leaves numberFields alone; the public
        /// SetGridConfig adds AllowSummary expressions to it afterwards.
        /// </summary>
        private void ConfigColumnExpression(IHashObject columnExpressions)
        {
            if (null == columnExpressions)
            {
                return;
            }
            foreach (KeyValuePair<string, object> pair in columnExpressions)
            {
                HashObject expr = pair.Value as HashObject;
                string exprType = expr.GetValue<string>("TypeName");
                string expression = expr.GetValue<string>("Expression");
                bool allowSummary = expr.GetValue<bool>("AllowSummary");
                bool displayEmptyForZero = expr.GetValue<bool>("DisplayEmptyForZero");
                XWColumnExpressionInfo exprInfo = new XWColumnExpressionInfo(exprType, pair.Key, expression, allowSummary, displayEmptyForZero);
                ColumnExpressions.Add(exprInfo);
            }
        }

        private void AddBaseInfoJoin(string typeName, string dataField, string displayField)
        {
            XWBaseInfoJoin baseInfoJoin = new XWBaseInfoJoin(typeName, dataField, displayField);
            AddBaseInfoJoin(baseInfoJoin);
        }

        private void AddBaseInfoJoin(string typeName, string dataField, string displayField, XWFieldType fieldType)
        {
            XWBaseInfoJoin baseInfoJoin = new XWBaseInfoJoin(typeName, dataField, displayField, fieldType);
            AddBaseInfoJoin(baseInfoJoin);
        }

        private void AddBaseInfoJoin(string typeName, string dataField, string displayField, XWFieldType fieldType, IHashObject customBaseInfo)
        {
            XWBaseInfoJoin baseInfoJoin = new XWBaseInfoJoin(typeName, dataField, displayField, fieldType, customBaseInfo);
            AddBaseInfoJoin(baseInfoJoin);
        }

        /// <summary>
        /// The first join for a given NewDataField wins; later joins with the same output field are
        /// ignored.
        /// </summary>
        private void AddBaseInfoJoin(XWBaseInfoJoin baseInfoJoin)
        {
            if (!baseInfoJoinKeys.ContainsKey(baseInfoJoin.NewDataField))
            {
                baseInfoJoins.Add(baseInfoJoin);
                baseInfoJoinKeys.Add(baseInfoJoin.NewDataField, baseInfoJoin);
            }
        }

        /// <summary>
        /// Recognises column names of the form $type$field$display. "$T$F$D" splits into "", "T",
        /// "F", "D" and succeeds. "$T$F" (three parts), an empty name and a name not starting with
        /// '$' all fail.
        /// </summary>
        private bool GetBaseInfoFromColName(string columnName, out string[] baseInfo)
        {
            baseInfo = null;
            if (columnName.Length == 0 || columnName[0] != '$')
            {
                return false;
            }
            baseInfo = columnName.Split('$');
            if (baseInfo.Length != 4)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Load numberFields
        /// </summary>
        /// <param name="summaryFields"></param>
        public void LoadNumberFields(IList summaryFields)
        {
            // The foreach casts each entry to string; names already present are skipped.
            foreach (string baseStr in summaryFields)
            {
                if (!numberFields.Contains(baseStr))
                {
                    numberFields.Add(baseStr);
                }
            }
        }

        /// <summary>
        /// Returns the type's Number display fields wrapped in commas, such as ",Price,Cost,". It
        /// gives "," when there are none and "" when the type has no config. Every Number field of
        /// the type is listed, whether or not displayFields names it.
        /// </summary>
        private string LoadBaseInfoNumberField(string typeName, string displayFields)
        {
            string numStr = ",";
            XWBaseInfoConfig config = XWSettings.FindBaseInfo(typeName);
            if (config == null)
            {
                return "";
            }
            IList<XWDisplayFieldInfo> infos = config.DisplayFields;
            string[] arrDisplayFields = displayFields.Split(',');
            foreach (XWDisplayFieldInfo info in infos)
            {
                if (info.FiledType == XWFieldType.Number)
                {
                    numStr += info.DataField + ",";
                }
            }
            return numStr;
        }

        private bool CheckNumberFieldExist(string[] arrDisplayFields, string displayField)
        {
            foreach (string field in arrDisplayFields)
            {
                if (field == displayField)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For each grid base-info column with a known config, skipping the distributing type while
        /// distributing, adds custom-field joins, then fixed-cache joins, then one join per display
        /// field and per Number field of the type. AddBaseInfoJoin keeps the first join per
        /// NewDataField, so an earlier pass wins over a later join with the same output field.
        /// </summary>
        private void SetGridInfo(IHashObject gridInfo)
        {
            bool isDistributing = gridInfo.GetValue<bool>("isDistributing");
            string distributingTypeName = gridInfo.GetValue<string>("distributingTypeName")??"";

            AddNumberTypeNames(gridInfo);

            char[] opts = { ',', '\t' };
            IList baseInfoColumns = (IList)gridInfo["BaseInfoColumns"];
            foreach (HashObject baseInfoColumn in baseInfoColumns)
            {
                string typeName = baseInfoColumn.GetValue<string>("TypeName");
                string dataField = baseInfoColumn.GetValue<string>("DataField");
                string displayFields = baseInfoColumn.GetValue<string>("DisplayFields");
                bool isDiyCol = baseInfoColumn.GetValue<bool>("IsDiyCol", false);
                XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(typeName);
                if (null == baseInfoConfig)
                {
                    continue;
                }
                if (isDistributing && distributingTypeName.Equals(typeName))
                    continue;

                CustomFieldJoin(typeName, isDiyCol, dataField, baseInfoConfig);
                FixedCacheFieldJoin(typeName, dataField, baseInfoConfig);

                string numStr = LoadBaseInfoNumberField(typeName, displayFields);//获取基本信息的数值列。
                // With displayFields "Name,Spec" and numStr ",Price,", the text "Name,Spec,Price,"
                // yields Name, Spec, Price and an empty piece that is skipped. Price becomes a
                // Number join even though displayFields does not list it.
                string[] arrDisplayFields = (displayFields + numStr).Split(opts);
                foreach (string displayField in arrDisplayFields)
                {
                    if (!string.IsNullOrEmpty(displayField.Trim())) 
                    {
                        // A whole-name match on the comma list, so only a display field listed
                        // as a number field is treated as Number.
                        if (numStr.IndexOf("," + displayField.Trim() + ",") != -1)
                        {
                            AddBaseInfoJoin(typeName, dataField, displayField, XWFieldType.Number);
                        }
                        else
                        {
                            AddBaseInfoJoin(typeName, dataField, displayField);
                        }   
                    }
                }
            }
        }

        /// <summary>
        /// 固定会作为查询结果返回的字段, 使用了ProfileCache直接拿到数据，无法得知此字段是否可能发生关联查找，所以将所有FixedCacheField属性中配置的字段认为均需要关联
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="dataField"></param>
        /// <param name="baseInfoConfig"></param>
        private void FixedCacheFieldJoin(string typeName, string dataField, XWBaseInfoConfig baseInfoConfig)
        {
            // One join per configured field, built with the three-argument join, which is given no
            // field type.
            foreach (string cField in baseInfoConfig.FixedCacheField)
            {
                AddBaseInfoJoin(typeName, dataField, cField);
            }
        }

        /// <summary>
        /// Custom fields join
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="dataField"></param>
        /// <param name="baseInfoConfig"></param>
        private void CustomFieldJoin(string typeName, string dataField, XWBaseInfoConfig baseInfoConfig)
        {
            // Each custom display field's join looks up its data through the grid's own type. The
            // custom info names typeName as TypeName and dataField as KeyField, so GetCacheRecord
            // finds the record by the row's dataField value and reads both field.DataField and
            // field.DisplayField from it. The join's own TypeName is field.TypeName, or typeName
            // when that is empty.
            foreach (XWDisplayFieldInfo field in baseInfoConfig.DisplayFields)
            {
                if (field.IsCustomField)
                {
                    IHashObject customBaseInfo = new HashObject(
                        new string[] { "TypeName", "KeyField", "EditType" },
                        new object[] { typeName, dataField, field.FiledType });
                    AddBaseInfoJoin(string.IsNullOrEmpty(field.TypeName) ? typeName : field.TypeName,
                        field.DataField, field.DisplayField, XWFieldType.CustomBaseInfo, customBaseInfo);
                }
            }
        }

        /// <summary>
        /// Custom fields join
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="dataField"></param>
        /// <param name="baseInfoConfig"></param>
        private void CustomFieldJoin(string typeName, bool isDiyCol, string dataField, XWBaseInfoConfig baseInfoConfig)
        {
            // Same as the other overload, except that nothing is added when isDiyCol is true.
            foreach (XWDisplayFieldInfo field in baseInfoConfig.DisplayFields)
            {
                if (field.IsCustomField && !isDiyCol)
                {
                    IHashObject customBaseInfo = new HashObject(
                        new string[] { "TypeName", "KeyField", "EditType" },
                        new object[] { typeName, dataField, field.FiledType });
                    AddBaseInfoJoin(string.IsNullOrEmpty(field.TypeName) ? typeName : field.TypeName,
                        field.DataField, field.DisplayField, XWFieldType.CustomBaseInfo, customBaseInfo);
                }
            }
        }

        /// <summary>
        /// AddNumberTypeNames
        /// </summary>
        /// <param name="gridInfo"></param>
        private void AddNumberTypeNames(IHashObject gridInfo)
        {
            // Copies the numberFields map found under NumberTypeNames into numberTypeNames; a key
            // already present keeps its earlier value.
            IHashObject numberTypeInfo = gridInfo.GetValue<HashObject>("NumberTypeNames");

            IDictionary<string, object> numberTypes = numberTypeInfo.GetValue<Dictionary<string, object>>("numberFields");

            foreach (KeyValuePair<string, object> item in numberTypes)
            {
                if (!numberTypeNames.ContainsKey(item.Key))
                {
                    numberTypeNames.Add(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// Called only from the public overload, and only with a non-null gridConfig. Reads its
        /// column expressions, then turns each visible column named $type$field$display into a
        /// join. Entries whose value is false, or whose names have another form, are skipped.
        /// </summary>
        private void SetGridConfig(GridConfigData gridConfig)
        {
            #region 配置集算器
            if (gridConfig != null)
            {
                if (((HashObject)gridConfig).ContainsKey(cColumnsExpressionsKey))
                {
                    HashObject columnExpressions = ((HashObject)gridConfig)[cColumnsExpressionsKey] as HashObject;

                    ConfigColumnExpression(columnExpressions);
                }
            }

            if (gridConfig.ColumnsVisible == null)
            {
                return;
            }
            #endregion 配置集算器

            foreach (KeyValuePair<string, object> pair in gridConfig.ColumnsVisible)
            {
                string[] baseInfo;
                if (GetBaseInfoFromColName(pair.Key, out baseInfo) && (bool)pair.Value)
                {
                    AddBaseInfoJoin(baseInfo[1], baseInfo[2], baseInfo[3]);
                }
            }

        }

        /// <summary>
        /// Configurate join infomation
        /// </summary>
        /// <param name="gridInfo">The grid info</param>
        /// <param name="gridConfig">The grid config</param>
        public void SetGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
        {
            // Expressions from gridInfo's ExpressionColumnInfo are added before those from
            // gridConfig, and that list order becomes the order of the expression columns.
            IHashObject columnExpressions = null;
            if (gridInfo != null)
            {
                if (((IDictionary<string, object>) gridInfo).ContainsKey("ExpressionColumnInfo"))
                {
                    columnExpressions = ((IDictionary<string, object>)gridInfo)["ExpressionColumnInfo"] as HashObject;
                    ConfigColumnExpression(columnExpressions);
                }
                SetGridInfo(gridInfo);
            }
            if (gridConfig != null)
            {
                SetGridConfig(gridConfig);
            }

            // Runs after all sources are read, so every expression marked AllowSummary is recorded
            // once as a number field.
            foreach (XWColumnExpressionInfo exprInfo in this.columnExpressions)
            {
                if (!numberFields.Contains(exprInfo.DataField) && exprInfo.AllowSummary)
                {
                    numberFields.Add(exprInfo.DataField);
                }
            }
        }

        /// <summary>
        /// Looks up the record for dataFieldValue in the join type's cache, invalidating and
        /// fetching that cache again once when it is missing. Returns the record's value for the
        /// join's DisplayField; a missing record or field gives null.
        /// </summary>
        public static object GetBaseInfoDisplayFieldValue(XWProfileCache profileCache, XWBaseInfoJoin baseInfoJoin, object dataFieldValue)
        {
            XWBaseInfoCache baseInfoCache = null;
            object rslt;
            IHashObject profileCacheRecord = null;

            baseInfoCache = profileCache.GetBaseInfoCache(baseInfoJoin.TypeName);
            if (baseInfoCache == null)
            {
                profileCache.InvalidateBaseInfoCache(baseInfoJoin.TypeName);
                profileCacheRecord = profileCache.GetBaseInfoCache(baseInfoJoin.TypeName).GetRecord(dataFieldValue);
            }
            else
            {
                profileCacheRecord = baseInfoCache.GetRecord(dataFieldValue);
            }

            if (profileCacheRecord == null)
            {
                return null;
            }

            if (!profileCacheRecord.TryGetValue(baseInfoJoin.DisplayField, out rslt))
            {
                rslt = null;
            }
            return rslt;
        }

        /// <summary>
        /// When the cache for typeName is absent, it is invalidated and fetched once more. The
        /// second result is returned as is, null included.
        /// </summary>
        public static XWBaseInfoCache GetBaseInfoCache(XWProfileCache profileCache, string typeName)
        {
            XWBaseInfoCache baseInfoCache = null;

            baseInfoCache = profileCache.GetBaseInfoCache(typeName);
            if (baseInfoCache == null)
            {
                profileCache.InvalidateBaseInfoCache(typeName);
                baseInfoCache = profileCache.GetBaseInfoCache(typeName);
            }

            return baseInfoCache;
        }
    }
}
