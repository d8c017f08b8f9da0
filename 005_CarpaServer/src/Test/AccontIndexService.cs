/*
 * Shows an account set tree and, on request, the accounts under a chosen node. Initialize and
 * getGridDetail each open their own DbHelper in a using block and pass it to AccontInfoHelper.
 * AccontInfoHelper runs raw SQL on that helper, so it must not be used after the block ends.
 */
using System.Web.UI;
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test
{
    [NeedLogin]
    public class AccontIndexService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccontInfoHelper accontInfoHelper = new AccontInfoHelper(dbHelper);
                Context["tre1"] = new DbTreeDataSource(accontInfoHelper.GetTreeViewData(), "FullName", "TypeId", "ParId", "00000");
            }
        }
        [WebMethod]
        public DataTable getGridDetail(string parid, string subid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccontInfoHelper accontInfoHelper = new AccontInfoHelper(dbHelper);
                return accontInfoHelper.getGridDetail(parid, subid);
            }
        }
    }
    /// <summary>
    /// 显示
    /// </summary>
    public class AccontInfoHelper
    {
        private DbHelper objDbHelper;

        public AccontInfoHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }

        public DataTable GetTreeViewData()
        {
            // Account sets get a TypeId made by zero padding SubId, e.g. 7 gives 00007 and 12
            // gives 00012, all under ParId 00000. Level-1 detail rows that have children get a
            // category digit chosen from FullName, followed by ParId and their own TypeId.
            string strSQL = @" select SubId, case when SubId < 10 then ('0000' + CAST( SubId as varchar(10))) else ('000' + CAST( SubId as varchar(10))) end as TypeId, '00000' as ParId,FullName from Ac_Account_Set_List
                            union all
                            select SubId,
                            case FullName 
                            when '资产' then '1' 
                            when '负债' then '2' 
                            when '共同' then '3' 
                            when '权益' then '4' 
                            when '成本' then '5' 
                            when '损益' then '6' 
                            else ''  
                            end + ParId + TypeId as TypeId,ParId,FullName from Ac_Account_Set_Detail where sonnum > 0 and leveal = 1
                            order by TypeId";
            return this.objDbHelper.ExecuteSQL(strSQL);
        }

        public DataTable getGridDetail(string parid, string subid)
        {

            // An empty parid returns rows above level 0, and any other parid returns rows above
            // level 1. Only this integer is concatenated into the SQL; parid, with % appended for
            // a prefix match, and subid go in as parameters.
            int ParidLeveal = parid == "" ? 0 : 1;
            this.objDbHelper.AddParameter("@ParId", parid + "%");
            this.objDbHelper.AddParameter("@SubId", subid);
            // Levels 3 and 4 get four and eight leading spaces on usercode to show depth; Group is
            // quoted because it is a SQL keyword.
            string strSQL = "select DtId,SubId,\"Group\",TypeId ,ParId,Leveal,SonNum,SonCount,case Leveal when 3 then '    ' when 4 then '        ' else '' end + UserCode as usercode,FullName,Name,Fdc,IsCash,IsBank,Comment,PyCode from Ac_Account_Set_Detail where ParId like @ParId and SubId = @SubId and Leveal > " + ParidLeveal.ToString() + " order by typeid ";

            return this.objDbHelper.ExecuteSQL(strSQL);
        }
    }
}
