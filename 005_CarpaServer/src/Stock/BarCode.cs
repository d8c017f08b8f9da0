/*
 * Backs a login-only barcode rule page. Initialize puts a BarCode data source into the context,
 * which lists rows from the BarCode table. setRuleStatus writes a rule's deleted flag, and
 * setDefaultRule calls the GP_BarCodeSetDefaultRule procedure for one rule id.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock 
{
    [NeedLogin]
    public class BarCodeService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["gridDataSource"] = new BarCode(PageParams);
        }
        [WebMethod]
        public bool setRuleStatus(IHashObject data,int a)
        {
            // The id goes through Convert.ToInt16, so an id outside -32768 to 32767 throws an
            // OverflowException.
            int uId = Convert.ToInt16(data["id"]);
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Only a == 1 checks for links in BarCodeForBilltype. A rule used by any bill type
                // throws with the message, and nothing is updated. Any other value of a is written
                // without a check.
                if (a == 1)
                {
                    bool state = Convert.ToInt16(dbhelper.ExecuteScalerSQL("SELECT COUNT(barcodeid) FROM dbo.BarCodeForBilltype WHERE BarCodeID=" + uId.ToString())) > 0 ? true : false;
                    if (state)
                    {
                        throw new Exception("当前条码规则已与单据关联，不能'停用'该规则。");
                    }
                }
                // Returns true only when exactly one row was updated, so an unknown id gives
                // false.
                bool s = dbhelper.ExecuteNonQuerySQL("update barcode set deleted=" + a.ToString() + "where id=" + uId.ToString()) == 1 ? true : false;
                return s;
            }
        }
        /// <summary>
        /// 是否设为默认
        /// </summary>
        [WebMethod]
        public bool setDefaultRule(IHashObject data)
        {
            int uId = Convert.ToInt16(data["id"]);
            // Any exception, including the Int16 conversion inside the try, is caught and reported
            // as false.
            try
            {
                using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                {
                    dbhelper.AddParameter("@BarCodeID", uId);
                    //升版本sql通过存储过程去进行
                    dbhelper.ExecuteNonQueryProcedure("GP_BarCodeSetDefaultRule");
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
      

        [ Serializable ]
        public class BarCode : XWDbPagerDataSource
        {
            public BarCode(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // ifShow is forced to 1 here, replacing any page value, so DoQuery lists every
                // rule, including ones with deleted=1, unless queryParams is changed later.
                queryParams["ifShow"] = 1;

            }
            protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
            {
                //0 表示查询未删除的条码规则，1 表示查询所有的条码规则，包括停用，永久删除(目前还没有)
                int ifShow = Convert.ToInt16(queryParams["ifShow"]);
                string sql=string.Empty;
                // Any ifShow other than 1 hides rows whose deleted flag is 1.
                if (ifShow == 1)
                {
                    sql = "select id,usercode,fullname,deleted,isdefault,isprint from BarCode";
                }
                else
                {
                    sql = "select id,usercode,fullname,deleted,isdefault,isprint from BarCode where deleted<>1";
                }
                return dbHelper.ExecuteSQL(sql);
            }


        }
    }
}
