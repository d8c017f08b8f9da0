/*
 * Web methods for saving, loading, listing and deleting a user's query schemes. A scheme is a
 * header row in Scheme, keyed by owner, report name and input type, plus SchemeDetail rows that
 * hold each control's field, value, text, control type and base type. AddScheme and
 * AddDefaultScheme write the header and then the details inside one transaction; the default
 * variant first removes the user's previous default for the same report and input type.
 * LoadDatasource turns stored detail rows back into a field-to-value map for the page, adding
 * resolved bill names and base-info texts. Text values are built into SQL with their quotes
 * doubled by SqlText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.SelectScheme
{
    [NeedLogin]
    public class SaveAsSchemeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public int DelData(IHashObject data)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Ownership check: the scheme must exist with ETypeid equal to the current user,
                // or UnauthorizedAccessException is thrown before anything is deleted. A
                // non-numeric schemeid fails in Convert.ToDecimal.
                if (Convert.ToInt32(db.ExecuteScalerSQL("SELECT COUNT(*) FROM Scheme WHERE SchemeId=@schemeid AND ETypeid=@etypeid",
                    new[] { "@schemeid", "@etypeid" }, new object[] { Convert.ToDecimal(data["schemeid"]), UserInfo.UserID })) == 0)
                    throw new UnauthorizedAccessException();
                db.AddParameter("@schemeid", data["schemeid"].ToString());
                // The delete procedure's return value goes back to the caller unchanged.
                return db.ExecuteReturnValueProcedure("Qp_DeleteScheme");
            }
        }

        [WebMethod]
        public DataTable getSchemeDataTable(IHashObject pageParams)
        {
            // Overwrites OperatorId with the logged-in user and forces schemeid to 0 in the
            // caller's hash before handing it on.
            pageParams["OperatorId"] = UserInfo.UserID;
            pageParams["schemeid"] = 0;
            return AppUtilsFunction.ExecuteProcedure("Web_QuerySchemeCX", pageParams);
        }

        [WebMethod]
        public IHashObject LoadDatasource(IHashObject schemeParams)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Only these five values are forwarded, with reportname renamed to reportName. The
                // operator is always the logged-in user.
                IHashObject _params = new HashObject();
                _params["OperatorId"] = UserInfo.UserID;
                _params["reportName"] = schemeParams["reportname"];
                _params["schemeid"] = schemeParams["schemeid"];
                _params["isdefault"] = schemeParams["isdefault"];
                _params["inputtype"] = schemeParams["inputtype"];

                var b = db.ProcedureSelect("QP_Web_LoadScheme", _params);

                var result = new HashObject();

                var DicRegister = new Dictionary<decimal, schemeTypeNameField>();

                foreach (var item in b)
                {
                    // Every row adds its datafield-to-datavalue pair; for example, datafield
                    // ktypeid with datavalue 00001 gives result["ktypeid"] = "00001". The branches
                    // below add display text under the row's datatext key.
                    result[item["datafield"].ToString()] = item["datavalue"].ToString();

                    // Bill-type selectors get their display name resolved immediately, so they
                    // never enter the register used for other selectors.
                    if (DataFieldIsBilltype(item))
                    {
                        result[item["datatext"].ToString()] = SchemeUtils.GetBillName(item["datavalue"].ToString());
                    }
                    else if (DataFieldIsBeginBilltype(item))
                    {
                            result[item["datatext"].ToString()] =SchemeUtils.GetBeginBillName(item["datavalue"].ToString());
                    }
                    else if (item["controltype"].ToString().ToLower().Equals("xwselectoredit") &&
                        !item["datavalue"].ToString().Equals("") &&
                        !item["datatext"].ToString().Equals("") &&
                        !item["basetype"].ToString().ToLower().Equals("rtexplain") &&
                        !item["basetype"].ToString().ToLower().Equals("rtcomment"))//单号名称,摘要,单据说明
                    {
                        // Only xwselectoredit rows with both value and text set are registered,
                        // and the rtexplain and rtcomment base types are left out. The bill-type
                        // checks compare against selectoredit, which is a different string.
                        var str = new schemeTypeNameField();
                        str.BaseType = item["basetype"].ToString();
                        str.DataText = item["datatext"].ToString();
                        str.DataValue = item["datavalue"].ToString();
                        str.DataField = item["datafield"].ToString();

                        // Keyed by nid. Dictionary.Add throws ArgumentException if two rows share
                        // an nid.
                        DicRegister.Add(Convert.ToDecimal(item["nid"]), str);
                    }

                }
                //注册方案所需变量
                SchemeRegisterTypeName schemeRegister = new SchemeRegisterTypeName(DicRegister);
                // Runs after the loop so the SQL built by SchemeRegisterTypeName covers every
                // registered selector. GetBaseInfo receives the same result object that is
                // returned below.
                SchemeUtils.GetBaseInfo(schemeRegister.FindSqlString(), result);

                return result;
            }
        }

        /// <summary>
        /// True only when datafield is billtype and controltype is selectoredit. Both are compared
        /// case-insensitively through ToLower.
        /// </summary>
        private bool DataFieldIsBilltype(IHashObject item)
        {
            return item["datafield"].ToString().ToLower().Equals("billtype") &&
                                        item["controltype"].ToString().ToLower().Equals("selectoredit");
        }

        /// <summary>
        /// Same test as DataFieldIsBilltype, but for the beginbilltype field.
        /// </summary>
        private bool DataFieldIsBeginBilltype(IHashObject item)
        {
            return item["datafield"].ToString().ToLower().Equals("beginbilltype") &&
                                        item["controltype"].ToString().ToLower().Equals("selectoredit");
        }

        [WebMethod]
        public decimal AddDefaultScheme(IHashObject _params)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // The delete and both inserts share one transaction, so an exception in any step
                // also rolls back the removal of the old default.
                db.BeginTransaction();
                try
                {
                    DeleteDefaultScheme(db, _params["reportname"].ToString(), _params["inputtype"].ToString());
                    decimal ShemeId = InsertScheme(_params, db);

                    // A non-positive id is returned as is and no details are written. Callers can
                    // treat any value not above 0, including the -1 from the catch, as failure.
                    if (ShemeId <= 0)
                        return ShemeId;


                    InsertSchemeDetails(_params, db, ShemeId);
                    db.CommitTransaction();
                    return ShemeId;
                }
                catch
                {
                    // Any exception, such as a missing key or a datasource that is not an array,
                    // rolls the transaction back and reports -1.
                    db.RollbackTransaction();
                    return -1;
                }
            }
        }

        [WebMethod]
        public decimal AddScheme(IHashObject _params)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Same flow as AddDefaultScheme, except no existing default is removed first.
                db.BeginTransaction();
                try
                {
                    decimal ShemeId = InsertScheme(_params, db);

                    if (ShemeId <= 0)
                        return ShemeId;

                    InsertSchemeDetails(_params, db, ShemeId);
                    db.CommitTransaction();
                    return ShemeId;
                }
                catch
                {
                    db.RollbackTransaction();
                    return -1;
                }
            }
        }

        /// <summary>
        /// 删除默认方案
        /// </summary>
        /// <param name="db"></param>
        /// <param name="reportName"></param>
        /// <param name="inputtype"></param>
        private void DeleteDefaultScheme(DbHelper db, string reportName, string inputtype)
        {
            var sql = new StringBuilder();
            // Details must be deleted first. Their EXISTS test joins to the Scheme rows that the
            // second statement removes, so reversing the order would leave the old default's
            // details behind.
            sql.AppendLine("DELETE FROM SchemeDetail WHERE EXISTS(SELECT SchemeId FROM Scheme " +
                " WHERE SchemeDetail.SchemeId=Scheme.SchemeId AND  isdefault=1 " +
                "AND ReportName='{0}'  AND ETypeid='{1}' AND inputtype='{2}') ");
            sql.AppendLine("DELETE FROM scheme WHERE isdefault=1 " +
                "AND ReportName='{0}' AND ETypeid='{1}' AND inputtype='{2}'");

            // The same three placeholders serve both statements. Report name and input type pass
            // through SqlText; the user id is inserted as it is.
            db.ExecuteNonQuerySQL(string.Format(sql.ToString()
                , SqlText(reportName), UserInfo.UserID, SqlText(inputtype)));
        }

        /// <summary>
        /// 插入方案表
        /// </summary>
        /// <param name="_params"></param>
        /// <param name="db"></param>
        private decimal InsertScheme(IHashObject _params, DbHelper db)
        {
            // The VALUES list is positional, so its five values must follow the scheme table's
            // column order: user, report name, scheme name, isdefault as an int, input type.
            // ISNULL makes sid 0 when no identity was produced in this scope.
            string sql = string.Format(@" INSERT INTO scheme VALUES('{0}','{1}','{2}',{3},'{4}');SELECT ISNULL(SCOPE_IDENTITY(),0) as sid ",
                                        UserInfo.UserID,
                                        SqlText(_params["reportname"]),
                                        SqlText(_params["schemename"]),
                                        Convert.ToInt32(_params["isdefault"]),
                                        SqlText(_params["inputtype"])
                                      );
            // Reads sid from the first row of the batch's result.
            return Convert.ToDecimal(db.ExecuteFirstRowSQL(sql)["sid"]);

        }

        /// <summary>
        /// 插入方案明细表
        /// </summary>
        /// <param name="_params"></param>
        /// <param name="db"></param>
        /// <param name="ShemeId"></param>
        private void InsertSchemeDetails(IHashObject _params, DbHelper db, decimal ShemeId)
        {
            // datasource is expected to be an array of hash objects, one per saved control.
            var StepProperty = _params["datasource"] as object[];
            // An empty array writes no detail rows and leaves the header alone.
            if (StepProperty.Length > 0)
            {
                var sql = new StringBuilder();

                // One INSERT ... SELECT over a VALUES table constructor writes all rows in a
                // single statement.
                sql.AppendLine(" INSERT INTO SchemeDetail(SchemeId,DataField,DataValue,DataText,ControlType,BaseType)");
                sql.AppendLine(" SELECT ShemeId,DataField,DataValue,DataText,ControlType,BaseType FROM( ");
                sql.AppendLine(" VALUES");

                for (int i = 0; i < StepProperty.Length; i++)
                {
                    var item = StepProperty[i] as IHashObject;
                    // Builds one tuple per item, with a comma after every tuple except the last.
                    // For two items and scheme id 12 this yields (12,'ktypeid',...), and then
                    // (12,'etypeid',...) with no trailing comma.
                    sql.AppendLine(string.Format("({0},'{1}','{2}','{3}','{4}','{5}'){6}",
                                 ShemeId,
                                 SqlText(item["datafield"]),
                                 SqlText(item["datavalue"]),
                                 SqlText(item["datatext"]),
                                 SqlText(item["controltype"]),
                                 SqlText(item["basetype"]),
                                 i < StepProperty.Length - 1 ? "," : ""
                                 ));
                }

                // Names the columns of the VALUES derived table so the outer SELECT can read them.
                sql.AppendLine(")SchemeTemp(ShemeId,DataField,DataValue,DataText,ControlType,BaseType)");
                db.ExecuteNonQuerySQL(sql.ToString());
            }
        }

        private static string SqlText(object value)
        {
            // Doubles single quotes, so it's becomes it''s. Null stays null, and string.Format
            // writes null as empty text, which ends up as '' in the SQL.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
