/*
 * Server methods behind a Diy bill input page. They look up DiyType children, call
 * Web_Diy_FindDiyStruceName, check that a product, handler, bill maker or existing bill is valid,
 * get a new bill number, and save. Every check throws through CheckError with a formatted message
 * instead of returning false. Each method opens its own DbHelper and disposes it before returning.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using System.Data;

namespace CarpaServer.Test
{
    /// <summary>
    /// Represents a DiySystemService.
    /// </summary>
    /// <remarks>在 DiyDetailInput_Div.htm 定义。</remarks>
    [NeedLogin]
    public class DiySystemService : PageService
    {
        /// <summary>
        /// 检查条件是否符合，如果不符合则抛出一个 AppCheckException 异常。
        /// </summary>
        /// <param name="condition">条件。</param>
        /// <param name="err">打印的错误信息。</param>
        /// <param name="args">参数。</param>
        public static void CheckError(bool condition, string err, params object[] args)
        {
            // err is a composite format string whose placeholders are filled from args; for
            // example, {0} is filled with ptypename.
            if (condition)
                throw CarpaServer.Vch.PassVch_CheckException.CreateError(string.Format(err, args));
        }

        /// <summary>
        /// 转义 SQL 字符串常量中的单引号。
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Convert.ToString turns null into an empty string, so any object, including a number,
            // can be escaped.
            return Convert.ToString(value).Replace("'", "''");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 通过结构名查询品牌数据。
        /// </summary>
        /// <param name="structname">结构名。</param>
        /// <returns>符合条件的品牌数据。</returns>
        [WebMethod, NeedSyncProxy]
        public DataTable FindbrandNameByStructName(string structname)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the children of the DiyType row whose FullName equals structname. If two
                // rows share that FullName, the scalar subquery makes SQL Server raise an error.
                string cmdStr = "select typeid,fullname from DiyType where ParId = (select typeid from DiyType where FullName=@FullName)";
                dbHelper.AddParameter("@FullName", structname);
                return dbHelper.ExecuteSQL(cmdStr);
            }
        }

        /// <summary>
        /// 通过diy单主表查订单名和订单id
        /// </summary>
        /// <param name="indexid">订单号</param>
        /// <returns>订单名和订单id</returns>
        [WebMethod]
        public DataTable FindStructNameandId(string indexid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Besides indexID, the procedure receives the current time, the user's code and an
                // empty IndexOrderId.
                dbHelper.AddParameter("@indexID", indexid);
                ///新加，用于修改单据时查询单据所用。
                dbHelper.AddParameter("@BillDate", DateTime.Now);
                dbHelper.AddParameter("@UserCode", UserInfo.UserCode);
                dbHelper.AddParameter("@IndexOrderId", "");
                return dbHelper.ExecuteProcedure("WEB_DIY_QUERYDIYBILL");
            }
        }

        /// <summary>
        /// 保存的时候取单号
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string FindNewId()
        {
            string IndexOrderId = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillDate", DateTime.Now);
                dbHelper.AddParameter("@UserCode", UserInfo.UserCode);
                // IndexOrderId starts empty and is filled in by the procedure; the output value is
                // then cast straight to string.
                dbHelper.AddInputOutputParameter("@IndexOrderId", IndexOrderId);
                IHashObject obj = dbHelper.ExecuteOutputParameterProcedure("GP_Diy_GetIndexOrderId");
                return (string)obj["@IndexOrderId"];
            }
        }

        /// <summary>
        /// 查询是否是有效的商品。
        /// </summary>
        /// <param name="ptypeid">商品。</param>
        [WebMethod, NeedSyncProxy]
        public void CheckPType(string ptypeid, string ptypename)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject ptype;
                // A product counts as valid only if it is a leaf (SonNum=0), is not deleted, and
                // its TypeID is not '00000'. ptypename is used only in the error message.
                string cmdStr = @"SELECT TOP 1 TypeID,UnitRate1,RecPrice,ISNULL(SerialCount,0) AS SerialCount FROM PType
                WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND TypeID <> '00000'";
                dbHelper.AddParameter("@typeid", ptypeid);
                ptype = dbHelper.SelectFirstRow(cmdStr);
                CheckError(ptype == null, "{0}中的商品不是一个有效的库存商品，请确认后重试！", ptypename);
            }
        }

        /// <summary>
        /// 查询是否是有效的经手人。
        /// </summary>
        /// <param name="etypeid">职员。</param>
        [WebMethod, NeedSyncProxy]
        public void CheckEType(string etypeid, string etypename)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject etype;
                // Applies the same leaf, not-deleted and not-'00000' rules to employee.
                string cmdStr = @"SELECT TOP 1 TypeID FROM employee
                WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND TypeID <> '00000'";
                dbHelper.AddParameter("@typeid", etypeid);
                etype = dbHelper.SelectFirstRow(cmdStr);
                CheckError(etype == null, "{0}不是一个有效的经手人，请确认后重试！", etypename);
            }
        }

        /// <summary>
        /// 查询是否是有效的制单人。
        /// </summary>
        /// <param name="checktypeid">职员。</param>
        [WebMethod, NeedSyncProxy]
        public void Checkchecker(string checktypeid, string checktypename)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject etype;
                // Unlike CheckEType, this query does not exclude TypeID '00000'.
                string cmdStr = @"SELECT TOP 1 TypeID FROM employee
                WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0";
                dbHelper.AddParameter("@typeid", checktypeid);
                etype = dbHelper.SelectFirstRow(cmdStr);
                CheckError(etype == null, "{0}不是一个有效的制单人，请确认后重试！", checktypename);
            }
        }

        [WebMethod, NeedSyncProxy]
        public void CheckIfdeleted(string indexorderid)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                IHashObject etype;
                // Throws only when no DiyIndex row has this IndexOrderId.
                string cmdStr = @"SELECT TOP 1  * FROM DiyIndex WHERE IndexOrderId =@indexorderid";
                dbHelper.AddParameter("@indexorderid", indexorderid);
                etype = dbHelper.SelectFirstRow(cmdStr);
                CheckError(etype == null, "该单据可能已经被删除，不能修改，请确认");
            }
        }

        /// <summary>
        /// 通过结构名及其余字段查询所有符合条件的组合数据。
        /// </summary>
        /// <param name="fullname">商品全名。</param>
        /// <param name="structname">结构名。</param>
        /// <returns>符合条件的组合数据。</returns>
        [WebMethod, NeedSyncProxy]
        public DataTable FindAllProductByFullName(string fullname, string structname)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@Name", fullname);
                dbHelper.AddParameter("@Structname", structname);
                return dbHelper.ExecuteProcedure("Web_Diy_FindDiyStruceName");
            }
        }

        /// <summary>
        /// 得到字符串的长度(ascii码等于63的算两个字符长度)。
        /// </summary>
        /// <param name="str">字符串。</param>
        /// <returns>字符串长度(ascii码等于63的算两个字符长度)。</returns>
        [WebMethod, NeedSyncProxy]
        public int getbytelength(string str)
        {
            // str must not be null, because its Length is read first.
            if (str.Length == 0)
                return 0;
            // ASCIIEncoding turns each non-ASCII character into '?' (63), so such characters count
            // 2 and ASCII characters count 1. For example, "ab" plus two Chinese characters gives
            // 1+1+2+2 = 6. A literal '?' also counts 2.
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            int e = 0;
            Byte[] t = asciiEncoding.GetBytes(str);
            for (int a = 0; a < t.Length; a++)
            {
                if (t[a] == 63)
                {
                    e += 2;
                }
                else
                    e++;
            }
            return e;
        }

        /// <summary>
        /// 保存数据。
        /// </summary>
        /// <param name="obj">数据。</param>
        /// <returns>保存结果。</returns>
        [WebMethod, NeedSyncProxy]
        public int SaveDiyConfigurationIndexandbill(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The header fields are taken straight from obj with no conversion.
                dbHelper.AddParameter("@BillDate", obj["BillDate"]);
                dbHelper.AddParameter("@TotalQty", obj["TotalQty"]);
                dbHelper.AddParameter("@TotalMoney", obj["TotalMoney"]);
                dbHelper.AddParameter("@Comment", obj["Comment"]);
                dbHelper.AddParameter("@EtypeId", obj["EtypeId"]);
                dbHelper.AddParameter("@CheckId", obj["CheckId"]);
                dbHelper.AddParameter("@Counts", obj["Counts"]);
                dbHelper.AddParameter("@IndexOrderId", obj["IndexOrderId"]);
                dbHelper.AddParameter("@optype", obj["optype"]);
                int retval = dbHelper.ExecuteReturnValueProcedure("GP_Diy_InsertIntoDiyIndex");
                // A result of -1 from the procedure stops the save before any detail rows change,
                // and -1 is passed back to the page.
                if (retval == -1)
                {
                    return -1;
                }
            }
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())//得到DiyIndex中插入那条记录的id
            {
                // Sorted newest first, so Rows[0] below is the highest BillNumberId for this
                // IndexOrderId.
                DataTable dt1 = dbHelper1.ExecuteSQL(string.Format("select BillNumberId from DiyIndex WHERE IndexOrderId='{0}' order by BillNumberId desc", EscapeSql(obj["IndexOrderId"])));//查询订单单号                
                // Every detail row linked to this IndexOrderId is deleted first. This makes a
                // re-save replace the lines instead of adding to them.
                dbHelper1.ExecuteNonQuerySQL(string.Format("DELETE DiyBill WHERE BillNumberId in (select BillNumberId from DiyIndex where IndexOrderId='{0}')", EscapeSql(obj["IndexOrderId"].ToString())));
                //首先删除这个订单     
                object[] itemsSource = obj["ItemsSource"] as object[];
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                try
                {
                    //遍历组合数与实际数据
                    for (int i = 0; i < itemsSource.Length; i++)
                    {
                        // Items whose Ptypeid is empty are skipped.
                        HashObject diypage = itemsSource[i] as HashObject;//组合数      
                        if (diypage["Ptypeid"].ToString() != "")
                        {
                            // SaleTotal is Price times Count, with Count converted to int first,
                            // formatted to two decimals. For example, Price 12.5 and Count 3 give
                            // 37.50.
                            double zje = Convert.ToDouble((Convert.ToDouble(diypage["Price"]) * Convert.ToInt32(diypage["Count"])));
                            string total = zje.ToString("0.00").ToString();
                            // Every value is written as a quoted literal, text values pass through
                            // EscapeSql, and all lines attach to the BillNumberId read above.
                            string cmdStr1 = string.Format("insert into DiyBill (BillNumberId,PtypeId,Qty,SalePrice,Comment,SaleTotal,typeId) values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}')", dt1.Rows[0][0].ToString(), EscapeSql(diypage["Ptypeid"].ToString()), EscapeSql(diypage["Count"]), EscapeSql(diypage["Price"]), EscapeSql(diypage["Comment"].ToString()), total, EscapeSql(diypage["Typeid"]));
                            dbHelper.ExecuteNonQuerySQL(cmdStr1);
                        }
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
                // 1 means the header and all detail lines were written.
                return 1;
            }
        }

    }
}
