/*
 * Runs a lookup dialog that lists base records in a grid, lets the user pick one or several, and
 * hands the picks back to the caller when the form closes with DoOk. Selection lives in three
 * shared fields: a comma-joined typeid string, a parallel ◆-joined name string, and a list of
 * checked row objects. doCheckBox updates them as boxes are ticked, doBindHistoryData re-ticks
 * rows after each rebind, and doConfirm turns them into form results. Non-empty "newtcbill" or
 * "newtcbilldata" page parameters switch results to row lists in SelectList; otherwise results are
 * typeid and fullname strings. doFormLoading configures the grid from "strflag", and doQuery and
 * dofilter reset the selection before refreshing the pager.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CommonAttribute;

namespace CarpaClient.Common {
    /// <summary> 
    /// 基本信息_扩展视图Action类。 
    /// </summary>
    [ExtendMapAttribute()]
    public class SearchMoreInfoAction : PageAction<SearchMoreInfoForm, SearchMoreInfoServiceProxy> {
        /// <summary>
        /// Typeids of checked rows joined by commas. Unchecking or pruning leaves empty slots in
        /// place, for example ",A,,B", so each position still matches strStockListName.
        /// </summary>
        private string strStockList = "";//选中的基本信息的typeid
        /// <summary>
        /// Names joined by ◆ at the same positions as strStockList. After a multi-select confirm
        /// the separator becomes ';', so readers accept either separator.
        /// </summary>
        private string strStockListName = "";//选中的基本信息的名称
        /// <summary>
        /// Checked row objects used by the newtcbill/newtcbilldata return path. doQuery and
        /// dofilter replace it with a new empty list.
        /// </summary>
        private IHashObjectList li = new HashObjectList();

        /// <summary> 
        /// 创建SearchMoreInfoAction的新实例。 
        /// </summary> 
        public SearchMoreInfoAction(SearchMoreInfoForm form)
            : base(form) {            
        }

        /// <summary> 
        /// 创建SearchMoreInfoAction的新实例。 
        /// </summary> 
        public SearchMoreInfoAction() {
        }

        /// <summary> 
        /// 创建SearchMoreInfoForm窗口。 
        /// </summary>
        /// <returns>返回所创建的SearchMoreInfoForm窗口。</returns> 
        protected override SearchMoreInfoForm CreateForm() {
            return GamlReader.LoadForm<SearchMoreInfoForm>("Common/SearchMoreInfo.gaml");
        }

        /// <summary> 
        /// 窗口初始化。 
        /// </summary> 
        public override void Initialize() {
            base.Initialize();
            // An absent "filterstr" becomes an empty string, so the filter box never holds null.
            // Both Value and Text are set so the shown text and the bound value agree.
            this.Form.filter.Value = this.PageParams.GetValue<string>("filterstr") == null ? string.Empty : this.PageParams.GetValue<string>("filterstr");
            this.Form.filter.Text = this.PageParams.GetValue<string>("filterstr") == null ? string.Empty : this.PageParams.GetValue<string>("filterstr");
        }

        /// <summary> 
        /// 确认按钮。 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        public void doConfirm(object sender, EventArgs e) {
            // Either parameter being non-empty selects the row-list return path, which sets
            // SelectList. Otherwise the typeid/fullname string path below is used.
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", "")) ||
                  !string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbilldata", ""))) {//求商品提成页面调用
                // A non-empty "istext" means single-row mode: only the highlighted grid row is
                // returned and the checkboxes are ignored. doFormLoaded hides the checkbox column
                // in this mode.
                if (this.PageParams.GetValue<string>("istext") != null) {
                    if (this.PageParams.GetValue<string>("istext").ToString().Length > 0) {
                        IHashObjectList d = new HashObjectList();
                        d.Add(this.Form.grid.SelectedRowData);
                        this.Form.SelectList.Value = d as object;
                        this.Form.DoOk();
                    }
                    else {
                        // Reports the message when no row has been checked. Otherwise the
                        // accumulated checked rows go back as the result.
                        UIUtils.CheckError(li.Count == 0, "请选择基本信息！");
                        this.Form.SelectList.Value = li;
                        this.Form.DoOk();
                    }
                }
                else {
                    UIUtils.CheckError(li.Count == 0, "请选择基本信息！");
                    this.Form.SelectList.Value = li;
                    this.Form.DoOk();
                }
            }
            else {
                int i = 0;
                string strstr = "";
                string strstrname = "";
                // "ismultiple" defaults to "1", so only an explicit "0" uses single pick. That
                // path overwrites both strings with the highlighted row's typeid and fullname and
                // ignores any checked boxes.
                if (this.PageParams.GetValue<string>("ismultiple", "1") == "0") {//非多选
                    IHashObject hobj = this.Form.grid.SelectedRowData;
                    strStockList = hobj.GetValue<string>("typeid", "").ToString();
                    strStockListName = hobj.GetValue<string>("fullname", "").ToString();
                }
                else {
                    // Compacts the two parallel lists by dropping empty slots while keeping names
                    // aligned by index. Example: ",A,,B" and "◆a◆◆b" split to ["","A","","B"] and
                    // ["","a","","b"], which gives "A,B" and "a◆b", and then "a;b".
                    string[] strArray = strStockList.Split(',');
                    string[] strArrayName = strStockListName.Split('◆');
                    for (i = 0; i < strArray.Length; i++) {
                        if (strArray[i].ToString() != "") {
                            if (strstr == "") {
                                strstr = strArray[i];
                                // Relies on the name array being at least as long as the typeid
                                // array, which holds because doCheckBox always appends to both in
                                // step.
                                strstrname = strArrayName[i];
                            }
                            else {
                                strstr = strstr + "," + strArray[i];
                                strstrname = strstrname + "◆" + strArrayName[i];
                            }
                        }
                    }
                    strStockList = strstr;
                    // Names leave the dialog ';'-separated. If the dialog stays open, doCheckBox
                    // later splits this string on ';' because it no longer contains ◆.
                    strStockListName = strstrname.Replace('◆', ';');
                }
                // An empty typeid list reports the message instead of returning results.
                UIUtils.CheckError(strStockList == "", "请选择基本信息！");
                // The caller reads the picks from these two fields once DoOk closes the form.
                this.Form.typeid.Value = strStockList;
                this.Form.fullname.Value = strStockListName;
                this.Form.DoOk();
            }
        }

        /// <summary> 
        /// 复选框动作。 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        public void doCheckBox(object sender, ColumnChangeEventArgs e) {
            int i = 0;
            string strstr = "";
            string strstrname = "";
            // The row whose checkbox changed. Its "selected" value already reflects the new state,
            // so the first branch handles ticking and the else branch handles unticking.
            IHashObject hobj = (IHashObject)e.RowData;
            if (hobj.GetValue<Boolean>("selected") == true) {
                if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) {//默认求商品提成页面
                    // In newtcbill mode, rows with child records (sonnum > 0) cannot be ticked.
                    // CheckAlert's result drives the revert: the tick is cleared, written back to
                    // the grid, and the change is cancelled.
                    if (UIUtils.CheckAlert((hobj.GetValue<int>("sonnum") > 0), "不允许选择大类！")) {
                        hobj["selected"] = false;
                        this.Form.grid.ModifyRowData(e.RowIndex, hobj, true);
                        e.Cancel = true;
                        return;
                    }
                }
                // Rebuilds both lists, blanking every entry whose typeid starts with the ticked
                // row's typeid, which covers the row itself and prefix-coded descendants. Blanks
                // keep indexes aligned. Strflag "A" turns this pruning off.
                string[] strArray = strStockList.Split(',');
                string[] strArrayName;
                // The name string may be ◆-joined (built here) or ';'-joined (after doConfirm). A
                // single name with neither separator splits into one element under either
                // separator.
                if (strStockListName.Contains("◆")) {
                    strArrayName = strStockListName.Split('◆');
                }
                else {
                    strArrayName = strStockListName.Split(';');
                }
                string strtype = this.PageParams["strflag"].ToString().ToUpper();
                for (i = 0; i < strArray.Length; i++) {
                    if (strArray[i].ToString() != "") {
                        // The length check stops Substring from throwing when a stored typeid is
                        // shorter than the ticked one. Example: with "001,00101,002" and "001"
                        // ticked, the loop yields ",,,002".
                        if ((strArray[i].ToString().Length >= hobj["typeid"].ToString().Length) && (strArray[i].ToString().Substring(0, hobj["typeid"].ToString().Length) == hobj["typeid"].ToString()) && this.PageParams["strflag"].ToString().ToUpper() != "A") {//一级首位
                            strstr = strstr + ",";
                            strstrname = strstrname + "◆";   
                        }
                        else {
                            // Each kept entry is prefixed with a separator, so the rebuilt strings
                            // start with "," and "◆". Later splits produce a leading empty slot,
                            // which the empty-entry checks skip.
                            strstr = strstr + "," + strArray[i];
                            strstrname = strstrname + "◆" + strArrayName[i];
                        }
                    }
                }
                strStockList = strstr;
                strStockListName = strstrname;
                // Appends the ticked row. Continuing the example gives ",,,002,001". The result is
                // empty only when the old list had no non-empty entries, and then the row becomes
                // the sole entry.
                if (strStockList != "") {
                    strStockList = strStockList + "," + hobj["typeid"].ToString();
                    strStockListName = strStockListName + "◆" + hobj["fullname"].ToString();
                }
                else {
                    strStockList = hobj["typeid"].ToString();
                    strStockListName = hobj["fullname"].ToString();
                }
                // The Contains check keeps the same row object from being added twice when its box
                // is toggled repeatedly.
                if (!li.Contains(hobj)) li.Add(hobj);                
            }
            else {
                // Unticking blanks only the exact typeid match, so descendants pruned earlier are
                // not restored. Blanked slots keep the two lists aligned.
                string[] strArray = strStockList.Split(',');
                string[] strArrayName = strStockListName.Contains("◆") ? strStockListName.Split('◆') : strStockListName.Split(';');
                for (i = 0; i < strArray.Length; i++) {
                    if (strArray[i] != "") {
                        if (strArray[i] == hobj["typeid"].ToString()) {
                            strstr = strstr + ",";
                            strstrname = strstrname + "◆";
                        }
                        else {
                            strstr = strstr + "," + strArray[i];
                            strstrname = strstrname + "◆" + strArrayName[i];
                        }
                    }
                }
                strStockList = strstr;
                strStockListName = strstrname;
                // Keeps li in step with the strings so the row-list return path excludes unticked
                // rows.
                if (li.Contains(hobj)) li.Remove(hobj);
            }
        }

        //数据绑定完成后
        public void doBindHistoryData(object sender, EventArgs e) {
            // This local li is the grid's freshly bound rows, not the checked-row field. Each row
            // whose typeid appears in strStockList is marked selected again, so ticks survive
            // paging and moving between layers.
            IList li = (sender as DataGrid).DataSource;
            if (strStockList != "") {
                int i, j;
                string[] strArray = strStockList.Split(',');
                for (i = 0; i < li.Count; i++) {
                    IHashObject hobj = (IHashObject)li[i];
                    for (j = 0; j < strArray.Length; j++) {
                        if (hobj["typeid"].ToString() == strArray[j].ToString()) {
                            hobj["selected"] = true;
                        }                        
                    }
                }
            }
        }

        /// <summary> 
        /// 回车确认。 
        /// </summary> 
        /// <param name="sender"></param> 
        /// <param name="e"></param> 
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IHashObject hobj = this.Form.grid.SelectedRowData;
            // With no highlighted row, Enter does nothing.
            if (hobj == null) return;

            if ((!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) ||
                  (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbilldata", "")))) {
                // In the commission modes, a row whose sonnum is not "0" has children, so Enter
                // drills into it through the Next button. A leaf confirms through doConfirm, which
                // ignores its arguments.
                if (hobj.GetValue<string>("sonnum") != "0")
                {
                    this.Form.btnNext.DoClick(); 
                }
                else {
                    doConfirm(null,null);
                }
            }
            else {
                // Cancels the key's default handling before confirming, so Enter is consumed by
                // the dialog.
                e.Cancel = true;
                doConfirm(sender,e);
            }
        }
        //层级选择
        public void DoLayerChanging(object sender, XWGridLayerChangingEventArgs e)
        {
            // Only forward moves into a child layer are checked. Moving back is always allowed.
            if (e.IsNext)
            {
                IHashObject hobj = this.Form.grid.SelectedRowData;
                if (hobj == null) return;

                // A leaf row has no layer to enter, so the handler returns and leaves Cancel as it
                // was.
                if (hobj.GetValue<int>("sonnum") == 0)
                    return;
                // Entering is allowed only when the parent row is not ticked. A ticked parent
                // reports the message and the move is cancelled.
                if (hobj.GetValue<bool>("selected")==false) {
                    e.Cancel = false;
                }
                else {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
            
        }

        /// <summary>
        /// Runs before data loads. Columns 1–3 are shown one at a time by strflag: "P" shows column
        /// 2, "WCI" shows column 3, and every other flag shows column 1. strflag must be present,
        /// because its ToString is called unguarded.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e) {
            if (this.PageParams["strflag"].ToString().ToUpper() == "P") {//商品资料
                ((XWBaseInfoColumn)(this.Form.grid).Columns[1]).IsVisible = false;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[2]).IsVisible = true;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[3]).IsVisible = false;
            }
            else if (this.PageParams["strflag"].ToString().ToUpper() == "WCI")
            {//往来实体资料
                ((XWBaseInfoColumn)(this.Form.grid).Columns[1]).IsVisible = false;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[2]).IsVisible = false;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[3]).IsVisible = true;
            }
            else {
                ((XWBaseInfoColumn)(this.Form.grid).Columns[1]).IsVisible = true;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[2]).IsVisible = false;
                ((XWBaseInfoColumn)(this.Form.grid).Columns[3]).IsVisible = false;
            }
            // xc is the same typeid column cast once. The cases below set its TypeName and the
            // grid ConfigID per flag, and an unmatched flag leaves both as loaded from the gaml.
            XWBaseInfoColumn xc = (XWBaseInfoColumn)this.Form.grid.Columns["typeid"];
            switch (this.PageParams["strflag"].ToString().ToUpper()) {
                case "P"://--商品资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "ptype";
                    this.Form.grid.ConfigID = 1;
                    break;
                case "B"://--单位资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "btype";
                    this.Form.grid.ConfigID = 2;
                    break;
                case "J"://--结算方式
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "jtype";
                    this.Form.grid.ConfigID = 3;
                    break;
                case "G"://--业务类型
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "gtype";
                    this.Form.grid.ConfigID = 4;
                    break;
                case "E"://--职员资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "etype";
                    this.Form.grid.ConfigID = 5;
                    break;
                // "O" gets the same type name and ConfigID as "E".
                case "O"://--职员资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "etype";
                    this.Form.grid.ConfigID = 5;
                    break;
                case "K"://--仓库资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "ktype";
                    this.Form.grid.ConfigID = 6;
                    break;
                case "D"://--部门资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "dtype";
                    this.Form.grid.ConfigID = 7;
                    break;
                // For the tree-style categories the column binds to "ntypeid", and the grid's
                // parent-id parameter and typeid field switch to it, so drilling into a layer
                // queries by that field. Strflag "A" also turns off prefix pruning in doCheckBox.
                case "A"://--收支类别    ,根据父节点查询，所以这儿添加了ntypeid
                    xc.TypeName = "atype";
                    xc.DataField = "ntypeid";
                    this.Form.grid.ParentIdParam = "ntypeid";
                    this.Form.grid.TypeIdField = "ntypeid";
                    this.Form.grid.ConfigID = 8;
                    break;
                case "AB"://--收支类别    ,根据父节点查询，所以这儿添加了ntypeid
                    xc.TypeName = "atype";
                    xc.DataField = "ntypeid";
                    this.Form.grid.ParentIdParam = "ntypeid";
                    this.Form.grid.TypeIdField = "ntypeid";
                    this.Form.grid.ConfigID = 8;
                    break;
                case "FY"://--费用类别    ,根据父节点查询，所以这儿添加了ntypeid
                    xc.TypeName = "fy";
                    xc.DataField = "ntypeid";
                    this.Form.grid.ParentIdParam = "ntypeid";
                    this.Form.grid.TypeIdField = "ntypeid";
                    this.Form.grid.ConfigID = 9;
                    break;
                // "FYB", "SR" and "SRB" fall through to one shared configuration.
                case "FYB"://--费用类别    ,根据父节点查询，所以这儿添加了ntypeid
                case "SR":
                case "SRB":
                    xc.TypeName = "atypeall";
                    xc.DataField = "ntypeid";
                    this.Form.grid.ParentIdParam = "ntypeid";
                    this.Form.grid.TypeIdField = "ntypeid";
                    this.Form.grid.ConfigID = 10;
                    break;
                case "GDZC":
                    xc.TypeName = "gdzc";
                    xc.DataField = "ntypeid";
                    this.Form.grid.ParentIdParam = "ntypeid";
                    this.Form.grid.TypeIdField = "ntypeid";
                    this.Form.grid.ConfigID = 11;
                    break;
                case "AREA"://--区域资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "areatype";
                    this.Form.grid.ConfigID = 12;
                    break;
                case "S"://--周转箱资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "stype";
                    this.Form.grid.ConfigID = 13;
                    break;
                case "WC"://--往来单位资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "wctype";
                    this.Form.grid.ConfigID = 14;
                    break;
                case "WCI"://--往来单位资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "wcitype";
                    this.Form.grid.ConfigID = 15;
                    break;
                case "WI"://--往来单位资料
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "witype";
                    this.Form.grid.ConfigID = 16;
                    break;
                case "CARGO":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "cargotype";
                    this.Form.grid.ConfigID = 17;
                    break;
                case "BANK":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "banktype";
                    this.Form.grid.ConfigID = 27;
                    break;
                case "ASSETS":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "assetstype";
                    this.Form.grid.ConfigID = 18;
                    break;
                case "INDEBT":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "indebttype";
                    this.Form.grid.ConfigID = 19;
                    break;
                case "INCOME":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "incometype";
                    this.Form.grid.ConfigID = 20;
                    break;
                case "EXPENS":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "expensetype";
                    this.Form.grid.ConfigID = 21;
                    break;
                case "GXFZ":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "gxindebt";
                    this.Form.grid.ConfigID = 22;
                    break;
                case "GXSR":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "gxincome";
                    this.Form.grid.ConfigID = 23;
                    break;
                case "GXZC":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "gxexpense";
                    this.Form.grid.ConfigID = 24;
                    break;
                case "GXQTZC":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "gxassets";
                    this.Form.grid.ConfigID = 25;
                    break;
                case "SYZQY":
                    ((XWBaseInfoColumn)this.Form.grid.Columns["typeid"]).TypeName = "ownerequity";
                    this.Form.grid.ConfigID = 26;
                    break;
            }
        }

        /// <summary>
        /// A new search clears the typeid list and the checked rows so ticks from earlier results
        /// are not carried over.
        /// </summary>
        public void doQuery(object sender,EventArgs e) {
            IHashObject queryParams;
            strStockList = string.Empty;            
            li = new HashObjectList();
            string a = string.Empty;
            // Starts from the pager's current query params and overwrites the eight search fields.
            queryParams = this.Form.grid.Pager.QueryParams.Clone();
            queryParams["usercode"] = this.Form.usercode.Value;
            queryParams["fullname"] = this.Form.pfullname.Value;
            queryParams["entrycode"] = this.Form.entrycode.Value;
            queryParams["dwgno"] = this.Form.dwgno.Value;
            queryParams["area"] = this.Form.area.Value;
            queryParams["type"] = this.Form.type.Value;
            queryParams["generaltype"] = this.Form.generaltype.Value;
            queryParams["generaldwgno"] = this.Form.generaldwgno.Value;
            // Clearing "filter" makes the search fields, not the quick filter, drive this query.
            queryParams["filter"] = string.Empty;
            this.Form.grid.Pager.Refresh(queryParams, delegate() {
                // After the refresh completes, the Prev/Next buttons are hidden while any search
                // field has a value and shown when all are empty.
                if (queryParams["filter"].ToString() == "")
                {
                    if (CanNotView())
                    {
                        this.Form.btnPre.IsVisible = false;
                        this.Form.btnNext.IsVisible = false;
                    }
                    else
                    {
                        this.Form.btnPre.IsVisible = true;
                        this.Form.btnNext.IsVisible = true;
                    }
                }
            });
        }
        //是否需要隐藏预览按钮
        public bool CanNotView() {
            // Returns true when any of the eight search fields is non-empty. Each field's Value
            // has ToString called on it, so none may be null.
            if (this.Form.usercode.Value.ToString() != "" || this.Form.pfullname.Value.ToString() != "" || this.Form.entrycode.Value.ToString() != ""
                || this.Form.dwgno.Value.ToString() != "" || this.Form.area.Value.ToString() != "" || this.Form.type.Value.ToString() != "" || this.Form.generaltype.Value.ToString() != "" || this.Form.generaldwgno.Value.ToString() != ""
                ) return true;
            return false;
        }

        public void doFilter(object sender, EventArgs e) {
            dofilter();
        }
        /// <summary>
        /// Shared by the filter button and onchange. It clears the selection state the same way
        /// doQuery does.
        /// </summary>
        private void dofilter() {
            strStockList = string.Empty;
            li = new HashObjectList();
            string strbaseid = string.Empty;
            string strfilter = string.Empty;
            string t = Convert.ToString(this.Form.filter.Value);

            // Outside newtcbill mode, Prev/Next are shown only while the quick filter is empty.
            if (string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) {
                this.Form.btnPre.IsVisible = string.IsNullOrEmpty(t);
                this.Form.btnNext.IsVisible = string.IsNullOrEmpty(t);
            }
            // A fresh parameter object is built instead of reusing the pager's params, so values
            // from the search fields are not sent with a quick filter. strbaseid is always empty
            // here.
            IHashObject param = new HashObject();            
            param["strbaseid"] = strbaseid;
            // The show-stopped checkbox is sent as 1 or 0.
            param["showstop"] = this.Form.showstop.IsChecked ? 1 : 0;
            param["filter"] = t;
            this.Form.grid.Pager.Refresh(param);
        }

        public void doFormLoaded(object sender, EventArgs e) {
            // Outside newtcbill mode, Prev/Next start visible only when no initial "filterstr" was
            // passed, matching dofilter's rule. The All and AddType buttons are hidden.
            if (string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) {
                this.Form.btnPre.IsVisible = string.IsNullOrEmpty(this.PageParams.GetValue<string>("filterstr"));
                this.Form.btnNext.IsVisible = string.IsNullOrEmpty(this.PageParams.GetValue<string>("filterstr"));
                this.Form.btnAll.IsVisible = false;
                this.Form.btnAddType.IsVisible = false;
            }
            else {
                if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) {//默认求商品提成页面
                    if (this.PageParams["strflag"].ToString().ToUpper() == "P") {
                        // The All button's visibility comes from server-context flags cast to
                        // bool: "isallp" for "P" and "isalle" for "E". Other flags leave it
                        // unchanged.
                        this.Form.btnAll.IsVisible = (bool)this.ServerContext["isallp"];                
                    }
                    else if (this.PageParams["strflag"].ToString().ToUpper() == "E") {
                        this.Form.btnAll.IsVisible = (bool)this.ServerContext["isalle"]; 
                    }
                    this.Form.btnAddType.IsVisible = true;
                }
            }
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", "")) ||
                !string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbilldata", ""))) {//新建提成与商品提成页面
                // In single-row mode the checkbox column and AddType are hidden, because doConfirm
                // returns only the highlighted row.
                if (this.PageParams.GetValue<string>("istext") != null)  if (this.PageParams.GetValue<string>("istext").ToString().Length > 0) {
                    this.Form.grid.FindColumn("selected").IsVisible = false;
                    this.Form.btnAddType.IsVisible = false;
                }
            }
        }
        //绑定完成
        internal void doBinded(object sender, EventArgs e) {
            // In newtcbill mode, the filter is cleared in the pager's params after each bind, so
            // later layer refreshes are not narrowed by an earlier quick filter.
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", ""))) {//默认求商品提成页面
                IHashObject argument = this.Form.grid.Pager.QueryParams;
                if (argument.ContainsKey("filter"))
                    argument["filter"] = "";
                // When the bound data is a single row labelled "root", that row's display text is
                // replaced and written back to the grid.
                IList rows = this.Form.grid.SaveData();
                if (rows.Count == 1)
                    if (((IHashObject)rows[0]).GetValue<string>("typeid_fullname") == "root") {
                        IHashObject hashObject = (IHashObject)rows[0];
                        hashObject["typeid_fullname"] = "全部提成人";
                        this.Form.grid.ModifyRowData(0, hashObject, true);
                    }
            }
        }
        /// <summary>
        /// Returns one synthetic row standing for the whole set, with typeid "00000" and parid
        /// "root". usercode differs between "P" and "E". Any other flag returns a row with no
        /// fields.
        /// </summary>
        internal void doAll(object sender,EventArgs e) {
            IList lis=new HashObjectList();
            IHashObject hb=new HashObject();
            if (this.PageParams["strflag"].ToString().ToUpper() == "P")
            {
                hb["typeid"] = "00000";
                hb["parid"] = "root";
                hb["usercode"] = "0";
                hb["fullname"] = "全部商品";
            }
            else if (this.PageParams["strflag"].ToString().ToUpper() == "E") {
                hb["typeid"] = "00000";
                hb["parid"] = "root";
                hb["usercode"] = "00000";
                hb["fullname"] = "全部提成人";    
            }
            lis.Add(hb);
            this.Form.SelectList.Value = lis;
            this.Form.DoOk();       
        }

        /// <summary>
        /// Returns a whole category at once. The highlighted row must have children (sonnum not
        /// "0"), and its typeid is stored as "parid" in the page parameters.
        /// </summary>
        internal void doAddType(object sender, EventArgs e) {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return ;
            UIUtils.CheckError(data["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
            this.PageParams["parid"] = data["typeid"];
            if (this.PageParams["strflag"].ToString().ToUpper() == "P") {//选择全部商品
                // The service call is asynchronous. Only a non-empty result fills SelectList,
                // partypeid and big = 1 and closes the dialog, so a null or empty result leaves it
                // open.
                this.Service.GetPtypeAll(data.GetValue<string>("typeid"), delegate(IList result) {
                    if (result == null || result.Count == 0) return;
                    this.Form.SelectList.Value = result;
                    this.Form.partypeid.Value = data.GetValue<string>("typeid");
                    this.Form.big.Value = 1;
                    this.Form.DoOk();
                });
            }
            else if (this.PageParams["strflag"].ToString().ToUpper() == "E") {
                this.Service.GetEtypeAll(data.GetValue<string>("typeid"), delegate(IList result)
                {
                    if (result == null || result.Count == 0) return;
                    this.Form.SelectList.Value = result;
                    this.Form.partypeid.Value = data.GetValue<string>("typeid");
                    this.Form.big.Value = 1;
                    this.Form.DoOk();
                });        
            }
        }

        /// <summary>
        /// In the commission modes, choosing a category row drills into it and choosing a leaf
        /// returns that single row. Otherwise only single-pick mode reacts: categories drill and
        /// leaves confirm. In multi-pick mode nothing happens.
        /// </summary>
        internal void doSelectData(object sender,EventArgs e) {
            if (!string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbill", "")) ||
                !string.IsNullOrEmpty(this.PageParams.GetValue<string>("newtcbilldata", ""))) {//新建提成与商品提成页面
                IHashObject hobj = this.Form.grid.SelectedRowData;
                if (hobj.GetValue<string>("sonnum") != "0") {
                    this.Form.btnNext.DoClick();
                }
                else {
                    IHashObjectList d = new HashObjectList();
                    d.Add(hobj);
                    this.Form.SelectList.Value = d as object;
                    this.Form.DoOk();
                }
            }
            else {
                if (this.PageParams.GetValue<string>("ismultiple", "1") == "0") {
                    IHashObject hobj = this.Form.grid.SelectedRowData;
                    if (hobj.GetValue<string>("sonnum") != "0") {
                        this.Form.btnNext.DoClick();
                    }
                    else
                        doConfirm(sender, e);
                }
            }
        }
        
        /// <summary>
        /// Any change re-runs the quick filter, clearing the selection just as the filter button
        /// does.
        /// </summary>
        internal void onchange(object sender, EventArgs e) {
            dofilter();
        }
    }//end of  class
}//end of namespace
