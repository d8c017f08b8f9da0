/*
 * Backs the POS registration page in both add and edit mode. Initialize reads posid from the page
 * parameters. When posid is given, it loads the CommonPosInfo row through Select and copies the
 * database columns into form field names; once any sale exists for that POS, it also locks the
 * branch, number and name. When posid is missing, it sets add-mode defaults. Add and Edit send the
 * same parameters to FZPosRegisterAddDelMod and differ only in @Type (1 or 2) and @PosID. The
 * other web methods are lookups and duplicate checks that the client calls. Flags are stored as
 * "0"/"1" strings, and for vipkeyin and lookother a stored "0" means true.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Pos
{
    public class PosAddService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // posid falls back to "" when the parameter is absent, and that empty value selects
            // add mode below.
            string posid = PageParams.GetValue<string>("posid", "");
            IHashObject data = new HashObject();

            // The branch picker starts enabled and is turned off for franchise operators, whose
            // branch is fixed.
            Context["BranchEnable"] = true;
            if (AppUtils.UserInfo.IsJmOperator)
            {
                Context["BranchEnable"] = false;
            }

            Context["PosNumberEnable"] = true;
            Context["PosNameEnable"] = true;

            if (!string.IsNullOrEmpty(posid) && posid != "")
            {
                IHashObject result = Select(posid);
                // When no row matches, objData stays empty and title, issavetype and isnotoperate
                // are never set.
                if (result != null)
                {
                    data["posid"] = posid;
                    // The stored code is copied into both posusercode and usercode.
                    data["posusercode"] = result["usercode"];
                    data["usercode"] = result["usercode"];
                    data["fullname"] = result["fullname"];
                    data["ctypeid"] = result["branchid"];
                    data["ktypeid"] = result["stockid"];
                    data["btypeid"] = result["btypeid"];
                    data["etypeid"] = result["etypeid1"];
                    // A stored iskeyset of "0" becomes true; Add and Edit write it back the
                    // opposite way, so true goes out as "0".
                    data["vipkeyin"] = (result["iskeyset"].ToString() == "0" ? true : false);
                    data["lookother"] = (result["isheadquartersstock"].ToString() == "0" ? true : false);
                    data["pwd"] = result["pospassword"];
                    data["pwdcheck"] = result["pospassword"];
                    data["comment"] = result["comment"];
                
                    // The four ids are turned into display names by base type, so the pickers can
                    // show names as well as ids.
                    data["cfullname"] = AppUtils.GetBaseFullName("branch", result["branchid"].ToString());
                    data["kfullname"] = AppUtils.GetBaseFullName("stock", result["stockid"].ToString());
                    data["bfullname"] = AppUtils.GetBaseFullName("btype", result["btypeid"].ToString());
                    data["efullname"] = AppUtils.GetBaseFullName("employee", result["etypeid1"].ToString());

                    // For isticketcount the mapping is the other way round from iskeyset: "0"
                    // gives false and any other value gives true.
                    Context["issavetype"] = (result["isticketcount"].ToString()=="0"?false:true);
                    Context["isnotoperate"] = false;
                    Context["title"] = "POS登记 - 修改";

                    // IsUpdate returns false once sales exist for this POS, and then branch,
                    // number and name become read-only.
                    if (!IsUpdate(posid))
                    {
                        Context["BranchEnable"] = false;
                        Context["PosNumberEnable"] = false;
                        Context["PosNameEnable"] = false;
                    }
                }

            }
            else
            {
                Context["issavetype"] = true;
                Context["isnotoperate"] = true;
                Context["title"] = "POS登记 - 新增";
                // In add mode a franchise operator's own branch is filled in, matching the
                // disabled branch picker.
                if (AppUtils.UserInfo.IsJmOperator)
                {
                    data["ctypeid"] = AppUtils.UserInfo.BranchID;
                    data["cfullname"] = AppUtils.UserInfo.BranchName;
                }
            }

            Context["objData"] = data;
        }

        /// <summary>
        /// Counts the CommonPosSaleIndex rows for the POS and returns true only when the count is
        /// 0. For example, a count of 3 returns false, and the identifying fields stay locked.
        /// </summary>
        private bool IsUpdate(string posid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@posid", posid);
                int result = dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM CommonPosSaleIndex " +
                                   " WHERE PosID=@posid");
                if (result > 0)
                {
                    return false;
                }
                return true;
            }
        }


        [WebMethod]
        public bool Add(HashObject obj)
        {
            // Registers a new POS. @PosID is empty here, and @Type 1 tells FZPosRegisterAddDelMod
            // to insert. @szETypeId is the logged-in user, while @ETypeId1 is the employee picked
            // on the form. vipkeyin and lookother must be boxed booleans, or the casts throw.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@PosID", "");
                dbHelper.AddParameter("@UserCode", obj["usercode"]);
                dbHelper.AddParameter("@FullName", obj["fullname"]);
                dbHelper.AddParameter("@szBranchid", obj["ctypeid"]);
                dbHelper.AddParameter("@szETypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@szStockid", obj["ktypeid"]);
                dbHelper.AddParameter("@szBTypeId", obj["btypeid"]);
                dbHelper.AddParameter("@IsKeyset", ((bool)obj["vipkeyin"] == true ? "0" : "1"));
                dbHelper.AddParameter("@IsHeadquartersStock", ((bool)obj["lookother"] == true ? "0" : "1"));
                dbHelper.AddParameter("@IsJoinStock", 0);        //是否关联仓库，总是为0，所以查询时不需要
                // The ticket-count flag comes from the client under the key "cwxp" and is passed
                // through unchanged.
                dbHelper.AddParameter("@IsTicketCount", obj["cwxp"]);
                dbHelper.AddParameter("@PosPassword", obj["pwd"]);
                dbHelper.AddParameter("@Comment", obj["comment"]);
                dbHelper.AddParameter("@ETypeId1", obj["etypeid"]);
                dbHelper.AddParameter("@Type", 1);                                    //新增

                // Returns true only when the procedure reports more than zero affected rows.
                int result = dbHelper.ExecuteNonQueryProcedure("FZPosRegisterAddDelMod");
                return result > 0 ?true : false;
            }
        }

        [WebMethod]
        public bool Edit(HashObject obj)
        {
            // Same parameter set as Add, but the existing PosID comes from obj and @Type is 2,
            // which makes the procedure update.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@PosID", obj["posid"]);
                dbHelper.AddParameter("@UserCode", obj["usercode"]);
                dbHelper.AddParameter("@FullName", obj["fullname"]);
                dbHelper.AddParameter("@szBranchid", obj["ctypeid"]);
                dbHelper.AddParameter("@szETypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@szStockid", obj["ktypeid"]);
                dbHelper.AddParameter("@szBTypeId", obj["btypeid"]);
                dbHelper.AddParameter("@IsKeyset", ((bool)obj["vipkeyin"] == true ? "0" : "1"));
                dbHelper.AddParameter("@IsHeadquartersStock", ((bool)obj["lookother"] == true ? "0" : "1"));
                dbHelper.AddParameter("@IsJoinStock", 0);        //是否关联仓库，总是为0，所以查询时不需要
                dbHelper.AddParameter("@IsTicketCount", obj["cwxp"]);
                dbHelper.AddParameter("@PosPassword", obj["pwd"]);
                dbHelper.AddParameter("@Comment", obj["comment"]);
                dbHelper.AddParameter("@ETypeId1", obj["etypeid"]);
                dbHelper.AddParameter("@Type", 2);                //修改
                int result = dbHelper.ExecuteNonQueryProcedure("FZPosRegisterAddDelMod");
                return result > 0 ? true : false;
            }
        }

        [WebMethod]
        public bool IsExistRetailAtypeByBranchId(string branchId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchId",branchId);
                // True when at least one RetailAtype row has a TypeId equal to the given branch
                // id.
                return dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM dbo.RetailAtype WHERE TypeId = @branchId ") > 0;
            }
        }

        [WebMethod]
        public IHashObject Select(string posID)
        {
            // Returns the first CommonPosInfo row for the id; Initialize treats a null result as
            // no such POS.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@posid", posID);
                return dbHelper.SelectFirstRow("SELECT * FROM CommonPosInfo WHERE PosID=@posid");
            }
        }

        /// <summary>
        /// 根据BranchId(机构)查询信息
        /// </summary>
        /// <param name="branchid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject SelectBranchById(string branchid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BranchId", branchid);
                // The inner join adds the branch's Btype name as btypefullname; a branch whose
                // BtypeId has no Btype row returns no row at all.
                return dbHelper.SelectFirstRow("SELECT bt.FullName as btypefullname,b.* FROM Branch AS b  INNER JOIN Btype AS bt ON bt.TypeId=b.BtypeId  WHERE b.BranchId=@BranchId");
            }
        }

        /// <summary>
        /// 根据编码,名称查询，查看代码编码，机构名称是否唯一
        /// </summary>
        /// <param name="data">检查是不是有相同的usercode和fullname</param>
        /// <returns></returns>
        [WebMethod]
        public bool SelectNotDeleteByCode(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string code = data["usercode"].ToString();
                string fullname = data["fullname"].ToString();
                dbHelper.AddParameter("@usercode", code);
                dbHelper.AddParameter("@fullname", fullname);
                // True when any non-deleted POS shares either the code or the name. For example, a
                // new code with a name that is already used still returns true.
                IHashObject retval = dbHelper.SelectFirstRow("SELECT * FROM CommonPosInfo WHERE deleted<>1 AND (usercode=@usercode OR FullName=@fullname ) ");
                if (retval == null || retval.Count == 0) return false;
                return true;
            }
        }

        [WebMethod]
        public bool SelectNotDeleteByUserCode(IHashObject data, string posid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string code = data["usercode"].ToString();
                string fullname = data["fullname"].ToString();
                dbHelper.AddParameter("@usercode", code);
                dbHelper.AddParameter("@fullname", fullname);
                dbHelper.AddParameter("@posid", posid);
                // Same check as SelectNotDeleteByCode, but it leaves out the POS being edited, so
                // a record does not clash with its own code and name.
                IHashObject retval = dbHelper.SelectFirstRow("SELECT * FROM CommonPosInfo WHERE deleted<>1 AND PosID<>@posid AND (usercode=@usercode OR FullName=@fullname ) ");
                if (retval == null || retval.Count == 0) return false;
                return true;
            }
        }

        [WebMethod]
        public IHashObject GetBranchByID(string branchid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchid", branchid);
                // Returns the raw Branch row, without the Btype name that SelectBranchById adds.
                return dbHelper.SelectFirstRow("SELECT * FROM Branch WHERE BranchID=@branchid");
            }
        }
    }
}
