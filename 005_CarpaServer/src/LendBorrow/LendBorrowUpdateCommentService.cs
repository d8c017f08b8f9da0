/*
 * Copies the bill code, bill type, explain and comment page parameters into one context object.
 * The bill type passes through AppUtils.ChkBillInfo first. Every key must be present, because
 * ToString() is called on each.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.LendBorrow
{
    /// <summary>
    /// LendBorrowUpdateComment 的摘要说明
    /// </summary>
    [NeedLogin]
    public class LendBorrowUpdateCommentService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject();
            pds["billcode"] = base.PageParams["billcode"].ToString();
            pds["billtype"] = AppUtils.ChkBillInfo(base.PageParams["billtype"].ToString());
            pds["explain"] = base.PageParams["explain"].ToString();
            pds["comment"] = base.PageParams["comment"].ToString();
            base.Context["pds"] = pds;
        }
    }
}
