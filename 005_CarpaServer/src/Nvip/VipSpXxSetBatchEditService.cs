/*
 * Prepares and saves a batch change of VIP points settings for goods. Initialize uses
 * GetVipCardYhLx to list the nVipJfSet entries, prepends the fixed options -1 and 0, and passes
 * the goods filter (ptypeid, usercode, fullname) through to Context. SaveBathPriceData sends that
 * filter with the chosen rows, operation and value to stored procedure Gp_nVipPriceUpdate.
 */
using System;
using System.Web;
using System.ServiceProcess;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Nvip
{
    [Galbenia.Web.Script.NeedLogin]
    public class VipSpXxSetBatchEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            object[] vipRule = GetVipCardYhLx("0");

            // With no nVipJfSet rows only the two fixed options remain. For example, rows with id
            // 3 titled A and id 5 titled B append ,3=A,5=B after them.
            Context["returnString"] = (vipRule[1].ToString() == "") ? "-1=不变,0=不积分" : "-1=不变,0=不积分," + vipRule[1].ToString();

            Context["ptypeid"] = PageParams["ptypeid"].ToString();
            Context["usercode"] = PageParams["usercode"].ToString();
            Context["fullname"] = PageParams["fullname"].ToString();

        }

        /// <summary>
        /// 取会员积分设置列表
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public object[] GetVipCardYhLx(string tid)
        {
            // Returns an array of the first id and the id=title list. Rows are ordered by Title,
            // and the first row's id becomes element 0, or 1 when the table is empty.
            int tidp = 1;
            string tidpdd = "";
            string tidss = "";
            string sql = "SELECT * FROM nVipJfSet ORDER BY Title";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable ds = db.ExecuteSQL(sql);
                foreach (DataRow row in ds.Rows)
                {
                    if (tidss == "")
                    {
                        tidp = Convert.ToInt32(row["id"]);
                    }
                    tidss = tidss + row["id"].ToString() + "=" + row["title"].ToString() + ",";
                }
            }

            // AppUtils.Left is given the length minus one so the trailing comma is dropped. For
            // example, 3=A,5=B, keeps its first 7 characters.
            if (tidss != "")
            {
                tidpdd = AppUtils.Left(tidss, (tidss.Length - 1));
            }

            return new object[] { tidp, tidpdd };
        }


        /// <summary>
        /// 保存批量积分业务数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int SaveBathPriceData(HashObject obj)
        {
            int i = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@OperatorID", UserInfo.UserID);
                db.AddParameter("@ParId", obj["ptypeid"].ToString());
                db.AddParameter("@usercode", obj["usercode"].ToString());
                db.AddParameter("@fullname", obj["fullname"].ToString());
                // queryMode is fixed at 0 for this call.
                db.AddParameter("@queryMode", 0);
                db.AddParameter("@strRow", obj["sValue"].ToString());
                db.AddParameter("@strGen", obj["sOpear"].ToString());
                db.AddParameter("@strPriceValue", obj["sOpValue"].ToString());
                db.AddParameter("@jf", obj["jf"].ToString());
                try
                {
                    // The procedure's return value becomes the result, and any failure is replaced
                    // by a generic save-error message.
                    i = db.ExecuteReturnValueProcedure("Gp_nVipPriceUpdate");
                }
                catch (Exception)
                {
                    throw new Exception("执行保存算法出错！");
                }
            }
            return i;
        }

       
    }
}
