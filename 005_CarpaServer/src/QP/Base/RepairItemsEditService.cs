/**********************维修项目自定义服务****************************/
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RepairItemsEditService:PageService
    {
        #region PageService 成员
        public override void Initialize()
        {
            base.Initialize();
            // The edit form reads its initial values from "pds". The short keys used here must
            // match the ones SaveData reads back.
            this.Context["pds"] = returnData(this.PageParams);
        }

        /// <summary>
        /// Fills every form field with a default (empty text or "0"). Only for ntype "m", "v" or
        /// "f" does it overwrite them from QP_RepairItems. Any other ntype gets the defaults only.
        /// </summary>
        private IHashObject returnData(IHashObject PageParams)
        {
            IHashObject data = new HashObject();
            data["usercode"] = "";
            data["fullname"] = "";
            data["xmlx"] = "0";
            data["bzgs"] = "0";
            data["khgs"] = "0";
            data["bzj"] = "0";
            data["zgj"] = "0";
            data["zdj"] = "0";
            data["jffs"] = "0";
            data["cx"] = "";
            data["wcfullname"] = "";
            data["byts"] = "0";
            data["bz"] = "";
            data["bylc"] = "";
            data["d1"] = "";
            data["d2"] = "";
            data["d3"] = "";
            data["d4"] = "";
            data["d5"] = "";
            data["pycode"] = "";

            if (PageParams["ntype"].ToString() == "m" || PageParams["ntype"].ToString() == "v" || PageParams["ntype"].ToString() == "f")
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", PageParams["typeid"].ToString());
                    // The id is passed as a parameter. If no row is found, all the defaults are
                    // kept and no error is raised.
                    DataRow row = dbHelper.ExecuteFirstRowSQL("SELECT * FROM QP_RepairItems WHERE TypeId = @typeid");
                    if (row != null)
                    {
                        data["usercode"] = row["usercode"];
                        data["fullname"] = row["fullname"];
                        data["xmlx"] = row["ItemType"];
                        data["bzgs"] = row["StandardManHour"];
                        data["khgs"] = row["CheckHour"];
                        data["bzj"] = row["StandardPrice"];
                        data["zgj"] = row["TopPrice"];
                        data["zdj"] = row["LowPrice"];
                        data["jffs"] = row["ChargeMode"];
                        data["cx"] = row["RepairAutoTypeID"];
                        // cx holds the auto-type id. wcfullname is its display name, looked up in
                        // QP_RepairAutoType.
                        data["wcfullname"] = AppUtils.GetBaseFullName("QP_RepairAutoType", row["RepairAutoTypeID"].ToString());
                        data["byts"] = row["MaintainDays"];
                        data["bz"] = row["Comment"];
                        // A mileage of 0 is shown as empty text. For example, 0 gives "", and 5000
                        // stays 5000.
                        data["bylc"] = Convert.ToDecimal(row["MaintainMileage"]) == 0 ? "" : row["MaintainMileage"];
                        data["d1"] = row["userdefine1"];
                        data["d2"] = row["userdefine2"];
                        data["d3"] = row["userdefine3"];
                        data["d4"] = row["userdefine4"];
                        data["d5"] = row["userdefine5"];
                        data["pycode"] = row["pycode"];
                    }
                }
            }
            return data;
        }

        #endregion
        #region Web Methods
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            // ret is passed by reference and receives the procedure's return value. It stays 0
            // unless the procedure changes it.
            int ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each short form key is mapped back to its column-named parameter, mirroring
                // returnData. Every value is sent as a string, so data must contain every key. The
                // procedure receives ntype to choose its action.
                dbHelper.AddParameter("@typeid", data["typeid"].ToString());
                dbHelper.AddParameter("@usercode", data["usercode"].ToString());
                dbHelper.AddParameter("@fullname", data["fullname"].ToString());
                dbHelper.AddParameter("@ItemType", data["xmlx"].ToString());
                dbHelper.AddParameter("@StandardManHour", data["bzgs"].ToString());
                dbHelper.AddParameter("@CheckHour", data["khgs"].ToString());
                dbHelper.AddParameter("@StandardPrice", data["bzj"].ToString());
                dbHelper.AddParameter("@TopPrice", data["zgj"].ToString());
                dbHelper.AddParameter("@LowPrice", data["zdj"].ToString());
                dbHelper.AddParameter("@ChargeMode", data["jffs"].ToString());
                dbHelper.AddParameter("@RepairAutoTypeID", data["cx"].ToString());
                dbHelper.AddParameter("@MaintainDays", data["byts"].ToString());
                dbHelper.AddParameter("@Comment", data["bz"].ToString());
                dbHelper.AddParameter("@nType", data["ntype"].ToString());
                dbHelper.AddParameter("@MaintainMileage", data["bylc"].ToString());
                dbHelper.AddParameter("@UserDefine1", data["d1"].ToString());
                dbHelper.AddParameter("@UserDefine2", data["d2"].ToString());
                dbHelper.AddParameter("@UserDefine3", data["d3"].ToString());
                dbHelper.AddParameter("@UserDefine4", data["d4"].ToString());
                dbHelper.AddParameter("@UserDefine5", data["d5"].ToString());
                dbHelper.AddParameter("@pycode", data["pycode"].ToString());

                dbHelper.ExecuteProcedureAndReturnValue("QP_DealRepairItems", ref ret);
            }
            // Only a return value of 0 invalidates the "witype" cache. The raw return code is
            // passed back to the caller either way.
            if (ret == 0)
            {
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("witype");
            }
            return ret;
        }

        [WebMethod()]
        [NeedSyncProxy]
        public string ExistsCode(string typeid, string usercode, string ntype)
        {
            string r = "";
            // The code is compared against both usercode and fullname, so a name that matches
            // another item's code also counts as taken.
            string strSQL = "SELECT fullname FROM QP_RepairItems WHERE (usercode = @usercode or fullname = @usercode)";
            // In mode "m", the record being edited is excluded. Otherwise an item would always
            // collide with its own unchanged code. All other modes check every row.
            if (ntype == "m") strSQL = "SELECT fullname FROM QP_RepairItems WHERE TypeId <> @typeid AND (usercode = @usercode or fullname = @usercode)";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // @typeid is always added, even though only the mode "m" query uses it.
                dbHelper.AddParameter("@typeid", typeid);
                dbHelper.AddParameter("@usercode", usercode);
                DataRow row = dbHelper.ExecuteFirstRowSQL(strSQL);
                // Returns the full name of the first conflicting item, or "" when the code is
                // free.
                r = row == null ? "" : row["fullname"].ToString();
            }
            return r;
        }
        /// <summary>
        /// 得到基本信息
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject getBase(IHashObject pdata)
        {
            // Delegates directly to the shared BaseUtils.getBase, passing pdata unchanged.
            return CarpaServer.Base.BaseUtils.getBase(pdata);
        }
        #endregion
    }
}
