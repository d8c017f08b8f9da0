/*
 * Backs the branch edit page. Initialize fills price, discount and branch-type lists, loads the
 * source record or seeds defaults for a new one, and derives visibility flags from its branchtype
 * and from whether parid, typeid or copyTypeid begin with 00004. Several later flags read
 * Context["IsBillShow"] back, so it is set first. The web methods check codes, pass Add and Save
 * with an extra list to BranchPageHelper, and look up an operator's code and name.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    public class BranchEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["IsBillShow"] = PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow");

            string parid = PageParams.GetValue<string>("parid", "00000");
            string typeid = PageParams.GetValue<string>("typeid", "");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");

            Context["pricetypes"] = AppUtils.GetPriceList("R,S", true, "");
            Context["discounts"] = AppUtils.GetPriceList("D", true, "");
            // If any of the three ids begins with 00004 the branch-type list is built from 0,4,
            // otherwise from 0,3,7.
            Context["branchtypes"] = AppUtils.Left(parid, 5) == "00004" || AppUtils.Left(typeid, 5) == "00004" || AppUtils.Left(copyTypeid, 5) == "00004" ? AppUtils.GetBranchTypeList("0,4") : AppUtils.GetBranchTypeList("0,3,7");

            IHashObject hashObject = new HashObject();
            bool bVisible = false;
            bool priceVisible = false;
            bool jmSystemVisible = false;
            IHashObjectList list = new HashObjectList();


            hashObject = BaseUtils.GetBaseHashObject("BC", typeid, copyTypeid);
            // No fields means nothing was loaded: defaults give branchtype 0 and checkandaccept 1,
            // and btypeid is seeded empty so the name lookup below still has a key.
            if (hashObject.Count == 0)
            {
                hashObject["pricetypeid"] = "";
                hashObject["discounttypeid"] = "";
                hashObject["pricetypeid1"] = "";
                hashObject["discounttypeid1"] = "";
                hashObject["btypeid"] = "";
                hashObject["branchtype"] = 0;
                hashObject["checkandaccept"] = 1;
                //新增和复制时的相同样式
                Context["colType"] = "Add";
                //显示付薪账户
                Context["isShowPayAtypeId"] = false;
            }

            else
            {
                // Flags from the loaded branchtype: 3 sets bVisible and nonzero sets priceVisible;
                // jmSystemVisible set here is replaced further down. On a new record all three
                // stay false.
                bVisible = hashObject.GetValue<int>("branchtype") == 3;
                jmSystemVisible = hashObject.GetValue<int>("branchtype") == 4;
                priceVisible = !(hashObject.GetValue<int>("branchtype") == 0);

                // A loaded record with copyTypeid set still uses the Add layout; only a real edit
                // uses Update, and it shows the pay account unless branchtype is 3.
                if (!string.IsNullOrEmpty(copyTypeid))
                {
                    Context["colType"] = "Add";
                    //显示付薪账户
                    Context["isShowPayAtypeId"] = false;
                }
                else
                {
                    Context["colType"] = "Update";//修改时的样式

                    if (hashObject.GetValue<int>("branchtype", 0) == 3)
                        Context["isShowPayAtypeId"] = false; //显示付薪账户
                    else
                        Context["isShowPayAtypeId"] = true; //显示付薪账户
                }
            }

            // Runs for new and loaded records alike; for a new one btypeid is the empty string
            // seeded above.
            hashObject["bfullname"] = AppUtils.GetBaseFullName("btype", hashObject["btypeid"].ToString());
            // typeid replaces the loaded id, so a copy carries the page's empty typeid.
            hashObject["typeid"] = typeid;
            hashObject["parid"] = parid;
            hashObject["operaterid"] = AppUtils.UserInfo.UserID;

            Context["obj"] = hashObject;
            Context["title"] = "分支机构";
            Context["bVisible"] = bVisible;
            // Reads IsBillShow back from Context, which is why that entry is written before
            // everything else.
            Context["priceVisible"] = priceVisible && !Convert.ToBoolean(Context["IsBillShow"]);
            bool arwarnupVisible = false;
            // Only typeid and copyTypeid are tested, not parid, so a new child of 00004
            // (branchtype 0 by default) never shows this.
            if ((AppUtils.Left(typeid, 5) == "00004" || AppUtils.Left(copyTypeid, 5) == "00004") && hashObject.GetValue<int>("branchtype", 0) != 0)
                arwarnupVisible = true;
            Context["arwarnupVisible"] = arwarnupVisible;
            // True whenever editing or copying; only a plain add is writable.
            Context["IsReadOnly"] = (typeid != "" || copyTypeid != "");
            AppUtils.GetDigits(Context);

            //进销存账户显示
            Context["chkVisible"] = (PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) || typeid != "";
            //判断操作员是否有编辑权限
            Context["btnOkEnabled"] = (typeid == "" || UserLimit.FZJG_XG);
            // Recomputed: needs an existing record (typeid non-empty) starting 00004, sonnum
            // exactly 0 and branchtype 4; a missing sonnum defaults to -1 and fails. Example:
            // typeid 0000400003, sonnum 0, branchtype 4 gives true and heights 270; sonnum 2 gives
            // false and 230.
            jmSystemVisible = (typeid != "" && AppUtils.Left(typeid, 5) == "00004" && hashObject.GetValue<int>("sonnum", -1) == 0) && hashObject.GetValue<int>("branchtype", 0) == 4;
            Context["jmSystemVisible"] = jmSystemVisible;
            Context["heights"] = jmSystemVisible ? 270 : 230;
            Context["phzkVisible"] = (AppUtils.Left(parid, 5) == "00004") || (AppUtils.Left(typeid, 5) == "00004") || (AppUtils.Left(copyTypeid, 5) == "00004");
            #region  返利设置
            //只有经济核算的分支机构才可以显示返利设置
            bool IsShowBackSetting = copyTypeid == "" && (AppUtils.Left(parid, 5) == "00004" || AppUtils.Left(typeid, 5) == "00004") && (priceVisible != false) && !Convert.ToBoolean(Context["IsBillShow"]);
            // IsShowBackSetting is false for copies and, because priceVisible is only set from a
            // loaded record, also for new ones; so rebate settings appear only when editing a
            // loaded record under 00004 with nonzero branchtype and IsBillShow off.
            Context["IsBackShow"] = IsShowBackSetting;
            if (IsShowBackSetting)
            {
                // Rebate rows are fetched by the branch's own typeid.
                Context["dataSource4"] = CarpaServer.Service.SystemConfigPageHelper.GetBackSettingByBranchId(typeid);
            }
            else
            {
                // An explicit null keeps dataSource4 present in Context in every case.
                Context["dataSource4"] = null;
            }
            #endregion
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(), 1);
            }
        }

        [WebMethod]
        public bool Add(HashObject obj, IList list)
        {
            // The extra list is handed unchanged to BranchPageHelper alongside the branch object;
            // Save below does the same.
            return BranchPageHelper.Add(obj, list);
        }

        [WebMethod]
        public bool Save(HashObject obj, IList list)
        {
            return BranchPageHelper.Save(obj, list);
        }

        [WebMethod]
        public IHashObject GetOpInfo(int opid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Raises the command timeout before the single-row lookup; the row aliases
                // usercode as backCode and OperName as BackOperName for the caller.
                db.CommandTimeout = 2000;
                return db.SelectFirstRow(
                    " SELECT op.opid, op.usercode AS backCode,op.OperName AS BackOperName FROM dbo.OperationInfo op WHERE op.OpID = " + opid + " ");
            }
        }
    }
}
