/*
 * Builds the server side of a base-information picker. Initialize fills a working hash from the
 * page parameters and lets InitializeGrid choose the columns, title and key field names from the
 * typeflag letter. It then restores a remembered parent id from the session and loads the first
 * data set into Context. InitializeGrid must run before anything reads paridfield or
 * returndatafield, because it writes the resolved names back into the hash that is later passed to
 * the data sources, SetParidFormStore and QuickQueryBaseInfo. The session key
 * Selector_{typeflag}_Parid is shared: SetParidToStore writes it from the browser, and
 * SetParidFormStore reads it on the next load.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using CarpaServer;
using CarpaServer.vch;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Selector
{
    /// <summary>
    /// Abstract page service for the selector dialog. It relies on PageService for PageParams and
    /// Context, and the page built on top reads the Context keys set here. Initialize is the entry
    /// point, and the WebMethod members answer later Ajax calls from the same page.
    /// </summary>
    public abstract class SelectorVService : PageService
    {

        /// <summary>
        /// Order matters here. InitializeGrid runs first so that the selecttype defaults and the
        /// resolved field names are already in gridParams before the add-new rule, the base limit,
        /// the session lookup and the data source read it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // gridParams is the working hash filled from PageParams through CopyTo. Every later
            // step reads and writes this hash, so a restored or cleared parent id ends up here.
            IHashObject gridParams = new HashObject();
            base.PageParams.CopyTo(gridParams);
            this.InitializeGrid(gridParams);

            // Add-new starts from the caller's isaddnew and is false when that key is absent or
            // holds null.
            bool isaddnew = (gridParams.ContainsKey("isaddnew") && gridParams["isaddnew"] != null) ? gridParams.GetValue<bool>("isaddnew") : false;
            #region 新增权限控制
            // Typeflag A never allows add-new, whatever the caller asked.
            if (gridParams.GetValue<string>("typeflag") == "A")
            {
                isaddnew = false;
            }
            // Typeflag O with selecttype exactly "2" turns add-new on whenever UserLimit.CMZ_XZ is
            // true, even if the caller passed false.
            if (gridParams.GetValue<string>("typeflag") == "O" && gridParams.GetValue<string>("selecttype") == "2" && UserLimit.CMZ_XZ)
            {
                isaddnew = true;
            }
            #endregion
            base.Context["isaddnew"] = isaddnew;
            // GetBaseInfoLimit receives gridParams after InitializeGrid has run, so it sees the
            // defaulted selecttype and the resolved field names.
            base.Context["baselimit"] = SelectorServiceUtils.GetBaseInfoLimit(gridParams);
            base.Context["pagernumericcount"] = 5;

            // This is true only when a parent id was just copied from the session into gridParams.
            // Because SetParidFormStore writes that value into gridParams itself, the data source
            // built next is constructed with it.
            bool issetfromstore = SetParidFormStore(gridParams);
            ReportSelectorDS_pager typeDS;
            // P and B use the pager data source, and every other typeflag uses ReportSelectorDS;
            // QuickQueryBaseInfo splits the same way. The P test reads PageParams, while the B
            // test reads gridParams.
            if (this.PageParams.GetValue<string>("typeflag") == "P" || gridParams.GetValue<string>("typeflag") == "B")
            {
                typeDS = new ReportSelectorDS_pager(gridParams);
                if (issetfromstore)
                {
                    // Fallback for a remembered parent that now yields nothing. The key named by
                    // paridfield is set to an empty string and the data source is rebuilt.
                    // Example: the session supplied parid "0001" and that level returns 0 items,
                    // so the grid is rebuilt with parid "" and issetfromstore becomes false.
                    if ((typeDS == null || typeDS.GetItemCount() == 0) && !string.IsNullOrEmpty(gridParams.GetValue<string>("paridfield")))
                    {
                        string _ParidField = gridParams.GetValue<string>("paridfield");
                        gridParams[_ParidField] = "";
                        typeDS = new ReportSelectorDS_pager(gridParams);
                        issetfromstore = false;
                    }
                }
                // The page receives issetfromstore after the fallback. Since SetParidFormStore
                // returns false when paridfield is empty, true here means the remembered parent
                // was applied and produced items.
                base.Context["issetfromstore"] = issetfromstore;
                base.Context["typeds"] = typeDS;
            }
            else
            {
                ReportSelectorDS tempds = new ReportSelectorDS(gridParams);
                if (issetfromstore)
                {
                    // Same fallback as the pager branch, but emptiness is measured by the
                    // QueryData row count instead of GetItemCount.
                    if ((tempds == null || tempds.QueryData.Rows.Count == 0) && !string.IsNullOrEmpty(gridParams.GetValue<string>("paridfield")))
                    {
                        string _ParidField = gridParams.GetValue<string>("paridfield");
                        gridParams[_ParidField] = "";
                        tempds = new ReportSelectorDS(gridParams);
                        issetfromstore = false;
                    }
                }
                base.Context["issetfromstore"] = issetfromstore;
                base.Context["typeds"] = tempds;
            }
            base.Context["printno"] = GetIsPrintNo();
            // initlstparid is forwarded only when it is present and non-empty; otherwise this
            // method sets no such key.
            if (gridParams.ContainsKey("initlstparid") && !string.IsNullOrEmpty(gridParams.GetValue<string>("initlstparid")))
            {
                base.Context["initlstparid"] = gridParams.GetValue<string>("initlstparid");
            }
        }

        /// <summary>
        /// Wraps VchServiceUtils.UseUnique; Initialize stores the result as printno.
        /// </summary>
        private bool GetIsPrintNo() {
            return VchServiceUtils.UseUnique;
        }

        /// <summary>
        /// Fills Context with the title, key field names, grid width and column list for the
        /// typeflag in Params, then copies the resolved field names back into Params. When they are
        /// empty, it also writes selecttype defaults (and for O, parentcontrolid) into Params, so
        /// callers must pass the same hash that later feeds the data source. An unknown typeflag
        /// keeps the generic defaults and an empty column list.
        /// </summary>
        public void InitializeGrid(IHashObject Params)
        {
            // Column definitions are collected per typeflag. Each entry is a HashObject with type,
            // datafield, label, tag, visible, readonly and mustinput. A new HashObject is created
            // before each Add so that no two columns share one instance.
            IHashObjectList infoGridField = new HashObjectList();
            IHashObject field = new HashObject();
            // Generic defaults used when no case matches; each case below overwrites what it
            // needs. The two returnparent fields stay empty for every typeflag except K.
            base.Context["typeidfield"] = "typeid";
            base.Context["paridfield"] = "parid";
            base.Context["sonnumfield"] = "sonnum";
            base.Context["returndatafield"] = "typeid";
            base.Context["returndisplayfield"] = "fullname";
            base.Context["returnparentdatafield"] = "";
            base.Context["returnparentdisplayfield"] = "";
            base.Context["typeflag"] = Params.GetValue<string>("typeflag");
            // Multi-select is on only for the exact value "M" of singelmore. Any other value, or
            // none, gives single select.
            base.Context["isselectmore"] = (Params.GetValue<string>("singelmore") == "M") ? true : false;
            base.Context["issearch"] = true;
            // The default grid width is 368. K widens it to 693, and the O branches for selecttype
            // 101, 5 and the generic fallback narrow it to 200.
            base.Context["gridwidth"] = 368;
            switch (Params.GetValue<string>("typeflag"))
            {
                case "A": //科目
                    base.Context["reporttitle"] = "会计科目信息选择";
                    base.Context["typeidfield"] = "atypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "asonnum";
                    // Most cases follow one rule for return fields: a non-empty caller
                    // returndatafield or returndisplayfield wins; otherwise the type's own id and
                    // full-name columns are used. Example: with no returndatafield the value is
                    // atypeid, and with returndatafield "ausercode" it is ausercode.
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "atypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "afullname";
                    // selecttype defaults are written into Params only when the value is missing
                    // or empty, so a non-empty caller value is kept. The default then travels with
                    // Params to the data source; A defaults to "0".
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "0";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "ausercode";
                    field["label"] = "科目编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "afullname";
                    field["label"] = "科目名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                // B sets no selecttype default, unlike A, C and E.
                case "B": //往来单位
                    base.Context["reporttitle"] = "往来单位信息选择";
                    base.Context["typeidfield"] = "btypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "bsonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "btypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "bfullname";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "busercode";
                    field["label"] = "往来单位编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "bfullname";
                    field["label"] = "往来单位名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                case "C": //机构
                    base.Context["reporttitle"] = "机构信息选择";
                    base.Context["typeidfield"] = "bctypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "bcsonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "bctypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "bcfullname";
                    // C defaults selecttype to "1".
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "1";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "bcusercode";
                    field["label"] = "机构编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "bcfullname";
                    field["label"] = "机构名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                // D has a parent field, as B does, but sets no selecttype default. D is also
                // absent from GetStoreTypeFlagString, so its parent id is never restored from the
                // session.
                case "D": //部门
                    base.Context["reporttitle"] = "部门信息选择";
                    base.Context["typeidfield"] = "dtypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "dsonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "dtypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "dfullname";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "dusercode";
                    field["label"] = "部门编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "dfullname";
                    field["label"] = "部门名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                case "E": //职员
                    base.Context["reporttitle"] = "职员信息选择";
                    base.Context["typeidfield"] = "etypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "esonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "etypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "efullname";
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "0";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "eusercode";
                    field["label"] = "职员编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "efullname";
                    field["label"] = "职员名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                case "I": //VIP卡查询
                    base.Context["reporttitle"] = "VIP卡号选择";
                    base.Context["typeidfield"] = "vcrec";
                    base.Context["paridfield"] = "";
                    base.Context["sonnumfield"] = "";
                    base.Context["returndatafield"] =string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "vcrec" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "cardno";
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "4";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "cardno";
                    field["label"] = "VIP卡号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "holdername";
                    field["label"] = "持卡人";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                // K is the only case that fills the parent return fields, pairing each row with
                // the bctypeid and bcfullname columns used by the C picker. It also widens the
                // grid to 693 and defaults selecttype to "31".
                case "K": //仓库
                    base.Context["reporttitle"] = "仓库信息选择";
                    base.Context["typeidfield"] = "ktypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "ksonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "ktypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "kfullname";
                    base.Context["returnparentdatafield"] = "bctypeid";
                    base.Context["returnparentdisplayfield"] = "bcfullname";
                    base.Context["gridwidth"] = 693;
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "31";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "kusercode";
                    field["label"] = "仓库编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "kfullname";
                    field["label"] = "仓库名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    // Two more read-only columns show the owning organization's code and name, so
                    // K shows four columns.
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "bcusercode";
                    field["label"] = "所属机构编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "bcfullname";
                    field["label"] = "所属机构名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                
                // O hides the previous and next buttons and defaults parentcontrolid to "0". It
                // then branches on selecttype as an exact string, and values other than "1",
                // "101", "5" and "8" fall to the generic branch.
                case "O":
                    //其它
                    base.Context["isshowprev"] = false;
                    base.Context["isshownext"] = false;
                    if (string.IsNullOrEmpty(Params.GetValue<string>("parentcontrolid"))) Params["parentcontrolid"] = "0";
                    if (Params.GetValue<string>("selecttype") == "1")
                    {
                        base.Context["reporttitle"] = "VIP卡类型选择";
                        base.Context["typeidfield"] = "orderid";
                        base.Context["paridfield"] = "";
                        base.Context["sonnumfield"] = "";
                        base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "orderid" : Params.GetValue<string>("returndatafield");
                        base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "fullname";
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "fullname";
                        field["label"] = "类型名称";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "typename";
                        field["label"] = "会员卡种类";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    else if (Params.GetValue<string>("selecttype") == "101")
                    {
                        base.Context["reporttitle"] = "条码类型选择";
                        base.Context["typeidfield"] = "bartypeid";
                        base.Context["paridfield"] = "";
                        base.Context["sonnumfield"] = "";
                        base.Context["returndatafield"] = "bartypeid";
                        base.Context["returndisplayfield"] = "displaybarname";
                        base.Context["gridwidth"] = 200;
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "displaybarname";
                        field["label"] = "条码名称";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    else if (Params.GetValue<string>("selecttype") == "5") //自定义列值
                    {
                        base.Context["reporttitle"] = "自定义列值选择";
                        base.Context["typeidfield"] = "otypeid";
                        base.Context["paridfield"] = "";
                        base.Context["sonnumfield"] = "";
                        base.Context["returndatafield"] = "fullname";
                        base.Context["returndisplayfield"] = "fullname";
                        base.Context["gridwidth"] = 200;
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "fullname";
                        field["label"] = "自定义列值";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    else if (Params.GetValue<string>("selecttype") == "8") //配码
                    {
                        base.Context["reporttitle"] = "配码选择";
                        base.Context["typeidfield"] = "otypeid";
                        base.Context["paridfield"] = "";
                        base.Context["sonnumfield"] = "";
                        base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "otypeid" : Params.GetValue<string>("returndatafield");
                        base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "fullname";
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "usercode";
                        field["label"] = "配码编号";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "fullname";
                        field["label"] = "配码名称";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    else
                    {
                        base.Context["reporttitle"] = "其它信息选择";
                        base.Context["typeidfield"] = "otypeid";
                        base.Context["paridfield"] = "";
                        base.Context["sonnumfield"] = "";
                        base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "otypeid" : Params.GetValue<string>("returndatafield");
                        base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "fullname";
                        base.Context["gridwidth"] = 200;
                        field = new HashObject();
                        field["type"] = "1";
                        field["datafield"] = "fullname";
                        field["label"] = "名称";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    break;
                case "P":
                    //商品查询
                    base.Context["reporttitle"] = "商品信息选择";
                    base.Context["typeidfield"] = "ptypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "psonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "ptypeid" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "pfullname";
                    // QtyShow controls both the showQtyColumn flag and whether a third qty column
                    // is added. A missing key means no quantity column.
                    bool vchQtyShow = Params.ContainsKey("QtyShow") ? Params.GetValue<bool>("QtyShow") : false;
                    base.Context["showQtyColumn"] = vchQtyShow;
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "pusercode";
                    field["label"] = "商品编号";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "pfullname";
                    field["label"] = "商品名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    if (vchQtyShow)
                    {
                        field = new HashObject();
                        // The quantity column uses type "4" plus a typename entry, the same shape
                        // as the price column under R.
                        field["type"] = "4";
                        field["datafield"] = "qty";
                        field["typename"] = "qty";
                        field["label"] = "数量";
                        field["tag"] = "";
                        field["visible"] = "1";
                        field["readonly"] = "1";
                        field["mustinput"] = "0";
                        infoGridField.Add(field);
                    }
                    break;
                // R lists price types. Search is switched off, the row key is displayname, and the
                // column labels depend on a price code taken from selecttype.
                case "R":
                    //价格类型
                    base.Context["isshowprev"] = false;
                    base.Context["isshownext"] = false;
                    base.Context["reporttitle"] = "商品信息选择";
                    base.Context["typeidfield"] = "displayname";
                    base.Context["paridfield"] = "";
                    base.Context["sonnumfield"] = "";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ?
                         "displayname" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ?
                          Params.GetValue<string>("returndisplayfield") : "price";

                    base.Context["issearch"] = false;
                    string pricetypename = "";
                    string pricetypefullname = "";
                    // selecttype must hold at least two comma-separated parts, and the second part
                    // is the price code tested below. For example, "x,S" gives the code "S".
                    string[] da = Params["selecttype"].ToString().Split(',');
                    string priceno = da[1].ToString();

                    // The checks run in order, and each later match overwrites the labels, so the
                    // priority is M, then D or K, then B, then S or R. Example: priceno "sd"
                    // upper-cases to "SD", matches S and then D, and ends with the 折扣 labels. A
                    // code with none of these letters leaves both labels empty.
                    if (priceno.ToUpper().IndexOf('S') >= 0 || priceno.ToUpper().IndexOf('R') >= 0)
                    {
                        pricetypename = "售价类型";
                        pricetypefullname = "价格";
                    }
                    if (priceno.ToUpper().IndexOf('B') >= 0)
                    {
                        pricetypename = "进价类型";
                        pricetypefullname = "价格";
                    }
                    if (priceno.ToUpper().IndexOf('D') >= 0 || priceno.ToUpper().IndexOf('K') >= 0)
                    {
                        pricetypename = "折扣类型";
                        pricetypefullname = "折扣";
                    }
                    if (priceno.ToUpper().IndexOf('M') >= 0)
                    {
                        pricetypename = "抽成率类型";
                        pricetypefullname = "抽成率";
                    }
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "displayname";
                    field["label"] = pricetypename;
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);

                    field = new HashObject();
                    field["type"] = "4";
                    field["typename"] = "price";
                    field["datafield"] = "price";
                    field["label"] = pricetypefullname;
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;

                // For V, the last two assignments fix the return fields to vchtype and vfullname,
                // so caller overrides do not reach Context.
                case "V":
                    //单据类型
                    base.Context["reporttitle"] = "单据类型选择";
                    base.Context["typeidfield"] = "vtypeid";
                    base.Context["paridfield"] = "parid";
                    base.Context["sonnumfield"] = "vsonnum";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "vchtype" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "vfullname";
                    base.Context["returndatafield"] = "vchtype";
                    base.Context["returndisplayfield"] = "vfullname";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "numberhead";
                    field["label"] = "单据缩写";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "vfullname";
                    field["label"] = "单据名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                // N and W are flat lists keyed by pcrec and psrec, and both default selecttype to
                // "-1".
                case "N"://颜色
                    base.Context["reporttitle"] = "颜色选择";
                    base.Context["typeidfield"] = "pcrec";
                    base.Context["paridfield"] = "";
                    base.Context["sonnumfield"] = "";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "pcrec" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? 
                        Params.GetValue<string>("returndisplayfield") : "pcfullname";
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "-1";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "pcusercode";
                    field["label"] = "颜色条码";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "pcfullname";
                    field["label"] = "颜色名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
                case "W":
                    base.Context["reporttitle"] = "尺码选择";
                    base.Context["typeidfield"] = "psrec";
                    base.Context["paridfield"] = "";
                    base.Context["sonnumfield"] = "";
                    base.Context["returndatafield"] = string.IsNullOrEmpty(Params.GetValue<string>("returndatafield")) ? "psrec" : Params.GetValue<string>("returndatafield");
                    base.Context["returndisplayfield"] = !string.IsNullOrEmpty(Params.GetValue<string>("returndisplayfield")) ? Params.GetValue<string>("returndisplayfield") : "psfullname";
                    if (string.IsNullOrEmpty(Params.GetValue<string>("selecttype"))) Params["selecttype"] = "-1";
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "psusercode";
                    field["label"] = "尺码条码";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    field = new HashObject();
                    field["type"] = "1";
                    field["datafield"] = "psfullname";
                    field["label"] = "尺码名称";
                    field["tag"] = "";
                    field["visible"] = "1";
                    field["readonly"] = "1";
                    field["mustinput"] = "0";
                    infoGridField.Add(field);
                    break;
            }
            // The resolved names are written back into Params so that anything given Params
            // afterwards sees them. This includes the data source constructors,
            // SetParidFormStore's paridfield lookup and the hash QuickQueryBaseInfo returns.
            base.Context["InfoGridField"] = infoGridField;
            Params["typeidfield"] = base.Context["typeidfield"];
            Params["paridfield"] = base.Context["paridfield"];
            Params["sonnumfield"] = base.Context["sonnumfield"];
            Params["returndatafield"] = base.Context["returndatafield"];
            Params["returndisplayfield"] = base.Context["returndisplayfield"];
            Params["returnparentdatafield"] = base.Context["returnparentdatafield"];
            Params["returnparentdisplayfield"] = base.Context["returnparentdisplayfield"];
 
        }

        /// <summary>
        /// Lists the typeflags whose parent id may be remembered, wrapped in commas so that lookups
        /// match whole entries. ",K," is found, while an empty flag becomes ",," and a two-letter
        /// flag "AB" becomes ",AB,", and neither of those matches.
        /// </summary>
        private string GetStoreTypeFlagString()
        {
            return ",A,B,C,E,K,P,";
        }

        /// <summary>
        /// Returns true only when it has just copied a remembered parent id from the session into
        /// Params, under the name held in paridfield. InitializeGrid must run first so that
        /// paridfield is set. A non-empty parent id supplied by the caller is never replaced.
        /// </summary>
        public bool SetParidFormStore(IHashObject Params)
        {
            // A is gated by AppUtils.CheckSysCon(143) and every other flag by
            // AppUtils.CheckSysCon(22), and a zero result disables the restore. For A the list
            // test always passes, because A is in the list.
            if (Params.GetValue<string>("typeflag") == "A")
            {
                if (GetStoreTypeFlagString().IndexOf("," + Params.GetValue<string>("typeflag") + ",") < 0 || AppUtils.CheckSysCon(143) == 0)
                {
                    return false;
                }
            }
            else
            {
                if (GetStoreTypeFlagString().IndexOf("," + Params.GetValue<string>("typeflag") + ",") < 0 || AppUtils.CheckSysCon(22) == 0)
                {
                    return false;
                }
            }
            string _paridName = Params.GetValue<string>("paridfield");
            // Flat lists have an empty paridfield and stop here.
            if (string.IsNullOrEmpty(_paridName)) return false;
            if (!Params.ContainsKey(_paridName) || string.IsNullOrEmpty(Params.GetValue<string>(_paridName)))
            {
                // Session key shared with SetParidToStore, for example Selector_P_Parid when
                // typeflag is P.
                string _styname = "Selector_" + Params.GetValue<string>("typeflag") + "_Parid";
                if (HttpContext.Current.Session[_styname] != null)
                {
                    Params[_paridName] = HttpContext.Current.Session[_styname];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes the EveryDay marker and calls ClientUtils.upLogInfo only when the database
        /// marker was stale. Any exception is swallowed, so the caller gets no error either way.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public void UUServer()
        {
            try
            {
                string _EveryDay = AppUtils.EveryDay;
                DateTime dt;
                int tag;
                // Fast path: when the cached AppUtils.EveryDay parses as today, no database work
                // is done. A value that does not parse, or any other date, falls through to the
                // database check.
                if (DateTime.TryParse(_EveryDay, out dt))
                {
                    tag = DateTime.Compare(dt, DateTime.Today);
                    if (tag == 0)
                        return;
                }

                int count = 0;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The SQL builds today's date as yyyy-MM-dd by left-padding month and day.
                    // Month 3 gives '0'+'3' = '03', and month 11 gives '011', whose right two
                    // characters are '11'. The row matches when subvalue is not a date, is empty,
                    // or differs from that string.
                    count = dbHelper.ExecuteIntSQL(@"SELECT 1 FROM dbo.SysData WHERE SubName='EveryDay' and (isdate(subvalue)=0 or subvalue='' or subvalue<>(convert(varchar(4),year(getdate()))+'-'+right('0'+ltrim(convert(varchar(2),month(getdate()))),2)+'-'+right('0'+ltrim(convert(varchar(2),day(getdate()))),2)))");
                    if (count == 1)
                    {
                        // The row is rewritten and the cache updated only on a stale marker. The
                        // cache uses the same yyyy-MM-dd shape, so the fast path matches on the
                        // next call.
                        int count1 = dbHelper.ExecuteIntSQL(@"update dbo.SysData set subvalue=convert(varchar(4),year(getdate()))+'-'+right('0'+ltrim(convert(varchar(2),month(getdate()))),2)+'-'+right('0'+ltrim(convert(varchar(2),day(getdate()))),2) WHERE SubName='EveryDay' ");
                        AppUtils.EveryDay = DateTime.Today.ToString("yyyy-MM-dd");
                    }
                }
                // upLogInfo runs after the DbHelper is disposed, and only for a call that found
                // the marker stale.
                if (count == 1)
                {
                    global::ClientUtils.upLogInfo();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 保存当前选择的父级编号
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        [Galbenia.Web.Ajax.NeedSyncProxy]
        public IHashObject SetParidToStore(IHashObject Params)
        {
            // The reply always carries returndata 0, whether or not anything was stored.
            IHashObject _Return = new HashObject(new string[] { "returndata" }, new object[] { 0 });
            // Flags outside GetStoreTypeFlagString are ignored. Unlike SetParidFormStore, no
            // CheckSysCon test is made here, so the value is saved even when reading it back is
            // turned off.
            if (GetStoreTypeFlagString().IndexOf("," + Params.GetValue<string>("typeflag") + ",") < 0)
            {
                return _Return;
            }
            // Here paridfield comes from the caller's hash rather than from InitializeGrid, so the
            // client must send both the field name and the parent id under that name. A stored
            // value replaces any earlier one for the same typeflag.
            string _paridName = Params.GetValue<string>("paridfield");
            if (Params.ContainsKey(_paridName))
            {
                HttpContext.Current.Session["Selector_" + Params.GetValue<string>("typeflag") + "_Parid"] = Params.GetValue<string>(_paridName);
            }
            return _Return;
        }
        [Galbenia.Web.Ajax.NeedSyncProxy]
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject QuickQueryBaseInfo(IHashObject Params)
        {
            // Runs a one-off lookup with the same parameters the grid uses. InitializeGrid first
            // resolves field names and defaults into Params, and then the whole Params hash is
            // copied into the reply before the query.
            IHashObject _Return = new HashObject();
            InitializeGrid(Params);
            Params.CopyTo(_Return);
            DataTable dt;
            try
            {
                // Same data-source split as Initialize, with P and B using the pager type. Each
                // branch creates its own DbHelper for the query and disposes it right after.
                if (Params.GetValue<string>("typeflag") == "P" || Params.GetValue<string>("typeflag") == "B")
                {
                    //商品，往来单位
                    ReportSelectorDS_pager typeDS = new ReportSelectorDS_pager(Params);
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dt = typeDS.QueryBaseInfo(dbHelper);
                    }
                }
                else
                {
                    ReportSelectorDS TempDs = new ReportSelectorDS(Params);
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dt = TempDs.QueryBaseInfo(dbHelper);
                    }
                }
            }
            catch
            {
                // Any exception while building the data source or querying yields returndatacount
                // 0 and no returndata key.
                _Return["returndatacount"] = 0;
                return _Return;
            }
            _Return["returndatacount"] = dt.Rows.Count;
            // The table is returned only for exactly one match. For example, 3 rows give
            // returndatacount 3 with returndata null, and 0 rows give 0 with null.
            _Return["returndata"] = ((dt.Rows.Count == 1) ? dt : null);
            return _Return;
        }
        [Galbenia.Web.Ajax.WebMethod]
        [Galbenia.Web.Ajax.NeedSyncProxy]
        public IHashObject GetCurOperatorInfo()
        {
            // Reports whether the current operator is a jm operator. Only then are bctypeid and
            // bcfullname added, which are the same names the K picker uses for its parent fields.
            IHashObject _Return = new HashObject();
            _Return["jm"] = AppUtils.UserInfo.IsJmOperator;
            if (AppUtils.UserInfo.IsJmOperator)
            {
                _Return["bctypeid"] = AppUtils.UserInfo.BranchID;
                // Single quotes in BranchID are doubled before it goes into the literal, and + ""
                // turns a null BranchID into an empty string. Only rows with deleted=0 are read.
                string _sql = string.Format("Select fullname From Branch Where deleted=0 and branchid='{0}'", (AppUtils.UserInfo.BranchID + "").Replace("'", "''"));
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    IHashObject _iho = dbHelper.SelectFirstRow(_sql);
                    // bcfullname is taken from the first row returned by SelectFirstRow.
                    _Return["bcfullname"] = _iho.GetValue<string>("fullname");
                }
            }
            return _Return;
        }
    }
}
