/*
 * Backs the transport-mode edit page. Initialize fills pds with empty fields, then loads an
 * existing QP_Transport record and its linked btype contact when the page is in edit or view mode.
 * SaveData sends the edited fields to QP_OperateTransport. GetBTypeInfo and getBase serve
 * client-side lookups when the user picks a related entry.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public partial class TransportModesEditService : PageService
    {
        override public void Initialize()
        {            
            base.Initialize();
            Context["pds"] = returnData(PageParams);
        }


        /// <summary>
        /// Every key is preset to "" so a new record, or an id that finds no row, still gives the
        /// page a complete set of fields.
        /// </summary>
        private IHashObject returnData(IHashObject PageParams)
        {
            IHashObject pds = new HashObject();
            pds["id"] = "";
            pds["usercode"] = "";
            pds["fullname"] = "";
            pds["pycode"] = "";
            pds["btypeid"] = "";
            pds["bfullname"] = "";
            pds["LinkMan1"] = "";
            pds["Tel"] = "";
            pds["Mobile"] = "";
            pds["comment"] = "";
            // Only "m" and "view" load an existing record; any other ntype leaves the blank
            // defaults.
            if (PageParams["ntype"].ToString() == "m" || PageParams["ntype"].ToString() == "view")
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", PageParams["id"].ToString());
                    System.Data.DataRow dt = dbHelper.ExecuteFirstRowSQL("SELECT a.id,a.fullname,a.usercode,a.pycode,a.btypeid,a.comment,b.FullName AS bfullname,b.LinkMan1,b.LinkMobile1,b.LinkTel1 FROM QP_Transport a LEFT JOIN dbo.btype b ON a.btypeid = b.typeId  WHERE a.id = @typeid");

                    if (dt != null)
                    {
                        pds["id"] = dt["id"];
                        pds["usercode"] = dt["usercode"];
                        pds["fullname"] = dt["fullname"];
                        pds["pycode"] = dt["pycode"];
                        // Columns from the left-joined btype are blank when no btype is linked;
                        // these checks turn such values into "" instead of passing the raw column
                        // value.
                        pds["btypeid"] = string.IsNullOrEmpty(dt["btypeid"].ToString()) ? "" : dt["btypeid"];
                        pds["bfullname"] = string.IsNullOrEmpty(dt["bfullname"].ToString()) ? "" : dt["bfullname"];
                        pds["LinkMan1"] = string.IsNullOrEmpty(dt["LinkMan1"].ToString()) ? "" : dt["LinkMan1"];
                        pds["Tel"] = string.IsNullOrEmpty(dt["LinkTel1"].ToString()) ? "" : dt["LinkTel1"];
                        pds["Mobile"] = string.IsNullOrEmpty(dt["LinkMobile1"].ToString()) ? "" : dt["LinkMobile1"];
                        pds["comment"] = dt["comment"];
                    }
                }
            }
            return pds;
        }

        /// <summary>
        /// Delegates unchanged to the shared base lookup.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject getBase(IHashObject pdata)
        {
            return CarpaServer.Base.BaseUtils.getBase(pdata);
        }
        
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", data["id"]);
                dbHelper.AddParameter("@ntype", data["ntype"]);
                dbHelper.AddParameter("@fullname", data["fullname"]);
                dbHelper.AddParameter("@usercode", data["usercode"]);
                // An empty btypeid is passed as "", and ntype is sent along so the procedure can
                // tell the operations apart.
                dbHelper.AddParameter("@btypeid", string.IsNullOrEmpty(data["btypeid"].ToString())?"":data["btypeid"]);
                dbHelper.AddParameter("@pycode", data["pycode"]);
                dbHelper.AddParameter("@comment", data["comment"]);
                // The procedure's return value goes back to the client as the result code.
                return dbHelper.ExecuteReturnValueProcedure("QP_OperateTransport");
            }
        }



        /// <summary>
        /// Returns contact fields for a btype, preset to "" so an unknown id still yields all three
        /// keys.
        /// </summary>
        [WebMethod,NeedSyncProxy]
        public IHashObject GetBTypeInfo(string BTypeId)
        {
            IHashObject vipData = new HashObject();
            vipData["LinkMan1"] = "";
            vipData["LinkTel1"] = "";
            vipData["LinkMobile1"] = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BTypeId", BTypeId);
                // ISNULL in the query keeps null contact columns as "" in the returned hash.
                System.Data.DataRow dt = dbHelper.ExecuteSingleRowSQL("SELECT ISNULL(LinkMan1,'') AS LinkMan1,ISNULL(LinkTel1,'') AS LinkTel1,ISNULL(LinkMobile1,'') AS LinkMobile1 FROM BType WHERE TypeId = @BTypeId");
                if (dt != null)
                {
                    vipData["LinkMan1"] = dt["LinkMan1"];
                    vipData["LinkTel1"] = dt["LinkTel1"];
                    vipData["LinkMobile1"] = dt["LinkMobile1"];
                }
                return vipData;
            }
        }
    }
}
