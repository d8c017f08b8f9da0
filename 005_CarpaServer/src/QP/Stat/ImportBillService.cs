/*
 * Drives a bill-import page, where bills of the allowed types can be picked and imported.
 * Initialize requires a billtypes list, and it fills the bill-type dropdown with the allowed types
 * via GetBillTypeNames. It seeds the page parameters with today's dates and the first bill type,
 * and it sets the grid display flags. It also builds two data sources from those parameters.
 * ImportBillDataSource1 lists candidate bills through Qp_ImportDataToBill. ImportBillDataSource2
 * lists the detail rows of the bills chosen in nbillids through Qp_ImportDataToBillMx; it returns
 * an empty table until ids are set.
 */
using System;
using System.Collections.Generic;
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;
using CarpaServer;
using System.Globalization;
using System.Web;
using CarpaServer.Utils;
using ICSharpCode.SharpZipLib.GZip;
using System.Runtime.Remoting;
using System.Web.Services;
using System.ServiceProcess;
using System.Management;
using System.Windows.Forms;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class ImportBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //如果未传入单据类型则抛出异常
            if (!this.PageParams.ContainsKey("billtypes") || String.IsNullOrEmpty(Convert.ToString(this.PageParams["billtypes"])))
            {
                throw new Exception("未传入单据类型或者传入单据类型为空！");
            }
            string startDate = AppUtils.GetCruDate();
            string endDate = AppUtils.GetCruDate();
            // The first entry of the comma list becomes the preselected type. For example, "11,45"
            // gives "11".
            string billType = this.PageParams["billtypes"].ToString().Split(',')[0];

            Context["startdate"] = startDate;
            Context["enddate"] = endDate;

            Context["billTypes"] = this.GetBillTypeNames(this.PageParams["billtypes"].ToString());
            Context["selvalue"] = billType;
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;
            // 是否启用按条形码开单
            Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0);

            // These keys must be set before the data sources below are constructed, because both
            // read startdate, enddate, isdraft, billtype and nbillids from these parameters.
            this.PageParams.Add("startdate", startDate);
            this.PageParams.Add("enddate", endDate);
            this.PageParams.Add("nbillids", "");
            this.PageParams.Add("isdraft", "9");
            this.PageParams.Add("billtype", billType);

            string gridType = UserConfig.Gridtype.ToString();
            // 控制网格显示
            Context["showsl"] = ((gridType == "4") ? true : (gridType == "3") ? false : (gridType == "1") ? true : false);
            Context["showzk"] = ((gridType == "4") ? true : (gridType == "3") ? false : (gridType == "2") ? true : false);
            Context["gridtype"] = gridType;
            Context["ImportBillDataSource1"] = new ImportBillDataSource1(this.PageParams);
            Context["ImportBillDataSource2"] = new ImportBillDataSource2(this.PageParams);
            // stypeid must be present in the page parameters here, because it is read by indexer
            // before any default is applied.
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", this.PageParams["stypeid"].ToString());
            Context["showImportSerial"] = AppUtils.CheckCanSerial();
        }
        /// <summary>
        /// 获取界面上单据类型的下拉框名称
        /// </summary>
        /// <param name="noIncludebilltypes"></param>
        /// <returns></returns>
        public IHashObjectList GetBillTypeNames(string noIncludebilltypes)
        {
            List<string> billTypeList = new List<string>();
            // Only entries that parse as integers are kept, re-formatted with the invariant
            // culture, so the IN list holds digits alone. For example, "11, 45,abc" gives "11,45".
            foreach (string part in (noIncludebilltypes ?? String.Empty).Split(','))
            {
                int billTypeValue;
                if (int.TryParse(part.Trim(), out billTypeValue))
                {
                    billTypeList.Add(billTypeValue.ToString(CultureInfo.InvariantCulture));
                }
            }
            // Selects the billname rows for the kept types. The checks below narrow the list by
            // product, by version and by the service-provider setting.
            string sqlStr = "select * from billname where billtype in (" + String.Join(",", billTypeList.ToArray()) + ") ";

            // For the V3 and A8 products, four bill types are always left out of the dropdown.
            if (AppUtils.ListContains("V3,A8", AppUtils.productName))
            {
                sqlStr += " and billtype not in (178,191,196,197)";
            }

            // For QP, versions 1, 2 and 3 also drop three of those types.
            if (AppUtils.productName == "QP" && AppUtils.ListContains("1,2,3", AppUtils.QPVer))
            {
                sqlStr += " and billtype not in (191,196,197)";
            }

            if (!SysData.IfSType)
            {
                sqlStr += " and billtype not in (187,188)";      //不启用服务商则不能导收费单
            }

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList hole = db.Select(sqlStr);
                return hole;
            }			
        }

        [Serializable]
        public class ImportBillDataSource1 : XWDbPagerDataSource
        {
            public ImportBillDataSource1(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
                this.queryParams["billcode"] = "";
                // A missing stypeid is set to an empty string so the procedure call below can read
                // it. billcode always starts empty.
                this.queryParams.CheckSetValue("stypeid", "");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource1Helper helper = new ImportBillDataSource1Helper(dbHelper);
                return helper.DoQuery(this.queryParams);
            }
        }
        /// <summary>
        /// 导单数据源helper类
        /// </summary>
        public class ImportBillDataSource1Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource1Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            public DataTable DoQuery(IDictionary<string, object> queryParams)
            {
                return GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBill",
						UserInfo.UserID, queryParams["startdate"], queryParams["enddate"], queryParams["isdraft"], queryParams["billtype"],queryParams["billcode"],queryParams["stypeid"],""));
            }

            public DataTable GetResultTable(DataTable dt)
            {
                return dt;
            }
        }

        [Serializable]
        public class ImportBillDataSource2 : XWDbPagerDataSource
        {
            public ImportBillDataSource2(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
                // A billtype of "7689" is replaced with "305" before the detail query runs.
                if (this.queryParams["billtype"].ToString()=="7689")
                {
                    this.queryParams["billtype"]="305";
                }
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                ImportBillDataSource2Helper helper = new ImportBillDataSource2Helper(dbHelper);
                return helper.DoQuery(this.queryParams);
            }
        }
        /// <summary>
        /// 导单明细数据源helper类
        /// </summary>
        public class ImportBillDataSource2Helper
        {
            private DbHelper dbHelper;
            public ImportBillDataSource2Helper(DbHelper dbHelper)
            {
                this.dbHelper = dbHelper;
            }

            public DataTable DoQuery(IDictionary<string, object> queryParams)
            {
                // nbillids is seeded as an empty string in Initialize. The detail grid therefore
                // returns a column-less empty table without touching the database until bill ids
                // are supplied.
                if (String.IsNullOrEmpty(Convert.ToString(queryParams["nbillids"])))
                {
                    DataTable dt = new DataTable();
                    return GetResultTable(dt);
                }
                else
                {
                    object ktypeid;
                    // ktypeid and btypeid are optional; each defaults to an empty string when
                    // absent.
                    if (!queryParams.TryGetValue("ktypeid", out ktypeid)) ktypeid = String.Empty;

                    object btypeid;
                    if (!queryParams.TryGetValue("btypeid", out btypeid)) btypeid = String.Empty;


                    // The arguments are positional: user id, isdraft, billtype, nbillids, btypeid,
                    // ktypeid.
                    DataTable dt = GetResultTable(dbHelper.ExecuteProcedure("Qp_ImportDataToBillMx",
						UserInfo.UserID, queryParams["isdraft"], queryParams["billtype"], queryParams["nbillids"], btypeid, ktypeid));
                    return dt;
                }
            }

            public DataTable GetResultTable(DataTable dt)
            {
                return dt;
            }
        }
    }
}
