/*
 * Builds the parameter table for the report stored procedures and runs them. ReportQueryWrapper's
 * constructor creates the empty five-column table and loads the query-field metadata for one query
 * module. AddQueryParam then turns the caller's values into one row per metadata entry, adding
 * trait, sort, assist and operator rows. Optional calls add a procedure name, a record range or
 * summary and grouping rows. The finished table is sent as a DynParameterTable structured
 * parameter to pGetReportData, pGetReportCountData or pGetReportSummaryData. ReportUtils maps
 * short base-info table codes to table, field and key-field names for the sort join.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaClient.SysUtils
{
    public class ReportQueryWrapper
    {
        /// <summary>
        /// Alias of the report's main data set inside the summary SQL. AddSummaryParam uses it to
        /// qualify the join key and the summed columns.
        /// </summary>
        private const string ReportTableName = "__ReportData__";

        /// <summary>
        /// QueryModuleId is set before GetParamMetaData runs, because the metadata query binds it.
        /// The table schema is built first, so every Add* method can call NewRow at once.
        /// </summary>
        public ReportQueryWrapper(int queryModuleId, bool hasTrait)
        {
            QueryModuleId = queryModuleId;
            CreateQueryParamsTableSchema();
            GetParamMetaData(hasTrait);
        }

        /// <summary>
        /// Rows accumulate across calls and nothing here clears them. Calling AddQueryParam twice
        /// appends a second set of rows, including a second operator row.
        /// </summary>
        private DataTable paramTable;
        public DataTable ParamTable
        { 
            get { return paramTable; } 
            private set { paramTable = value; }
        }

        /// <summary>
        /// One entry per QueryField row for the module (FieldName, TableName, DataType, DataLength,
        /// ControlType). When hasTrait is true, one extra entry whose only key is paramtype =
        /// "trait" is appended.
        /// </summary>
        private IHashObjectList paramMetaData;
        public IHashObjectList ParamMetaData 
        { 
            get { return paramMetaData;} 
            private set { paramMetaData = value; } 
        }

        private int queryModuleId;
        public int QueryModuleId 
        { 
            get { return queryModuleId; } 
            set { queryModuleId = value; } 
        }

        public void AddQueryParam(IHashObject queryParams)
        {
            AddQueryParam(queryParams, null);
        }

        /// <summary>
        /// The handler sees every metadata entry first. When it returns true, that entry gets no
        /// default row, and the handler may write to ParamTable itself.
        /// </summary>
        public void AddQueryParam(IHashObject queryParams, ReportParamExtHandler extHandler)
        {
            DataRow dr = null;
            string paramField;
            string tableName;
            string dataType;
            int dataLength;

            foreach (IHashObject param in ParamMetaData)
            {
                if (extHandler != null && extHandler(param, queryParams, ParamTable))
                    continue;

                // A trait entry adds rows for all matching caller keys through ProcessTraitData
                // instead of a row of its own.
                if (param.GetValue<string>("paramtype", "").ToLower().Equals("trait"))
                {
                    ProcessTraitData(queryParams); 
                    continue;
                }

                paramField = param.GetValue<string>("fieldname", "").Trim();
                // Only the part after the first dot is kept, so "p.usercode" becomes "usercode".
                // That name is both the ParaField and the key looked up in queryParams.
                if (paramField.Contains("."))
                {
                    paramField = paramField.Substring(paramField.IndexOf(".") + 1);
                }

                tableName = param.GetValue<string>("tablename", "").Trim();
                dataType = param.GetValue<string>("datatype", "").Trim();
                dataLength = param.GetValue<int>("datalength", 0);
                // A positive length is folded into the type text: "nvarchar" with length 50
                // becomes "nvarchar(50)". A length of 0 leaves the type bare.
                if (dataLength > 0)
                    dataType += "(" + dataLength + ")";
                dr = ParamTable.NewRow();
                dr["DataType"] = dataType;

                // Normal fields carry their table plus a trailing dot, for example "p.". Rows
                // whose table is "__special__" get no TableAlias.
                if (tableName.ToLower() != "__special__")
                    dr["TableAlias"] = (tableName + '.');

                dr["ParaField"] = paramField;

                // A value is written only if the key exists and has a non-empty first "|||" part.
                // Otherwise the row is still added, with a null ParaValue.
                if (queryParams.ContainsKey(paramField) && FirstParamPart(queryParams.GetValue<string>(paramField)) != null)
                {
                    // This test reads the raw metadata datatype, not the dataType built above, so
                    // "nvarchar" with a length still matches. Only the first "|||" part is used,
                    // with single quotes removed. The "tc" case appends "%": "abc|||x" becomes
                    // "abc%".
                    if (param.GetValue<string>("controltype", "").ToLower().Equals("tc") &&
                        param.GetValue<string>("datatype", "").ToLower().Equals("nvarchar"))
                        dr["ParaValue"] = (queryParams.GetValue<string>(paramField).ToString().Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)[0].Replace("'", "")) + "%";
                    else
                        dr["ParaValue"] = queryParams.GetValue<string>(paramField).ToString().Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)[0].Replace("'", "");
                }

                // "__privilege__" tables get the Privilege flag and "__special__" tables get
                // Special. Everything else is Normal. In the else branch the table is
                // "__privilege__", so the inner test always picks Privilege.
                if (tableName.ToLower() != "__privilege__")
                    dr["ParaFlg"] = (tableName.ToLower() != "__special__" ? (char)ReportParamType.Normal : (char)ReportParamType.Special);
                else
                    dr["ParaFlg"] = (tableName.ToLower() != "__special__" ? (char)ReportParamType.Privilege : (char)ReportParamType.Special);
                
                ParamTable.Rows.Add(dr);
            }

            // Sort rows are added only when the caller sent "__SortField__". The join form also
            // needs "__SortKeyField__".
            if (queryParams.ContainsKey("__SortField__"))
            {
                ProcessSortParam(queryParams);
            }

            //未归组参数判IDS处理
            AddNotExistsAssist();
            //记录操作员
            AddOperatorParam();
        }

        //添加未归组参数判IDS处理
        private void AddNotExistsAssist()
        {
            // The assist padding runs only when metadata holds a trait entry, that is, when the
            // wrapper was built with hasTrait true.
            bool isVipTrait = false;
            foreach (IHashObject param in ParamMetaData)
            {
                if (param.GetValue<string>("paramtype", "").ToLower().Equals("trait"))
                {
                    isVipTrait = true;
                    break;
                }
            }
            if (isVipTrait)
            {
                IHashObject assist = new HashObject();

                for (int i = 0; i < ParamTable.Rows.Count; i++)
                {
                    string s = ParamTable.Rows[i]["ParaField"].ToString();
                    // Any field whose name contains "assist" counts as present. The test is a
                    // substring match, not an exact one.
                    if (s.IndexOf("assist") != -1)
                    {
                        assist.Add(s, "");
                    }
                }
                // Each of assist1 through assist8 that has no row yet gets a GoodsTrait row with
                // type int and no value. If the trait step added "assist3", seven rows are padded
                // here.
                for (int i = 1; i <= 8; i++)
                {
                    string s = string.Format("assist{0}", i);
                    if (!assist.ContainsKey(s))
                    {
                        DataRow dr = ParamTable.NewRow();
                        dr["ParaField"] = s;
                        dr["DataType"] = "int";
                        dr["ParaFlg"] = (char)ReportParamType.GoodsTrait;
                        ParamTable.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one row exactly as given, with no splitting or quote stripping. Empty dataType and
        /// tableAlias are stored as empty strings, not null.
        /// </summary>
        public void AddQueryParam(string paramField, object paramValue, ReportParamType paramFlag, string dataType = "", string tableAlias = "")
        {
            DataRow dr = ParamTable.NewRow();
            dr["ParaField"] = paramField;
            dr["ParaValue"] = paramValue;
            dr["ParaFlg"] = (char)paramFlag;
            dr["DataType"] = dataType;
            dr["TableAlias"] = tableAlias;
            ParamTable.Rows.Add(dr);
        }

        public void AddDataProcParam(string procName)
        {
            DataRow dr = ParamTable.NewRow();
            dr["ParaField"] = "__ProcName__";
            dr["ParaValue"] = procName;
            dr["ParaFlg"] = (char)ReportParamType.Special;
            ParamTable.Rows.Add(dr);
        }
        
        /// <summary>
        /// Each bound is optional and becomes its own Special row. Passing (1, 50) adds both rows,
        /// and (null, 50) adds only __RecIndexEnd__.
        /// </summary>
        public void AddDataRecodeRange(int? begin, int? end)
        {
            DataRow dr = null;
            if (begin.HasValue)
            {
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__RecIndexBegin__";
                dr["ParaValue"] = begin.Value;
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
            }

            if (end.HasValue)
            {
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__RecIndexEnd__";
                dr["ParaValue"] = end.Value;
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
            }
        }

        public DataTable ExecuteDataProc(DbHelper db)
        {
            // The rows reach the procedure as a table-valued parameter. DataTable columns are
            // matched to the DynParameterTable type by position, so the column order set in
            // CreateQueryParamsTableSchema must match that type.
            SqlParameter param = db.AddParameter("@paramTable", ParamTable) as SqlParameter;
            param.SqlDbType = SqlDbType.Structured;
            param.TypeName = "DynParameterTable";

            DataTable res = db.ExecuteSQL("exec [dbo].[pGetReportData] @paramTable");
            return res;
        }

        public int ExecuteDataCountProc(DbHelper db)
        {
            SqlParameter param = db.AddParameter("@paramTable", ParamTable) as SqlParameter;
            param.SqlDbType = SqlDbType.Structured;
            param.TypeName = "DynParameterTable";

            int res = db.ExecuteIntSQL("exec [dbo].[pGetReportCountData] @paramTable");
            return res;
        }

        //统计参数
        public void AddSummaryParam(params string[] sumFields)
        {
            // At least one field is needed. With none, sumSql stays null and the Substring call
            // throws. For ("qty", "total") the loop builds ", sum(qty) qty, sum(total) total", and
            // Substring(2) drops the leading ", ".
            string sumSql = null;
            foreach (string sumField in sumFields)
            {
                sumSql += ", sum(" + sumField + ") " + sumField;
            }

            DataRow dr;
            dr = ParamTable.NewRow();
            dr["ParaField"] = "__SumField__";
            dr["ParaValue"] = sumSql.Substring(2);
            dr["ParaFlg"] = (char)ReportParamType.Special;
            ParamTable.Rows.Add(dr);
        }

        /// <summary>
        /// Adds a __GroupField__ row before the __SumField__ row. The same one-field minimum
        /// applies.
        /// </summary>
        public void AddSummaryParam(string groupField, string[] sumFields)
        {
            DataRow dr;
            dr = ParamTable.NewRow();
            dr["ParaField"] = "__GroupField__";
            dr["ParaValue"] = groupField;
            dr["ParaFlg"] = (char)ReportParamType.Special;
            ParamTable.Rows.Add(dr);

            string sumSql = null;
            foreach (string sumField in sumFields)
            {
                sumSql += ", sum(" + sumField + ") " + sumField;
            }
            dr = ParamTable.NewRow();
            dr["ParaField"] = "__SumField__";
            dr["ParaValue"] = sumSql.Substring(2);
            dr["ParaFlg"] = (char)ReportParamType.Special;
            ParamTable.Rows.Add(dr);
        }

        public void AddSummaryParam(string mainTableKeyField, string joinTableName, string joinTableKeyField, string groupField, string[] sumFields)
        {
            // Without a join table this falls back to the two-argument overload, passing
            // mainTableKeyField as the group field. The groupField argument is then not used.
            if (string.IsNullOrEmpty(joinTableName))
            {
                AddSummaryParam(mainTableKeyField, sumFields);
            }
            else
            {
                DataRow dr;
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__GroupField__";
                dr["ParaValue"] = joinTableName + "." + groupField;
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);

                dr = ParamTable.NewRow();
                dr["ParaField"] = "__GroupFieldAlias__";
                dr["ParaValue"] = joinTableName + "." + groupField;
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);

                dr = ParamTable.NewRow();
                dr["ParaField"] = "__GroupJoinSql__";
                // For main key "ptypeid", join table "ptype" and join key "typeid" this gives "
                // left join ptype on __ReportData__.ptypeid = ptype.typeid ". The summed columns
                // below are qualified with __ReportData__ for the same join.
                dr["ParaValue"] = " left join " + joinTableName + " on " + ReportTableName + "." + mainTableKeyField + " = " + joinTableName + "." + joinTableKeyField + " ";
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);

                string sumSql = null;
                foreach (string sumField in sumFields)
                {
                    sumSql += ", sum(" + ReportTableName + "." + sumField + ") " + sumField;
                }
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__SumField__";
                dr["ParaValue"] = sumSql.Substring(2);
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
            }
        }

        public DataTable ExecuteDataSummaryProc(DbHelper db)
        {
            SqlParameter param = db.AddParameter("@paramTable", ParamTable) as SqlParameter;
            param.SqlDbType = SqlDbType.Structured;
            param.TypeName = "DynParameterTable";

            DataTable res = db.ExecuteSQL("exec [dbo].[pGetReportSummaryData] @paramTable");
            return res;
        }

        /// <summary>
        /// All five columns are strings. Char flags and int bounds are stored in string columns
        /// when rows are filled.
        /// </summary>
        private void CreateQueryParamsTableSchema()
        {
            ParamTable = new DataTable();
            ParamTable.Columns.Add("ParaField", typeof(string));
            ParamTable.Columns.Add("ParaValue", typeof(string));
            ParamTable.Columns.Add("ParaFlg", typeof(string));
            ParamTable.Columns.Add("DataType", typeof(string));
            ParamTable.Columns.Add("TableAlias", typeof(string));
        }

        private void GetParamMetaData(bool requireTrait)
        {
            // The query strips "__DaysLimit__" from TableName and reports the "date" type as
            // "datetime". The stripped TableName is what AddQueryParam compares against
            // "__special__" and "__privilege__".
            string queryPart = @"SELECT FieldName, replace(TableName, '__DaysLimit__', '') TableName
	                           , case when DataType = 'date' then 'datetime' else DataType END DataType, [DataLength],ControlType
                              FROM QueryField WHERE QueryModuleId = @QueryModuleId ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@QueryModuleId", QueryModuleId);

                ParamMetaData = dbHelper.Select(queryPart);
            }
            if (requireTrait)
            {
                // The appended entry has no fieldname or tablename. AddQueryParam and
                // AddNotExistsAssist recognise it only by paramtype.
                ParamMetaData.Add(new HashObject(new string[] { "paramtype" }, new object[] { "trait" }));
            }
        }

        private void ProcessTraitData(IHashObject queryParams)
        {
            DataRow dr = null;
            //add vip
            //add assist
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^[0-9]*$");
            // Keys whose value is null or has no non-empty "|||" part are skipped.
            foreach (KeyValuePair<string, object> item in queryParams)
            {
                if (item.Value == null || FirstParamPart(item.Value.ToString()) == null)
                    continue;
                // The pattern also matches an empty key. A digit key such as "3" with value
                // "12|||x" becomes ParaField "assist3", ParaValue "12".
                if (reg.IsMatch(item.Key))
                {
                    dr = ParamTable.NewRow();
                    dr["ParaField"] = string.Format("assist{0}", item.Key);
                    dr["DataType"] = "int";
                    dr["ParaValue"] = item.Value.ToString().Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    dr["ParaFlg"] = (char)ReportParamType.GoodsTrait;
                    ParamTable.Rows.Add(dr);
                }
                else if (item.Key.StartsWith("VipTraitType_"))
                {
                    dr = ParamTable.NewRow();
                    dr["ParaField"] = (char)ReportParamType.VipTrait + "_" + item.Key.Replace("VipTraitType_", "");
                    dr["ParaValue"] = dr["ParaField"] + "," + item.Value.ToString().Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries)[0];
                    dr["ParaFlg"] = (char)ReportParamType.VipTrait;
                    ParamTable.Rows.Add(dr);
                }
            }
        }

        private void ProcessSortParam(IHashObject queryParams)
        {
            DataRow dr = null;
            // With a key field, the sort runs on a joined base-info table. For
            // __SortBaseInfoTable__ "pctype", __SortField__ "PcFullName", __SortKeyField__
            // "colorid" and __SortType__ "DESC", the rows are "[color].[name] desc" and " left
            // join [color] on __LeftTable__.[colorid] = [color].[colorid]".
            if (queryParams.ContainsKey("__SortKeyField__"))
            {
                string sortBaseInfoTable = null;
                string sortField = null;
                string sortJoinKeyField = null;
                sortBaseInfoTable = ReportUtils.ProcessBaseInfoTable(queryParams.GetValue<string>("__SortBaseInfoTable__"));
                sortField = ReportUtils.ProcessBaseInfoField(sortBaseInfoTable, queryParams.GetValue<string>("__SortField__", "").ToLower());
                sortJoinKeyField = ReportUtils.ProcessBaseInfoKeyField(queryParams.GetValue<string>("__SortBaseInfoTable__"));
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__SortInfo__";
                dr["ParaValue"] = QuoteIdentifier(sortBaseInfoTable) + "." + QuoteIdentifier(sortField) + " " + NormalizeSortType(queryParams.GetValue<string>("__SortType__"));
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__SortJoinInfo__";
                // The "__LeftTable__" token is written unquoted. Only the table and column names
                // around it go through QuoteIdentifier.
                dr["ParaValue"] = " left join " + QuoteIdentifier(sortBaseInfoTable) + " on " + "__LeftTable__" + "." + QuoteIdentifier(queryParams.GetValue<string>("__SortKeyField__")) + " = " + QuoteIdentifier(sortBaseInfoTable) + "." + QuoteIdentifier(sortJoinKeyField);
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
            }
            else
            {
                dr = ParamTable.NewRow();
                dr["ParaField"] = "__SortInfo__";
                // Without a key field, the sort column is used as sent, only bracket-quoted.
                // "p.usercode" becomes "[p].[usercode]".
                dr["ParaValue"] = QuoteIdentifier(queryParams.GetValue<string>("__SortField__")) + " " + NormalizeSortType(queryParams.GetValue<string>("__SortType__"));
                dr["ParaFlg"] = (char)ReportParamType.Special;
                ParamTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Each dot-separated part is wrapped in brackets, with "]" inside a part doubled. A part
        /// already in brackets is unwrapped first, so "[name]" stays "[name]" and is not wrapped
        /// twice. Null or empty input is returned unchanged.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Anything other than asc or desc in any case, including null, gives an empty string. The
        /// __SortInfo__ row then holds only the column and a trailing space.
        /// </summary>
        private static string NormalizeSortType(string sortType)
        {
            string value = (sortType ?? string.Empty).Trim();
            if (value.Equals("desc", StringComparison.OrdinalIgnoreCase))
                return "desc";
            if (value.Equals("asc", StringComparison.OrdinalIgnoreCase))
                return "asc";
            return string.Empty;
        }

        /// <summary>
        /// Returns null for null, empty or only-separator input, such as "|||". Callers use that
        /// null to mean "no value".
        /// </summary>
        private static string FirstParamPart(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            string[] parts = value.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
            return parts.Length > 0 ? parts[0] : null;
        }

        /// <summary>
        /// Always appended last by AddQueryParam. It adds the current user's ID as a Privilege row
        /// named "oprid".
        /// </summary>
        private void AddOperatorParam()
        {
            DataRow dr = ParamTable.NewRow();
            dr["ParaField"] = "oprid";
            dr["ParaValue"] = AppUtils.UserInfo.UserID;
            dr["ParaFlg"] = (char)ReportParamType.Privilege;
            dr["DataType"] = "nvarchar(50)";
            ParamTable.Rows.Add(dr);
        }
    }

    public static class ReportUtils
    {
        /// <summary>
        /// Expects a table name already mapped by ProcessBaseInfoTable. For "color", "pcfullname"
        /// becomes "name" and "pcusercode" becomes "barcode". Other tables collapse any name
        /// containing fullname or usercode to that bare word.
        /// </summary>
        public static string ProcessBaseInfoField(string baseInfoTable, string field)
        {
            switch (baseInfoTable)
            {
                case "color": field = field.Replace("pcfullname", "name"); field = field.Replace("pcusercode", "barcode"); break;
                case "size": field = field.Replace("psfullname", "name"); field = field.Replace("psusercode", "barcode"); break;
                case "vchtype": field = field.Replace("vfullname", "name"); break;
                default: field = field.IndexOf("fullname") != -1 ? "fullname" : field; field = field.IndexOf("usercode") != -1 ? "usercode" : field; break;
            }

            return field;
        }

        /// <summary>
        /// The usercode test runs before the fullname test. A name containing both becomes
        /// "usercode", and null or empty gives an empty string.
        /// </summary>
        public static string ProcessBaseInfoField(string field)
        {
            string res = string.Empty;
            if (!string.IsNullOrEmpty(field))
            {
                field = field.ToLower().IndexOf("usercode") != -1 ? "usercode" : field;
                res = field.ToLower().IndexOf("fullname") != -1 ? "fullname" : field;
            }

            return res;
        }

        /// <summary>
        /// Unlisted codes such as "ptype" are returned unchanged, as the table name.
        /// </summary>
        public static string ProcessBaseInfoTable(string tableName)
        {
            switch (tableName)
            {
                case "bctype": tableName = "branch"; break;
                case "ktype": tableName = "stock"; break;
                case "pctype": tableName = "color"; break;
                case "pstype": tableName = "size"; break;
                case "etype": tableName = "employee"; break;
            }

            return tableName;
        }

        /// <summary>
        /// Takes the raw code, not the mapped table name. Any unlisted code, and null, falls to
        /// "typeid".
        /// </summary>
        public static string ProcessBaseInfoKeyField(string tableName)
        {
            string res = string.Empty;
            switch (tableName)
            {
                case "bctype": res = "branchid"; break;
                case "ktype":
                case "etype":
                case "ptype":
                case "atype": res = "typeid"; break;
                case "pctype": res = "colorid"; break;
                case "pstype": res = "sizeid"; break;
                default: res = "typeid"; break;
            }

            return res;
        }
    }
}
