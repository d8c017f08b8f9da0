/*
 * Serves the account-type list page and its permissions. On setup, a pager data source rewrites
 * the incoming page parameters into a base-record search: the first ten characters of parid choose
 * a search mode and root, type 16 forces the all-types mode, and the paging keys are set to
 * 999999. Save hands records to AtypePageHelper, and getAtypesLimits maps the same parid prefixes
 * to a set of enable flags built from Limit values. The data source and the limits method key on
 * the same four ten-character prefixes and on type 16.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;


namespace CarpaServer.Base
{
	[NeedLogin]
    public class AtypeLineService :PageService
    {
		
		 

        public override void Initialize()
        {
            base.Initialize();
            // The data source turns base.PageParams into search parameters and is exposed to the
            // page as list.
            this.Context["list"] = new AtypeLinePagerDataSource(base.PageParams);
			 
			
        }


        /// <summary>
        /// Saving is delegated entirely to AtypePageHelper.Save, whose result is returned as is.
        /// </summary>
        [WebMethod]
        public bool Save(HashObject obj)
        {
            return AtypePageHelper.Save(obj);
        }



        /// <summary>
        /// Returns seven enable flags (add, add category, stop, delete, print, edit, view) chosen
        /// by the first ten characters of parid. With type 16 each flag is the branch-specific
        /// limit ANDed with the matching general account-type limit, and unknown prefixes fall back
        /// to the general limits alone; for other types each flag is the branch limit only.
        /// </summary>
        [WebMethod]
        public HashObject getAtypesLimits(string parid,string type)
        {
            HashObject retObj = new HashObject();
            // Example: type 16 with parid 000010000400001 gives enableAdd true only when both the
            // bank add limit and the account-type add limit are true.
            if (type == "16")
            {
                switch (AppUtils.Left(parid, 10))
                {
                    case "0000100004":
                        retObj["enableAdd"] = Limit.LIMIT_BANK_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_BANK_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_BANK_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_BANK_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_BANK_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_BANK_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_BANK_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000300003":
                        retObj["enableAdd"] = Limit.LIMIT_INCOME_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_INCOME_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_INCOME_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_INCOME_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_INCOME_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_INCOME_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_INCOME_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000400003":
                        retObj["enableAdd"] = Limit.LIMIT_EXPENSE_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_EXPENSE_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_EXPENSE_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_EXPENSE_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_EXPENSE_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_EXPENSE_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_EXPENSE_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    case "0000100002":
                        retObj["enableAdd"] = Limit.LIMIT_FIXED_BASE_ADDNEW && Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_FIXED_BASE_ADDSORT && Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_FIXED_BASE_STOP && Limit.LIMIT_ATYPE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_FIXED_BASE_DELETE && Limit.LIMIT_ATYPE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_FIXED_BASE_PRINT && Limit.LIMIT_ATYPE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_FIXED_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_FIXED_BASE && Limit.LIMIT_ATYPE_BASE;
                        break;
                    // Prefixes outside the four known roots use only the general account-type
                    // limits.
                    default:
                        retObj["enableAdd"] = Limit.LIMIT_ATYPE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_ATYPE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_ATYPE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_ATYPE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_ATYPE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_ATYPE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_ATYPE_BASE;
                        break;

                }
            }
            else
            {
                // This switch has no default, so for a type other than 16 with an unknown prefix
                // the returned object holds no flags at all.
                switch (AppUtils.Left(parid, 10))
                {
                    case "0000100004":
                        retObj["enableAdd"] = Limit.LIMIT_BANK_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_BANK_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_BANK_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_BANK_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_BANK_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_BANK_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_BANK_BASE;
                        break;

                    case "0000300003":
                        retObj["enableAdd"] = Limit.LIMIT_INCOME_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_INCOME_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_INCOME_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_INCOME_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_INCOME_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_INCOME_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_INCOME_BASE;
                        break;

                    case "0000400003":
                        retObj["enableAdd"] = Limit.LIMIT_EXPENSE_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_EXPENSE_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_EXPENSE_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_EXPENSE_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_EXPENSE_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_EXPENSE_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_EXPENSE_BASE;
                        break;

                    case "0000100002":
                        retObj["enableAdd"] = Limit.LIMIT_FIXED_BASE_ADDNEW;
                        retObj["enableAddCategory"] = Limit.LIMIT_FIXED_BASE_ADDSORT;
                        retObj["enableStop"] = Limit.LIMIT_FIXED_BASE_STOP;
                        retObj["enableDelete"] = Limit.LIMIT_FIXED_BASE_DELETE;
                        retObj["enablePrint"] = Limit.LIMIT_FIXED_BASE_PRINT;
                        retObj["enableEdit"] = Limit.LIMIT_FIXED_BASE_EDIT;
                        retObj["enableView"] = Limit.LIMIT_FIXED_BASE;
                        break;
                }
            }
            return retObj;
        }

    }

    /// <summary>
    /// Paged data source for account-type records; it fixes the search parameters in the
    /// constructor and runs the search in DoQuery.
    /// </summary>
    [Serializable]
    internal class AtypeLinePagerDataSource : XWDbPagerDataSource
    {

        public AtypeLinePagerDataSource( IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            // The full parid is saved before ChargeAtypeType overwrites it with a ten-character
            // root or 00000.
            string backParid = qeryParams.GetValue<string>("parid","");
            this.queryParams =qeryParams;
            // MagEType carries the logged-in user id into the search.
            this.queryParams["MagEType"] = UserInfo.UserID;
            ChargeAtypeType( queryParams.GetValue<string>("parid", ""));
            // When neither usercode nor fullname is present, the original parid replaces the root
            // set by ChargeAtypeType, even under type 16; otherwise the root is kept. Example:
            // parid 0000300003001 is cut to 0000300003 and, with no usercode or fullname, restored
            // to 0000300003001.
            if (!queryParams.ContainsKey("usercode") && !queryParams.ContainsKey("fullname"))
                this.queryParams["parid"]=backParid;
            // FiltVal, barcode, ktypeid and the date keys are forced to fixed values, replacing
            // any passed in.
            this.queryParams["FiltVal"] = "";
            this.queryParams["barcode"] = "";
            this.queryParams["ktypeid"] = "00000";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
            // The page number, page count and page size keys all get the same large value, 999999.
            this.queryParams["pageno"] = 999999;
            this.queryParams["pagecount"] = 999999;
            this.queryParams["pagesize"] = 999999;
            // usercode and fullname defaults are set only after the parid decision above, so they
            // cannot make ContainsKey true there.
            this.queryParams.CheckSetValue("usercode", "");
            this.queryParams.CheckSetValue("fullname", "");
        }

        /// <summary>
        /// Runs the base-record search with the parameters prepared in the constructor.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return BaseUtils.SearchBase(queryParams);
        }

        /// <summary>
        /// Sets mode and parid from parid: 00000 is kept whole, anything else is cut to its first
        /// ten characters and matched against four roots, each with its own mode. An unmatched
        /// prefix leaves mode not set by this method and parid unchanged.
        /// </summary>
        private void  ChargeAtypeType(string parid)
        {

            String prstypeid = parid;
            if (prstypeid != "00000")
            {
                prstypeid = AppUtils.Left(prstypeid, 10);
            }



            switch (prstypeid)
            {
                case "00000":
                    this.queryParams["mode"] = BaseTypeOfSearch.Atype5;
                    this.queryParams["parid"] = "00000";
                    break;
                case "0000300003":
                    this.queryParams["mode"] = BaseTypeOfSearch.Atype2;
                    this.queryParams["parid"] = "0000300003";
                    break;
                case "0000400003":
                    this.queryParams["mode"] = BaseTypeOfSearch.Atype3;
                    this.queryParams["parid"] = "0000400003";
                    break;
                case "0000100004":
                    this.queryParams["mode"] = BaseTypeOfSearch.Atype1;
                    this.queryParams["parid"] = "0000100004";
                    break;
                case "0000100002":
                    this.queryParams["mode"] = BaseTypeOfSearch.Atype4;
                    this.queryParams["parid"] = "0000100002";
                    break;
            }

             // Type 16 overrides any match above with the all-types mode and root 00000.
             if( queryParams.GetValue<string>("type")=="16")
             {
                 this.queryParams["mode"] = BaseTypeOfSearch.Atype5;
                 this.queryParams["parid"] = "00000";
             }
        }
    }
}
