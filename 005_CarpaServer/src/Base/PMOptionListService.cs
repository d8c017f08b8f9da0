/*
 * Serves the price-plan list page. Initialize puts a pager source for plan headers, the full
 * detail table and four button permissions into Context, and web methods search headers or delete
 * a plan. Every query and the delete go through the FZPMSelect or FZPMOption procedures, whose
 * first argument picks the action: "M" for headers and "D" for details in FZPMSelect, and "D" for
 * delete in FZPMOption. All these methods share one DbHelper field, which is created by whichever
 * of them runs first.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    /// <summary>
    /// 价格方案
    /// </summary>
    public class PMOptionListService : PageService
    {
        /// <summary>
        /// Created on first use by PMOptionListSelect, PMDetailSelect or PMOptionDelete, and then
        /// reused by the others on the same instance.
        /// </summary>
        private DbHelper dbHelper = null;

        public override void Initialize() 
        {
            base.Initialize();

            Context["pmmainlist"] = new PMOptionListPagerSource(PageParams);//显示主表信息
            // Details are fetched with an empty code and name, so the page receives every detail
            // row rather than the rows of one plan.
            Context["pmdetaillist"] = PMDetailSelect();
        
            Context["BtnAddLimit"]=UserLimit.PM_XZ;  //新增
            Context["BtnUpdateLimit"]=UserLimit.PM_XG; //修改
            Context["BtnDeleteLimit"]=  UserLimit.PM_SC; //删除
            Context["printEnable"]=UserLimit.PM_DY;   //打印
        }
        //显示主表
        [WebMethod]
        public IHashObjectList PMOptionListSelect(string usercode, string pmname)
        {
            // Copies each row of the header result into a HashObject keyed by column name,
            // skipping columns whose name is empty; a result with no rows gives an empty list.
            IHashObjectList outObj = new HashObjectList();

            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            //查询显示
            //"M" 表示表头 
            DataTable dt = dbHelper.ExecuteProcedure("FZPMSelect",
                                                          "M",
                                                          usercode,          //价格方案编码
                                                          pmname);           //价格方案名称  

            string strColumnName = string.Empty;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                outObj.Add(new HashObject());//创建相应行
                for (int j = 0; j < dt.Columns.Count; j++)
                { 
                    strColumnName = dt.Columns[j].ToString();
                    if (!strColumnName.Equals(String.Empty))
                        outObj[i][strColumnName] = dt.Rows[i][strColumnName];
                }
            }
            return outObj;
        }
        //查询详表
        public void BindDetaileList(IHashObject hsDetail)
        {
            // searchMode is written into PageParams before the pager source is built over those
            // same parameters.
            PageParams["searchMode"] = "D";
            Context["pmdetaillist"] = new PMOptionListPagerSource(PageParams);
        }

        public DataTable PMDetailSelect()
        {
            HashObjectList outObj = new HashObjectList();

            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }

            DataTable dt = dbHelper.ExecuteProcedure("FZPMSelect",
                                                     "D",               //返回明细表
                                                     string.Empty,      //价格方案编码
                                                     string.Empty);     //价格方案名称   
            return dt;
        }

        /// <summary>
        /// Deletes a plan through FZPMOption in mode "D", filling the unused positional arguments
        /// with false or empty strings and passing the current user's branch and user id; the
        /// procedure's return value is returned unchanged.
        /// </summary>
        [WebMethod]
        public int PMOptionDelete(int pmID)
        {
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            dbHelper.CommandTimeout = 2000;
            return dbHelper.ExecuteReturnValueProcedure("FZPMOption",
                                                         "D",                           //删除
                                                         pmID,                          //价格方案ID
                                                         false,                         //E_DiscountStartDate
                                                         string.Empty,                  //E_DiscountEndDate
                                                         string.Empty,                  //Vchcode
                                                         string.Empty,                  //SourceID
                                                         string.Empty,                  //DestID
                                                         AppUtils.UserInfo.BranchID,    //BranchID
                                                         AppUtils.UserInfo.UserID);     //OperatorID
            
        }
    }

    #region  IPagerDataSource

    [Serializable]
    public class PMOptionListPagerSource : XWDbPagerDataSource
    {
        public PMOptionListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The pager keeps the page parameters it was built with, and DoQuery reads usercode
            // and pmname from them on every query.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // Header rows are always requested with "M", and the results are filtered by plan code
            // and name.
            DataTable dt = dbHelper.ExecuteProcedure("FZPMSelect",                                          //存储过程
                                                      "M",                                                  //表头
                                                      queryParams.GetValue<string>("usercode"),             //价格方案编码
                                                      queryParams.GetValue<string>("pmname"));              //价格方案名称   
            return dt;
        }
    }

    #endregion
}
