/*
 * Entry page for the stock-age query. It loads the current user's saved interval settings from
 * StockAgeTimeConfig, or defaults when no row exists, and exposes them with the current date.
 * SaveUserData replaces the user's saved row.
 */
using System.Web;
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Logging;

namespace CarpaServer.Stock
{
    #region 页面服务
    [NeedLogin]
    public class StockAgeInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["enddate"] = AppUtils.GetCruDate();
            //查询用户库龄算法设置
            IHashObject userData = GetUserData();
            IHashObject iho = new HashObject();
            if (userData != null)//数据不为空，算法设置为数据库存储值中查询的值
            {
                // A stored -1 reaches the page as null for that slot.
                if (userData["d2"].ToString() == "-1") userData["d2"] = null;
                if (userData["d3"].ToString() == "-1") userData["d3"] = null;
                if (userData["d4"].ToString() == "-1") userData["d4"] = null;
                if (userData["d5"].ToString() == "-1") userData["d5"] = null;
                if (userData["d6"].ToString() == "-1") userData["d6"] = null;
                if (userData["d7"].ToString() == "-1") userData["d7"] = null;
                if (userData["d8"].ToString() == "-1") userData["d8"] = null;
                if (userData["d9"].ToString() == "-1") userData["d9"] = null;
                if (userData["d10"].ToString() == "-1") userData["d10"] = null;
                if (userData["d11"].ToString() == "-1") userData["d11"] = null;
                
                // When a row exists, the object passed to the page is that database row itself,
                // keyed by the d2 to d11 aliases.
                iho = userData; //赋值给要传回的参数
            }
            else  //数据库没有查到保存的值，取算法默认值
            {
                // Defaults fill slots d2 to d6 with 30, 31, 60, 61 and 90, and leave d7 to d11
                // blank.
                iho["d2"] = "30";
                iho["d3"] = "31";
                iho["d4"] = "60";
                iho["d5"] = "61";
                iho["d6"] = "90";
                iho["d7"] = "";
                iho["d8"] = "";
                iho["d9"] = "";
                iho["d10"] = "";
                iho["d11"] = "";
            }
            base.Context["userData"] = iho;
        }

        //查询用户算法设置
        public IHashObject GetUserData()
        {
            IHashObject iho = new HashObject();
            string str = "select Col0 as d2,Col1 as d3,Col2 as d4,Col3 as d5,Col4 as d6,Col5 as d7,Col6 as d8,Col7 as d9,Col8 as d10,Col9 as d11 from StockAgeTimeConfig where etypeid=@etypeid";
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@etypeid", UserInfo.UserID);
                iho = dbhelper.SelectFirstRow(str);
            }
            return iho;
        }

        //保存用户算法设置
        [WebMethod, NeedSyncProxy]
        public int SaveUserData(string d, string d1, string d2, string d3, string d4, string d5, string d6, string d7, string d8, string d9, string d10)
        {
            string str = "INSERT INTO StockAgeTimeConfig(ETypeId,Col,Col0,Col1,Col2,Col3,Col4,Col5,Col6,Col7,Col8,Col9)";
            str += "values(@etypeid,@d,@d1,@d2,@d3,@d4,@d5,@d6,@d7,@d8,@d9,@d10)";

            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {

                dbhelper.AddParameter("@etypeid", UserInfo.UserID);
                // The delete runs with only @etypeid added; the remaining parameters are added
                // afterwards on the same helper for the insert.
                dbhelper.ExecuteNonQuerySQL("DELETE FROM StockAgeTimeConfig WHERE ETypeId = @etypeid");
                dbhelper.AddParameter("@d", d);
                dbhelper.AddParameter("@d1", d1);
                dbhelper.AddParameter("@d2", d2);
                dbhelper.AddParameter("@d3", d3);
                dbhelper.AddParameter("@d4", d4);
                dbhelper.AddParameter("@d5", d5);
                dbhelper.AddParameter("@d6", d6);
                dbhelper.AddParameter("@d7", d7);
                dbhelper.AddParameter("@d8", d8);
                dbhelper.AddParameter("@d9", d9);
                dbhelper.AddParameter("@d10", d10);
                try
                {
                    dbhelper.ExecuteNonQuerySQL(str);
                }
                catch (Exception)
                {
                    throw new Exception("执行保存算法出错！");
                }
            }
            return 0;
        }
    }
    #endregion
}
