/*
 * Backs the goods-bill page: it builds the page context when the page opens and answers the
 * client's AJAX web methods for loading, refreshing, saving and querying bills. Initialize loads
 * or creates the bill through the helper that a subclass supplies in CreateBillHelper. It then
 * fills Context with flags for read-only state, grid layout, line options, printing and buttons,
 * and ends with per-column visibility and read-only lists. The ifDraft and billtype fields are set
 * during Initialize and read by the methods it calls afterwards, so those calls must keep their
 * order. Most web methods open their own DbHelper for one call, and several hand their work to
 * BillUtils or AppServerUtils.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.AC;
using CarpaServer.Auditing;
using CarpaServer.Common;
using CarpaServer.Service;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
using CarpaServer.BillsHelper;
using System.Text.RegularExpressions;
using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 商品单据服务
    /// </summary>
    [NeedLogin]
    public abstract class GoodsBillService : PageService
    {
        /// <summary>
        /// Starts true and is cleared only in Initialize, for a saved bill that is not a draft;
        /// ProcessDraftbillPrint and the button flags read it afterwards, so it must be settled
        /// before they run.
        /// </summary>
        protected bool ifDraft = true;

        /// <summary>
        /// Each subclass supplies the helper for its bill type; ReturnBill, Save, Refresh,
        /// LoadBill, LoadDrafAuditBill and the grid queries all go through it. Save passes null
        /// instead of an open DbHelper.
        /// </summary>
        protected abstract IGoodsBillHelper CreateBillHelper(DbHelper dbHelper);

        public override void Initialize()
        {
            base.Initialize();
            AuditingUtils.getClientInfo();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //列表中的单据如果不是草稿状态也不能修改
                bool isAccountQtyVisible = true;

                // The bill has to exist before anything else is computed, because nearly every
                // later flag reads bill["billtype"]. A new bill comes from helper.NewBill; an
                // existing one is loaded with its custom data.
                IHashObject bill = this.ReturnBill(dbHelper);
                // Copies the bill's Isatypeid1 value into Context, but only when the accounting
                // system is in use.
                Atypeid1(bill);
                string redWord = string.Empty;

                //初始化单据就不调以下数据，这些数据在loadInit那个方法中调用
                if (bill.ContainsKey("billnumberid") && Convert.ToInt32(bill["billnumberid"]) != -1)
                {
                    this.GetIniInfo(bill);
                }

                Context["isini"] = base.PageParams.GetValue<string>("isini");
                if (bill == null)
                    throw new Exception("没有找到该单据！");

                Context["bill"] = bill;


                //判断是否是草稿
                bool isDraftBill = BillUtils.IfDraftBill(dbHelper, UtilsHelper.GetBillnumberId(base.PageParams), Convert.ToInt32(bill["billtype"]));
                Context["IsDraftBill"] = isDraftBill;



                //如果是已审核单据，则不可修改，则可修改设置为否
                if (UtilsHelper.GetBillnumberId(base.PageParams) > 0 && !isDraftBill)
                {
                    // Only a saved bill (id above zero) that is not a draft gets here. It locks
                    // editing, hides the book quantity and picks a colour from the bill's redword
                    // value.
                    this.ifDraft = false;
                    isAccountQtyVisible = false;
                    redWord = this.RedWordColor(bill);
                }

                Context["isAccountQtyVisible"] = isAccountQtyVisible;

                #region 是否高级版

                Context["isv3atype"] = AppUtils.productName ?? "";

                #endregion

                Context["ifDraft"] = ifDraft;
                string stypeid = bill.GetValue<string>("stypeid");
                // Gives 0 (editable) or 1 (read-only). For an initialisation page (isini = "1")
                // the value is replaced by the stype-based rule in GridInitIsReadonly.
                int gridReadOnly = this.GridIsReadonly(dbHelper);
                if (PageParams.GetValue<string>("isini") == "1")
                {
                    gridReadOnly = this.GridInitIsReadonly(dbHelper, stypeid);
                }
                Context["GridReadOnly"] = gridReadOnly;
                // Uses GetBillType, which returns -1 unless a subclass overrides it.
                Context["IfUseMulKtype"] = AppUtils.IfMulKType(GetBillType());
                Context["IfChangeSubsite"] = false;

                Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;//导入明细权限
                Context["RedWord"] = string.Empty;
                Context["RedWordColor"] = redWord;
                Context["NoBillCode"] = UserConfig.NoBillCode;
                Context["mngSerial"] = UserConfig.mngSerial;
                Context["IfDoubleUnit"] = Convert.ToInt32(UserConfig.DoubleUnit);
                Context["costing"] = SysData.Costing;
                // Changing the employee needs the BillEditEmployee setting, and is never offered
                // to the user whose ID is "00001".
                Context["IfChangeEmployee"] = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
                Context["IfNeedsDtype"] = false;
                Context["IfUseSerial"] = AppUtils.CheckCanSerial();
                // Gridtype sets the grid columns. With 1, tax is on and discount is off. With 2,
                // only discount is on. With 3, both are off and the total can be edited. With 4,
                // both are on. For example Gridtype 4 gives taxgridtype true, discountgridtype
                // true, nodiscount true and totalReadOnly true.
                Context["taxgridtype"] = UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4;
                Context["discountgridtype"] = UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4;
                Context["nodiscount"] = (UserConfig.Gridtype != 1 && UserConfig.Gridtype != 3);
                Context["totalReadOnly"] = (UserConfig.Gridtype == 3) ? false : true;
                Context["IfMultiCode"] = (UserConfig.IfMultiCode);
                Context["PrintDraft"] = UserConfig.PrintDraft;
                // The close button appears only when the grid is read-only. The cost-query button
                // also needs the cost-price right, a non-draft bill and a page that is not an
                // initialisation page.
                Context["btnCloseVisible"] = gridReadOnly.Equals(1);
                Context["btnQueryAtypeVisible"] = (gridReadOnly.Equals(1) && Limit.LIMIT_CHECKCOSTPRICE && !ifDraft && PageParams.GetValue<string>("isini") != "1");
                Context["SerialDropDown"] = "0=不打印,1=1个/行,2=2个/行,3=3个/行,4=4个/行,5=5个/行,6=6个/行,7=7个/行,8=8个/行,9=9个/行,10=10个/行";
                Context["SerialPrintNumVisible"] = AppUtils.CheckCanSerial();
                Context["SerialPrintVisible"] = AppUtils.CheckCanSerial() && gridReadOnly.Equals(1);
                Context["ShowGoodsInfo"] = Limit.LIMIT_QP_PTYPE;
                Context["PriceTypeList"] = BillUtils.GetPriceTypeList();
                Context["BuyPriceTypeList"] = BillUtils.GetBuyPriceTypeList();
                Context["GridSelectList"] = "0=出库商品,1=入库商品";

                Context["moneytype"] = GetAccountCurrency();

                // Sets the class-level billtype field. SetVisibleAndReadonly reads it after the
                // using block to pick bill-type exceptions, so this assignment must come before
                // those calls.
                billtype = Convert.ToInt32(bill["billtype"]);
                Context["BillProperty"] = UtilsHelper.GetBillPropertyDs(billtype);
                Context["BillPropertyIndex"] = 1;

                #region 行选项
                //行选项
                Context["IfUserOM"] = false;
                Context["IfUseEntryCodeEXT"] = SysData.IfUseEntryCodeEXT;
                Context["IfUseCargoSpace"] = UserConfig.mngcargospace;
                Context["IfUserFreeCustom"] = SysData.IsFreeItem;
                //整合行选项
                Context["IfUsePEntryCode"] = UserConfig.IfUsePEntryCode;
                Context["IfUsePStandard"] = UserConfig.IfUsePStandard;
                Context["IfUsePType"] = UserConfig.IfUsePType;
                Context["IfUsePArea"] = UserConfig.IfUsePArea;
                // Several line options hold only when a prerequisite also holds. The unit-rate and
                // assistant-unit options need double units. Goods number needs costing method 0 or
                // 3. Produce date and valid date need costing method 3.
                Context["IfUsePUnitRate"] = (UserConfig.DoubleUnit && UserConfig.IfUsePUnitRate);
                Context["isuseforeigncurrency"] = SysData.IsForeignCurrency;
                Context["IfUsePAssistantUnit"] = UserConfig.DoubleUnit && UserConfig.IfUsePAssistantUnit;
                Context["IfUseGoodsNumber"] = UserConfig.IfUseGoodsNumber && (SysData.Costing == 3 || SysData.Costing == 0);
                Context["IfUseProduceDate"] = UserConfig.IfUseProduceDate && SysData.Costing == 3;
                Context["IfUseValidDate"] = UserConfig.IfUseValidDate && SysData.Costing == 3;


                Context["MaxRowCount"] = 500;
                Context["DefaultGridWidth"] = 1010;
                Context["DefaultRowCount"] = 14;
                Context["DefaultDblRowCount"] = 7;
                #endregion
                // Builds the grid configuration object sent to the client, with the final
                // read-only value and the serial-number switch added.
                Context["UserConfig"] = SetUserConfigValue(gridReadOnly);

                //check单据是否是上年单据
                Context["ifyearbill"] = PageParams.GetValue<string>("BillnumberId", "-1") == "-1" ? "0" : ifyearbill(PageParams.GetValue<string>("BillnumberId"));

                Context["systemStatDate"] = AppUtils.CheckSysStartDate();

                //是否显示审核流程按钮
                Context["auditBillProcess"] = (gridReadOnly.Equals(1)
                    && checkBillIsAudit(PageParams.GetValue<string>("BillnumberId")
                        , Convert.ToInt32(bill["billtype"]))) ? true : false;

                Context["billstate"] = BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"]));

                // True only when the accounting system is on and the bill state is 0 or RedBill.
                // The state is fetched twice here, once for each comparison.
                Context["ispass"] = SysData.isuseacsystem && ((int)BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"])) == 0 ||
                             BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"])) == BillState.RedBill);

                Context["billincludefile"] = BillUtils.BillIsIncludeFile(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"]));

                Context["billcompletetotal"] = BillUtils.Billincompletetotal(PageParams.GetValue<string>("BillnumberId"), bill["billtype"].ToString());

                //业绩分配按钮是否显示
                Context["btnPerformanceVisible"] = Limit.LIMIT_YEJI_FENPEI &&
                  !ifDraft && this.IsRedWord(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"])) && AppUtils.ListContains("V3,A8", AppUtils.productName) &&
                  !BillUtils.IfYearBill(dbHelper, PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"]));//去年年结不可以进行业绩分配
                
                // Editing an audited bill forces the client grid to be editable. Flags already
                // derived from the local gridReadOnly, such as btnCloseVisible and
                // SerialPrintVisible, keep the earlier value.
                if (PageParams.GetValue<string>("ModifyAuditBill") == "1")
                {
                    Context["GridReadOnly"] = 0;
                }
                Context["SpecialAuditor"] = AuditingUtils.IsSpecialAuditer(dbHelper, Convert.ToInt32(bill["billtype"]));

                Context["IfStypeCanModify"] = BillUtils.IfStypeCanModify(PageParams.GetValue<string>("BillnumberId", "-1"), Convert.ToInt32(bill["billtype"]).ToString());
                Context["atypeInfo"] = GetMultAtype(PageParams.GetValue<string>("BillnumberId"));

                //是否显示师信通交流面板
                Context["IMSwitch"] = AppUtils.GetWebConfigKeyValue("IMSwitch");

                #region 打印和打印草稿权限
                Context["PrintOrder"] = true;
                // Needs ifDraft already settled, because the print-limit rule for saved bills
                // reads it.
                ProcessDraftbillPrint(gridReadOnly.Equals(1), bill);
                #endregion

                //自定义字段个数
                Context["CustomFieldCount"] = AppUtils.GetWebConfigKeyValue("CustomFieldCount");
                Context["isCustom"] = UserInfo.UserID == "00001";
                if (this.PageParams.GetValue<string>("BillnumberId", string.Empty) != "-1")
                {
                    Context["billCostomSource"] = "";
                }

                #region 需要用准确的Bill信息来做后台处理
                // Runs last inside the using block so that it sees the fully loaded bill. It
                // stores the initialisation date in Context and passes it on with the bill by
                // reference.
                IniDataAndBillcodeSpicialProcess(dbHelper, bill);
                #endregion
            }

            //设置单据操作权限
            SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString()), Context, "");
            SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString() + "Out"), Context, "Out");
            SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString() + "In"), Context, "In");

            //客户化风格权限
            Context["billiscustom"] = BillIsCustomStyle();
        }

        /// <summary>
        /// Sets Context["PrintLimit"]. Bill types that have no draft stage get one rule; other
        /// types get the draft-or-order print rule.
        /// </summary>
        public void ProcessDraftbillPrint(bool gridReadOnly, IHashObject bill)
        {
            bool noDraftBill = BillUtils.IfNoDraftBill((BillType)Convert.ToInt32(bill["billtype"]));

            if (noDraftBill)
            {
                // A no-draft bill opened read-only, with a real id and a source-bill parameter,
                // may always print. Otherwise printing follows the inverse of PrintDraft.
                if (gridReadOnly && PageParams.GetValue<string>("BillnumberId", "-1") != "-1"
                    && PageParams.GetValue<string>("showsourcebill", "") != "")
                    Context["PrintLimit"] = true;
                else
                    //初始化页面的时候,修改可能直接生成单据,导致没有单据打印权限，因而暂时将单据打印权限去掉
                    Context["PrintLimit"] = !UserConfig.PrintDraft;
            }
            else
            {
                // Default for a new bill. A saved bill then uses the rule below instead: drafts
                // need PrintDraft and non-drafts need PrintOrder. For example, a saved non-draft
                // with PrintOrder true gets PrintLimit true.
                Context["PrintLimit"] = !UserConfig.PrintDraft && !UserConfig.PrintOrder;

                //如果是从单据状态列表打开刚审核的单据,应该控制打印单据按钮
                if (PageParams.GetValue<string>("BillnumberId", "-1") != "-1")
                    Context["PrintLimit"] = (ifDraft && UserConfig.PrintDraft) || (!ifDraft && UserConfig.PrintOrder);
            }

            Context["ifnodraftbill"] = noDraftBill;
            Context["showsourcebill"] = PageParams.GetValue<string>("showsourcebill", "");
        }

        public void Atypeid1(IHashObject bill)
        {
            if (!SysData.isuseacsystem)
                return;

            Context["Isatypeid1"] = bill.GetValue<string>("Isatypeid1");
        }

        /// <summary>
        /// The date is stored in Context first because AppServerUtils reads it back from there when
        /// adjusting the bill and its code.
        /// </summary>
        public void IniDataAndBillcodeSpicialProcess(DbHelper dbHelper, IHashObject bill)
        {
            Context["inibilldate"] = GetIniBillDate(dbHelper);

            AppServerUtils.IniDataAndBillcodeSpicialProcess(this.PageParams, dbHelper, ref bill, Context["inibilldate"]);
        }

        /// <summary>
        /// 得到早期化的日期，这个时间作为摘要和单据编号的时间
        /// </summary>
        /// <returns></returns>
        private static string GetIniBillDate(DbHelper db)
        {
            return AppServerUtils.GetIniBillDate(db);
        }

        /// <summary>
        /// Runs on every bill ReturnBill produces. It does nothing when there is no "details" key,
        /// and a null details value becomes an empty list, so the loop simply does not run.
        /// </summary>
        private void LoaDetailHandle(IHashObject bill)
        {
            if (!bill.ContainsKey("details"))
                return;

            HashObjectList detail = (bill["details"] ?? new HashObjectList()) as HashObjectList;

            for (int i = 0; i < detail.Count; i++)
            {
                IHashObject row = detail[i];
                BillUtils.ChangeAssistantUnit(row); //处理大小单位相反的问题
                if (row.ContainsKey("nocompleteqty"))
                    row["nocompleteqty"] = "";    //修改时重置完成数量为ng待计算
            }
        }

        void GetIniInfo(IHashObject bill)
        {
            AppServerUtils.GetIniInfo(this.PageParams, bill);
        }

        /// <summary>
        /// 设置单据操作权限
        /// </summary>
        /// <param name="cols"></param>
        /// <param name="Context"></param>

        public void SetVisibleAndReadonly(OperatorBillAuthority cols, ServerContext Context, string inout)
        {
            IList<string> IsReadonly = new List<string>();
            IList<string> IsVisible = new List<string>();

            string[] taxcols = { "tax", "curmtaxprice", "ntaxtotal", "ntaxmoney", "taxmoney", "taxtotal" };
            string[] discountcols = { "discount", "curmdiscountprice", "ntotal", "mtotal", "discounttotal" };
            string[] submonCols 
                = { "countmqty", "countqty","countnqty","stockmqty","stockqty","stocknqty","munit","mqty","curmsaleprice"
                      ,"unit","qty","price","msaleprice","nsaleprice","unitrate","nunit","nqty","nsaletotal" 
                      ,"total"   ,"base","afterpreference","nocompleteqty","reachqty","discounttotal"};


            // The general columns follow only the operator's rights: hidden when CanShow is false,
            // locked when CanReadonly is true.
            foreach (string strcol in submonCols)
            {
                if (!cols.CanShow(strcol))
                    IsVisible.Add(strcol);
                if (cols.CanReadonly(strcol))
                    IsReadonly.Add(strcol);
            }

            foreach (string strcol in taxcols)
            {
                // Tax columns are also hidden when the grid type has no tax, except for bill types
                // 305, 162, 163, 149, 151, 150 and 148. For example, with Gridtype 2 and bill type
                // 11, all six tax columns are hidden even if rights allow them. A column can be
                // added twice; the list does not remove duplicates.
                if ((!cols.CanShow(strcol) || !(bool)Context["taxgridtype"]) && !AppUtils.CheckExists(billtype.ToString(), "305,162,163,149,151,150,148"))
                    IsVisible.Add(strcol);
                if (cols.CanReadonly(strcol))
                    IsReadonly.Add(strcol);
            }
            foreach (string strcol in discountcols)
            {
                if ((!cols.CanShow(strcol) || !(bool)Context["discountgridtype"]) && !AppUtils.CheckExists(billtype.ToString(), "305,162,163,149,151,150,148"))
                    IsVisible.Add(strcol);
                if (cols.CanReadonly(strcol))
                    IsReadonly.Add(strcol);
            }
            // Without foreign currency, the four total columns are hidden for every bill type
            // outside the listed set.
            if (!SysData.IsForeignCurrency && !AppUtils.CheckExists(billtype.ToString(), "57,17,21,187,188,201,202,9,14,87,71,88,72,16,166,165,167,168,169,170,171,172,173,174,175,183,204,148,150,149,151"))
            {
                IsVisible.Add("taxtotal");
                IsVisible.Add("taxmoney");
                IsVisible.Add("discounttotal");
                IsVisible.Add("total");
            }

            // Without double units, the base-unit and secondary-unit columns are hidden except for
            // the listed types. For the first fourteen of those types, the main-unit columns are
            // hidden instead below.
            if (!UserConfig.DoubleUnit && !AppUtils.CheckExists(billtype.ToString(), "17,21,187,188,201,202,9,14,87,71,88,72,16,127,57,165,166,167,168,169,170,171,172,175,174,173,127,183,148,150,149,151"))
            {
                IsVisible.Add("unit");
                IsVisible.Add("qty");
                IsVisible.Add("stockqty");
                IsVisible.Add("countqty");
                IsVisible.Add("nsaleprice");
                IsVisible.Add("price");
                IsVisible.Add("nunit");
                IsVisible.Add("nqty");
                IsVisible.Add("stocknqty");
                IsVisible.Add("countnqty");
                IsVisible.Add("unitrate");
            }
            if (!UserConfig.DoubleUnit && AppUtils.CheckExists(billtype.ToString(), "17,21,187,188,201,202,9,14,87,71,88,72,16,127"))
            {
                IsVisible.Add("munit");
                IsVisible.Add("mqty");
                IsVisible.Add("msaleprice");
                IsVisible.Add("curmsaleprice");
            }

            // The goods-number column is hidden under costing method 1 or 2, or when goods numbers
            // are off. The Contains check keeps it from being added twice.
            if ((SysData.Costing == 1 || SysData.Costing == 2 || !UserConfig.IfUseGoodsNumber) && !IsVisible.Contains("goodsnumber"))
                IsVisible.Add("goodsnumber");

            // "base" is never left read-only, whatever the rights say.
            if (IsReadonly.Contains("base")) IsReadonly.Remove("base");

            Context["IsReadonly" + inout] = IsReadonly;
            Context["IsVisible" + inout] = IsVisible;
        }

        private bool checkBillIsAudit(string billnumberid, int billtype)
        {
            return AppServerUtils.checkBillIsAudit(billnumberid, billtype);
        }

        /// <summary>
        /// A new bill (id 0 or less) is editable, giving 0. A saved bill gives 0 only when
        /// DraftReadOnly is "0" and Context["IsDraftBill"] is true; anything else gives 1. For
        /// example, a saved draft opened without DraftReadOnly opens read-only.
        /// </summary>
        private int GridIsReadonly(DbHelper dbHelper)
        {
            if (UtilsHelper.GetBillnumberId(base.PageParams) <= 0)
                return 0;
            else
            {
                return !String.IsNullOrEmpty(PageParams.GetValue<string>("DraftReadOnly")) && PageParams.GetValue<string>("DraftReadOnly") == "0"
                     && Convert.ToBoolean(Context["IsDraftBill"]) ? 0 : 1; 
            }
        }

        private int GridInitIsReadonly(DbHelper dbHelper, string stypeid)
        {
            return AppServerUtils.GridInitIsReadonly(this.PageParams, dbHelper, stypeid);
        }

        /// <summary>
        /// 判断科目是否是往来科目
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool TypeidIsOutAccount(string typeid)
        {
            #region 判断是否是往来科目
            return ServiceUtils.GetIniSflag(typeid);
            #endregion
        }

        /// <summary>
        /// 查询单据年
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        private string ifyearbill(string billnumberid)
        {
            // Opens a separate connection instead of reusing the one in Initialize. A missing
            // billindex row gives "0".
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", billnumberid);
                IHashObjectList list = db.Select("select ifyearbill from billindex where billnumberid=@billnumberid");
                if (list.Count == 0)
                    return "0";
                else
                    return list[0]["ifyearbill"].ToString();
            }
        }

        /// <summary>
        /// 是否是未红冲且有金额的单据
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        private bool IsRedWord(string billnumberid, int billtype)
        {
            // Returns true only when the query returns 1, which needs a billindex row with redword
            // 0 and totalmoney minus preferencemoney above zero. For example, totalmoney 100 with
            // preferencemoney 100 gives 0, so the result is false.
            using (DbHelper dbHepler = AppUtils.CreateDbHelper())
            {
                dbHepler.AddParameter("@billnumberid", billnumberid);
                int result = dbHepler.ExecuteIntSQL("select top 1 1  from billindex where billnumberid = @billnumberid and redword = 0  and totalmoney - preferencemoney > 0");
                return result == 1;
            }

        }

        /// <summary>
        /// 红字颜色
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private string RedWordColor(IHashObject bill)
        {
            // A redword value of "1" gives "blue" and "2" gives "red"; any other value, including
            // a missing one, gives an empty string.
            if (bill.GetValue<string>("redword", string.Empty) == "1")
            {
                return "blue";
            }
            else if (bill.GetValue<string>("redword", string.Empty) == "2")
            {
                return "red";
            }
            else
                return string.Empty;
        }


        private string RedWordText(IHashObject bill)
        {
            return string.Empty;
        }

        /// <summary>
        /// Subclasses may override this. An id below zero creates a new bill, while id 0 or above
        /// is loaded and must exist. Custom header and detail data are attached only to loaded
        /// bills, and both paths pass through LoaDetailHandle.
        /// </summary>
        protected virtual IHashObject ReturnBill(DbHelper dbHelper)
        {
            IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
            IHashObject bill = new HashObject();
            if (UtilsHelper.GetBillnumberId(base.PageParams) < 0)
                bill = helper.NewBill();
            else
            {
                bill = helper.LoadBill(UtilsHelper.GetBillnumberId(base.PageParams));

                if (bill == null)
                    throw new Exception("没有找到该单据！");
                
                BillUtils.GetCustomData(dbHelper, bill);
                BillUtils.GetCustomDataDetails(dbHelper, bill);
            }

            LoaDetailHandle(bill);
            return bill;
        }


        /// <summary>
        /// Starts from the stored grid configuration and overrides redword, gridreadonly and
        /// ifuseserial. printorder is forced to 1 when an audited bill is being modified.
        /// </summary>
        private IHashObject SetUserConfigValue(int gridReadOnly)
        {
            HashObject result = BillControlUtils.GetGridConfig();
            result["redword"] = string.Empty;

            result["gridreadonly"] = gridReadOnly;
            result["ifuseserial"] = AppUtils.CheckCanSerial();
            if (this.PageParams.GetValue<string>("ModifyAuditBill") == "1") result["printorder"] = 1;
            return result;
        }

        /// <summary>
        /// Subclasses override this to supply their bill type. The -1 default reaches
        /// AppUtils.IfMulKType in Initialize.
        /// </summary>
        protected virtual int GetBillType()
        {
            return -1;
        }

        [WebMethod]
        public int CheckValidStock(string fullname)
        {
            int result = 0;

            // A PublicManKtyM of "00000" gives 1 without querying. Otherwise the result is the
            // count of non-deleted leaf stock rows that match the input by usercode, fullname or
            // typeid and are among the user's managed warehouses.
            if (UserInfo.PublicManKtyM == "00000")
            {
                result = 1;
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@fullname", fullname);
                    dbHelper.AddParameter("@userid", UserInfo.UserID);
                    result = dbHelper.ExecuteIntSQL("select top 1 count(typeid) as nCount from stock where (usercode = @fullname or fullname = @fullname or typeid=@fullname) and typeid in (select typeid from F_GetManKtype(@userid)) and deleted =0 and sonnum = 0");
                }
            }
            return result;
        }

        [WebMethod]
        public IHashObjectList Save(HashObject bill)
        {
            // The stopwatch is started from the client-sent stopwatchForTest time. The save lap is
            // closed and the timing saved only when SaveBill returns normally; on an exception
            // only HasException is set before rethrowing.
            StopWatchLog.GetStopWatch(UserInfo.UserID).Start(bill.GetValue<DateTime>("stopwatchForTest"));
            StopWatchLog.GetStopWatch(UserInfo.UserID).StartLap("GoodsBillService.save()");

            IGoodsBillHelper helper = this.CreateBillHelper(null);
            IHashObjectList result = null;
            try
            {
                result = helper.SaveBill(bill);
            }
            catch (Exception e)
            {
                StopWatchLog.GetStopWatch(UserInfo.UserID).HasException = true;

                throw e;
            }

            StopWatchLog.GetStopWatch(UserInfo.UserID).StopLap("GoodsBillService.save()");
            StopWatchLog.GetStopWatch(UserInfo.UserID).StopAndSave(bill.GetValue<int>("billtype"), bill.GetValue<string>("billcode"));
            return result;
        }

        /// <summary>
        /// 检查订单单据是否已被删除
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool CheckOrderBillIsUse(int billtype, string billnumberid)
        {
            int isInt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billtype", billtype);
                dbHelper.AddParameter("@billnumberid", billnumberid);
                // The procedure's return value is mapped so that 1 gives false and any other value
                // gives true.
                isInt = dbHelper.ExecuteReturnValueProcedure("Web_CheckOrderBillIsUse");
            }
            return true ? (isInt == 1 ? false : true) : false;
        }

        [WebMethod]
        public IHashObjectList GetBillDetail(string BillNumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.LoadBillDetailSaleOrBuy(dbHelper, BillNumberId);
            }
        }

        //审核订单对话框回调函数
        [WebMethod]
        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId)
        {
            PassVch.IfBillAuditing(ifConfirm, billIndexType, billNumberId);
        }


        /// <summary>
        /// 在Grid里面查询信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GridQueryInfo(HashObject info)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                return helper.GridQueryInfo(info);
            }
        }
        /// <summary>
        /// 查询商品条形码
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryPtypeEntryCode(HashObject info)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                return helper.QueryPtypeEntryCode(info);
            }
        }

        /// <summary>
        /// 查询商品条形码和商品自有字段并赋值到商品基本信息里面
        /// </summary>
        [WebMethod]
        public IHashObjectList QueryPtypeEntryCodeAndPtypeExt(HashObject info)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                return helper.QueryPtypeEntryCodeAndPtypeExt(info);
            }
        }

        /// <summary>
        /// 根据所有相应的单据信息查询商品基础资料
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList QueryPtypeBaseInfoByAllData(HashObject info)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                return helper.QueryPtypeBaseInfoByAllData(info);
            }
        }

        /// <summary>
        /// 如果修改表头上的经手人或分支机构，重新获取单据编号
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="dbHelper"></param>
        /// <param name="newBill"></param>
        private static void SaveBillHeaderInfo(HashObject bill, DbHelper dbHelper, IHashObject newBill)
        {
            if (bill.GetValue<int>("billtype") != 305 && !UserConfig.BillRemStockAndEmployee)
                return;

            bool isNeedGetNewBillCode = false;
            if (newBill.GetValue<string>("etypeid") != bill.GetValue<string>("etypeid"))
            {
                newBill["etypeid"] = bill.GetValue<string>("etypeid");
                newBill["efullname"] = bill.GetValue<string>("efullname");
                // Each changed field is copied over with its display name. Whether the change
                // forces a new code is asked per field name from the code rules. Later checks OR
                // their results into the flag, so one yes is enough.
                isNeedGetNewBillCode = BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "经手人编号");
            }

            if (newBill.GetValue<string>("stypeid") != bill.GetValue<string>("stypeid"))
            {
                newBill["stypeid"] = bill.GetValue<string>("stypeid");
                newBill["sfullname"] = bill.GetValue<string>("sfullname");
                // When SysData.IfSType is set, any change of stype forces a new code without
                // consulting the code rules.
                if (SysData.IfSType)
                    isNeedGetNewBillCode = true;
                else
                    isNeedGetNewBillCode = isNeedGetNewBillCode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "分支机构编号");
            }

            //应收应付账期
            if (newBill.GetValue<string>("Atypeid1") != bill.GetValue<string>("atypeid1"))
            {
                newBill["atypeid1"] = bill.GetValue<string>("atypeid1");
                newBill["atypeid1name"] = bill.GetValue<string>("atypeid1name");
            }

            if (newBill.GetValue<string>("dtypeid") != bill.GetValue<string>("dtypeid"))
            {
                newBill["dtypeid"] = bill.GetValue<string>("dtypeid");
                newBill["dfullname"] = bill.GetValue<string>("dfullname");
                isNeedGetNewBillCode = isNeedGetNewBillCode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "部门编号");
            }

            // The three warehouse fields are compared only when the client bill carries them, so
            // bill types without in/out warehouses skip these checks.
            if (bill.ContainsKey("ktypeidin"))
            {
                if (newBill.GetValue<string>("ktypeidin") != bill.GetValue<string>("ktypeidin"))
                {
                    newBill["ktypeidin"] = bill.GetValue<string>("ktypeidin");
                    newBill["kfullnamein"] = bill.GetValue<string>("kfullnamein");
                    isNeedGetNewBillCode = isNeedGetNewBillCode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }

            if (bill.ContainsKey("ktypeidout"))
            {
                if (newBill.GetValue<string>("ktypeidout") != bill.GetValue<string>("ktypeidout"))
                {
                    newBill["ktypeidout"] = bill.GetValue<string>("ktypeidout");
                    newBill["kfullnameout"] = bill.GetValue<string>("kfullnameout");
                    isNeedGetNewBillCode = isNeedGetNewBillCode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }

            if (bill.ContainsKey("ktypeid"))
            {
                if (newBill.GetValue<string>("ktypeid") != bill.GetValue<string>("ktypeid"))
                {
                    newBill["ktypeid"] = bill.GetValue<string>("ktypeid");
                    newBill["kfullname"] = bill.GetValue<string>("kfullname");
                    isNeedGetNewBillCode = isNeedGetNewBillCode || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }

            // A new code is generated when newBill has none, when a changed field requires it, or
            // when an initialisation date was set. For example, Refresh on an isini page sets
            // inibilldate, so the code is always regenerated there.
            if (string.IsNullOrEmpty(newBill.GetValue<string>("billcode"))
                || isNeedGetNewBillCode || newBill.ContainsKey("inibilldate"))
            {                                                       //如果修改经手人或分支机构了 重新获取单号
                newBill["billcode"] = BillUtils.GetBillCode(dbHelper, newBill);
            }
        }

        /// <summary>
        /// Returns a fresh bill from the helper, carrying over the retail fields, the
        /// initialisation date and the header changes from the client's bill. The client's bill
        /// object itself is only read.
        /// </summary>
        [WebMethod]
        public IHashObject Refresh(HashObject bill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                IHashObject newBill = helper.NewBill();

                //零售单处理
                if (bill.ContainsKey("nid") && bill.GetValue<int>("billtype") == Convert.ToInt32(BillType.SALE_VCHTYPE)
                    && bill.GetValue<string>("nid") != "34" && bill.GetValue<string>("nid") != "-99999")
                {
                    newBill["nid"] = bill.GetValue<string>("nid");
                    newBill["afullname"] = bill.GetValue<string>("afullname");
                }

                //初始化处理
                if (bill.GetValue<string>("isini", "0") != "0")
                    newBill["inibilldate"] = GetIniBillDate(dbHelper);

                // Must run after inibilldate is set above, because its final code check looks for
                // that key.
                SaveBillHeaderInfo(bill, dbHelper, newBill);
                return newBill;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            return BillUtils.QueryBaseInfo(dbtype, queryCode);
        }

        /// <summary>
        /// 查询基础资料信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBaseInfo(HashObject param)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryBaseInfo(dbHelper, param);
            }
        }

        /// <summary>
        /// 查询快递序号
        /// </summary>
        /// <param name="filterStr"></param>
        /// <param name="ntype"></param>
        /// <returns> 
        /// 返回值及其含义:
        /// object[0]:找到数，object[1]:列表Id, object[2]:列表FullName, object[3]:
        /// 列表bTypeId, object[4]:列表bFullName
        /// </returns>
        [WebMethod]
        [NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            return AppServerUtils.SearchExpOrCom(filterStr, ntype);
        }


        /// <summary>
        /// 查询物流商信息
        /// </summary>
        /// <param name="filterStr"></param>
        /// <returns>
        /// 返回值及其含义:
        /// object[0]:找到数，object[1]:物流商Id, object[2]:物流商名称, object[3]:
        /// 往来单位Id, object[4]:往来单位名称
        /// </returns>
        [WebMethod, NeedSyncProxy]
        public object[] SearchTransport(string filterStr)
        {
            int isFoundCount = 0;
            string transportId = "";
            string transportName = "";
            string btypeId = "";
            string bfullName = "";
            string strSQL = "SELECT t.*,b.fullname as bfullname FROM QP_Transport t";
            strSQL += " LEFT JOIN btype b ON t.btypeid = b.typeid WHERE t.UserCode LIKE @filterStr OR t.FullName LIKE @filterStr OR t.PyCode LIKE @filterStr";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The filter is applied with LIKE to user code, full name and pinyin code through
                // one parameter.
                dbHelper.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                DataTable dataTable = dbHelper.ExecuteSQL(strSQL);
                // The first returned element counts matches: 1 fills in the transport and
                // trading-unit fields, 0 leaves them empty, and 2 means several matches, also with
                // empty fields.
                if (dataTable.Rows.Count == 1)
                {
                    isFoundCount = 1;
                    transportId = dataTable.Rows[0]["id"].ToString();
                    transportName = dataTable.Rows[0]["fullname"].ToString();
                    btypeId = dataTable.Rows[0]["btypeid"].ToString();
                    bfullName = dataTable.Rows[0]["bfullname"].ToString();
                }
                else if (dataTable.Rows.Count == 0)
                {
                    isFoundCount = 0;
                    transportId = "";
                    transportName = "";
                    btypeId = "";
                    bfullName = "";
                }
                else
                {
                    isFoundCount = 2;
                    transportId = "";
                    transportName = "";
                    btypeId = "";
                    bfullName = "";
                }
            }
            return new object[] { isFoundCount, transportId, transportName, btypeId, bfullName };
        }

        [WebMethod]
        public IHashObject LoadDrafAuditBill(int billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                // A load result of null becomes an empty HashObject before the file, custom data
                // and atypeid1 lookups, so the method returns an object instead of null.
                IHashObject newBill = helper.LoadBill(billnumberId);

                if (newBill == null)
                {
                    newBill = new HashObject();
                }
                newBill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), Convert.ToInt32(newBill["billtype"]));

                BillUtils.GetCustomData(dbHelper, newBill);
                BillUtils.GetCustomDataDetails(dbHelper, newBill);
                BillUtils.GetAtypeid1Info(dbHelper, newBill);
                if (newBill.ContainsKey("details"))
                {
                    HashObjectList details = (HashObjectList)newBill["details"];
                    for (int i = 0; i < details.Count; i++)
                        BillUtils.ChangeAssistantUnit(details[i]);
                }
                return newBill;
            }
        }

        #region 是否需要重新获取单据编号

        [WebMethod]
        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            return AppServerUtils.IfReGetBillCode(billtype, contrlName);
        }

        [WebMethod]
        public IHashObject ChangeEtypeKtypeGetNewBillCode(HashObject bill)
        {
            return AppServerUtils.ChangeEtypeKtypeGetNewBillCode(bill);
        }

        [WebMethod]
        public IHashObject ChangeBillDateGetNewBillCode(HashObject bill)
        {
            return AppServerUtils.ChangeBillDateGetNewBillCode(bill);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            return AppServerUtils.GetNewBillCode(bill);
        }
        #endregion

        /// <summary>
        /// 从供货明细表中查询供应商商品编码
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetCustomerCode(string btypeid, HashObject[] details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                HashObjectList newDetails = new HashObjectList();
                for (int i = 0, length = details.Length; i < length; i++)
                {
                    // A row without a typeid gets an empty customercode. A row with one gets the
                    // supplier's code only when exactly one PuserCode row matches; zero or several
                    // matches also give an empty string.
                    if (!details[i].ContainsKey("typeid"))
                    {
                        details[i]["customercode"] = "";
                        newDetails.Add(details[i]);
                    }
                    else
                    {
                        dbHelper.AddParameter("btypeid", btypeid);
                        dbHelper.AddParameter("ptypeid", details[i]["typeid"]);
                        IHashObjectList result = dbHelper.Select("SELECT UserCode FROM PuserCode WHERE ptypeid = @ptypeid AND btypeid = @btypeid");
                        if (result.Count == 1)
                        {
                            details[i]["customercode"] = result[0]["usercode"];
                        }
                        else
                        {
                            details[i]["customercode"] = "";
                        }
                        newDetails.Add(details[i]);
                    }
                }
                return newDetails;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.GetBtypePrintInfo(dbHelper, btypeId, stypeId, 0, "-1", "");
            }
        }

        /// <summary>
        /// 进行会员价格监测
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="vipCountType"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList QueryPtypeVipDiscountPrice(HashObjectList bill, string vipCountType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryPtypeVipDiscountPrice(dbHelper, bill, vipCountType);
            }
        }

        /// <summary>
        /// 进行会员价格监测
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="VipInfo"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList QueryRITypeVipDiscountPrice(HashObjectList bill, IHashObject VipInfo)
        {
            return null;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList KtypeChangeQueryCargoSpace(HashObjectList detail, string ktypeid, string InOrOutStock = "ktypeid")
        {
            // The detail fields written depend on which warehouse changed: ktypeid writes
            // cargoid/cargofullname, ktypeidin writes incargoid/cargofullnamein, and ktypeidout
            // writes outcargoid/cargofullnameout.
            string cargoidField = string.Empty;
            string cargofullnameField = string.Empty;

            //根据表头仓库或者出库仓库或者入库仓库，确定货位信息的字段名称
            if (InOrOutStock == "ktypeid")
            {
                cargoidField = "cargoid";
                cargofullnameField = "cargofullname";
            }
            else if (InOrOutStock == "ktypeidin")
            {
                cargoidField = "incargoid";
                cargofullnameField = "cargofullnamein";
            }
            else if (InOrOutStock == "ktypeidout")
            {
                cargoidField = "outcargoid";
                cargofullnameField = "cargofullnameout";
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject result = new HashObject();
                // With no warehouse the cargo becomes 0 with an empty name. When the lookup
                // returns null, the GetValue defaults below give the same 0 and empty name.
                if (string.IsNullOrEmpty(ktypeid))
                {
                    result["cargoid"] = 0;
                    result["fullname"] = "";
                }
                else
                {
                    IHashObject info = BillUtils.QueryCagoInfo(dbHelper, ktypeid);
                    if (info == null)
                    {
                        info = new HashObject();
                    }
                    result = info;
                }

                int cargoid = result.GetValue<int>("cargoid", 0);
                string fullname = result.GetValue<string>("fullname", "");

                foreach (IHashObject row in detail)
                {
                    // Only rows whose wxproperty is "0", or missing, get the warehouse's cargo
                    // space.
                    if (row.GetValue<string>("wxproperty", "0") == "0")
                    {
                        if (row != null)
                        {
                            row[cargoidField] = cargoid;
                            row[cargofullnameField] = fullname;
                        }
                    }
                }
            }
            return detail;
        }

        /// <summary>
        /// 根据库房变化，将库存数变化
        /// </summary>
        /// <param name="detail"></param>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList KtypeChangeQueryAccountQty(HashObjectList detail, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IList ptypeKtypes = new List<HashObject>();
                foreach (IHashObject row in detail)
                {
                    // With a warehouse, every row adds one entry (even with an empty typeid), so
                    // ptypeKtypes has one entry per detail row. The loop below relies on
                    // GetAccountQty returning its list in that same order to index it with i.
                    if (string.IsNullOrEmpty(ktypeid))
                        row["accountqty"] = null;
                    else
                    {
                        IHashObject ptypeKtype = new HashObject();
                        ptypeKtype["typeid"] = row.GetValue<string>("typeid", string.Empty);
                        ptypeKtype["ktypeid"] = ktypeid;
                        ptypeKtypes.Add(ptypeKtype);
                    }
                }

                // With no warehouse, every row's accountqty was already set to null, and the
                // method returns without querying.
                if (string.IsNullOrEmpty(ktypeid))
                    return detail;

                if (detail.Count > 0 && ptypeKtypes.Count > 0)
                {
                    IHashObjectList accQtyList = BillUtils.GetAccountQty(dbHelper, ptypeKtypes);

                    for (int i = 0; i < detail.Count; i++)
                    {
                        // Rows with a null or empty typeid get accountqty null. The others take
                        // qty from the result entry at the same position.
                        if (detail[i] != null && !string.IsNullOrEmpty(detail[i].GetValue<string>("typeid")))
                            if (!string.IsNullOrEmpty(ktypeid))
                                detail[i]["accountqty"] = accQtyList[i].GetValue<decimal>("qty");
                            else
                                detail[i]["accountqty"] = null;
                        else
                            detail[i]["accountqty"] = null;
                    }
                }
            }
            return detail;
        }

        [WebMethod]
        public virtual IHashObject GridKtypeChangeQueryCargoSpace(IHashObject row, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (row != null && !string.IsNullOrEmpty(row.GetValue<string>("typeid")))
                {
                    row["cargospace"] = BillUtils.QueryPtypeCargoSpace(dbHelper, ktypeid, row.GetValue<string>("typeid"));
                    // The out-cargo value copies the looked-up cargo space, so both fields hold
                    // the same value for this row.
                    row["outcargospace"] = row["cargospace"];
                }
            }
            return row;
        }

        [WebMethod, NeedSyncProxy]
        public virtual IHashObject GridKtypeChangeQueryAccountQty(IHashObject row, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (row != null && !string.IsNullOrEmpty(row.GetValue<string>("typeid")))
                {
                    // The quantity is stored as a string, or as null when no warehouse is given.
                    // Rows with no typeid are returned unchanged.
                    row["accountqty"] = string.IsNullOrEmpty(ktypeid) ? null : BillUtils.GetAccountQty(dbHelper, ktypeid, row.GetValue<string>("typeid")).ToString();
                }
            }
            return row;
        }

        [WebMethod, NeedSyncProxy]
        public virtual decimal GridPtypeChangeQueryAccountQty(string ptypeid, string ktypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns 0 when either the goods ID or the warehouse ID is empty.
                if (!string.IsNullOrEmpty(ptypeid) && !string.IsNullOrEmpty(ktypeid))
                {
                    return BillUtils.GetAccountQty(dbHelper, ktypeid, ptypeid);
                }
            }
            return 0;
        }

        [WebMethod, NeedSyncProxy]
        public virtual IHashObjectList GridPtypeChangeQueryAccountQtyIfUseMulKtype(IList billList)
        {
            // A null or empty list returns an empty list without opening a connection.
            if (billList == null || billList.Count == 0)
                return new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.GetAccountQty(dbHelper, billList);
            }
        }

        /// <summary>
        /// 保存不通过，返回有问题的明细项
        /// </summary>
        /// <param name="reInt"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetSaveErrorPtypeList(int reInt)
        {
            return null;
        }

        /// <summary>
        /// 验证往来单位是否禁用
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IfStypeCanModify(string billnumberid, string billtype)
        {
            return BillUtils.IfStypeCanModify(billnumberid, billtype);
        }

        /// <summary>
        /// 返回业务针对的账套
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetMultAtype(string billnumberid)
        {
            return BillUtils.GetMultAtype(billnumberid);
        }


        /// <summary>
        /// 返回业务针对的账套
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        private IHashObjectList GetMultAytpes(string billnumberid)
        {
            return BillUtils.GetMultAtype(billnumberid);
        }

        [WebMethod]
        public IHashObject LoadBill(int billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IGoodsBillHelper helper = this.CreateBillHelper(dbHelper);
                IHashObject newBill = helper.LoadBill(billnumberId);

                return newBill;
            }
        }

        /// <summary>
        /// 检查是否已经生成凭证,主要是开启付款认领的企业使用
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject CheckBillIsHaveVoucher(int billnumberId)
        {
            return AppServerUtils.CheckBillIsHaveVoucher(billnumberId);
        }

        [WebMethod, NeedSyncProxy]
        public bool IsDtypeDisableAndEtypeOper(string dtypeid, string userid)
        {
            return AppServerUtils.IsDtypeDisableAndEtypeOper(dtypeid, userid);
        }

        /// <summary>
        /// 替代ShowImportInfo()函数,增加批次、保质期、生产日期、生产批号显示
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public System.Data.DataTable ShowImportInfo(string userid, string billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string query = string.Empty;
                // Reads the user's staged import rows for this bill type in import order, joined
                // with the goods records the user may access. The LEFT JOIN keeps import rows that
                // have no matching goods record.
                query = @"SELECT '' AS Serial1,
                               A.etypeid,A.billtype,A.ptypeid,A.Qty AS mqty,
                                B.typeId,
				                B.ParId,
				                B.leveal,
				                B.sonnum,
				                B.customitemid,
				                B.customitemfrom,
				                B.customitemname,
				                B.customitemrefid,
				                B.soncount,
				                B.CanModify,
				                B.UserCode,
				                B.FullName,
				                B.Name,
				                B.Standard,
				                B.Type,
				                B.Area,
				                B.BuyUnitId,
				                B.SaleUnitId,
				                B.StockUnitId,
				                B.baseUnitId,
				                B.preprice1,
				                B.preprice2,
				                B.preprice3,
				                B.preprice4,
				                B.preprice5,
				                B.UsefulLifeMonth,
				                B.UsefulLifeDay,
				                B.Comment,
				                B.recPrice,
				                B.deleted,
				                B.ColorGroupID,
				                B.SizeGroupID,
				                B.IfSerial,
				                B.PyCode,
				                B.SerialCount,
				                B.ValidDays,
				                B.DwgNo,
				                B.XiWaMaxNumber,
				                B.ifuseentrycode,
				                B.Brand,
				                B.Import,
				                B.GeneralType,
				                B.GeneralDwgNo,
				                B.Property,
				                B.PackageQty,
				                B.Weight,
				                B.TaxNumber,
				                B.BTypeID,
				                B.FcUnit,
				                B.FcPrice,
				                B.PreBuyPrice1,
				                B.PreBuyPrice2,
				                B.PreBuyPrice3,
				                B.PreBuyPrice4,
				                B.PreBuyPrice5,
				                B.PreSalePrice1,
				                B.PreSalePrice2,
				                B.PreSalePrice3,
				                B.PreSalePrice4,
				                B.PreSalePrice5,
				                B.PreSalePrice6,
				                B.PreSalePrice7,
				                B.PreSalePrice8,
				                B.PreSalePrice9,
				                B.PreSalePrice10,
				                B.RetailPrice,
				                B.TopSalePrice,
				                B.LowSalePrice,
				                B.stopbuy,
				                B.TopBuyPrice,
				                B.AssistantUnitId,
				                B.ProduceUnitId,
                               A.StrEntryCode AS EntryCode,
                               A.StrPrice,
                                A.StrTax AS tax,
                                A.StrDiscount AS discount,
                                A.munitid,
                                A.munit,
                                A.baseunitid AS unitid,
                                A.baseunit AS unit,
                                A.nunitid,
                                A.nunit,
                                A.munitrate,
                                A.unitrate,
                               '' AS MxComment
                               FROM importptypetemp A 
                               LEFT JOIN (SELECT * FROM F_GetManPTypeAll(@userid)) AS B 
                               ON A.ptypeid = B.typeid 
                               WHERE A.etypeid = @userid AND A.billtype = @billtype
                               ORDER BY A.ImportTime";
                // Rows are filtered by the logged-in user's ID taken from UserInfo.
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@billtype", billtype);
                return dbHelper.ExecuteSQL(query);
            }
        }

        /// <summary>
        /// 替代ShowImportInfo()函数,增加批次、保质期、生产日期、生产批号显示,增加经手人价格显示
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public System.Data.DataTable ShowImportInfoByPrices(string userid, string billtype, string prices)
        {
            // The prices value is spliced into the SQL as a column name, not passed as a
            // parameter. It must therefore be non-empty and contain only letters, digits and
            // underscores: "PreSalePrice3" passes, while "a b" or "x;y" throw ArgumentException.
            if (string.IsNullOrEmpty(prices) || !Regex.IsMatch(prices, "^[A-Za-z0-9_]+$"))
                throw new ArgumentException("价格字段名无效！");

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string query = string.Empty;
                // Same import query as ShowImportInfo, with three changes: it adds
                // ptype.ifusegoodsnum and unitstype, and returns the chosen price column as
                // curmsaleprice2.
                query = @"SELECT '' AS Serial1,
                               A.etypeid,A.billtype,A.ptypeid,A.Qty AS mqty,
                                p.ifusegoodsnum,
                                B.typeId,
				                B.ParId,
				                B.leveal,
				                B.sonnum,
				                B.customitemid,
				                B.customitemfrom,
				                B.customitemname,
				                B.customitemrefid,
				                B.soncount,
				                B.CanModify,
				                B.UserCode,
				                B.FullName,
				                B.Name,
				                B.Standard,
				                B.Type,
				                B.Area,
				                B.BuyUnitId,
				                B.SaleUnitId,
				                B.StockUnitId,
				                B.baseUnitId,
				                B.preprice1,
				                B.preprice2,
				                B.preprice3,
				                B.preprice4,
				                B.preprice5,
				                B.UsefulLifeMonth,
				                B.UsefulLifeDay,
				                B.Comment,
				                B.recPrice,
				                B.deleted,
				                B.ColorGroupID,
				                B.SizeGroupID,
				                B.IfSerial,
				                B.PyCode,
				                B.SerialCount,
				                B.ValidDays,
				                B.DwgNo,
				                B.XiWaMaxNumber,
				                B.ifuseentrycode,
				                B.Brand,
				                B.Import,
				                B.GeneralType,
				                B.GeneralDwgNo,
				                B.Property,
				                B.PackageQty,
				                B.Weight,
				                B.TaxNumber,
				                B.BTypeID,
				                B.FcUnit,
				                B.FcPrice,
				                B.PreBuyPrice1,
				                B.PreBuyPrice2,
				                B.PreBuyPrice3,
				                B.PreBuyPrice4,
				                B.PreBuyPrice5,
				                B.PreSalePrice1,
				                B.PreSalePrice2,
				                B.PreSalePrice3,
				                B.PreSalePrice4,
				                B.PreSalePrice5,
				                B.PreSalePrice6,
				                B.PreSalePrice7,
				                B.PreSalePrice8,
				                B.PreSalePrice9,
				                B.PreSalePrice10,
				                B.RetailPrice,
				                B.TopSalePrice,
				                B.LowSalePrice,
				                B.stopbuy,
				                B.TopBuyPrice,
				                B.AssistantUnitId,
				                B.ProduceUnitId
                               ,B." + prices + @" AS curmsaleprice2,
                               A.StrEntryCode AS EntryCode,
                               A.StrPrice,
                                A.StrTax AS tax,
                                A.StrDiscount AS discount,
                                A.munitid,
                                A.munit,
                                A.baseunitid AS unitid,
                                A.baseunit AS unit,
                                A.nunitid,
                                A.nunit,
                                A.munitrate,
                                A.unitrate,
                                A.unitstype,
                               '' AS MxComment
                               FROM importptypetemp A 
                               LEFT JOIN (SELECT * FROM F_GetManPTypeAll(@userid)) AS B 
                               INNER JOIN ptype p ON p.typeid=B.typeid 
                               ON A.ptypeid = B.typeid 
                               WHERE A.etypeid = @userid AND A.billtype = @billtype
                               ORDER BY A.ImportTime";
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@billtype", billtype);
                System.Data.DataTable result = dbHelper.ExecuteSQL(query);

                return result;

            }
        }

        [WebMethod, NeedSyncProxy]
        public int DeleteImportInfo(string userid, string billtype)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Removes only this user's staged rows for the bill type that have deleted = 0,
                // and returns the affected count from ExecuteNonQuerySQL.
                string query = @"DELETE FROM importptypetemp
                                WHERE etypeid = @userid AND billtype = @billtype AND deleted=0";
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@billtype", billtype);
                return dbHelper.ExecuteNonQuerySQL(query);
            }
        }

        [WebMethod]
        public void AddPrintCount(int addcount, string billnumberid, string billtype)
        {
            AppServerUtils.AddPrintCount(addcount, billnumberid, billtype);
        }

        private static void IsNeedAdd(string billnumberid, string billtype, DbHelper db)
        {
            AppServerUtils.IsNeedAdd(billnumberid, billtype, db);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetSallBillCostPrice(HashObject row)
        {
            return BillUtils.GetSallBillCostPrice(row);
        }

        /// <summary>
        /// 根据商品ID 取该商品最近(文档)价格 1、进货价 2、进货预订价 3、进货最低价 4、进货最高价 5、费用单价
        /// </summary>
        /// <param name="data"></param>
        /// <param name="PriceType"></param>
        /// <returns></returns>
        [WebMethod]
        public IList GetPrice(IList data, string PriceType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.GetPrice(dbHelper, data, PriceType);
            }
        }

        /// <summary>
        /// 获取帐套下的币别
        /// </summary>
        /// <returns></returns>
        protected IHashObjectList GetAccountCurrency()
        {
            IHashObjectList currencyList;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                currencyList = VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
            return currencyList;
        }

        /// <summary>
        /// 根据币别查询基础资料
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetAc_CurrencyBasisType(string cid)
        {
            return AppServerUtils.GetAc_CurrencyBasisType(cid);
        }

        /// <summary>
        /// 查询出库库房的默认货位
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetKtypeCargo(string ktypeid)
        {
            IHashObjectList result;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null warehouse ID is sent as an empty string. When no default cargo row is
                // found, the method throws instead of returning an empty list.
                dbHelper.AddParameter("@ktypeid", ktypeid ?? string.Empty);
                result = dbHelper.Select("select CargoID,FullName from CargoType where KtypeID = @ktypeid and IsDefault = 1");
            }

            if (result == null || result.Count == 0)
                throw new ArgumentException("此仓库默认货位不存在！");

            return result;
        }


        /// <summary>
        /// 根据单据ID判断订单是否为期初订单
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        protected bool IsInitOrder(int billnumberid)
        {
            string sql = @"select IsIni from OrderIndex WHERE BillNumberId=@billnumberid";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@billnumberid", billnumberid);
                // True only when IsIni reads as 1; any other value gives false.
                int value = db.ExecuteIntSQL(sql);
                if (value == 1) return true;
                return false;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetIniInfo(string billnumberId)
        {
            return BillUtils.GetIniInfo(billnumberId);
        }

        [WebMethod, NeedSyncProxy]
        public object GetGoodsStocksQTY(HashObject data)
        {
            // Dates are normalised to yyyy-MM-dd before being sent, and a text that DateTime.Parse
            // cannot read throws. The cargo parameters are added only when cargo-space management
            // is on.
            bool UseCargo = UserConfig.mngcargospace;    //允许使用货位
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@PTypeID", data.GetValue<string>("PTypeID", ""));      //商品ID
                db.AddParameter("@KTypeID", data.GetValue<string>("KTypeID", ""));      //仓库ID
                db.AddParameter("@ItemID", data.GetValue<string>("ItemID", "0"));
                db.AddParameter("@GoodsNumber", data.GetValue<string>("GoodsNumber", ""));
                db.AddParameter("@ifwx", data.GetValue<int>("ifwx", 0));
                db.AddParameter("@ifcommission", data.GetValue<int>("ifcommission", 0));
                db.AddParameter("@goodscostprice", data.GetValue<string>("goodscostprice", ""));//商品优先价格计算成本,通过条码取的商品
                string producedate = data.GetValue<string>("producedate", "");
                string validdate = data.GetValue<string>("validdate", "");
                if (string.IsNullOrEmpty(producedate))
                {
                    db.AddParameter("@producedate", "");
                }
                else
                {
                    DateTime dt = DateTime.Parse(producedate);
                    db.AddParameter("@producedate", dt.ToString("yyyy-MM-dd"));
                }

                if (string.IsNullOrEmpty(validdate))
                {
                    db.AddParameter("@validdate", "");
                }
                else
                {
                    DateTime dt = DateTime.Parse(validdate);
                    db.AddParameter("@validdate", dt.ToString("yyyy-MM-dd"));
                }


                if (UseCargo)
                {
                    db.AddParameter("@CargoID", data.GetValue<string>("CargoID", "0"));
                    if (data.GetValue<string>("CargoID") != null)
                        db.AddParameter("@IfUseCargo", data.ContainsKey("CargoID") ? 1 : 0);
                }
                // Returns null before calling the procedure when the warehouse or goods ID is
                // empty, or when CargoID is an empty string. A missing CargoID does not stop the
                // call.
                if (string.IsNullOrEmpty(data.GetValue<string>("KTypeID")) || string.IsNullOrEmpty(data.GetValue<string>("PTypeID")) || data.GetValue<string>("CargoID") == string.Empty)
                {
                    return null;
                }
                // No rows gives 0. Otherwise the method returns the first column of the first row
                // as an untyped object.
                DataTable dtstock = db.ExecuteProcedure("Web_GetGoodsStocksQTY");
                if (dtstock.Rows.Count == 0)
                {
                    if (string.IsNullOrEmpty(data.GetValue<string>("PTypeID"))) return null;
                    else return 0;
                }
                else
                {
                    return dtstock.Rows[0][0];
                }
            }
        }

        /// <summary>
        /// 根据条件查询出红冲账套
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetAtypeIDFullName(string billtype, string stypeid)
        {
            IHashObject returnObj = new HashObject();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int returnValue = 0;
                // The procedure takes billtype and stypeid positionally. When no rows come back
                // the result is an empty object, without atypeid1 keys.
                DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref returnValue, new object[] { billtype, stypeid });

                if (dt != null && dt.Rows.Count > 0)
                {
                    returnObj["atypeid1"] = dt.Rows[0]["atypeid1"];
                    returnObj["atypeid1name"] = dt.Rows[0]["atypeid1name"];

                }
            }

            return returnObj;
        }

        /// <summary>
        /// 检查自定义列是否可以删除
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool CheckCostomColumnCanDelete(IHashObject data)
        {
            return AppServerUtils.CheckCostomColumnCanDelete(data);
        }

        /// <summary>
        /// 获取单据应收应付账期ID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetAtypeId1(IHashObject obj)
        {
            return AppServerUtils.GetAtypeId1(obj);
        }

        /// <summary>
        /// 获取审核往来单位ID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public string GetVerifyStypeId(IHashObject obj)
        {
            return AppServerUtils.GetVerifyStypeId(obj);
        }

        /// <summary>
        /// 获取应收付单据ID
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetVourchBillId(IHashObject obj)
        {
            return AppServerUtils.GetVourchBillId(obj);
        }

        /// <summary>
        /// 修改自定义字段
        /// </summary>
        /// <param name="objList"></param>
        /// <param name="billtype"></param>
        [WebMethod, NeedSyncProxy]
        public void ChangeCostomInfo(IHashObject objList, int billtype)
        {
            CostomFieldServer.SaveCustomBillColumnsDefines(objList, billtype.ToString());
        }

        [WebMethod, NeedSyncProxy]
        public string CheckOrderBillIsStop(IList details)
        {
            string msg = "";
            string rowindexs = "";
            int n = 0;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Each detail row is checked through its orderid, with "-1" when absent. A return
                // of 2 ends the method at once with the stop message; a return of 1 records the
                // row.
                foreach (IHashObject row in details)
                {
                    db.AddParameter("@orderid", row.GetValue<string>("orderid", "-1"));

                    int isInt = 0;
                    isInt = db.ExecuteReturnValueProcedure("Web_CheckOrderBillIsStop");
                    if (isInt == 2)
                    {
                        rowindexs = "调用的单据已被中止，禁止调用";
                        return rowindexs;
                    }
                    else if (isInt == 1)
                    {
                        if (n != 0)
                            rowindexs += ",";
                        // Row numbers are reported from one. For example, rows with __rowIndex 0
                        // and 3 that both return 1 produce "行数为1,4的明细已被中止，禁止调用！".
                        rowindexs += Convert.ToInt32(row["__rowIndex"]) + 1;

                        n++;
                    }
                }


                if (rowindexs != "")
                {
                    msg = "行数为";
                    msg += rowindexs;

                    msg += "的明细已被中止，禁止调用！";
                }
            }
            return msg;
        }

        //加载源单的币别信息
        [WebMethod, NeedSyncProxy]
        public IHashObjectList LoadOldBillIndex(string billNumberId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // billNumberId may hold several comma-separated ids. f_split expands them, and
                // each matching bill yields its currency id and the currency's full name.
                string strSql = @"Select bi.cid,(select fullname from Ac_Currency where cid=bi.CID) as fullname " +
                        " From billindex bi where bi.billnumberid in (select * from f_split(@billnumberid,','))";
                db.AddParameter("billnumberid", billNumberId);

                IHashObjectList list = db.Select(strSql);
                return list;
            }
        }

        #region 判断客户化风格
        protected virtual bool BillIsCustomStyle()
        {
            // Subclasses may override this. Initialize stores the result as
            // Context["billiscustom"].
            return AppServerUtils.BillIsCustomStyle(this.ConfigGUID);
        }

        #endregion


        /// <summary>
        /// Stays -1 until Initialize copies the loaded bill's type into it. SetVisibleAndReadonly
        /// uses it to match bill-type exception lists.
        /// </summary>
        int billtype = -1;
    }
}
