/*
 * Backs a filter page for lend and borrow history. Initialize sets both date fields to the current
 * system date. Search maps a base-info kind (btype, stock or emp) to a type code and looks up
 * records by code or full name through BillUtils.QueryBaseInfo.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;

namespace CarpaServer.LendBorrow
{
    [NeedLogin]
    public class BorrowLendHistoryFilterService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["dateFrom"] = this.Context["dateTo"] = SysData.CruDate;
        }

        [WebMethod]
        public IHashObject Search(string dbname, string usercodeOrfullname)
        {
            string btype = "";
            switch (dbname)
            {
                case "btype":
                    btype = "7";
                    break;
                case "stock":
                    btype = "4";
                    break;
                case "emp":
                    btype = "1";
                    break;
                default:
                    // An unknown dbname is passed to CheckError with a true condition and a
                    // message saying there is no such base-info type.
                    AppUtils.CheckError(true, "无此基本信息类型！","");
                    break;
            }
            IHashObject res = BillUtils.QueryBaseInfo(btype, usercodeOrfullname);
            
            return res;
        }
    }
}
