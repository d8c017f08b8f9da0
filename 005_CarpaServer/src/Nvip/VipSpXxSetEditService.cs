/*
 * Backs a login-protected page that edits the vipdiscount1 to vipdiscount4, vipprice and jfid
 * values stored for one product. Initialize copies the incoming page parameters into the page
 * context and blanks any discount or price sent as -1. It also builds the option list for the page
 * from nVipJfSet through GetVipCardYhLx. InsertPriceInfo saves the edited values by replacing the
 * product's nVipGoodsSign row inside a transaction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;



namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipSpXxSetEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["usercode"] = this.PageParams["usercode"].ToString();
            this.Context["fullname"] = this.PageParams["fullname"].ToString();
            // ReplaceValue turns a sent -1 into an empty string, so that field shows blank. For
            // example, "-1" becomes "" while "8.5" stays "8.5".
            this.Context["vipdiscount1"] = this.ReplaceValue(this.PageParams["vipdiscount1"].ToString());
            this.Context["vipdiscount2"] = this.ReplaceValue(this.PageParams["vipdiscount2"].ToString());
            this.Context["vipdiscount3"] = this.ReplaceValue(this.PageParams["vipdiscount3"].ToString());
            this.Context["vipdiscount4"] = this.ReplaceValue(this.PageParams["vipdiscount4"].ToString());
            this.Context["vipprice"] = this.ReplaceValue(this.PageParams["vipprice"].ToString());
            this.Context["returnValue"] = this.PageParams["id"].ToString();
            // The option string always starts with the fixed 99999 entry. When nVipJfSet has rows,
            // their "id=title" pairs follow after a comma, e.g. "99999=不积分,3=A,1=B". In the else
            // branch the query runs a second time.
            if (GetVipCardYhLx("0")[1].ToString() == "")
                this.Context["returnString"] = "99999=不积分";
            else 
                this.Context["returnString"] = "99999=不积分," + GetVipCardYhLx("0")[1];

           this.Context["typeid"] = this.PageParams["typeid"].ToString();
        }

        //取积分算法
        public object[] GetVipCardYhLx(string tid)
        {
            int maxid = 1;
            string re = "";
            string gid = "";
            string str = "SELECT * FROM nVipJfSet ORDER BY Title";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL(str);

                foreach (DataRow row in dt.Rows)
                {
                    // gid is empty only before the first row. So maxid ends as the id of the first
                    // row in Title order, or stays 1 when the table is empty.
                    if (gid == "")
                    {
                        maxid = Convert.ToInt32(row["id"]);
                    }
                    gid = gid + row["id"].ToString() + "=" + row["title"].ToString() + ",";
                }
            }
            if (gid != "")
            {
                // Called with the length minus one to drop the trailing comma left by the loop.
                // Rows (3,"A") and (1,"B") give "3=A,1=B," and are returned as "3=A,1=B"; an empty
                // table returns "".
                re = AppUtils.Left(gid, gid.Length - 1);
            }
            return new object[] { maxid, re };
        }

        public string ReplaceValue(string value)
        {
            // Convert.ToDecimal throws FormatException on non-numeric text, so a number must be
            // passed. The comparison is numeric, so "-1.00" also maps to "".
            if (Convert.ToDecimal(value) == -1)
                return "";
            else
                return value;
        }

        [WebMethod]
        public int InsertPriceInfo(HashObject obj)
        {
            int ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The delete and the insert share one transaction. Once committed, the product
                    // keeps only the newly sent row and any earlier rows for that ptypeid are
                    // gone.
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("@ptypeid", obj["typeid"].ToString());
                    dbHelper.ExecuteNonQuerySQL("delete from nVipGoodsSign WHERE ptypeid = @ptypeid");
                   
                    dbHelper.AddParameter("@ptypeid", obj["typeid"].ToString());
                    dbHelper.AddParameter("@y1", obj["y1"].ToString());
                    dbHelper.AddParameter("@y2", obj["y2"].ToString());
                    dbHelper.AddParameter("@y3", obj["y3"].ToString());
                    dbHelper.AddParameter("@y4", obj["y4"].ToString());
                    dbHelper.AddParameter("@hy", obj["hy"].ToString());
                    dbHelper.AddParameter("@jf", obj["jf"].ToString());
                    string SaveSql = "INSERT INTO nVipGoodsSign(ptypeid,vipdiscount1,vipdiscount2,vipdiscount3,vipdiscount4,vipprice,jfid)values(@ptypeid,@y1,@y2,@y3,@y4,@hy,@jf)";
                    ret = dbHelper.ExecuteNonQuerySQL(SaveSql);

                    // Returns 0 when the insert wrote a row and was committed. Returns -1 when the
                    // insert affected no rows and both steps were rolled back.
                    if (ret > 0)
                    {
                        dbHelper.CommitTransaction();
                        ret = 0; 
                    }                       
                    else
                    {
                        dbHelper.RollbackTransaction();
                        ret = -1;
                    }                       
                }
                catch (Exception)
                {
                    // Any error is replaced by this generic message, so the original exception
                    // detail does not reach the caller.
                    throw (new Exception("执行保存算法出错！"));
                }
            }
            return ret;
         }
    }
}
