/*
 * Builds page context for three login-only statistics pages. StatReportInputService reads every
 * row of monthProc, ordered by period, and turns each into an item for a selection list:
 * "datafields" holds the period, and "datatexts" holds a date-range label with the month number in
 * parentheses. StatHisSaleInfoService fills in default start and end dates when the caller gave
 * none. It then hands the parameters to a StatHisSaleInfoDataSource and publishes a separate
 * parameter set, "pds", for the page. StatRecycleQueryInputService adds nothing beyond the base
 * initialization.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatReportInputService : PageService
    {


        public override void Initialize()
        {
            base.Initialize();
            
            // The list is queried on each initialization and stored under "dataObj"; the page
            // reads the list from there.
            Context["dataObj"] = GetListDataSource();
        }

        private IHashObjectList GetListDataSource()
        {
            IHashObjectList dsDataObj = new HashObjectList();

            DataTable dt = new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteSQL("select * from monthProc  order by period");
                foreach (DataRow info in dt.Rows)
                {
                    IHashObject item = new HashObject();

                    item["datafields"] = info["period"].ToString();
                    // A database null in enddate turns into an empty string through ToString, so a
                    // null end date counts as an open period.
                    if (string.IsNullOrEmpty(info["enddate"].ToString()))
                    {
                        // An open period has no end date of its own, so its label runs from the
                        // start date to the current date from AppUtils.GetCruDate.
                        item["datatexts"] = AppUtils.DateToStr(info["startdate"]) + "  到  " + AppUtils.GetCruDate();
                        item["datatexts"] = item["datatexts"].ToString() + "(" + info["monthno"].ToString() + ")";
                    }
                    else
                    {
                        item["datatexts"] = AppUtils.DateToStr(info["startdate"]) + "  到  " + AppUtils.DateToStr(info["enddate"]);
                        item["datatexts"] = item["datatexts"].ToString() + "(" + info["monthno"].ToString() + ")";
                    }
                    
                    dsDataObj.Add(item);
                }
            }
            return dsDataObj;
        }

    }




    [NeedLogin]
    public class StatRecycleQueryInputService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            
        }

    }




    [NeedLogin]
    public class StatHisSaleInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The base full name is looked up before billtype is checked, so PageParams must
            // always carry btypeid, even when the name is blanked below.
            string bfullname = AppUtils.GetBaseFullName("btype", PageParams["btypeid"].ToString());
            string startdate;
            DateTime d = DateTime.Now;
            d = d.Date;
            // The time of day is dropped first, then three months are subtracted. AddMonths clamps
            // the day, so a start on the 31st lands on the last day of the shorter month.
            d = d.AddMonths(-3);
            startdate = d.ToString("yyyy-MM-dd");
            string enddate = AppUtils.GetCruDate();
            // Dates the caller supplied are kept; only a missing key gets the computed default.
            // The data source built below sees the result.
            if (!PageParams.ContainsKey("startdate"))
                PageParams.Add("startdate", startdate);
            if (!PageParams.ContainsKey("enddate"))
                PageParams.Add("enddate", enddate);
            Context["StatHisSaleInfoDataSource"] = new StatHisSaleInfoDataSource(PageParams);
            Context["IfUserFreeCustom"] = SysData.IsFreeItem;
            // Goods numbers are shown only when the user setting is on and SysData.Costing is 0 or
            // 3.
            Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing==3||SysData.Costing==0);
            IHashObject pageParameters = new HashObject();
            // These two entries always take the computed defaults, not whatever PageParams
            // carried.
            pageParameters["startdate"] = startdate;
            pageParameters["enddate"] = enddate;
            pageParameters["usercode"] = PageParams["usercode"].ToString();
            pageParameters["pfullname"] = PageParams["fullname"].ToString();
            pageParameters["ptypeid"] = PageParams["ptypeid"].ToString();
            // When AppUtils.ListContains finds billtype in "301,34", the unit id and name are both
            // sent as empty strings.
            pageParameters["btypeid"] = AppUtils.ListContains("301,34", PageParams["billtype"].ToString()) ? "" : PageParams["btypeid"].ToString();
            pageParameters["bfullname"] = AppUtils.ListContains("301,34", PageParams["billtype"].ToString()) ? "" : bfullname;
            pageParameters["chk"] = false;
            pageParameters["stypeid"] = PageParams["stypeid"].ToString();
            pageParameters["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
            Context["pds"] = pageParameters;
        }

    }
}
