/*
 * Backs a page for editing vehicle repair records. Initialize puts the default charging standard,
 * a list of all charging standards, the user's auto-create setting and either a blank form or a
 * stored vehicle record into Context. Web methods let the client look up counterpart units (btype)
 * by code and save the record. SaveData may first create a customer btype, then calls the stored
 * procedure QP_DealRepairAutoInfo, and deletes that new btype if the procedure reports failure.
 * The returnValue field is shared: GetDefaultPrice sets it, and returnData reads it and may
 * replace it, so the call order in Initialize matters.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Web;
namespace CarpaServer.QP.Base
{
[NeedLogin]
public class RepairAutoInfoEditService : PageService
{
    /// <summary>
    /// Holds the charging standard id for the form: first the default from GetDefaultPrice, then
    /// the stored record's value if returnData loads one.
    /// </summary>
    string returnValue = string.Empty;
    /// <summary>
    /// Holds the comma-separated id=fullname list of all charging standards built by PriceInfo.
    /// </summary>
    string returnString = string.Empty;
    public override void Initialize()
    {
        base.Initialize();
        // GetDefaultPrice must run before returnData, because returnData copies returnValue into
        // the blank form's ChargingStandardsID.
        returnValue = GetDefaultPrice(PageParams["typeid"].ToString(), PageParams["ntype"].ToString());
        returnString = PriceInfo(PageParams["typeid"].ToString(), PageParams["ntype"].ToString());
        Context["pds"] = returnData(PageParams);
        Context["returnValue"] = returnValue;
        Context["returnString"] = returnString;
        Context["iscreatebyplatenumber"] = GetRepairAutoInfoSeting();
        // Tells the client which btype lookup type to use: rtbtype when UserConfig.BtypeAll is
        // set, otherwise rsjtype.
        Context["btypetype"] = UserConfig.BtypeAll ? "rtbtype" : "rsjtype";
    }

    /// <summary>
    /// 系统设置是否根据车牌自动添加
    /// </summary>
    /// <returns></returns>
    private object GetRepairAutoInfoSeting()
    {
        // Reads the current user's flag from QP_RepairAutoInfoSet; a user with no settings row
        // gets 0, so the flag is off by default.
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            helper.AddParameter("@etypeid", UserInfo.UserID);
            string sql = "SELECT iscreatebyplatenumber FROM QP_RepairAutoInfoSet WHERE etypeid=@etypeid";

            IHashObject data = helper.SelectFirstRow(sql);
            if (data == null)
                return 0;

            return data.GetValue<int>("iscreatebyplatenumber");
        }
    }



    /// <summary>
    /// 取得数据
    /// </summary>
    /// <returns></returns>
    private IHashObject returnData(IHashObject PageParams)
    {
        // Starts with every form field blank and RecordDate set to the current date, so a new
        // record opens prefilled; ChargingStandardsID takes the default standard from returnValue.
        IHashObject info = new HashObject();
        info["PlateNumber"] = "";
        info["EngineNumber"] = "";
        info["RepairAutoTypeID"] = "";
        info["FrameNumber"] = "";
        info["TransmissionNumber"] = "";
        info["VIN"] = "";
        info["Color"] = "";
        info["RecordDate"] = AppUtils.GetCruDate();
        info["ForceMaintainDate"] = "";
        info["ForceMaintainMileage"] = "";
        info["FirstMaintainDate"] = "";
        info["FirstMaintainMileage"] = "";
        info["Comment"] = "";
        info["LeaveFactoryNum"] = "";
        info["LeaveFactoryDate"] = "";
        info["Driver"] = "";
        info["DriverMobilePhone"] = "";
        info["CardNumber"] = "";
        info["ChargingStandardsID"] = returnValue;
        info["baoxianbtypeid"] = "";
        info["baoxianfullname"] = "";
        info["btypeid"] = "";
        info["btypeidflage"] = "";
        info["busercode"] = "";
        info["bfullname"] = "";
        info["linkman1"] = "";
        info["linktel1"] = "";
        info["linkmobile1"] = "";
        info["btypepycode"] = "";
        info["postcode"] = "";
        info["telandaddress"] = "";
        info["bcomment"] = "";
        info["pycode"] = "";


        // Only ntype values m, v and f load a stored record by typeid; any other ntype, or a
        // typeid with no matching row, yields the blank form.
        if (PageParams["ntype"].ToString() == "m" || PageParams["ntype"].ToString() == "v" || PageParams["ntype"].ToString() == "f")
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@typeid", PageParams["typeid"].ToString());

                // The LEFT JOINs keep the vehicle row even when it has no customer btype, vehicle
                // type or insurance btype; the joined columns then come back empty.
                string sql = @"SELECT R.*,A.FullName AS AFullName,B.usercode,B.FullName,B.LinkMan1,B.LinkTel1,B.LinkMobile1,B.telandaddress,B.comment AS bcomment,B.postcode,B.pycode AS btypepycode,C.fullname AS baoxianfullname  FROM QP_RepairAutoInfo R LEFT JOIN BType B ON R.BTypeId = B.TypeId 
                                LEFT JOIN QP_RepairAutoType A ON A.TypeId = R.RepairAutoTypeID 
                                LEFT JOIN btype C ON R.BaoxianBtypeId=c.typeid WHERE  R.TypeId = @typeid";

                DataRow data = helper.ExecuteFirstRowSQL(sql);
                if (data != null)
                {
                    info["PlateNumber"] = data["PlateNumber"];
                    info["EngineNumber"] = data["EngineNumber"];
                    info["RepairAutoTypeID"] = data["RepairAutoTypeID"];
                    // wcfullname is set only here, so a blank form has no such key.
                    info["wcfullname"] = data["AFullName"];
                    info["FrameNumber"] = data["FrameNumber"];
                    info["TransmissionNumber"] = data["TransmissionNumber"];
                    info["VIN"] = data["VIN"];
                    info["Color"] = data["Color"];
                    // A stored date of 1900-01-01 is treated as empty and shown as a blank field;
                    // the other dates below follow the same rule, and a mileage of 0 is blanked
                    // the same way.
                    info["RecordDate"] = AppUtils.DateToStr(data["RecordDate"]).ToString() == "1900-01-01" ? "" : data["RecordDate"];
                    info["ForceMaintainDate"] = AppUtils.DateToStr(data["ForceMaintainDate"]).ToString() == "1900-01-01" ? "" : data["ForceMaintainDate"];
                    info["ForceMaintainMileage"] = data["ForceMaintainMileage"].ToString() == "0" ? "" : data["ForceMaintainMileage"];
                    info["FirstMaintainDate"] = AppUtils.DateToStr(data["FirstMaintainDate"]).ToString() == "1900-01-01" ? "" : data["FirstMaintainDate"];
                    info["FirstMaintainMileage"] = data["FirstMaintainMileage"].ToString() == "0" ? "" : data["FirstMaintainMileage"];
                    info["Comment"] = data["Comment"];
                    info["LeaveFactoryNum"] = data["LeaveFactoryNum"];
                    info["LeaveFactoryDate"] = AppUtils.DateToStr(data["LeaveFactoryDate"]).ToString() == "1900-01-01" ? "" : data["LeaveFactoryDate"];
                    info["Driver"] = data["Driver"];
                    info["DriverMobilePhone"] = data["DriverMobilePhone"];
                    info["CardNumber"] = data["CardNumber"];
                    info["ChargingStandardsID"] = data["ChargingStandardsID"];
                    info["baoxianbtypeid"] = data["BaoxianBtypeid"];
                    info["baoxianfullname"] = data["baoxianfullname"];
                    info["btypeid"] = data["BtypeID"];
                    // btypeidflage copies the linked btype id; SaveData treats an empty flag as
                    // having no customer unit and creates one, so a loaded record with a customer
                    // keeps its link.
                    info["btypeidflage"] = data["BtypeID"];
                    info["busercode"] = data["usercode"];
                    info["bfullname"] = data["FullName"];
                    info["linkman1"] = data["LinkMan1"];
                    info["linktel1"] = data["LinkTel1"];
                    info["linkmobile1"] = data["LinkMobile1"];
                    info["btypepycode"] = data["btypepycode"];
                    info["postcode"] = data["postcode"];
                    info["telandaddress"] = data["telandaddress"];
                    info["bcomment"] = data["bcomment"];
                    info["pycode"] = data["pycode"];
                    // Replaces the default charging standard so Initialize publishes the record's
                    // own value.
                    returnValue = data["ChargingStandardsID"].ToString();
                }
            }
        }

        return info;
    }

    /// <summary>
    /// 取默认单价方案
    /// </summary>
    /// <returns></returns>
    private string GetDefaultPrice(string typeid, string ntype)
    {
        string pricestr = "";
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            // Takes the first row flagged IfDefault = 1; with no default row the empty string is
            // returned and the blank form has no charging standard.
            DataRow data = helper.ExecuteFirstRowSQL("SELECT top 1 * FROM QP_ChargingStandards WHERE IfDefault = 1");
            if (data != null)
                pricestr = data["id"].ToString();
            return pricestr;

        }
    }

    public string PriceInfo(string typeid, string ntype)
    {
        string pricestr = "";
        IHashObject info = new HashObject();
        // Sorting by IfDefault DESC puts default standards first in the list.
        string sql = "SELECT * FROM QP_ChargingStandards ORDER BY IfDefault DESC";
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            DataTable data = helper.ExecuteSQL(sql);
            // Builds id=fullname pairs joined by commas; rows (3, Labor) and (5, Parts) give
            // "3=Labor,5=Parts", and an empty table gives "".
            foreach (DataRow row in data.Rows)
            {
                if (pricestr != "")
                {
                    pricestr += "," + row["id"].ToString() + "=" + row["fullname"].ToString();
                }
                else
                {
                    pricestr = row["id"].ToString() + "=" + row["fullname"].ToString();
                }
            }
            return pricestr;
        }
    }

    /// <summary>
    /// 通过往来单位编码取往来单位信息
    /// </summary>
    /// <param name="usercode"></param>
    /// <returns></returns>
    [WebMethod, NeedSyncProxy]
    public IHashObject GetBTypeInfoByUserCode(string usercode)
    {
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            helper.AddParameter("@usercode", usercode);
            // Only the first matching row is returned; the three contact fields are wrapped in
            // ISNULL so they come back as empty strings, while pycode, postcode, telandaddress and
            // comment are returned as stored.
            IHashObject r = helper.SelectFirstRow("SELECT ISNULL(LinkMan1,'') AS LinkMan1,ISNULL(LinkTel1,'') AS LinkTel1,ISNULL(LinkMobile1,'') AS LinkMobile1,pycode,postcode,telandaddress,comment FROM BType WHERE usercode = @usercode");
            return r;
        }
    }


    [WebMethod, NeedSyncProxy]
    public IHashObject getBase(IHashObject pdata)
    {
        return BaseUtils.getBase(pdata);
    }


    /// <summary>
    /// 回车通过往来单位找资料
    /// </summary>
    /// <param name="pdata">usercode、btypeall</param>
    /// <returns></returns>
    [WebMethod, NeedSyncProxy]
    public IHashObject EnterPressGetBtypeInfo(IHashObject pdata)
    {
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            string str = "";
            // Both queries search the units that F_GetManBType returns for the current user and
            // accept only non-deleted leaf units (sonnum = 0) other than 00001 and 00002; when
            // btypeall is false the typeid must also start with 00001, limiting matches to that
            // branch.
            if (pdata.GetValue<bool>("btypeall"))
            {
                str = @"select * from F_GetManBType(@userid) where usercode=@usercode and deleted=0 and sonnum=0 and typeid<>'00001' and typeid<>'00002'";
            }
            else
            {
                str = @"select * from F_GetManBType(@userid) where usercode=@usercode and deleted=0 and sonnum=0 and typeid<>'00001' and typeid<>'00002' and typeid like '00001%'";
            }
            helper.AddParameter("@usercode", pdata.GetValue<string>("usercode"));
            helper.AddParameter("@userid", UserInfo.UserID);
            IHashObject data = helper.SelectFirstRow(str);
            return data;

        }
    }



    [WebMethod]
    public int SaveData(IHashObject data)
    {
        // Return codes: 0 on success, -6 when creating the customer btype fails, otherwise
        // whatever QP_DealRepairAutoInfo returns.
        int state = 0;
        bool btypeok = true;
        // Records whether this call created a btype, so a failed save can remove it again.
        bool Add = false;
        string customer_btypeid = data.GetValue<string>("btypeidflage");
        using (DbHelper helper = AppUtils.CreateDbHelper())
        {
            string str;
            //如果往来单位ID为空则增加往来单位
            if (string.IsNullOrEmpty(customer_btypeid) && data.GetValue<string>("ntype") != "m")
            {
                Add = true;
                IHashObject addInfo = new HashObject();
                helper.AddParameter("@etypeid", UserInfo.UserID);
                str = "SELECT btypeid FROM QP_RepairAutoInfoSet WHERE etypeid=@etypeid";
                IHashObject param = helper.SelectFirstRow(str);
                // The parent of the new btype comes from the user's QP_RepairAutoInfoSet.btypeid,
                // falling back to 00001 when there is no settings row or the value is empty.
                string gysid = "00001";
                if (param != null)
                    gysid = string.IsNullOrEmpty(param.GetValue<string>("btypeid")) ? "00001" : param.GetValue<string>("btypeid", "");
                addInfo["parid"] = gysid;
                addInfo["usercode"] = data["btypeid"];
                addInfo["fullname"] = data["bfullname"];
                addInfo["pycode"] = data.GetValue<string>("btypepycode");
                addInfo["linkman1"] = data.GetValue<string>("linkman1");
                addInfo["linksex1"] = data.GetValue<int>("linksex1");
                addInfo["linktel1"] = data.GetValue<string>("linktel1");
                addInfo["linkmobile1"] = data.GetValue<string>("linkmobile1");
                addInfo["postcode"] = data.GetValue<string>("postcode");
                addInfo["telandaddress"] = data.GetValue<string>("telandaddress");
                addInfo["comment"] = data.GetValue<string>("bcomment");
                addInfo["linkbirthday1"] = null;
                addInfo["linkbirthday2"] = null;
                addInfo["createdate"] = null;
                addInfo["arlimittime"] = null;
                addInfo["paymentltime"] = null;
                addInfo["salezekou"] = null;
                addInfo["buyzekou"] = null;
                addInfo["buyprice"] = null;
                addInfo["price"] = 0;
                // On failure the method returns -6 before any vehicle data is written.
                btypeok = BtypePageHelper.Add(addInfo);
                if (!btypeok)
                {
                    //新增往来单位失败
                    return -6;
                }
                //成功后返回往来单位TypeID
                helper.AddParameter("@usercode", data.GetValue<string>("btypeid"));
                // Looks up the typeid assigned to the new unit by its usercode; if no row is
                // found, customer_btypeid stays empty and the record is saved without a customer.
                str = "SELECT typeid FROM btype WHERE usercode=@usercode";
                IHashObject res = helper.SelectFirstRow(str);
                if (res != null)
                {
                    //替换btypeid
                    customer_btypeid = res.GetValue<string>("typeid");
                }
            }


            //制作单位，往来单位都要修改为相同的值
            if (data.GetValue<string>("ntype") == "m")
                customer_btypeid = data.GetValue<string>("btypeid");

            // Values go to the procedure as their string forms, including blank dates and mileages
            // from the form.
            helper.AddParameter("@TypeId", data["typeid"].ToString());
            helper.AddParameter("@PlateNumber", data["PlateNumber"].ToString());
            helper.AddParameter("@EngineNumber", data["EngineNumber"].ToString());
            helper.AddParameter("@RepairAutoTypeID", data["RepairAutoTypeID"].ToString());
            helper.AddParameter("@FrameNumber", data["FrameNumber"].ToString());
            helper.AddParameter("@TransmissionNumber", data["TransmissionNumber"].ToString());
            helper.AddParameter("@VIN", data["VIN"].ToString());
            helper.AddParameter("@Color", data["Color"].ToString());
            helper.AddParameter("@RecordDate", data["RecordDate"].ToString());
            helper.AddParameter("@ForceMaintainDate", data["ForceMaintainDate"].ToString());
            helper.AddParameter("@ForceMaintainMileage", data["ForceMaintainMileage"].ToString());
            helper.AddParameter("@FirstMaintainDate", data["FirstMaintainDate"].ToString());
            helper.AddParameter("@FirstMaintainMileage", data["FirstMaintainMileage"].ToString());
            helper.AddParameter("@Comment", data["Comment"].ToString());
            helper.AddParameter("@LeaveFactoryNum", data["LeaveFactoryNum"].ToString());
            helper.AddParameter("@LeaveFactoryDate", data["LeaveFactoryDate"].ToString());
            helper.AddParameter("@Driver", data["Driver"].ToString());
            helper.AddParameter("@DriverMobilePhone", data["DriverMobilePhone"].ToString());
            helper.AddParameter("@CardNumber", data["CardNumber"].ToString());
            helper.AddParameter("@ChargingStandardsID", data["ChargingStandardsID"].ToString());
            helper.AddParameter("@BTypeId", customer_btypeid);
            helper.AddParameter("@nType", data["ntype"].ToString());
            helper.AddParameter("@pycode", data["pycode"].ToString());
            helper.AddParameter("@BaoxianBtypeid", data["baoxianbtypeid"].ToString());

            // The procedure's return value is written into state; 0 means success.
            helper.ExecuteProcedureAndReturnValue("QP_DealRepairAutoInfo", ref state);
            // Equivalent to state != 0 && Add: when the save fails after this call created a
            // btype, that btype is deleted so no unused customer unit remains.
            if (!(state == 0 || !Add))
            {
                helper.AddParameter("@typeid", customer_btypeid);
                str = "DELETE FROM btype WHERE typeid=@typeid";
                helper.ExecuteNonQuerySQL(str);
            }
        }
        if (state == 0)
        {
            // After a successful save the cached wcitype base info is invalidated so later lookups
            // reload it.
            XWProfileCache.Current.InvalidateBaseInfoCache("wcitype");
        }
        return state;
    }
}
}
