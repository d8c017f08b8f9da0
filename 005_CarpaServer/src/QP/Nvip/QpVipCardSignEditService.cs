/*
 * Backs the VIP card edit page. Initialize reads the card that the base class placed in
 * Context["bill"], and QpVipCardSignEditHelper creates, loads and saves that card through
 * QpGridModelUtils. In copy mode, Initialize clears the key and balances, reloads the opening cent
 * and money from the source card, and derives the next card code. It then decides whether the
 * opening stored-value field is locked, fills the end cent balance, and calls SetContext for the
 * lookup lists and display flags. The web methods serve card-id lookup, deleting a card after a
 * failed card write, card-type details and limits, and partner (Btype) checks.
 */
using System;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{   
    /// <summary>
    /// 卡单据 编辑
    /// </summary>
    [NeedLogin]
    public class QpVipCardSignEditService : GridModelService
    {
        /// <summary>
        /// 初始化页面参数
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // copy defaults to false when the page does not send it.
            bool copy = base.PageParams.GetValue<bool>("copy", false);

            IHashObject obj = (IHashObject)Context["bill"];

            if (copy)
            {
                // Setting keyword to -1 marks the copy as a new card, like the "-1" that NewBill
                // uses. The balances and wash counts are cleared so the copy does not inherit
                // usage from the source card.
                obj["keyword"] = -1;
                obj["beginmoney"] = null;
                obj["begincent"] =null;
                obj["qcczmoney"] =null;
                obj["ljczmoney"] = null;
                obj["czyemoney"] = null;
                obj["usedmoney"] =null;
  

                obj["canwashtimes00"] =null;
                obj["canwashtimes"] =null;
                obj["washedtimes"] =null;
                obj["canwashtimestotal"] = null;

                obj["deleted"] = 0;

                // The opening cent and money are reread from the source card named by
                // PageParams["keyword"], and each result row is indexed directly, so that card
                // must exist.
                obj["begincent"] = GetBeginCent(PageParams["keyword"].ToString())["begincent"];
                obj["beginmoney"] = GetBeginMoney(PageParams["keyword"].ToString())["beginmoney"];
                // The new code is derived from the source code, for example "VIP009" becomes
                // "VIP010".
                obj["vipcardcode"] = autoNumber(obj["vipcardcode"].ToString());
 
            }

            // IsqcCz ends false only when the product is V3 or QP, iniCanModify is "T", the card
            // has iscz "1", and the user holds LIMIT_NVIPCARD_QC. Every other case ends true.
            if (AppUtils.productName == "V3" || AppUtils.productName == "QP")
            {
                if (SysData.iniCanModify == "T")
                {
                    if (obj.GetValue<string>("iscz") == "1")
                    {
                        Context["IsqcCz"] = false;

                        Context["IsqcCz"] = !Limit.LIMIT_NVIPCARD_QC;
                    }
                    else
                    {
                        Context["IsqcCz"] = true;
                    }
                }
                else
                {
                    Context["IsqcCz"] = true;
                }
            }
            else
            {
                Context["IsqcCz"] = true;
            }


            // A card with no keyword gets an empty endcent. Otherwise GetVipCardEndCent writes the
            // value to Context, and it is copied into the bill from there.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("keyword")))
                Context["endcent"] = "";
            else
            {
                GetVipCardEndCent(PageParams["keyword"].ToString());
                obj["endcent"] = Context["endcent"];
            }
            

            Context["bill"] = obj;

     
            // SetContext reads iswashtimes from Context["bill"], so the bill must already be
            // stored there.
            SetContext(PageParams);  
        }


        //自动编号
        protected string autoNumber(string str)
        {
            //从后向前找出第一个非数字的字符 
            int i = 0;

            // Scans backward to the last non-digit character. For an all-digit string i ends at
            // -1, and for an empty string it starts at -1.
            i = str.Length - 1;

            for (; i >= 0; i--)
            {

                if (!Char.IsDigit(str[i]))
                {
                    break;
                }
            }


            // Codes with no trailing digits, such as "ABC", and the empty string are returned
            // unchanged.
            if (i == str.Length - 1)
            {
                return str;
            }

            // i now points at the first trailing digit. For "VIP009", the scan stops at 'P' (index
            // 2), so the prefix is "VIP" and the serial is "009".
            i = i + 1;

            string szprefix = str.Substring(0, i);

            string szSerial = str.Substring(i, str.Length - i);



            if (string.IsNullOrEmpty(szSerial))
            {
                return str;
            }
            long iserial = 0;
            // A digit run too long for Int64 fails to parse, so the code is returned unchanged.
            if (!Int64.TryParse(szSerial, out iserial))
            {
                return str;
            }
            iserial++;

            // Zero padding keeps the original length. For "VIP009", the serial becomes 10 and
            // icount = 6 - (3 + 2) = 1, giving "VIP010". When the number outgrows its width,
            // icount is not positive and the code lengthens, as "A99" becomes "A100".
            int icount = str.Length - (szprefix.Length + iserial.ToString().Length);

            if (icount > 0)
            {
                szprefix = szprefix.PadRight(szprefix.Length + icount, '0');
            }

            return (szprefix + Convert.ToString(iserial));
        }

        /// <summary>
        /// 设置页面上下文
        /// </summary>
        private void SetContext(IHashObject PageParams)
        {           

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // These lists fill the page's dropdowns, and only the card-type list is given the
                // open connection.
                Context["CardType"] = QpGridModelUtils.GetVipCardTypList(dbHelper);
                Context["DiscountType"] = QpGridModelUtils.GetDiscountTypeList();
                Context["AutoOwnerType"] = QpGridModelUtils.GetAutoOwnerTypeList();

            }

            // readqccs is false, meaning the opening count is editable, only when iniCanModify is
            // not "F", the user holds LIMIT_NVIPCARD_QC, and the bill's iswashtimes is true
            // (default false). iniModifyTotal is "1" in that same branch whatever iswashtimes is.
            // A value other than "T" or "F" takes the locked path in Initialize but the editable
            // path here.
            if (SysData.iniCanModify == "F")
            {
                Context["readqccs"] = true;
                Context["iniModifyTotal"] = "0";
            }
            else
            {
                if (Limit.LIMIT_NVIPCARD_QC)
                {
                        if (((IHashObject)Context["bill"]).GetValue<bool>("iswashtimes",false))
                            Context["readqccs"] = false;
                        else
                            Context["readqccs"] = true;
                
                    Context["iniModifyTotal"] = "1";
                }
                else
                {
                    Context["iniModifyTotal"] = "0";
                    Context["readqccs"] = true;
                }
            }

          
            Context["inicanmodify"] = SysData.iniCanModify;
            // rtbtype is used when UserConfig.BtypeAll is true, and rtjtype otherwise.
            Context["rtbtype"] = !UserConfig.BtypeAll ? "rtjtype" : "rtbtype";
            // This is true whenever the ismod key is present, whatever its value.
            Context["ismodify"] = PageParams.ContainsKey("ismod");
            Context["showQp"] = AppUtils.productName =="QP";
            // The QP product gets a 480 form height instead of 350, with showQp true and show
            // false. Other products get the reverse.
            Context["height"] =AppUtils.productName =="QP"?"480": "350";
            Context["show"] = !(AppUtils.productName == "QP");


        }

        //获取vip现金账户的截至金额
        protected void GetVipCardEndCent(string VipCardId)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The end balance is BeginCent plus totalCent, computed in SQL. Only the first row
                // is read, so the card must exist. The value is written to Context rather than
                // returned.
                string szSql = ("SELECT A.BeginCent+A.totalCent AS endcent FROM nVipCardSign A where VipCardId=@VipCardId");
                dbHelper.AddParameter("@VipCardId", VipCardId);
                
                IHashObjectList data = dbHelper.Select(szSql);

                Context["endcent"] = data[0].GetValue<string>("endcent");

            }

        }

        //获取vip现金账户的期初
         protected IHashObject GetBeginCent(string VipCardId)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The whole first row is returned, and the caller picks the begincent field.
                string szSql = ("select begincent from nVipCardSign where VipCardId=@VipCardId");
                dbHelper.AddParameter("@VipCardId", VipCardId);
                
                return dbHelper.SelectFirstRow(szSql );

            }

        }

       
         //获取vip储值期初
         protected IHashObject GetBeginMoney(string VipCardId)
         {

             using (DbHelper dbHelper = AppUtils.CreateDbHelper())
             {

                 // The whole first row is returned, and the caller picks the beginmoney field.
                 string szSql = ("select beginmoney from nVipCardSign where VipCardId=@VipCardId");
                 dbHelper.AddParameter("@VipCardId", VipCardId);
                 return dbHelper.SelectFirstRow(szSql);

             }

         }




        /// <summary>
        /// 创建 Helper 的工厂方法
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <returns></returns>
        protected override IGridModelHelper CreateBillHelper(DbHelper dbHelper)
        {
            // The base class gets its bill helper from this factory, which binds it to the
            // supplied connection.
            return new QpVipCardSignEditHelper(dbHelper);
        }

        #region 用于页面AJAX调用的服务端 WebMethod

        /// <summary>
        /// 由会员卡号取会员卡ID（保存后写卡用）
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public string GetVipCardId(string vipcardcode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@vipcardcode", vipcardcode);
                // Returns null when no card has the given code.
                IHashObject row = dbHelper.SelectFirstRow("SELECT VipCardId FROM nVipCardSign WHERE VipCardCode = @vipcardcode");
                return row == null ? null : row.GetValue<string>("vipcardid");
            }
        }

        /// <summary>
        /// 新增的卡写卡失败时删除它，同会员卡列表的 QpVipCardSignService.DelVipCard
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public int DelVipCard(string nid)
        {
            // A fresh QpVipCardSignService does the delete, so this page and the card list share
            // one delete path.
            return new QpVipCardSignService().DelVipCard(nid);
        }


        /// <summary>
        /// 获取牌子信息
        /// </summary>
        /// <param name="vipCardTypeId">牌子ID</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetVipCardType(string vipCardTypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return QpGridModelUtils.GetVipCardTypeDetail(dbHelper, vipCardTypeId);
            }
        }

        /// <summary>
        /// 判断汽修厂是否有效(不是被删盘的，且没有下级节点)
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsVaildBtype(string btypeid)
        {
            // A partner is valid only when it is not deleted (deleted is not 1) and has no child
            // nodes (sonnum is 0). Any exception during the check yields false.
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    StringBuilder sbSql = new StringBuilder();
                    sbSql.Append("SELECT * FROM Btype ");
                    sbSql.Append("WHERE Typeid=@btypeid");
                    dbHelper.AddParameter("@btypeid", btypeid);
                    IHashObject data = dbHelper.SelectFirstRow(sbSql.ToString());
                    if (data.GetValue<int>("deleted") == 1)
                        return false;
                    if (data.GetValue<int>("sonnum") != 0)
                        return false;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 获取牌子限制项目
        /// </summary>
        /// <param name="vipCardTypeId">牌子ID</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetVipCardTypeLimitRepairItems(string vipCardTypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return QpGridModelUtils.GetVipCardTypeLimitRepairItems(dbHelper, vipCardTypeId);
            }
        }

        /// <summary>
        /// 获取汽修厂的信息
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetBtypeInfo(string btypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string szSql = @"SELECT * FROM Btype WHERE typeid=@btypeid";
                dbHelper.AddParameter("@btypeid", btypeid);
                IHashObjectList data = dbHelper.Select(szSql);
                // Returns the first matching row, or null when the query returns no rows.
                if (data != null && data.Count > 0)
                {
                    return data[0];
                }
                return null;
            }
        }
        #endregion
    }

    public class QpVipCardSignEditHelper : GridModelHelper
    {
        public QpVipCardSignEditHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        public override IHashObject NewBill()
        {
            // A new card starts with key "-1", a birthday twenty years before now, create and end
            // dates of now, bsex 1, and deleted 0.
            HashObject bill = new HashObject();
            bill["keyword"] = "-1";
            bill["bbirthday"] = DateTime.Now.AddYears(-20);
            bill["createdate"] = DateTime.Now;
            bill["enddate"] = DateTime.Now;
            bill["bsex"] = 1;
            bill["deleted"] = 0;
            return bill;
        }

        public override IHashObject LoadBill(string key)
        {
            return QpGridModelUtils.GetVipCardSign(dbHelper, key);
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            return QpGridModelUtils.SaveVipCardSign(dbHelper, bill);
        }
    }
}
