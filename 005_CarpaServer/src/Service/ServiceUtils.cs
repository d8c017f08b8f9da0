/*
 * Static helpers that build the product, title and user-count text, and answer small yes/no or
 * count questions about warehouses, branches and products. Each database helper opens its own
 * DbHelper from AppUtils.CreateDbHelper inside a using block, binds null ids as empty strings, and
 * falls back to false, 0 or a rate of 1 when no row matches. GetTitle and GetUserNum map the
 * offline config value to an edition label the same way, and both take a user count from
 * Gp_Validate. GetTitle also applies a configured product name and a configured user number that
 * can override that count.
 */
using System.Web;
using Galbenia.Common;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.Service
{
    public static class ServiceUtils
    {
        /// <summary>
        /// 取得产品版本类型（请使用GetProductName）
        /// </summary>
        /// <returns></returns>
        public static string GetEditionName()
        {
            // Always returns an empty string.
            return "";
        }

        /// <summary>
        /// 取得产品名称，与CarpaServer.Common.SystemDefine.FULL_VERSION构成产品和版本
        /// </summary>
        /// <returns></returns>
        public static string GetProductName()
        {
            string productName = SystemDefine.FULL_VERSION + (AppUtils.IsTopEdition() ? "TOP" : "");

            return productName;
        }

        /// <summary>
        /// Builds the title in three steps: a base title (the product name or the configured
        /// CPName), an edition label from the offline value, then a user count. Example: with
        /// CPName empty, offline "0", UserNumber "0" and a Gp_Validate flag of 12, the result is
        /// product name + 正式版 + " (Ver" + issue text + ") 12用户".
        /// </summary>
        public static string GetTitle()
        {
            string title = SystemDefine.FULL_VERSION + (AppUtils.IsTopEdition() ? "TOP" : "");

            string CPName = AppUtils.CheckUserConfig("sysdata", "CPName", "");//软件农户名称
            if (CPName != "")
            {
                title = CPName;
            }

            string offline = AppUtils.CheckUserConfig("sysdata1", "offline", "");//软件发行版本
            string IssueVersion = AppUtils.CheckUserConfig("sysdata", "IssueVersion", "");//软件发行时间
            // IssueVersion is cut with AppUtils.Right to 15 characters before it is shown.
            IssueVersion = AppUtils.Right(IssueVersion, 15);
            string UserNume = AppUtils.CheckUserConfig("sysdata", "UserNumber", "0");//总部登记的软件用户数
            int tempUser = 0;
            // A UserNumber that does not parse leaves tempUser at 0, so the count is still shown;
            // only a negative number hides it.
            int.TryParse(UserNume, out tempUser);
            string Num = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Gp_Validate runs with subNo 3, and its output parameter flag becomes the default
                // user count.
                dbHelper.AddParameter("subNo", 3);
                dbHelper.AddOutputParameter("flag", 0);
                IHashObject data = dbHelper.ExecuteOutputParameterProcedure("Gp_Validate");
                Num = data["flag"].ToString();
            }
            string mark = "";
            // "1" maps to 离线版, while "0", "4", "6", "8" and "50" map to 正式版. Every other value,
            // including the empty default, maps to 试用版 and forces the count to "5".
            switch (offline)
            {
                case "1":
                    mark = "离线版";
                    break;
                case "0":
                    mark = "正式版";
                    break;
                case "4":
                    mark = "正式版";
                    break;
                case "6":
                    mark = "正式版";
                    break;
                case "8":
                    mark = "正式版";
                    break;
                case "50":
                    mark = "正式版";
                    break;
                default:
                    mark = "试用版";
                    Num = "5";
                    break;
            }

            // Any configured UserNumber other than "0" replaces the count, even the "5" set for a
            // trial; a non-numeric value such as "abc" is shown as it is.
            if (UserNume != "0")
            {
                Num = UserNume;
            }

            // Without CPName the title carries the edition label and version; with CPName only the
            // name and the user count appear.
            if (CPName == "")
            {
                if (tempUser>=0)
                {
                    mark = title + mark + " (Ver" + IssueVersion + ") " + Num + "用户";
                }
                else
                {
                    mark = title + mark + " (Ver" + IssueVersion + ") ";
                }
            }
            else 
            {
                if (tempUser >= 0)
                {
                    mark = title + " " + Num + "用户";
                }
                else
                {
                    mark = title;
                }
            }

            return mark;
        }

        /// <summary>
        /// 取得用户数
        /// </summary>
        /// <returns></returns>
        public static string GetUserNum()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Uses the same edition mapping and Gp_Validate count as GetTitle, but has no
                // CPName or UserNumber override, and the count is always appended.
                string offline = AppUtils.CheckUserConfig("sysdata1", "offline", "");//软件发行版本
                string IssueVersion = AppUtils.CheckUserConfig("sysdata", "IssueVersion", "");//软件发行时间
                IssueVersion = AppUtils.Right(IssueVersion, 15);

                dbHelper.AddParameter("subNo", 3);
                dbHelper.AddOutputParameter("flag", 0);
                IHashObject data = dbHelper.ExecuteOutputParameterProcedure("Gp_Validate");//ERP账户数量
                string Num = data["flag"].ToString();

                string mark = "";
                switch (offline)
                {
                    case "1":
                        mark = "离线版";
                        break;
                    case "0":
                        mark = "正式版";
                        break;
                    case "4":
                        mark = "正式版";
                        break;
                    case "6":
                        mark = "正式版";
                        break;
                    case "8":
                        mark = "正式版";
                        break;
                    case "50":
                        mark = "正式版";
                        break;
                    default:
                        mark = "试用版";
                        Num = "5";
                        break;
                }

                return mark + " (Ver" + IssueVersion + ") " + Num + "用户";
            }
        }

        /// <summary>
        /// 仓库 ktypeid 所属分支机构是否已开账（期初不能再改）
        /// </summary>
        public static bool GetIniKflag(string ktypeid)
        {
            // The warehouse is joined to its branch. The result is true only when a row is found
            // and IniOver is 1, so an unknown or null ktypeid gives false.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid ?? "");
                IHashObject row = dbHelper.SelectFirstRow("SELECT b.IniOver FROM Stock s INNER JOIN Branch b ON b.BranchID = s.BranchID WHERE s.TypeID = @ktypeid");
                return row != null && row.GetValue<int>("iniover") == 1;
            }
        }

        /// <summary>
        /// 分支机构 stypeid 是否已开账（期初不能再改）
        /// </summary>
        public static bool GetIniSflag(string stypeid)
        {
            // Delegates the branch check to AppUtils.GetBranchIniOver.
            return AppUtils.GetBranchIniOver(stypeid);
        }

        /// <summary>
        /// 商品是否有浮动单位（Ptype.AssistantUnitId）
        /// </summary>
        public static bool FloatNum(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                // The EXISTS query yields a single 1 or no row. ExecuteScalerSQL therefore returns
                // null, and the method returns false, when the product is missing or has no
                // nonzero AssistantUnitId.
                return dbHelper.ExecuteScalerSQL("SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE typeid=@ptypeid AND ISNULL(AssistantUnitId,0)<>0)") != null;
            }
        }

        /// <summary>
        /// 1 个基本单位折合的浮动单位数量：1 / 浮动单位的换算率（PType_Units_Ext.Rate，为 0 或无时按 1）
        /// </summary>
        public static decimal GetNqtyRate(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                // The rate is read from PType_Units_Ext for the product's assistant unit, and a
                // missing row or zero rate counts as 1. Example: a rate of 12 gives about 0.0833,
                // a rate of 0.5 gives 2, and no unit gives 1.
                IHashObject row = dbHelper.SelectFirstRow("SELECT e.Rate AS rate FROM ptype p INNER JOIN PType_Units_Ext e ON e.UnitsId = p.AssistantUnitId AND e.PtypeID = p.typeid WHERE p.typeid=@ptypeid");
                decimal rate = row == null ? 0m : row.GetValue<decimal>("rate", 0m);
                return 1m / (rate == 0m ? 1m : rate);
            }
        }

        /// <summary>
        /// 商品是否设了自由项（Ptype.CustomItemID）
        /// </summary>
        public static bool ItemProduct(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeId", ptypeid ?? "");
                // NULL, '' and '0' all count as no custom item.
                return dbHelper.ExecuteScalerSQL("SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE typeid=@ptypeId AND customitemid IS NOT NULL AND customitemid NOT IN('','0'))") != null;
            }
        }

        /// <summary>
        /// 商品是否启用商品编号（Ptype.IfUseGoodsNum）
        /// </summary>
        public static bool GoodsNumProduct(string ptypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ptypeId", ptypeid ?? "");
                // Only IfUseGoodsNum equal to 1 counts as enabled; a missing product gives false.
                return dbHelper.ExecuteScalerSQL("SELECT 1 WHERE EXISTS(SELECT 1 FROM ptype WHERE TypeId=@ptypeId AND IfUseGoodsNum=1)") != null;
            }
        }

        /// <summary>
        /// 仓库中商品的期初序列号（Gp_InitPTypeSerial）个数：普通库存（状态 1）
        /// </summary>
        public static int GetSerialCount(string ktypeid, string ptypeid)
        {
            return CountIniSerial(ktypeid, ptypeid, "1");
        }

        /// <summary>
        /// 期初序列号个数：委托代销（状态 13）和受托代销（状态 7）
        /// </summary>
        public static int GetDxSerialCount(string ktypeid, string ptypeid)
        {
            return CountIniSerial(ktypeid, ptypeid, "7,13");
        }

        /// <summary>
        /// 期初序列号个数：维修库存（状态 25）
        /// </summary>
        public static int GetWxSerialCount(string ktypeid, string ptypeid)
        {
            return CountIniSerial(ktypeid, ptypeid, "25");
        }

        /// <summary>
        /// 维修商品在维修仓库的期初数量（Wx_IniGoodsStocks，同期初序列号页读的）：dqty；baseType 为期初的资料类型（ptype）
        /// </summary>
        public static IHashObject IniGetWxdbf(string baseType, string ptypeid, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid ?? "");
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                // An aggregate without GROUP BY always returns one row, and ISNULL turns the sum
                // over no rows into 0, so dqty is present even when nothing is stored.
                return dbHelper.SelectFirstRow("SELECT ISNULL(SUM(Qty), 0) AS dqty FROM Wx_IniGoodsStocks WHERE KtypeID=@ktypeid AND PTypeID=@ptypeid");
            }
        }

        /// <summary>
        /// 保存维修商品的期初数量（Wx_IniGoodsStocks）
        /// </summary>
        public static bool IniModifyWxDbf(string ptypeid, string ktypeid, decimal qty)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid ?? "");
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                dbHelper.AddParameter("@qty", qty);
                // Updates every row for the warehouse and product when one exists, otherwise
                // inserts one row; returns true when the affected row count is above zero.
                return dbHelper.ExecuteNonQuerySQL("IF EXISTS(SELECT 1 FROM Wx_IniGoodsStocks WHERE KtypeID=@ktypeid AND PTypeID=@ptypeid) "
                    + "UPDATE Wx_IniGoodsStocks SET Qty=@qty WHERE KtypeID=@ktypeid AND PTypeID=@ptypeid "
                    + "ELSE INSERT INTO Wx_IniGoodsStocks (KtypeID, PTypeID, Qty) VALUES (@ktypeid, @ptypeid, @qty)") > 0;
            }
        }

        private static int CountIniSerial(string ktypeid, string ptypeid, string states)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ktypeid", ktypeid ?? "");
                dbHelper.AddParameter("@ptypeid", ptypeid ?? "");
                // states is spliced as text into the IN list, so it must be a comma-separated list
                // of state values such as "7,13"; the three callers above pass fixed literals.
                return dbHelper.ExecuteIntSQL("SELECT COUNT(*) FROM Gp_InitPTypeSerial WHERE KtypeID=@ktypeid AND PTypeID=@ptypeid AND State IN (" + states + ")");
            }
        }
    }
}
