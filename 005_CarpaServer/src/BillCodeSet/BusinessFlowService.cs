/*
 * Serves the business-flow control page: Initialize sets its three titles, and IfNotChecked
 * reports whether any dlyndx row of a given voucher type still has draft 5.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.BillCodeSet
{
    public class BusinessFlowService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "业务流程控制";
            Context["title1"] = "审核级数配置";
            Context["title2"] = "[]审核流程控制";
        }

        /// <summary>
        /// 判断是否有未审核过的单据
        /// </summary>
        /// <param name="FVchTypeNo">单据类型</param>
        /// <returns>存在未审核单据返回true，否则返回false</returns>
        [WebMethod]
        public bool IfNotChecked(string FVchTypeNo)
        {
            // The voucher type is bound as the @vchtype parameter rather than written into the SQL
            // text.
            string sql = @"select * from dlyndx where draft = 5 and vchtype = @vchtype";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@vchtype", FVchTypeNo);
                // The whole matching row set is loaded and only its row count is checked: one or
                // more rows returns true, none returns false.
                if (dbHelper.ExecuteSQL(sql).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 设置审核级数
        /// </summary>
        /// <param name="VchRec">单据类别Id</param>
        /// <param name="Inputn">级数</param>
        /// <param name="sMode">模式（0为计算操作员编码，非0为计算人员编码）</param>
        /// <returns>0</returns>
        [WebMethod]
        public int SetFlowLevelInfo(int VchRec, int Inputn, string inputName1, string inputName2, string inputName3, string inputName4, string inputName5, string EtypeID, string sMode)
        {
          using (DbHelper dbHelper = AppUtils.CreateDbHelper())
          {
              return 0;
          }
        }
    }
}
