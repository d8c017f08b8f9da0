/*
 * Page service for issuing, editing and viewing a VIP card. Initialize reads fTag from the page
 * parameters: "A" prepares defaults for a new card, while "M" and "B" load the card named by
 * iCardID into objData through InitCardInfo. It also sets the Context flags that enable or lock
 * form fields. InsertData passes straight to ZalbenixVipEnrollHelper.InsertVipInfo. UpdateData
 * first refuses a card type change on a card that already holds money, which VIPCardIsSaveMoney
 * decides, and then calls UpdateVipInfo.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Vip
{
    public class ZalbenixVipEnrollService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject objData = new HashObject();
            string fTag = "";
            // New cards default to the started state.
            objData["cardstateisstart"] = true;
          
            Context["tePassword"] = "";    //vip密码为空，避免交接班自动生存固定值

            // User "00000" gets czIsEnabled without a query; every other user depends on
            // SelectPower.
            if (AppUtils.UserInfo.UserID.Equals("00000"))
            {
                Context["czIsEnabled"] = true;
            }
            else
            {
                Context["czIsEnabled"] = this.SelectPower();
            }

            Context["isshowcz"] = true; //充值按钮是否隐藏 false隐藏
            Context["isallowcz"] = true;    //充值按钮不可用是否 false不可用
            Context["isEditCard"] = true;
            Context["isHandOutDept"] = true;
            Context["isBrowseCard"] = true; //退卡和发卡单元格是否显示 true显示
            Context["isCardTypeEnable"] = true; //发卡和编辑时是否禁用卡类型选择  
            Context["PwdEnabled"] = true;   //判断密码框是否可编辑
            // True only when the key is present and its value is true.
            Context["IsBillShow"] = ((PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) ? true : false);

            if (PageParams.ContainsKey("fTag"))
            {
                fTag = PageParams.GetValue<string>("fTag", "");
            }
            // Only the first character goes to Context, while the branches below compare the whole
            // string: "AX" puts "A" in Context but takes the final else branch.
            Context["fTag"] = fTag.Substring(0, 1);
            objData["debirthday"] = System.DateTime.Now;
            objData["desendoutday"] = System.DateTime.Now;
            // For franchise operators the issuing branch defaults to their own. In "M" and "B",
            // InitCardInfo overwrites it with the card's store.
            if (AppUtils.UserInfo.IsJmOperator) //加盟商发卡
            {
                objData["handoutdept"] = AppUtils.UserInfo.BranchID;
                objData["cfullname"] = AppUtils.UserInfo.BranchName;
            }
            if (fTag == "A")  //发卡
            {
                Context["title"] = "会员卡发卡";
                // New cards default to an expiry date of 2099-01-01.
                objData["devalidday"] = "2099-01-01";   //发卡新增失效日期
            }
            else if (fTag == "M")  //修改
            {
                Context["title"] = "会员卡修改";
                Context["isEditCard"] = false;
                // InitCardInfo fills objData in place and returns the raw card row, which is used
                // below for the card id.
                IHashObject singleData = this.InitCardInfo(objData);

                //判断发卡按钮是否可用
                Context["isshowcz"] = false;

                //发卡处
                if (!String.IsNullOrEmpty(objData.GetValue<string>("handoutdept", "")))
                {
                    // The issuing branch is locked once the loaded card already has one.
                    Context["isHandOutDept"] = false;
                }

                //判断是否可修改发卡类型
                Context["isCardTypeEnable"] = !VIPCardIsSaveMoney(singleData.GetValue<int>("cardid", 0));

                //密码权限
                Context["PwdEnabled"] = UserLimit.VIPFKGL_XGVIPMM;
            }
            else if (fTag == "B") //查看
            {
                Context["title"] = "会员卡信息";
                Context["isEditCard"] = false;
                Context["isBrowseCard"] = false;
                Context["isHandOutDept"] = false;
                IHashObject singleData = this.InitCardInfo(objData);
                Context["isshowcz"] = false;    //判断发卡按钮是否可用
                Context["isCardTypeEnable"] = false;    //判断是否可修改发卡类型
                Context["PwdEnabled"] = false;   //密码权限（false不可编辑，true可编辑）
            }
            else
            {
                Context["title"] = "会员卡信息";
            }

            AppUtils.GetDigits(Context);
            // objData is stored last so that it carries every value filled in above.
            Context["objData"] = objData;
        }

       
        /// <summary>
        /// Copies the card row into the form's field names and returns the row. When the card is
        /// not found, info keeps its defaults and null is returned. Empty birthday or hand-out
        /// dates become AppUtils.GetCruDate(), and the money totals are formatted with 2 digits.
        /// </summary>
        private IHashObject InitCardInfo(IHashObject info)
        {
            IHashObject dataObj = new HashObject(); 
            dataObj = ZalbenixVipEnrollHelper.GetVipInfo(PageParams["iCardID"].ToString());
            string branchid = "";
            if (dataObj != null)
            {
                info["cardid"] = dataObj.GetValue<int>("cardid", 0);
                info["cardnumber"] = dataObj.GetValue<string>("cardno", "");
                info["vipcardtypeid"] = dataObj.GetValue<int>("typeid", 0);
                info["fullname"] = dataObj.GetValue<string>("typename", "");
                info["devalidday"] = dataObj.GetValue<string>("validdate", "");
                info["tevipdiscount"] = dataObj.GetValue<string>("discountname", "");
                info["ddstate"] = dataObj.GetValue<string>("cardstate", "");
                // Mode -1 undoes the mode 1 applied when the password was saved.
                info["tepassword"] = VipPageHelper.SysPassWord(dataObj["password"].ToString(), -1);
                info["cardstateisstart"] = dataObj.GetValue<int>("cardstateid", 0);
                branchid = dataObj.GetValue<string>("branchid", "");
                info["tecardholder"] = dataObj.GetValue<string>("holdername", "");
                info["tephone"] = dataObj.GetValue<string>("holdertel", "");
                string birthaday = dataObj.GetValue<string>("birthday", "");
                info["debirthday"] = (birthaday.Trim() == "" ? AppUtils.GetCruDate() : birthaday);
                string caseoutday = dataObj.GetValue<string>("handoutdate", "");
                info["desendoutday"] = (caseoutday.Trim() == "" ? AppUtils.GetCruDate() : caseoutday);
                info["teidno"] = dataObj.GetValue<string>("holderid", "");
                info["teemail"] = dataObj.GetValue<string>("email", "");
                // "女" becomes 1 and anything else 0, matching the helper's 0 = "男" mapping.
                info["ddesex"] = (dataObj.GetValue<string>("sex", "") == "女" ? 1 : 0);
                info["teaddress"] = dataObj.GetValue<string>("holderadd", "");
                info["teworkingunit"] = dataObj.GetValue<string>("holderwork", "");
                info["teremark"] = dataObj.GetValue<string>("comment", "");
                info["handoutdept"] = dataObj.GetValue<string>("storeid", "");
                info["cfullname"] = dataObj.GetValue<string>("storename", "");
                info["necumulateconsumetotal"] = AppUtils.FormatNumberZero(dataObj.GetValue<string>("allconsume", "0"), "total", 2);
                info["necumulateintegraltotal"] = dataObj.GetValue<string>("allintegral", "0");
                info["nestoragetotal"] = AppUtils.FormatNumberZero(dataObj.GetValue<string>("savemoney", "0"), "total", 2);
                info["holderpy"] = dataObj.GetValue<string>("holderpy", "");
            }
            return dataObj;    
        }

        /// <summary>
        /// True when at least one employeePower row exists for this user with moduleid 1005 and
        /// actionid 000.
        /// </summary>
        [WebMethod]
        public bool SelectPower()
        {
            bool flag = true;
            string userid = AppUtils.UserInfo.UserID;
            string sql = "SELECT * FROM dbo.employeePower WHERE moduleid='1005' and actionid='000' and etypeid='" + userid + "'";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (dbHelper.SelectFirstRow(sql) == null)
                    flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns -2 when the card is not found, -1 when a card holding money would change type,
        /// and otherwise UpdateVipInfo's result: 0, or a negative procedure code.
        /// </summary>
        [WebMethod]
        public int UpdateData(IHashObject data)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardid", data.GetValue<string>("cardid"));
                IHashObject info = dbHelper.SelectFirstRow("SELECT * FROM dbo.VipCards WHERE CardID=@cardid");
                if (info == null || info.Count == 0)
                {
                    return -2;
                }

                // A card with stored money may be saved only with its current type: type 3 sent as
                // 3 passes, while 3 changed to 5 returns -1.
                if (VIPCardIsSaveMoney(data.GetValue<int>("cardid")) && info.GetValue<int>("cardtypeid") != data.GetValue<int>("vipcardtypeid"))
                {
                    return -1;
                }

                result = ZalbenixVipEnrollHelper.UpdateVipInfo(data);
            }
            return result;
        }
        /// <summary>
        /// Returns false only when the count is exactly 1, meaning SaveMoney is 0, and YearIniMoney
        /// is also 0 when the type's branch has iniover=0. A card with SaveMoney 50 counts 0 and
        /// returns true, and so does a card id that does not exist.
        /// </summary>
        public bool VIPCardIsSaveMoney(int cardID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //判断是否为年初数据
                //判断是否充过值
                string sqlStr = string.Format(@" IF( EXISTS(SELECT BranchID FROM dbo.Branch AS b WHERE b.BranchID = (SELECT vt.BranchID FROM dbo.VipCards AS vc LEFT JOIN dbo.VipCardTypes AS vt ON vt.OrderID=vc.CardTypeID WHERE CardID={0} ) AND b.iniover=0 ) )
                                                 BEGIN
	                                                 SELECT COUNT(1) AS c FROM dbo.VipCards WHERE SaveMoney=0 AND CardID={0} AND YearIniMoney=0
                                                 END
                                                 ELSE
                                                 BEGIN
 	                                                SELECT COUNT(1) FROM dbo.VipCards WHERE SaveMoney=0 AND CardID={0}
                                                 END", cardID);
                return dbHelper.ExecuteIntSQL(sqlStr) == 1 ? false : true;
            }
        }

        /// <summary>
        /// The helper's result goes straight back to the page: -99, 0 or the procedure's positive
        /// return value.
        /// </summary>
        [WebMethod]
        public int InsertData(IHashObject data)
        {
            return ZalbenixVipEnrollHelper.InsertVipInfo(data);       
        }       
    }
}
