/*
 * Prepares and saves a VIP card type setting. Initialize fills Context from the page parameters
 * only when ntype is m, ignoring case. Any other ntype starts the form with an empty name and
 * note, yh 0 and jf true. DealLxSet passes every field unchanged to stored procedure
 * Gp_nVipInsertCardSet, with ntype as @Action and nid as @VipCardId, and returns the procedure's
 * return value.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;

namespace CarpaServer.Nvip
{
    [Galbenia.Web.Script.NeedLogin]
    public class VipCardLxSetEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string sValue = "";
            string slin = "0";
            string sComment = "";
            Boolean sJf = true;

            if (PageParams["ntype"].ToString().ToLower() == "m")
            {
                sValue = PageParams["lx"].ToString();
                slin = PageParams["yh"].ToString();
                // jf is true only for the exact string 1.
                sJf = ((PageParams["jf"].ToString() == "1") ? true : false);
                sComment = PageParams["bz"].ToString();
            }

            Context["lx"] = sValue;
            Context["yh"] = slin;
            Context["jf"] = sJf;
            Context["bz"] = sComment;
            Context["ntype"] = PageParams["ntype"].ToString();
        }

        /// <summary>
        /// 新增切换会员卡科目类型
        /// </summary>
        /// <param name="lx">类型名称</param>
        /// <param name="yh">往来类型</param>
        /// <param name="jf">积分</param>
        /// <param name="comment">备注</param>
        /// <param name="nid">修改类型记录ID</param>
        /// <param name="ntype">可执行动作ADD添加EDDIT修改DEL删除</param>
        /// <returns>0失败，1成功</returns>
        [WebMethod]
        public int DealLxSet(string ntype, string lx, string yh, string jf, string comment, string nid)
        {
            // Read-only users are refused with an exception before any database work.
            if (UserInfo.ReadOnly)
                throw new Exception("您没有权限对仓库费用类型进行修改，请联系管理员！");

            int retreturn= 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@Action", ntype);
                db.AddParameter("@VipCardName", lx);
                db.AddParameter("@VipCardDType", yh);
                db.AddParameter("@VipCardJF", jf);
                db.AddParameter("@Note", comment);
                db.AddParameter("@VipCardId", nid);
                try
                {
                    db.ExecuteProcedureAndReturnValue("Gp_nVipInsertCardSet", ref retreturn);
                }
                catch (Exception)
                {
                    // Any procedure error is replaced by a generic message, so the original
                    // exception detail is not passed to the caller.
                    throw new Exception("执行算法出错！");
                }
            }
            return retreturn;
        }

    }
}
