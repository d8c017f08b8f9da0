/*
 * Builds the header of the car wash detail page by filling Context from four lookups keyed by page
 * parameters. The vehicle is found by ratypeid, the handling employee by etype, the trading unit
 * by btype and stypeid, and the VIP card sign-up by typeid. Each lookup opens its own DbHelper and
 * reads one row. When a row is missing, every related key is still set, to empty strings or zero
 * amounts, and its visibility flag is false. Visibility flags are ANDed with the matching Limit
 * permission, and GetContent picks its query from a table name string.
 */
using System;
using System.Data;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Vch
{
    /// <summary>
    /// 洗车明细表头
    /// </summary>
    [NeedLogin]
    public class carWashDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The inner joins to the vehicle type and charging standard tables mean a vehicle
            // lacking either match also yields null and takes the blank branch.
            DataRow repairautoinfo = GetRepairAutoInfo(PageParams);
            if (repairautoinfo != null)
            {
                // RepairAutoTypeID and ChargingStandardsID receive the joined full names, not the
                // ID columns.
                Context["PlateNumber"] = repairautoinfo["PlateNumber"];
                Context["RepairAutoTypeID"] = repairautoinfo["Autofullname"];
                Context["Color"] = repairautoinfo["Color"];
                Context["VIN"] = repairautoinfo["VIN"];
                Context["EngineNumber"] = repairautoinfo["EngineNumber"];
                Context["Driver"] = repairautoinfo["Driver"];
                Context["DriverMobilePhone"] = repairautoinfo["DriverMobilePhone"];
                Context["ChargingStandardsID"] = repairautoinfo["Chargingfullname"];
                Context["RepairIsVisible"] = Limit.LIMIT_QP_REPAIRAUTOINFO;
            }
            else
            {
                // Every key is still set so the page can read it unconditionally; RepairIsVisible
                // is false whatever the permission.
                Context["PlateNumber"] = "";           
                Context["RepairAutoTypeID"] = "";
                Context["Color"] = "";
                Context["VIN"] ="";
                Context["EngineNumber"] = "";
                Context["Driver"] = "";
                Context["DriverMobilePhone"] = "";
                Context["ChargingStandardsID"] = "";
                Context["RepairIsVisible"] = false;
            }
            //确定往来单位
            var btype = this.PageParams.GetValue<string>("btype", string.Empty);
            var typeid = this.PageParams.GetValue<string>("typeid", string.Empty);
            var stypeid = this.PageParams.GetValue<string>("stypeid", string.Empty);
            var etype = this.PageParams.GetValue<string>("etype", string.Empty);
            string busercode, bfullname, tt, linkman, bcomment;
            DataRow rowData = null;

            // 经手人
            rowData = GetContent("employee", etype, stypeid);
            SetEmployeeContext(rowData, etype);
            
            string postcode,bank,taxnumber;
            decimal arlimit;
            bool gridVisible =false;
            string btypeText = "";
            // With nothingbtype no query runs, so rowData still holds the employee row; the check
            // below tests btype before rowData for that reason.
            if (btype != "nothingbtype")
            {
                rowData = GetContent("btype", btype, stypeid);
            }
            string typeidType = "";
            if (btype == "nothingbtype" || rowData == null)
            {
                busercode = "";
                bfullname = "";
                postcode="";
                tt = "";
                linkman = "";
                bank = "";
                taxnumber = "";
                bcomment = "";
                arlimit = 0;
                // btypeText tells the two blank cases apart: no trading unit on the bill, or a
                // name that found no matching row.
                if (btype == "nothingbtype")
                {
                    btypeText = "本张单据没有【往来单位】信息";
                }
                else
                {
                    btypeText = "【往来单位】名称为空或者不正确！";
                }
            }
            else
            {
                // The direct casts expect usercode, fullname, comment and typeid to be non-null;
                // the other text columns are already wrapped in isnull by the query.
                busercode = (string)rowData["usercode"];
                bfullname = (string)rowData["fullname"];
                tt = (string)rowData["tt"];
                linkman = (string)rowData["linkman"];
                postcode = (string)rowData["postcode"];
                bank = (string)rowData["bank"];
                taxnumber = (string)rowData["taxnumber"];
                bcomment=(string)rowData["comment"];
                // arlimit is the sum of BType_Credit.Credit for this unit and branch, or 0 when
                // none exist. It is shown with two decimals, so 1500 becomes 1500.00.
                arlimit=Convert.ToDecimal(rowData["arlimit"]);
                typeidType=(string)rowData["typeid"];
                gridVisible = true;
            }
            // A typeid starting with 00001 is checked against LIMIT_CLIENT_BASE and any other
            // against LIMIT_SUPPLY_BASE; for example, 0000100003 takes the client permission.
            // Without a found row, gridVisible keeps this false.
            Context["btypeIsVisible"] = gridVisible && ((AppUtils.Left(typeidType, 5) == "00001") ? Limit.LIMIT_CLIENT_BASE : Limit.LIMIT_SUPPLY_BASE);
            Context["busercode"] = busercode;
            Context["bfullname"] = bfullname;
            Context["postcode"] = postcode;
            Context["tt"] = tt;
            Context["linkman"] = linkman;
            Context["taxnumber"] = taxnumber;
            Context["arlimit"] = arlimit.ToString("0.00");
            Context["bank"] = bank;
            Context["bcomment"] = bcomment;
            Context["btypeText"] = btypeText;
            //客户供应商单位
            Context["btypeFullNameText"] = (AppUtils.Left(typeidType, 5) == "00001") ? "客户全名" : "供应商名";
            Context["btypeUserCodeText"] = (AppUtils.Left(typeidType, 5) == "00001") ? "客户编号": "供应商码";

            bool CardIsVisible=false;
            string VipCardCode="";
            string cPlateNumber="";
            string bcfullname="";
            string Bname="";
            string IsWashTimes = "";
            string CanWashTimes00 = "";
            string CanWashTimesTotal = "";
            string CanWashTimes = "";
            string yjCanWashTimes = "";
            string IsCz="";
            // Money defaults are the string 0, so the formatting calls below get a number even
            // when no card is found.
            string qCczMoney = "0";
            string lJczMoney = "0";
            string xFczMoney = "0";
            string cZyeMoney = "0";
            string CreateDate = "";
            string EndDate = "";
            //获取会员卡签单 
            rowData = GetContent("card", typeid, stypeid);
            if (typeid != "" && rowData!=null)
            {
                // The query turns IsWashTimes and IsCz into 是 or 否, so their casts get text; the
                // numeric or nullable columns go through ToString, which turns DB nulls into empty
                // strings.
                VipCardCode = (string)rowData["VipCardCode"];
                cPlateNumber = rowData["PlateNumber"].ToString();
                bcfullname = rowData["bfullname"].ToString();
                Bname = (string)rowData["Bname"];
                IsWashTimes = (string)rowData["IsWashTimes"];
                CanWashTimes00 = rowData["CanWashTimes00"].ToString();
                CanWashTimesTotal = rowData["CanWashTimesTotal"].ToString();
                // The query computes yjCanWashTimes as CanWashTimesTotal + CanWashTimes00 -
                // CanWashTimes, for example 10 + 2 - 3 = 9.
                CanWashTimes = rowData["CanWashTimes"].ToString();
                yjCanWashTimes = rowData["yjCanWashTimes"].ToString();
                IsCz = (string)rowData["IsCz"];
                qCczMoney = rowData["qCczMoney"].ToString();
                lJczMoney = rowData["lJczMoney"].ToString();
                // xFczMoney takes the query's totalmoney, which is qCczMoney + lJczMoney -
                // cZyeMoney, for example 100 + 500 - 250 = 350.
                xFczMoney = rowData["totalmoney"].ToString();
                cZyeMoney = rowData["cZyeMoney"].ToString();
                CreateDate = AppUtils.DateToStr(rowData["CreateDate"]);
                EndDate = AppUtils.DateToStr(rowData["EndDate"]);
                CardIsVisible = true;
            }
            // Card details show only when a card row was used and LIMIT_QP_VIPCARDSET allows it.
            Context["CardIsVisible"] = CardIsVisible && Limit.LIMIT_QP_VIPCARDSET;
            Context["VipCardCode"] = VipCardCode;
            Context["cPlateNumber"] = cPlateNumber;
            Context["bcfullname"] = bcfullname;
            Context["Bname"] = Bname;
            Context["IsWashTimes"] = IsWashTimes;
            Context["CanWashTimes00"] = CanWashTimes00;
            Context["CanWashTimesTotal"] = CanWashTimesTotal;
            Context["CanWashTimes"] = CanWashTimes;
            Context["yjCanWashTimes"] = yjCanWashTimes;
            Context["IsCz"] = IsCz;
            Context["qCczMoney"] = AppUtils.FormatNumberZero(qCczMoney, 2);
            Context["lJczMoney"] = AppUtils.FormatNumberZero(lJczMoney, 2);
            Context["xFczMoney"] = AppUtils.FormatNumberZero(xFczMoney, 2);
            Context["cZyeMoney"] = AppUtils.FormatNumberZero(cZyeMoney, 2);
            Context["CreateDate"] = CreateDate;
            Context["EndDate"] = EndDate;
            // The path is built from typeidType, which is empty when the unit lookup failed, and
            // the path is left empty for nothingbtype.
            Context["btypepath"] = btype != "nothingbtype" ? CarpaServer.Base.BtypePageHelper.GetPath(typeidType) : "";
        }
        /// <summary>
        /// Writes the employee keys. With no etype or no row, the fields are blank and only the
        /// title flag is set; a found row fills the fields and sets the detail flag instead.
        /// noneetype clears both flags, and both are ANDed with LIMIT_EMPLOYEE_BASE; the field
        /// values stay objects, so DB nulls pass through as they are.
        /// </summary>
        private void SetEmployeeContext(DataRow dw, string etype)
        {
            object usercode, fullname, tel, department, address, comment;
            bool employeeIsVisible = false;
            bool employeeTitleIsVisible = false;
            if (etype == "" || dw == null)
            {
                usercode = "";
                fullname = "";
                tel = "";
                department = "";
                address = "";
                comment = "";
                employeeTitleIsVisible = true;
                employeeIsVisible = false;
            }
            else
            {
                usercode = dw["usercode"];
                fullname = dw["fullname"];
                tel = dw["tel"];
                department = dw["department"];
                address = dw["address"];
                comment = dw["comment"];
                employeeTitleIsVisible = false;
                employeeIsVisible = true;
            }
            if (etype == "noneetype")
            {
                employeeIsVisible = false;
                employeeTitleIsVisible = false;
            }
            Context["employeeTitleIsVisible"] = employeeTitleIsVisible && Limit.LIMIT_EMPLOYEE_BASE;
            Context["employeeIsVisible"] = employeeIsVisible && Limit.LIMIT_EMPLOYEE_BASE;
            Context["eusercode"] = usercode;
            Context["efullname"] = fullname;
            Context["tel"] = tel;
            Context["department"] = department;
            Context["eaddress"] = address;
            Context["ecomment"] = comment;
        }
        /// <summary>
        /// 取得车辆信息
        /// </summary>
        public DataRow GetRepairAutoInfo(IHashObject obj)
        {
            // Looks up one vehicle by the ratypeid in obj; Convert.ToString turns a null value
            // into an empty string before it is bound.
            StringBuilder sqlStr = new StringBuilder();
            sqlStr.Append("SELECT A.TypeID, PlateNumber,RepairAutoTypeID,B.fullname AS Autofullname, ");
            sqlStr.Append("Color,VIN,EngineNumber,Driver, ");
            sqlStr.Append("DriverMobilePhone,ChargingStandardsID,C.fullname AS Chargingfullname ");
            sqlStr.Append(" FROM QP_RepairAutoInfo A ");
            sqlStr.Append(" INNER JOIN QP_RepairAutoType B ON  A.RepairAutoTypeID=B.TypeID ");
            sqlStr.Append(" INNER JOIN QP_ChargingStandards C ON A.ChargingStandardsID=C.[ID] ");
            sqlStr.Append(" WHERE A.TypeID=@ratypeid");
            DataRow dr = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@ratypeid", Convert.ToString(obj["ratypeid"]));
                dr = dbHelper.ExecuteFirstRowSQL(sqlStr.ToString());
            }
            return dr;
        }
        /// <summary>
        /// Chooses the query by table name: employee and card bind typeid, stype binds only
        /// stypeid, and any other name, including btype, runs the trading-unit query with both.
        /// Each call opens and disposes its own DbHelper, and callers treat a null result as no
        /// match.
        /// </summary>
        public DataRow GetContent(string table, string typeid, string stypeid)
        {
            DataRow rowData = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (table == "employee")
                {
                    dbHelper.AddParameter("@typeid", typeid);
                    rowData = dbHelper.ExecuteFirstRowSQL("select usercode,fullname,tel,department,address,comment from employee where typeid=@typeid and sonnum=0");
                }
                else if (table == "card")
                {
                    dbHelper.AddParameter("@typeid", typeid);
                    // The left joins keep a card whose vehicle or unit is missing, leaving
                    // PlateNumber and bfullname null.
                    rowData = dbHelper.ExecuteFirstRowSQL(" SELECT VipCardCode,B.PlateNumber,C.FullName AS bfullname,A.Bname, "
                    +" CASE WHEN ISNULL(IsWashTimes,0)=0 THEN '否'  ELSE  '是' END IsWashTimes, " 
                    +" CanWashTimes00,CanWashTimesTotal,CanWashTimes,CanWashTimesTotal+CanWashTimes00-CanWashTimes  as  yjCanWashTimes,"
                    +" CASE WHEN ISNULL(IsCz,0)=0 THEN '否'  ELSE  '是' END IsCz,"
                    +" qCczMoney,lJczMoney,   qCczMoney+lJczMoney-cZyeMoney as  totalmoney,cZyeMoney,A.CreateDate,EndDate"
                    +" FROM   nVipCardSign A  LEFT JOIN  QP_RepairAutoInfo B ON a.RATypeID=B.TypeID "
                    + " LEFT JOIN  btype C ON A.BTypeID=C.typeId "
                    + "WHERE A.VipCardCode =@typeid");
                }
                else if (table == "stype")
                {
                    dbHelper.AddParameter("@stypeid", stypeid);
                    rowData = dbHelper.ExecuteFirstRowSQL("select * from stype where typeid=@stypeid");
                }
                else
                {
                    dbHelper.AddParameter("@stypeid", stypeid);
                    dbHelper.AddParameter("@typeid", typeid);
                    // Only rows with sonnum=0 and deleted=0 match. Linkman and bank parts are
                    // joined with / only when both are present, so A and B give A/B while A and
                    // empty give A; tt joins the address and three phones with spaces.
                    rowData = dbHelper.ExecuteFirstRowSQL("select typeid,usercode,fullname,isnull(postcode,'') as postcode,"
                        + "isnull(TelAndAddress,'')+' '+isnull(tel1,'')+' '+isnull(tel2,'')+' '+isnull(tel3,'') as tt,"
                        + "case when isnull(linkman1,'')='' or isnull(linkman2,'') ='' "
                        + "then isnull(linkman1,'')+isnull(linkman2,'') else isnull(linkman1,'')+'/'+isnull(linkman2,'')  end as linkman,"
                        + "ARLimit = (SELECT TOP 1 ISNULL(sum(Credit),0) FROM BType_Credit WHERE BTypeId = BType.TypeId AND STypeId = @stypeid),"
                        + "isnull(taxnumber,'') as taxnumber,case when isnull(Bank,'')='' or isnull(BankAndAcount,'')=''"
                        + " then isnull(Bank,'')+isnull(BankAndAcount,'') else isnull(Bank,'')+'/'+isnull(BankAndAcount,'') end as bank ,comment"
                        + " from btype where typeid=@typeid and sonnum=0 and deleted=0");
                }
            }
            return rowData;
        }
    }

}
