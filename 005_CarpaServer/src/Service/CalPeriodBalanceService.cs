/*
 * Computes a trial balance for display and offers a separate web method that runs a year account
 * procedure. Initialize calls GetData, which runs WEB_CalPeriodBalance once and reads three result
 * tables: period-end labels per account type, nianchu labels per type, and borrow/lend amounts per
 * type. Each table is mapped into one shared hash object under fixed keys. A matching Verify
 * method then fills any key the table left empty with a default, so the page gets every key. The
 * final result text reports balance only when both the period-end and nianchu trial-balance labels
 * are "平".
 */
using System;
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class CalPeriodBalanceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["list"] = this.GetData();

            Context["showbtn"] = PageParams["showbtnInsert"];                       //是否显示"下一年度"
        }

        [WebMethod]
        public object[] okIniAccount(string stypeid)
        {
            int rt = -2;
            IHashObject result;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@mxstypeid", stypeid);
                // @rvalue is declared as an output parameter with an empty starting value, and its
                // filled value is read from result after the call.
                dbHelper.AddOutputParameter("@rvalue", "");

                rt = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_OkIni_Account_MYear", out result);

            }

            // The first element is the procedure's return value and the second is the @rvalue
            // output converted to a string.
            return new object[] { rt, result["@rvalue"].ToString() };
        }

        /// <summary>
        /// Runs WEB_CalPeriodBalance with the page parameters and flattens its first three result
        /// tables into one hash object for the page.
        /// </summary>
        private IHashObject GetData()
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The user id is written into PageParams itself, so it is sent along with every
                // other page parameter and remains set after this call.
                PageParams["chvOperatorID"] = UserInfo.UserID;


                System.Data.DataTable[] tables = dbHelper.ExecuteProcedureEx("WEB_CalPeriodBalance", PageParams);

                IHashObject result = new HashObject();
                string asset = string.Empty;          //期末试算平衡的结果
                string nianchu = string.Empty;        //年初试算平衡的结果

                // Each row's accounttype selects the key its label is stored under. A type not
                // listed is ignored, and when a type appears in two rows the later row wins.
                foreach (System.Data.DataRow sumRow in tables[0].Rows)
                {
                    if (sumRow["accounttype"].ToString().Equals("资产"))
                        result["asset"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("共同"))
                        result["common"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("成本"))
                        result["cost"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("负债"))
                        result["debt"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("权益"))
                        result["rights"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("损益"))
                        result["profitloss"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("合计1"))
                        result["borrowtotal"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("合计2"))
                        result["lendtotal"] = sumRow["label"];
                    // The trial-balance row goes into a local string rather than the result,
                    // because it is only used to build the final result text.
                    if (sumRow["accounttype"].ToString().Equals("试算平衡"))
                        asset = sumRow["label"].ToString();
                }                       
                // This runs after the loop, so account types missing from table 0 get "平" and an
                // absent trial-balance row also counts as "平".
                VerfityPeriodBalance(result, ref asset);    //本期间验证期末余额


                // Uses the same mapping as table 0, with every key prefixed by nianchu and the
                // trial-balance label kept in the local nianchu string.
                foreach (System.Data.DataRow sumRow in tables[1].Rows)
                {
                    if (sumRow["accounttype"].ToString().Equals("资产"))
                        result["nianchuasset"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("共同"))
                        result["nianchucommon"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("成本"))
                        result["nianchucost"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("负债"))
                        result["nianchudebt"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("权益"))
                        result["nianchurights"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("损益"))
                        result["nianchuprofitloss"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("合计1"))
                        result["nianchuborrowtotal"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("合计2"))
                        result["nianchulendtotal"] = sumRow["label"];
                    if (sumRow["accounttype"].ToString().Equals("试算平衡"))
                        nianchu = sumRow["label"].ToString();
                } 
                VerifyYearBalance(result, ref nianchu);     //本期间验证年初余额



                // Table 2 supplies borrow and lend columns, and each value is prefixed with "借" or
                // "贷". For example, a 资产 row with borrow 120.50 stores "借120.50" under
                // assettotalborrow. 合计1 fills totalborrow/totallend and 合计2 fills
                // totalborrow1/totallend1.
                foreach (System.Data.DataRow sumRow in tables[2].Rows)
                {
                    if (sumRow["accounttype"].ToString().Equals("资产"))
                    {
                        result["assettotalborrow"] = "借" + sumRow["borrow"];
                        result["assettotallend"] = "贷" + sumRow["lend"];
                    }

                    if (sumRow["accounttype"].ToString().Equals("共同"))
                    {
                        result["commontotalborrow"] = "借" + sumRow["borrow"];
                        result["commontotallend"] = "贷" + sumRow["lend"];
                    }
                    if (sumRow["accounttype"].ToString().Equals("成本"))
                    {
                        result["costtotalborrow"] = "借" + sumRow["borrow"];
                        result["costtotallend"] = "贷" + sumRow["lend"];
                    }
                    if (sumRow["accounttype"].ToString().Equals("负债"))
                    {
                        result["debttotalborrow"] = "借" + sumRow["borrow"];
                        result["debttotallend"] = "贷" + sumRow["lend"];
                    }
                    if (sumRow["accounttype"].ToString().Equals("权益"))
                    {
                        result["rightstotalborrow"] = "借" + sumRow["borrow"];
                        result["rightstotallend"] = "贷" + sumRow["lend"];
                    }
                    if (sumRow["accounttype"].ToString().Equals("损益"))
                    {
                        result["profitlosstotalborrow"] = "借" + sumRow["borrow"];
                        result["profitlosstotallend"] = "贷" + sumRow["lend"];
                    }

                    if (sumRow["accounttype"].ToString().Equals("合计1"))
                    {
                        result["totalborrow"] = "借" + sumRow["borrow"];
                        result["totallend"] = "贷" + sumRow["lend"];
                    }

                    if (sumRow["accounttype"].ToString().Equals("合计2"))
                    {
                        result["totalborrow1"] = "借" + sumRow["borrow"];
                        result["totallend1"] = "贷" + sumRow["lend"];
                    }
                } 
                // Types missing from table 2 get "借0.00" and "贷0.00" rather than "平".
                VerifyBorrowLend(result);                   // 本期间验证每个科目的期初余额和期末余额


                // stypeid is echoed back to the page, defaulting to empty.
                result["stypeid"] = PageParams.GetValue<string>("stypeid", "");

                // Example: a period-end label "平" and no nianchu trial-balance row (defaulted to
                // "平" above) gives 试算结果平衡. Any other label on either side gives 试算结果不平衡.
                if (nianchu.Equals("平") && asset.Equals("平"))
                    result["result"] = "试算结果平衡";
                else
                    result["result"] = "试算结果不平衡";

                return result;
            }
        }

        /// <summary>
        /// 本期间 验证 期末余额是否为空
        /// </summary>
        private void VerfityPeriodBalance(IHashObject o, ref string balance)
        {
            // A key counts as empty when it is absent or holds an empty string, and only then is
            // it set to "平"; labels already copied from table 0 are kept.
            if (string.IsNullOrEmpty(o.GetValue("asset", string.Empty)))
                o["asset"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("common", string.Empty)))
                o["common"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("cost", string.Empty)))
                o["cost"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("debt", string.Empty)))
                o["debt"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("rights", string.Empty)))
                o["rights"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("profitloss", string.Empty)))
                o["profitloss"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("borrowtotal", string.Empty)))
                o["borrowtotal"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("lendtotal", string.Empty)))
                o["lendtotal"] = "平";

            // balance is passed by ref, so the caller's local asset string is replaced as well
            // when it was empty.
            if (string.IsNullOrEmpty(balance))
                balance = "平";
        }

        /// <summary>
        /// 本期间 验证 年初余额是否为空
        /// </summary>
        private void VerifyYearBalance(IHashObject o, ref string balance)
        {
            // The same defaulting is applied to the nianchu keys filled from table 1.
            if (string.IsNullOrEmpty(o.GetValue("nianchuasset", string.Empty)))
                o["nianchuasset"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchucommon", string.Empty)))
                o["nianchucommon"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchucost", string.Empty)))
                o["nianchucost"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchudebt", string.Empty)))
                o["nianchudebt"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchurights", string.Empty)))
                o["nianchurights"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchuprofitloss", string.Empty)))
                o["nianchuprofitloss"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchuborrowtotal", string.Empty)))
                o["nianchuborrowtotal"] = "平";

            if (string.IsNullOrEmpty(o.GetValue("nianchulendtotal", string.Empty)))
                o["nianchulendtotal"] = "平";

            // Through ref, this updates the caller's nianchu string, which feeds the final
            // balanced check.
            if (string.IsNullOrEmpty(balance))
                balance = "平";
        }


        /// <summary>
        /// 本期间 验证 各个借贷科目的期初余额和期末余额是否为空
        /// </summary>
        private void VerifyBorrowLend(IHashObject o)
        {
            // Borrow keys are filled first and lend keys from the next group on; the order has no
            // effect because each key is checked independently.
            if (string.IsNullOrEmpty(o.GetValue("assettotalborrow", string.Empty)))
                o["assettotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("commontotalborrow", string.Empty)))
                o["commontotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("costtotalborrow", string.Empty)))
                o["costtotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("debttotalborrow", string.Empty)))
                o["debttotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("rightstotalborrow", string.Empty)))
                o["rightstotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("profitlosstotalborrow", string.Empty)))
                o["profitlosstotalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("totalborrow", string.Empty)))
                o["totalborrow"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("totalborrow1", string.Empty)))
                o["totalborrow1"] = "借0.00";

            if (string.IsNullOrEmpty(o.GetValue("assettotallend", string.Empty)))
                o["assettotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("commontotallend", string.Empty)))
                o["commontotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("costtotallend", string.Empty)))
                o["costtotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("debttotallend", string.Empty)))
                o["debttotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("rightstotallend", string.Empty)))
                o["rightstotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("profitlosstotallend", string.Empty)))
                o["profitlosstotallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("totallend", string.Empty)))
                o["totallend"] = "贷0.00";

            if (string.IsNullOrEmpty(o.GetValue("totallend1", string.Empty)))
                o["totallend1"] = "贷0.00";

        }
    }
}
