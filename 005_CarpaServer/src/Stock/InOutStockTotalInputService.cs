/*
 * Backs the in/out stock summary pages. The input service only runs base initialization, while the
 * config service turns the operator's stored stock report settings into Context flags and saves
 * new settings. Initialize reads one config row plus a per-bill-type flag from
 * GetUserStockConfigBill. When no row exists, each bill flag is inverted by ConvertUserChecked and
 * money and sum default to shown. The SaveUserConfig web method passes a comma list of bill codes
 * and 1/0 switches to Gp_SaveStockUserConfig; the private overload derives those codes from the
 * columnsall list of chosen column names.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Stock
{
    [NeedLogin]
    public class InOutStockTotalInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
    [NeedLogin]
    public class InOutStockTotalConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            bool showSP = true;

            bool showMoney = true;
            bool showSum = true;
            int xsspChecked = 0;

            string nFlag = PageParams["nFlag"].ToString();

            // A null row means the user has no stored config; the defaults above then stay true
            // and xsspChecked stays 0.
            DataRow dr = StockUtils.GetUserStockConfig();
            if (dr != null)
            {
                if (dr["showmoney"].ToString() == "0")
                    showMoney = false;
                if (dr["showsum"].ToString() == "0")
                    showSum = false;
                // Maps the stored showbdptype to the checked option: 0 gives 1, 1 gives 0 and 2
                // gives 2. int.Parse throws on a non-numeric value, and any number outside 0–2
                // throws IndexOutOfRangeException.
                int[] vals = new int[3] { 1, 0, 2 };
                xsspChecked = vals[int.Parse(dr["showbdptype"].ToString())];
            }

            Context["showsp"] = showSP;
            Context["xsspChecked"] = xsspChecked;
            Context["showJe"] = showMoney;
            Context["showHj"] = showSum;
            Context["nFlag"] = nFlag;
            // isNull is shared by every bill-type flag below, so that without a stored row each
            // bill-type answer is inverted.
            bool isNull = dr == null;
            Context["showJe"] = showMoney;
            // Each code from here through showsmwxd also appears in the keys table of the private
            // SaveUserConfig. That ties the Context flag to the qty/total column pair which
            // selects that code when saving.
            Context["showcg"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(34));
            Context["showxsth"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(45));
            Context["showby"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(14));
            Context["showtjdbrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(171));
            Context["showbjdbrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(211));
            Context["showczrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(161));
            Context["showtjrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(571));
            Context["showhz"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(126));
            Context["showwtdxth"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(142));
            Context["showstdxsh"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(144));
            Context["showspwxrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(174));
            Context["showcghhrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(1611));
            Context["showxshhrk"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(1601));
            Context["showxs"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(11));
            Context["showcgth"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(6));
            Context["showbs"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(9));
            Context["showtjdbck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(172));
            Context["showbjdbck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(212));
            Context["showczck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(162));
            Context["showtjck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(572));
            Context["showzs"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(139));
            Context["showwtdxfh"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(140));
            Context["showstdxth"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(146));
            Context["showspwxck"] =  ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(173));
            Context["showcghhck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(1612));
            Context["showxshhck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(1602));
            Context["showzjghck"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(168));
            Context["showwxd"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(166));
            Context["showsmwxd"] =  ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(1722));

            Context["showV3"] = (AppUtils.productName == "V3");
            Context["showQp"] = (AppUtils.productName == "QP");
            Context["showFirstRepair"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(178));//一次修理
            Context["showIntegralOut"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(183));//积分礼品出库单
            Context["showinneroutstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(187));//内调单出库
            Context["showinnerinstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(188));//内调入库单
            Context["showmaterialbackstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(197)); ;
            Context["showmaterialoutstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(191));//物料出库
            Context["showSuccor"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(196));//救援出库
            Context["showotheroutstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(202));//其他出库
            Context["showotherinstock"] = ConvertUserChecked(isNull, StockUtils.GetUserStockConfigBill(201));//其他入库
        }

        /// <summary>
        /// 保存用户配置
        /// </summary>
        private void SaveUserConfig(out bool showMoney, bool showSum, bool showBdPtype)
        {
            // columnsall is a comma-separated list of selected column names. When it is empty, no
            // bill codes are collected and strBillTypes stays empty.
            string posID = PageParams.GetValue<string>("columnsall", string.Empty);
            string strBillTypes = "";
            if (posID != string.Empty)
            {

                // Each row pairs a quantity column name and an amount column name with a bill code
                // that carries a leading comma; selecting either column of a row adds that code.
                string[][] keys = new string[][]   
            {  
                new string[]{"buytotal","buyqty" ,",34"}
                , new string[]{"salebackqty","salebacktotal",",45"}
                , new string[]{"overflowqty","overflowtotal",",14"}
                , new string[]{"tjdbrkqty","tjdbrktotal",",171"}
                , new string[]{"bjdbrkqty","bjdbrktotal",",211"}
                , new string[]{"packetrkqty","packetrktotal",",161"}
                , new string[]{"chgpricerkqty","chgpricerktotal",",571"}
                , new string[]{"huozengqty","huozengtotal",",126"}
                , new string[]{"wtthqty","wtthtotal",",142"}
                , new string[]{"stshqty","stshtotal",",144"}
                , new string[]{"cghrqty","cghrtotal",",1611"}
                , new string[]{"xshrqty","xshrtotal",",1601"}
                , new string[]{"wxdrqty","wxdrtotal",",174"}
                , new string[]{"saleqty","saletotal",",11"}
                , new string[]{"buybackqty","buybacktotal",",6"}
                , new string[]{"loseqty","losetotal",",9"}
                , new string[]{"tjdbckqty","tjdbcktotal",",172"}
                , new string[]{"bjdbckqty","bjdbcktotal",",212"}
                , new string[]{"packetckqty","packetcktotal",",162"}
                , new string[]{"chgpriceckqty","chgpricecktotal",",572"}
                , new string[]{"zengsongqty","zengsongtotal",",139"}
                , new string[]{"wtfhqty","wtfhtotal",",140"}
                , new string[]{"stthqty","stthtotal",",146"}
                , new string[]{"cghcqty","cghctotal",",1612"}
                , new string[]{"xshcqty","xshctotal",",1602"}
                , new string[]{"wxdcqty","wxdctotal",",173"}
                , new string[]{"zjghqty","zjghtotal",",168"}
                , new string[]{"wxdqty","wxdtotal",",166"}
                , new string[]{"smwxdqty","smwxdtotal",",1722"}
				, new string[]{"inneroutqty","innerouttotal",",187"}//事务性出库-内调单出库
				, new string[]{"innerinqty","innerintotal",",188"}//事务性入库-内调单入库
				, new string[]{"materialoutstockqty","materialoutstocktotal",",191"}//事务性出库-物料出库
				, new string[]{"jyckqty","jycktotal",",196"}//事务性出库-物料出库(救援出库)
                , new string[]{"materialbackstockqty","materialbackstocktotal",",197"}//事务性入库-物料入库
            };
                strBillTypes = GetBillTypeString(keys);
            }
            // Money is shown only if some selected name contains total and one of sqctotal,
            // bqcprice or bqctotal is selected. With columnsall empty, IndexOf returns -1 and
            // showMoney is false.
            showMoney = posID.IndexOf("total") >= 0 && IsContainsKey(new string[] { "sqctotal", "bqcprice", "bqctotal" });//普通账（查看金钱|所有｜）
            // Drops the leading comma of the first code. For example, columnsall buyqty,saletotal,
            // yields ,34,11 and then 34,11.
            strBillTypes = strBillTypes == "" ? "" : strBillTypes.Substring(1);
            SaveUserConfig(strBillTypes, showMoney ? "1" : "0",
              showBdPtype ? "1" : "0", showSum ? "1" : "0", PageParams["nFlag"].ToString());
        }

        /// <summary>
        /// Concatenates the code of every row whose quantity or amount name is selected, in table
        /// order, so the result starts with a comma whenever any row matches.
        /// </summary>
        private string GetBillTypeString(string[][] keys)
        {
            string str = string.Empty;
            for (int i = 0; i < keys.Length; i++)
            {
                str += IsContainsKey(new string[] { keys[i][0], keys[i][1] }) ? keys[i][2] : "";
            }
            return str;
        }
        /// <summary>
        /// Wraps names in commas before searching, so one name cannot match inside a longer one:
        /// buyqty does not match xbuyqty. A comma is prefixed to columnsall and each name must be
        /// followed by a comma, so the last name matches only if the list ends with a comma.
        /// Returns true on the first key found.
        /// </summary>
        private bool IsContainsKey(string[] key)
        {
            string posID = "," + PageParams.GetValue<string>("columnsall", string.Empty);
            bool b = false;
            foreach (var k in key)
            {
                if (posID.IndexOf("," + k + ",") >= 0)
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Returns value unchanged when a config row exists and its negation when none does; for
        /// example, isNull true with value false gives true.
        /// </summary>
        private bool ConvertUserChecked(bool isNull, bool value)
        {
            return isNull ? !value : value;
        }
        #region 配置界面保存配置信息
        [WebMethod]
        public void SaveUserConfig(
         string strBillTypes
            , string showMoney
            , string strBdPtype
            , string strSum
            , string nFlag
            )
        {
            // result is assigned only inside try, but the catch always throws, so result is set
            // whenever the check after the using block runs.
            int result;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.AddParameter("@chvOperatorId", UserInfo.UserID);
                    db.AddParameter("@strBillTypes", strBillTypes);//业务类型
                    db.AddParameter("@strShowMoney", showMoney);
                    db.AddParameter("@strBdPtype", strBdPtype);
                    db.AddParameter("@strSum", strSum);
                    db.AddParameter("@nFlag", nFlag);

                    // The procedure's return value signals the outcome: zero is taken as success,
                    // and any other number raises the same error as a failure during execution.
                    result = db.ExecuteReturnValueProcedure("Gp_SaveStockUserConfig");
                }
                catch
                {
                    // Any exception from adding parameters or running the procedure is replaced by
                    // a generic exception with this message, so the original error detail is not
                    // passed on.
                    throw new Exception("保存用户配置信息失败！");
                }
            }
            if (result != 0)
            {
                throw new Exception("保存用户配置信息失败！");
            }
        }
        #endregion 配置界面保存配置信息
    }
}
