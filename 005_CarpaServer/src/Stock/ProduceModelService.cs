/*
 * Page service for production templates. Initialize sets ptypeid to the user's PublicManPty unless
 * that value is "00000", then publishes the template data source and the bill type list. CopyModel
 * and DelModel each act on one template chosen by its id.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Base;
using System.Web;
using System.Web.Security;

namespace CarpaServer.Stock
{
    [NeedLoginAttribute]
    public class ProduceModelService : PageService
    {
        /// <summary>
        /// 说明  页面加载
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Runs before the data source is created, because the data source keeps PageParams and
            // filters on ptypeid.
            if (UserInfo.PublicManPty != "00000")
                this.PageParams["ptypeid"] = UserInfo.PublicManPty;
            Context["ProduceModelDataSource"] = new ProduceModelDataSource(PageParams);

            Context["billTypes"] = AppUtils.GetBillTypeList();

        }

        /// <summary>
        /// 说明：执行复制算法
        /// </summary>
        [WebMethod]
        public int CopyModel(string mbname, string producemodelid)
        {
            int r = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@strProduceModelName", mbname);
                dbHelper.AddParameter("@intProduceModelIndex", producemodelid);
                try
                {
                    // Gp_CopyProduceModel gets the new name and the source template id, and its
                    // return value comes back in r; any failure is rethrown with a fixed message.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_CopyProduceModel", ref r);
                }
                catch (Exception e)
                {
                    throw new Exception("执行复制算法出错！");
                }
            }
            return r;

        }

        /// <summary>
        /// 说明：执行删除算法
        /// </summary>
        [WebMethod]
        public string DelModel(string producemodelid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The three deletes share one transaction, so the index row, its print records
                    // and its template rows are removed together or not at all.
                    dbHelper.BeginTransaction();

                    dbHelper.AddParameter("nid", producemodelid);
                    dbHelper.ExecuteNonQuerySQL("delete from ProduceModelIndex where producemodelid = @nid");
                    dbHelper.AddParameter("nid", producemodelid);
                    // Print records with billtype 127 whose BillNumberId equals the template id
                    // are removed with the template.
                    dbHelper.ExecuteNonQuerySQL("delete from PrintRecord where billtype = 127 AND BillNumberId = @nid");
                    dbHelper.AddParameter("nid", producemodelid);
                    dbHelper.ExecuteNonQuerySQL("delete from ProduceModel where producemodelid = @nid");

                    dbHelper.CommitTransaction();

                }
                catch (Exception e)
                {
                    // Any failed delete rolls back all three statements before a fixed error
                    // message is thrown.
                    dbHelper.RollbackTransaction();
                    throw new Exception("执行删除算法出错！");
                }
            }
            // On success the caller gets a fixed confirmation text instead of a count.
            return "删除该模板成功！";

        }

    }
}
