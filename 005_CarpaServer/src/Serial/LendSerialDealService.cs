/*
 * Lists and cleans up lend/borrow serial-number records. Initialize places the data source and
 * permission flags in the context. DelSerial deletes a serial's rows from GP_LendPTypeSerial after
 * a permission check. The data source sets defaults for most filter keys. Its helper calls
 * GP_LendBorrowSerialSearch with positional arguments, then adds a display text and colour for
 * each row's state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Serial
{
    /// <summary>
    /// 序列号处理
    /// </summary>
    [NeedLogin]
    public class LendSerialDealService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
           
            Context["LendSerialDealDataSource"] = new LendSerialDealDataSource(base.PageParams);

            // The page shows delete actions only with the serial-delete permission, the same one
            // DelSerial enforces.
            Context["showdel"] = Limit.LIMIT_SERIAL_DELETE ? true : false;   //6.123.0.11
            Boolean ptypeserial = UserConfig.mngSerial;     //7.0.8.32 商品条码是否按序列号管理
            Context["mngserial"] = ptypeserial ? 1 : 0; //商品条码
            // Adding serials needs both serial management and user id "00001".
            Context["addserial"] = ptypeserial && UserInfo.UserID == "00001" ? true : false;    //添加序列号

            Context["showbill"] = Limit.LIMIT_SERIAL_SEARCH ? true : false;  //6.150.0.8: 序列号查询添加权限
        }

        /*7.149.0.805 删除 借进借出序列号对应关系*/
        [WebMethod]
        public int DelSerial(string serial)
        {
            // The permission is checked before any database work, so an unauthorized call throws
            // without touching the table.
            if (!Limit.LIMIT_SERIAL_DELETE)
                throw new Exception("没有删除序列号的权限！");
            int flag = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@serial", serial);
                // Any database failure is replaced by a fixed message; the underlying exception is
                // not passed on.
                try
                {
                flag= dbHelper.ExecuteNonQuerySQL("delete from GP_LendPTypeSerial where serial = @serial");
                } catch(Exception )
                {
                    throw new Exception("执行删除序列号的算法出错！");
                }
            }
            // The deleted-row count is reduced to 0 or 1. For example, 3 rows deleted returns 1,
            // and no match returns 0.
            if (flag >= 1)
                flag = 1;

            return flag;
        }
    }

    [Serializable]
    public class LendSerialDealDataSource : XWDbPagerDataSource
    {
        public LendSerialDealDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // These defaults replace the page's values for these filter keys. showalluser is
            // assigned twice, and the later value 0 is the one kept. ptypeid, dealbtypeid and
            // ktypeid are not set here, so they come from the page.
            queryParams["jtypeid"] = "00000";
            queryParams["serial"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["state"] = "";
            queryParams["user"] = "";
            queryParams["note"] = "";
            queryParams["showalluser"] = "";
            queryParams["showalluser"] = 0;
            queryParams["mh"] = 0; //7.149.0.103
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LendSerialDealDataSourceHelper helper = new LendSerialDealDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class LendSerialDealDataSourceHelper
    {
        private DbHelper dbHelper;

        public LendSerialDealDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The argument order must match the procedure's parameters. The date range is fixed to
            // the single day 1900-1-1.
            return GetResultDataTable(dbHelper.ExecuteProcedure("GP_LendBorrowSerialSearch", new object[]{
                UserInfo.UserID,
                "1900-1-1 00:00:00",
                "1900-1-1 23:59:59",
                queryParams["ptypeid"],
                queryParams["dealbtypeid"],
                queryParams["jtypeid"],
                queryParams["ktypeid"],
                queryParams["serial"],
                queryParams["usercode"],
                queryParams["fullname"],
                queryParams["state"],
                queryParams["user"],
                queryParams["note"],
                queryParams["showalluser"],//6.123.0.34
                queryParams["mh"]//7.149.0.103
            }));
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            // Two display columns are added to the result before the rows are filled.
            dt.Columns.Add("nstate", typeof(string));
            dt.Columns.Add("color", typeof(string));

            foreach (DataRow row in dt.Rows)
            {
                // States 17 to 20 get a label and colour: green for borrowed in and
                // lent-then-returned, red for lent out and borrowed-then-returned. For example,
                // state 18 gives "★借出" with #CC0000. Any other state leaves both columns empty.
                switch (Convert.ToInt32(row["state"]))
                {
                    case 17:                              //借进
                        row["nstate"] = "■借进";
                        row["color"] = "#008000";
                        break;
                    case 18:                              //借出
                        row["nstate"] = "★借出";
                        row["color"] = "#CC0000";
                        break;
                    case 19:                              //借进还出
                        row["nstate"] = "★借进还出";
                        row["color"] = "#CC0000";
                        break;
                    case 20:                              //借出还回
                        row["nstate"] = "■借出还回";
                        row["color"] = "#008000";
                        break;
                }
            }
            return dt;
        }
    }
}
