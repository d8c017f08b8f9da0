/*
 * Builds a confirmation page for binding a security key, identified by its serial number, to an
 * operator, then performs the binding through a web method. Initialize resolves the operator name
 * for the etypeid page parameter and checks whether any loginuser row already holds the key's
 * serial number. It fills Context with a message and a visible flag: true when the key is free so
 * the bind can be offered, false when an operator already holds it. SecurityBind passes etypeid,
 * key and lockRank from the client to SecurityKeyManagementHelper and returns its int result.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;

namespace CarpaServer.DoubleCheck
{
	public class SecurityBindConfirmService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();

            string name = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                OperatorHelper operatorHelper = new OperatorHelper(dbHelper);
                name = operatorHelper.GetOperatorName(PageParams["etypeid"].ToString());
                Context["etypeid"] = PageParams["etypeid"].ToString();
                // An empty name means no operator was found for etypeid, so the page stops with an
                // exception instead of showing a message.
                if (name == string.Empty)
                    throw new Exception("原有用户已被删除，请重新再试");
                Context["name"] = name;

                // Exists opens its own DbHelper, separate from the one above; an empty result
                // means no loginuser row has this lock number.
                string result = this.Exists(PageParams["key"].ToString());
                if (result == string.Empty)
                {
                    Context["visible"] = true;
                    Context["message"] = string.Format("是否确认将序列号为【{0}】的安全钥匙与操作员【{1}】绑定", PageParams["key"].ToString(), name);
                }
                else
                {
                    // The lookup returns the holder's etypeid, which can be the same operator
                    // being bound; the key is then still reported as already bound and the bind is
                    // not offered.
                    string DevName = operatorHelper.GetOperatorName(result);
                    if (DevName == string.Empty)
                        throw new Exception("原有用户已被删除，请重新再试");

                    Context["visible"] = false;
                    Context["message"] = string.Format("序列号为【{0}】的安全钥匙，已经与操作员【{1}】绑定", PageParams["key"].ToString(), DevName);
                }
            }
            Context["key"] = PageParams["key"].ToString();
        }

        /// <summary>
        /// Returns the etypeid of the first loginuser row whose locknum equals lockNum, or an empty
        /// string when none matches.
        /// </summary>
        private string Exists(string lockNum)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@lockNum", lockNum);

                IHashObject hashObject = dbHelper.SelectFirstRow("select etypeid from loginuser where locknum = @lockNum");
                if (hashObject == null)
                    return string.Empty;
                return hashObject["etypeid"].ToString();
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public int SecurityBind(HashObject data)
        {
            string etypeid = data["etypeid"].ToString();
            string key = data["key"].ToString();
            // Convert.ToInt32 turns a null lockRank into 0 and throws on a non-numeric string,
            // before any connection is opened.
            int lockRank = Convert.ToInt32(data["lockRank"]);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                SecurityKeyManagementHelper helper = new SecurityKeyManagementHelper(dbHelper);
                return helper.SecurityBind(etypeid, key, lockRank);
            }
        }
	}
}
