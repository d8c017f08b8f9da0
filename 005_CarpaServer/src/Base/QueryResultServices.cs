/*
 * Backs the list pages for store types, employees and fund accounts. Each PageService builds a
 * pager data source from PageParams in Initialize, stores it in Context["list"], and exposes a
 * Save web method that passes the posted object to a page helper and returns its bool. Each data
 * source overwrites the search keys in the page parameters with fixed values plus the current
 * user's ID, and its DoQuery runs BaseUtils.SearchBase on that same dictionary. The fund account
 * service also reports which list actions are enabled for a parent account, built from the Limit
 * flags.
 */
using System;
using System.Data;
using System.Web;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;


namespace CarpaServer.Base
{
    #region 门店类别查询
    /// <summary>
    /// 门店类别查询
    /// </summary>
    [NeedLogin]
    public class StypeQueryResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The source is built from PageParams after base.Initialize, and Context["list"] is
            // the key under which the page finds it.
            Context["list"] = new typeQueryResultBaseSource(PageParams);
        }
        [WebMethod]
        public bool Save(HashObject obj)
        {
            // Returns whatever StypePageHelper.Save reports; no checks are made here.
            return StypePageHelper.Save(obj);
        }
    }

    [Serializable]
    class typeQueryResultBaseSource:XWDbPagerDataSource
    {
        /// <summary>
        /// Any values the caller sent under these keys are replaced: mode is fixed to the Stype
        /// search, parid and ktypeid to "00000", the filter, barcode and date keys to empty
        /// strings, and all three paging keys to 999999. Only MagEType, taken from the current
        /// user, and keys not listed here vary between calls.
        /// </summary>
        public typeQueryResultBaseSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Stype;
            queryParams["parid"] = "00000";
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["pageno"] =999999;
            queryParams["pagecount"] =999999;
            queryParams["pagesize"] = 999999;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {           
            // The table comes straight from BaseUtils.SearchBase using the dictionary filled in by
            // the constructor.
            return BaseUtils.SearchBase(queryParams);
        }
        
    }
    #endregion

    #region 经手人查询
    /// <summary>
    /// 经手人查询结果Service
    /// </summary>
    [NeedLogin]
    public class EmployeeQueryResultService : PageService
    {
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["list"] = new EmployeeQueryResultPagerDataSource(PageParams);
        }
        /// <summary>
        /// 保存员工
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Save(HashObject obj)
        {
            // Employee saves are routed to EmployeePageHelper.
            return EmployeePageHelper.Save(obj);
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool GetSerVisible()
        {
            // True when serial support is available or the edition string equals "6"; either
            // condition alone is enough.
            return AppUtils.CheckCanSerial() || AppUtils.GetEdition() == "6";

        }
    }
    /// <summary>
    /// 查询员工结果
    /// </summary>
    [Serializable]
    class EmployeeQueryResultPagerDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Same fixed search keys as the store type source, except that mode is Etype and parid is
        /// "00001".
        /// </summary>
        public EmployeeQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;

            queryParams["mode"] = BaseTypeOfSearch.Etype;
            queryParams["parid"] = "00001";
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The raw search result passes through EmployeePageHelper.FormatListData before the
            // pager receives it.
            return EmployeePageHelper.FormatListData(
                    BaseUtils.SearchBase(queryParams));
        }
    }
    #endregion

    #region 资金账户查询
    /// <summary>
    /// 资金账户查询结果Service
    /// </summary>
    [NeedLogin]
    public class AtypeQueryResultService : PageService
    {
        /// <summary>
        /// Initialize
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new AtypeQueryResultPagerDataSource(PageParams);
        }
        [WebMethod]
        public bool Save(HashObject obj)
        {
            // Returns AtypePageHelper.Save's result unchanged.
            return AtypePageHelper.Save(obj);
        }

        /// <summary>
        /// Builds seven enable flags (add, add category, stop, delete, print, edit, view) for the
        /// account list under parid. The first ten characters of parid select which LIMIT_*_BASE
        /// permission family applies, and type decides whether that family is combined with the
        /// general ATYPE permissions.
        /// </summary>
        [WebMethod]
        public HashObject getAtypesLimits(string parid, string type)
        {
            HashObject authObj = new HashObject();
            // With type "16", each flag is the AND of the matching family permission and the
            // matching ATYPE permission. For example, parid "0000100004..." sets enableDelete only
            // when both LIMIT_BANK_BASE_DELETE and LIMIT_ATYPE_BASE_DELETE are true.
            if(type == "16")
            {
                switch (AppUtils.Left(parid, 10))
                {
                    case "0000100004":
                        authObj["enableAdd"] = Limit.LIMIT_BANK_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_BANK_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_BANK_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_BANK_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_BANK_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_BANK_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_BANK_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000300003":
                        authObj["enableAdd"] = Limit.LIMIT_INCOME_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_INCOME_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_INCOME_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_INCOME_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_INCOME_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_INCOME_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_INCOME_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000400003":
                        authObj["enableAdd"] = Limit.LIMIT_EXPENSE_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_EXPENSE_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_EXPENSE_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_EXPENSE_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_EXPENSE_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_EXPENSE_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_EXPENSE_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000100002":
                        authObj["enableAdd"] = Limit.LIMIT_FIXED_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_FIXED_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_FIXED_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_FIXED_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_FIXED_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_FIXED_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_FIXED_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    // A prefix that matches none of the four cases falls back to the ATYPE
                    // permissions alone.
                    default:
                        authObj["enableAdd"] = Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_ATYPE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_ATYPE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_ATYPE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_ATYPE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_ATYPE_BASE;
                        break;
                }
            }
            else
            {
                // For any other type, a matched prefix uses the family permission on its own. No
                // default branch exists, so an unmatched prefix leaves authObj without keys.
                switch (AppUtils.Left(parid, 10))
                {
                    case "0000100004":
                        authObj["enableAdd"] = Limit.LIMIT_BANK_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_BANK_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_BANK_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_BANK_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_BANK_BASE_PRINT;
                        authObj["enableEdit"] =Limit.LIMIT_BANK_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_BANK_BASE;
                        break;
                    case "0000300003":
                        authObj["enableAdd"] = Limit.LIMIT_INCOME_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_INCOME_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_INCOME_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_INCOME_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_INCOME_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_INCOME_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_INCOME_BASE;
                        break;
                    case "0000400003":
                        authObj["enableAdd"] = Limit.LIMIT_EXPENSE_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_EXPENSE_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_EXPENSE_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_EXPENSE_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_EXPENSE_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_EXPENSE_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_EXPENSE_BASE;
                        break;
                    case "0000100002":
                        authObj["enableAdd"] = Limit.LIMIT_FIXED_BASE_ADDNEW;
                        authObj["enableAddCategory"] = Limit.LIMIT_FIXED_BASE_ADDSORT;
                        authObj["enableStop"] = Limit.LIMIT_FIXED_BASE_STOP;
                        authObj["enableDelete"] = Limit.LIMIT_FIXED_BASE_DELETE;
                        authObj["enablePrint"] = Limit.LIMIT_FIXED_BASE_PRINT;
                        authObj["enableEdit"] = Limit.LIMIT_FIXED_BASE_EDIT;
                        authObj["enableView"] = Limit.LIMIT_FIXED_BASE;
                        break;
                }
            }
            // The result may be empty; callers have to allow for missing keys.
            return authObj;
        }
    }


    #endregion
}
