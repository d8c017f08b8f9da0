/*
 * Builds the context for a bill settlement query page and offers one web method that stops or
 * re-enables a bill through a stored procedure. Initialize creates the data source from the page
 * parameters and records the foreign-currency setting. It then calls SetContext, which turns the
 * "cxfs" and "jsfs" page parameters and two limit switches into display flags. SetContext also
 * formats the date range and loads the bill type list.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class BillJsCxService : PageService
    {
        #region Overrides of PageService

        public override void Initialize()
        {
            base.Initialize();

            this.Context["BillJsCxDataSource"] = new BillJsCxDataSource(this.PageParams);

            this.Context["IsForeignCurrency"] = SysData.IsForeignCurrency;

            this.SetContext(this.PageParams);
        }


        private void SetContext(IHashObject PageParams)
        {
            this.Context["startdate"] = PageParams.GetValue<DateTime>("startdate").ToShortDateString();
            this.Context["enddate"] = PageParams.GetValue<DateTime>("enddate").ToShortDateString();
            this.Context["billTypes"] = AppUtils.GetBillTypeList();
            // "cxfs" equal to "0" selects the sk branch. Any other value selects the fk branch, so
            // only one of sk and fk is ever true.
            if (PageParams["cxfs"].ToString() == "0")
            {
                this.Context["sk"] = true;
                this.Context["fk"] = false;
                // sk1 is true only when LIMIT_STOPMONEY_GATHING is on and jsfs is "1". For
                // example, jsfs "2" gives false even with the switch on.
                this.Context["sk1"] = Limit.LIMIT_STOPMONEY_GATHING && PageParams["jsfs"].ToString() == "1";
                this.Context["fk1"] = false;
            }
            else
            {
                this.Context["sk"] = false;
                this.Context["fk"] = true;
                this.Context["fk1"] = Limit.LIMIT_OUTDATE_PAYSTOP && PageParams["jsfs"].ToString() == "1";
                this.Context["sk1"] = false;
            }

            // IsShowState depends only on jsfs being "2", whatever cxfs is.
            this.Context["IsShowState"] = PageParams["jsfs"].ToString() == "2";

            // These strings repeat the sk1 and fk1 tests without the cxfs branch. With jsfs "1"
            // and both switches on, both flags are "1" for either cxfs value.
            this.Context["skflag"] = Limit.LIMIT_STOPMONEY_GATHING && PageParams["jsfs"].ToString() == "1" ? "1" : "0";
            this.Context["fkflag"] = Limit.LIMIT_OUTDATE_PAYSTOP && PageParams["jsfs"].ToString() == "1" ? "1" : "0";
            this.Context["LimitStopSk"] = Limit.LIMIT_STOPMONEY_GATHING ? "1" : "0";
            this.Context["LimitStopFk"] = Limit.LIMIT_OUTDATE_PAYSTOP? "1":"0";
            this.Context["cxfs"] = PageParams["cxfs"].ToString();
        }


        /// <summary>
        /// 停止与启用单据算法
        /// </summary>
        /// <param name="nbillid">当点击行billid值</param>
        /// <param name="ntype">为1或者2 1表示启用 2表示停止</param>
        /// <returns>total</returns>
        [WebMethod]
        public int StopMoney(string nbillid, string ntype)
        {
            // total is the stored procedure's return value. ntype is passed through unchanged: per
            // the summary, 1 enables and 2 stops.
            int total = 0;
            using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("BillNumberId", nbillid);
                dbHelper.AddParameter("nType", ntype);
                try
                {
                   total= dbHelper.ExecuteProcedureAndReturnValue("GP_StopOrReUseBillStopMoney");
                }
                catch (Exception)
                {
                    // Any database error is replaced by this generic exception, so the caller sees
                    // only this message and not the original error.
                    throw new Exception("执行算法出错！");
                }
            }
            return total;
        }
        #endregion
    }
}
