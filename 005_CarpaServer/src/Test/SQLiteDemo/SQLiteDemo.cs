/*
 * Page services for a data sync demo. SSaleBillService passes a sale bill through Vch.PassVchSale.
 * It also lets a sync client read any table page by page: the client asks SynDataCount for the row
 * total and then calls SynData once per page. Both methods check the table name with
 * CheckTableName first. The other services only run the base Initialize.
 */
using System;
using System.Text.RegularExpressions;
using System.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Test.SQLiteDemo
{
    [NeedLogin]
    public class SSaleBillService : PageService
    {
        public override void  Initialize()
        {
 	         base.Initialize();
        }


        /// <summary>
        /// 销售出库单留底
        /// </summary>
        /// <param name="bill">单据流水信息</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList PassBill(IHashObject bill)
        {
            Vch.PassVchSale pass = new Vch.PassVchSale();
            IHashObjectList list = pass.Pass(bill);
            return list;
        }


        /// <summary>
        /// 查询所需同步的数据
        /// </summary>
        /// <param name="pagesize">当前页面显示的record数</param>
        /// <param name="pageindex">当前页码</param>
        /// <returns></returns>
        [WebMethod,NeedSyncProxy]
        public IHashObjectList SynData(int pagesize,int pageindex,string tableName)
        {
            tableName = CheckTableName(tableName);

            IHashObjectList rtn = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Pages are cut by typeId, and the inner TOP skips pagesize*(pageindex-1) ids.
                // Pagesize 50 and pageindex 3 skip the first 100 ids and return the next 50, while
                // pageindex 1 skips none. The table needs a typeId column.
                rtn = dbHelper.Select(
                    "SELECT TOP " + pagesize + " * FROM " + tableName + " WHERE typeId NOT IN (SELECT TOP " + (pagesize * (pageindex - 1)) + 
                    " typeId FROM "+tableName+" ORDER BY typeId) ORDER BY typeId");

            }
            return rtn;
        }
        /// <summary>
        /// 查询客户端数据记录总数
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public int SynDataCount(string tableName)
        {
            tableName = CheckTableName(tableName);

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Counts the same checked table that SynData pages over, so the total matches its
                // pages.
                int rcount = dbHelper.ExecuteIntSQL(
                    "SELECT Count(*) FROM " + tableName);
                return rcount;
            }
        }

        private static string CheckTableName(string tableName)
        {
            // Only word characters, dots and brackets pass, so a name like dbo.[Btype] is
            // accepted. Null or any other character throws ArgumentException.
            if (tableName == null || !Regex.IsMatch(tableName, @"^[\w\.\[\]]+$"))
                throw new ArgumentException("tableName");
            return tableName;
        }
    }



    /// <summary>
    /// DTypeSelector 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SDtypeSelectorService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
 
        }
    }
    /// <summary>
    /// BTypeSelector 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SBtypeSelectorService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
        }
    }

    /// <summary>
    /// DTypeSelector 的摘要说明
    /// </summary>
    [NeedLogin]
    public class DtypeSelectorService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
