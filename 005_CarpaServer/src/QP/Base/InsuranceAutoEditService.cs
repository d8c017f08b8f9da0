/*
 * Backs the vehicle insurance edit page. Initialize calls returnData, which builds a record of
 * empty defaults and stores it in Context under pds. When ntype is m, v or c, returnData
 * overwrites those defaults from one Qp_InsuranceAuto row joined to the vehicle, store, customer
 * and vehicle type tables. SaveData sends the edited fields, with ntype and the record id, to
 * Web_QueryInsuranceAuto and returns its return value. GetBTypeInfo returns customer and vehicle
 * details for a chosen vehicle, and getBase delegates to BaseUtils.getBase.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 保险服务(InsuranceAutoEditService) 的摘要说明
    /// </summary>
    [NeedLogin]
    public class InsuranceAutoEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["pds"] = returnData(PageParams);
        }
        //返回BackJson数据
        private IHashObject returnData(IHashObject PageParams)
        {
            // Every key starts as an empty string except DqDate, which takes SysData.CruDate;
            // stypeid and sfullname get no default and only appear when a row is found.
            IHashObject TempBackJsonData = new HashObject();
            TempBackJsonData["wcitypeid"] = "";
            TempBackJsonData["platenumber"] = "";
            TempBackJsonData["bxxm"] = "";
            TempBackJsonData["bxtotal"] = "";
            TempBackJsonData["DqDate"] = SysData.CruDate;
            TempBackJsonData["BillNo"] = "";
            TempBackJsonData["CardNumber"] = "";
            TempBackJsonData["Comment"] = "";
            TempBackJsonData["RepairAutoTypeID"] = "";
            TempBackJsonData["VIN"] = "";
            TempBackJsonData["EngineNumber"] = "";
            TempBackJsonData["BFullName"] = "";
            TempBackJsonData["LinkMan1"] = "";
            TempBackJsonData["Tel"] = "";
            TempBackJsonData["Driver"] = "";
            TempBackJsonData["Mobile"] = "";

            // Only ntype m, v or c reads a stored record; any other value returns the defaults
            // unchanged.
            if (PageParams["ntype"].ToString() == "m" || PageParams["ntype"].ToString() == "v" || PageParams["ntype"].ToString() == "c")
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // An empty insuranceautoid is sent as an empty string; any other value is sent
                    // as the raw page parameter.
                    dbHelper.AddParameter("@InsuranceAutoId", (PageParams["insuranceautoid"].ToString().Equals("") ? "" : PageParams["insuranceautoid"]));
                    // The joins are inner, so a record whose vehicle, store, customer or vehicle
                    // type row is missing yields no result. LinkMobile1 takes the record's own
                    // Mobile unless it is null or empty, in which case the customer's LinkMobile1
                    // is used: Mobile '' with customer mobile X gives X.
                    DataRow dataRow = dbHelper.ExecuteFirstRowSQL(@"SELECT	I.*,S.FullName AS SFullName,B.FullName AS BFullName,R.PlateNumber,R.VIN,R.EngineNumber,B.LinkMan1,B.LinkTel1,R.Driver,
                                                                    CASE
                                                                        WHEN ISNULL(I.Mobile,'') = '' THEN B.LinkMobile1
                                                                        ELSE ISNULL(I.Mobile,'')
                                                                    END AS LinkMobile1,
                                                                    A.FullName AS AFullName 
                                                            FROM    Qp_InsuranceAuto I,QP_RepairAutoInfo R,SType S,BType B,QP_RepairAutoType A 
                                                            WHERE   I.RaTypeID = R.TypeID 
                                                                    AND I.STypeID = S.TypeId 
                                                                    AND R.BTypeID = B.typeId 
                                                                    AND A.TypeID = R.RepairAutoTypeID 
                                                                    AND I.InsuranceAutoId  like @InsuranceAutoId");
                    // With no matching row the defaults built above are returned.
                    if (dataRow != null)
                    {
                        // wcitypeid holds RaTypeID, the vehicle row's TypeID; SaveData sends it
                        // back, and GetBTypeInfo matches its argument against the same column.
                        TempBackJsonData["wcitypeid"] = dataRow["ratypeid"];
                        TempBackJsonData["platenumber"] = dataRow["platenumber"];
                        TempBackJsonData["stypeid"] = dataRow["stypeid"];
                        TempBackJsonData["sfullname"] = dataRow["sfullname"];
                        TempBackJsonData["bxxm"] = dataRow["InsuranceName"];
                        TempBackJsonData["bxtotal"] = dataRow["InsuranceTotal"];

                        TempBackJsonData["DqDate"] = dataRow["ReachDate"];
                        TempBackJsonData["BillNo"] = dataRow["InsuranceNo"];
                        TempBackJsonData["CardNumber"] = dataRow["CardNumber"];
                        TempBackJsonData["Comment"] = dataRow["Comment"];
                        // The RepairAutoTypeID key receives the vehicle type's full name, not its
                        // id.
                        TempBackJsonData["RepairAutoTypeID"] = dataRow["AFullName"];
                        TempBackJsonData["VIN"] = dataRow["VIN"];
                        TempBackJsonData["EngineNumber"] = dataRow["EngineNumber"];
                        TempBackJsonData["BFullName"] = dataRow["bfullname"];
                        TempBackJsonData["LinkMan1"] = dataRow["linkman1"];
                        TempBackJsonData["Tel"] = dataRow["linktel1"];
                        TempBackJsonData["Driver"] = dataRow["Driver"];
                        TempBackJsonData["Mobile"] = dataRow["LinkMobile1"];

                    }
                }
            }
            return TempBackJsonData;
        }
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            // A failing procedure call throws instead of returning, so 0 comes back only when the
            // procedure itself returns 0.
            int ReturnValue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", (object)UserInfo.UserID);
                dbHelper.AddParameter("@wcitypeid", data["wcitypeid"]);
                dbHelper.AddParameter("@stypeid", data["stypeid"]);
                dbHelper.AddParameter("@bxxm", data["bxxm"]);
                // A null bxtotal is sent as the number 0; any other value, including an empty
                // string, is passed through unchanged.
                dbHelper.AddParameter("@bxtotal", data["bxtotal"] == null ? 0 : data["bxtotal"]);
                dbHelper.AddParameter("@DqDate", data["DqDate"]);
                dbHelper.AddParameter("@BillNo", data["BillNo"]);
                dbHelper.AddParameter("@CardNumber", data["CardNumber"]);
                dbHelper.AddParameter("@Comment", data["Comment"]);
                dbHelper.AddParameter("@Mobile", data["Mobile"]);
                // ntype, the same key that steers returnData, is sent to the procedure along with
                // the fields.
                dbHelper.AddParameter("@ntype", data["ntype"]);
                dbHelper.AddParameter("@InsuranceAutoId", data["insuranceautoid"]);
                try
                {
                    ReturnValue = dbHelper.ExecuteReturnValueProcedure("Web_QueryInsuranceAuto");
                }
                catch (Exception)
                {
                    // The original exception is dropped; callers see only this fixed message.
                    throw new Exception("执行算法出错！");
                }
            }
            return ReturnValue;
        }

        //载入车辆信息
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBTypeInfo(string PlateNumber)
        {
            // Defaults are empty strings, so an unknown vehicle still returns every key.
            IHashObject TempData = new HashObject();
            TempData["BFullName"] = "";
            TempData["LinkMan1"] = "";
            TempData["LinkTel1"] = "";
            TempData["LinkMobile1"] = "";
            TempData["EngineNumber"] = "";
            TempData["VIN"] = "";
            TempData["CxFullName"] = "";
            TempData["Driver"] = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@PlateNumber", PlateNumber);
                // The argument is compared with the vehicle's TypeId column. Contact fields are
                // wrapped in ISNULL so they return empty strings, and the vehicle type name comes
                // from a subquery.
                DataRow rows = dbHelper.ExecuteSingleRowSQL(@"SELECT B.FullName,ISNULL(LinkMan1,'') AS LinkMan1,ISNULL(LinkTel1,'') AS LinkTel1,ISNULL(LinkMobile1,'') AS LinkMobile1,R.EngineNumber,R.VIN,CxFullName = (SELECT FullName FROM QP_RepairAutoType WHERE TypeID = R.RepairAutoTypeID),R.Driver FROM BType B,QP_RepairAutoInfo R WHERE R.BTypeId =B.TypeId AND R.TypeId = @PlateNumber");
                if (rows != null)
                {
                    TempData["BFullName"] = rows["fullname"];
                    TempData["LinkMan1"] = rows["linkman1"];
                    TempData["LinkTel1"] = rows["linktel1"];
                    TempData["LinkMobile1"] = rows["linkmobile1"];
                    TempData["EngineNumber"] = rows["enginenumber"];
                    TempData["VIN"] = rows["vin"];
                    TempData["CxFullName"] = rows["cxfullname"];
                    TempData["Driver"] = rows["driver"];
                }
            }
            return TempData;
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject getBase(IHashObject pdata)
        {
            // Delegates the whole lookup to BaseUtils.getBase and returns its result unchanged.
            return BaseUtils.getBase(pdata);
        }


    }
}
