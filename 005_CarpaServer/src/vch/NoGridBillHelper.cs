/*
 * Static helpers for bill headers. They look up an employee's department and branch, regenerate
 * bill codes, and turn tables and rows into combo strings or hashes. They also copy changed header
 * fields from an edited bill onto a stored one. SaveAtypeAndEtype opens a DbHelper, optionally
 * copies the sale type, then calls SaveBillHeaderInfo. That method updates the employee, branch,
 * department and warehouse fields and asks for a new bill code when one is missing or a changed
 * field calls for it. The other helpers open their own DbHelper per call.
 */
using System;
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaServer.Vch
{
    public class NoGridBillHelper
    {

        /// <summary>
        /// 返回员工部门及分支机构的具体信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IHashObject GetDepartmentAndStype(string obj)
        {
            // An empty hash, not null, is returned when obj is empty or no undeleted employee
            // matches; the left joins allow the department and branch values to be DB nulls.
            IHashObject barInfo = new HashObject();
            DataRow dr = null;
            if (obj != "")
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT D.typeid as dtypeid,D.usercode as dusercode,D.fullname as dfullname,s.typeid as stypeid,s.usercode as susercode,s.fullname as sfullname ");
                sb.Append(" FROM employee E  ");
                sb.Append(" LEFT JOIN Department  D ON E.dtypeid =D.typeid AND D.deleted=0");
                sb.Append(" LEFT JOIN Stype  s ON E.stypeid =s.typeid AND s.deleted=0");
                sb.Append(" where E.typeid=@typeid and e.deleted=0");
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // A null obj passes the empty-string check above, so the query then runs with
                    // an empty typeid.
                    db.AddParameter("@typeid", obj ?? "");
                    dr = db.ExecuteFirstRowSQL(sb.ToString());
                }
            }
            if (dr != null)
            {
                barInfo["dtypeid"] = dr["dtypeid"];
                barInfo["dusercode"] = dr["dusercode"];
                barInfo["dfullname"] = dr["dfullname"];
                barInfo["stypeid"] = dr["stypeid"];
                barInfo["susercode"] = dr["susercode"];
                barInfo["sfullname"] = dr["sfullname"];
            }
            return barInfo;
        }
        /// <summary>
        /// 重新获取单据编号
        /// </summary>
        /// <param name="bill"></param>
        public static IHashObject GetNewBillcode(IHashObject bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int billType = Convert.ToInt16(bill["billtype"]);
                string efullname = string.Empty;
                string kfullname = string.Empty;
                string stypeid = bill.GetValue<string>("stypeid", "");
                string billdate = bill.GetValue<string>("billdate");
                // When UserConfig.IfBillCode is off, the bill comes back unchanged; otherwise
                // billcode is overwritten on the same object that is returned.
                if (!UserConfig.IfBillCode)
                    return bill;
                if (BillUtils.IfAutoBillCode(db, billType))
                {
                    bill["billcode"] = "";
                    efullname = bill.GetValue<string>("efullname", "");
                    kfullname = bill.GetValue<string>("kfullname", "");
                    // Name precedence: kfullname by default, kfullnameout when present, and
                    // kfullnamein for XRK and TXRK bills, which overrides both.
                    if (bill.ContainsKey("kfullnameout"))
                    {
                        kfullname = bill.GetValue<string>("kfullnameout", "");
                    }
                    if (billType == (int)BillType.XRK_VCHTYPE || billType == (int)BillType.TXRK_VCHTYPE) 
                    {
                        kfullname = bill.GetValue<string>("kfullnamein", "");
                    }
                    // These checks make sure null names reach GetBillCode as empty strings.
                    if (string.IsNullOrEmpty(efullname))
                    {
                        efullname = "";
                    }
                    if (string.IsNullOrEmpty(kfullname))
                    {
                        kfullname = "";
                    }
                    bill["billcode"] = BillUtils.GetBillCode(db, billType, efullname, kfullname, AppUtils.CheckBillInfo(billType, (int)TypeParam.TYPE_WITHSTORAGE, 1), billdate, stypeid);
                    return bill;
                }
                // Without automatic coding, the current month and day are passed as strings in
                // place of the names, for example 7 and 3 on the third day of the seventh month.
                bill["billcode"] = BillUtils.GetBillCode(db, billType, Convert.ToString(DateTime.Now.Month), Convert.ToString(DateTime.Now.Day), AppUtils.CheckBillInfo(billType, (int)TypeParam.TYPE_WITHSTORAGE, 1), billdate, stypeid);
                return bill;
            }
        }

        /// <summary>
        /// 返回往来单位类别
        /// </summary>
        public static string GetBUSTypeList()
        {
            IHashObject comboInfo=new HashObject ();
            string result = "";
            // A leading row with id 0 and a single-space name is unioned in before the Qp_BackType
            // rows, giving a result such as "0= ,4=name".
            string sql = "SELECT B.* FROM (SELECT '0' as id ,' ' as fullname union all SELECT backtypeid as id ,fullname as fullname FROM Qp_BackType)B ORDER BY B.Id ASC";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL(sql);
                result = DataTableToListString(dt);
            }
            return result;
        }

        /// <summary>
        /// 将下拉框的数据转成字符串
        /// </summary>
        /// <param name="dt"></param>
        public static string DataTableToListString(DataTable dt)
        {
            // Builds comma-separated id=fullname pairs in row order: rows (0, x) and (4, y) give
            // 0=x,4=y, and an empty table gives an empty string. The table must have id and
            // fullname columns.
            string strBuilder = "";
            foreach (DataRow dr in dt.Rows)
            {
                if (strBuilder != "")
                {
                    strBuilder += "," + dr["id"].ToString() + "=" + dr["fullname"].ToString();
                }
                else
                {
                    strBuilder = dr["id"].ToString() + "=" + dr["fullname"].ToString();
                }
            }
            return strBuilder;
        }
        /// <summary>
        /// 将数据行生成散列。
        /// </summary>
        public static IHashObject ConvertHashFromRow(DataRow dr)
        {
            // Adds one entry per column, keyed by its column name, keeping DB nulls as they are.
            IHashObject target = new HashObject();
            for (int j = 0; j < dr.Table.Columns.Count; j++)
            {
                target.Add(dr.Table.Columns[j].ColumnName, dr[j]);
            }
            return target;
        }

        /// <summary>
        /// 保存销售类型和经手人信息
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="newBill"></param>
        public static void SaveAtypeAndEtype(HashObject bill, IHashObject newBill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The sale type is copied only for sale bills that carry atypeid, and not for the
                // two listed atypeid values, which leave newBill's own sale type in place.
                if (bill.ContainsKey("atypeid") && bill.GetValue<int>("billtype") == Convert.ToInt32(BillType.SALE_VCHTYPE))
                {
                    if (bill.GetValue<string>("atypeid") != "0000200005" && bill.GetValue<string>("atypeid") != "00000")
                    {
                        newBill["atypeid"] = bill.GetValue<string>("atypeid");
                        newBill["afullname"] = bill.GetValue<string>("afullname");
                    }
                }
                // The header update runs for every bill type and shares this method's DbHelper.
                SaveBillHeaderInfo(bill, dbHelper, newBill);
            }
        }

        /// <summary>
        /// 更新单据时修改表头信息 (经手人编号、分支机构编号、部门编号、仓库编号)
        /// </summary>
        public static void SaveBillHeaderInfo(HashObject bill, DbHelper dbHelper, IHashObject newBill)
        {
            // Nothing is copied unless the bill is an XFRK bill or
            // UserConfig.BillRemStockAndEmployee is on.
            if (bill.GetValue<int>("billtype") != (int)BillType.XFRK_VCHTYPE && !UserConfig.BillRemStockAndEmployee)
                return;
            bool getbillcode = false;
            // Each changed field is copied from bill to newBill. getbillcode collects whether any
            // change calls for a new code, and the || skips further IfReGetBillCode queries once
            // it is true.
            if (newBill.GetValue<string>("etypeid") != bill.GetValue<string>("etypeid"))
            {
                newBill["etypeid"] = bill.GetValue<string>("etypeid");
                newBill["efullname"] = bill.GetValue<string>("efullname");
                getbillcode = BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "经手人编号");
            }
            if (newBill.GetValue<string>("stypeid") != bill.GetValue<string>("stypeid"))
            {
                newBill["stypeid"] = bill.GetValue<string>("stypeid");
                newBill["sfullname"] = bill.GetValue<string>("sfullname");
                // In product A8, a branch change always forces a new code.
                if (AppUtils.productName == "A8")
                    getbillcode = true;
                else
                    getbillcode = getbillcode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "分支机构编号");
            }
            if (newBill.GetValue<string>("dtypeid") != bill.GetValue<string>("dtypeid"))
            {
                newBill["dtypeid"] = bill.GetValue<string>("dtypeid");
                newBill["dfullname"] = bill.GetValue<string>("dfullname");
                getbillcode = getbillcode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "部门编号");
            }
            // Warehouse fields are compared only for keys that bill actually contains, so a bill
            // without ktypeidin, ktypeidout or ktypeid leaves them untouched.
            if (bill.ContainsKey("ktypeidin"))
            {
                if (newBill.GetValue<string>("ktypeidin") != bill.GetValue<string>("ktypeidin"))
                {
                    newBill["ktypeidin"] = bill.GetValue<string>("ktypeidin");
                    newBill["kfullnamein"] = bill.GetValue<string>("kfullnamein");
                    getbillcode = getbillcode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            if (bill.ContainsKey("ktypeidout"))
            {
                if (newBill.GetValue<string>("ktypeidout") != bill.GetValue<string>("ktypeidout"))
                {
                    newBill["ktypeidout"] = bill.GetValue<string>("ktypeidout");
                    newBill["kfullnameout"] = bill.GetValue<string>("kfullnameout");
                    getbillcode = getbillcode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            if (bill.ContainsKey("ktypeid"))
            {
                if (newBill.GetValue<string>("ktypeid") != bill.GetValue<string>("ktypeid"))
                {
                    newBill["ktypeid"] = bill.GetValue<string>("ktypeid");
                    newBill["kfullname"] = bill.GetValue<string>("kfullname");
                    getbillcode = getbillcode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            // This runs last so GetBillCode reads newBill with every copied field. An empty
            // billcode always gets one, and a changed department with IfReGetBillCode true also
            // replaces an existing code.
            if (string.IsNullOrEmpty(newBill.GetValue<string>("billcode")) || getbillcode)
            {
                newBill["billcode"] = BillUtils.GetBillCode(dbHelper, newBill);
            }
        }

        public static void SetDateTimeDefault(IHashObject data)
        {
        }
    }
}
