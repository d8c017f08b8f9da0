//---------------------------------------------------------------------------
// 文件描述：
//      TC基础资料选择器相关窗体的主程序文件。
//---------------------------------------------------------------------------

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

using CarpaServer.Common.Proxy;
using CarpaClient.Common;

using CarpaClient.Common;
using CarpaClient.Report;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Tc
{
    /// <summary>
    /// TC基础信息窗口。
    /// </summary>
    public class TcBasePageAction : PageAction<TcBasePageForm, CarpaServer.Tc.Proxy.TcBasePageServiceProxy>, IXWBaseInfoSelectorPage, IBaseInfoSelectorPage
    {
        //记录当前的父 ID
        private string aparid = "";
        //判断当前是列表还是树视图
        private string treeOrList = "Tree";
        /// <summary>
        /// Stays true until the first non-empty data bind of an account ('a') selector. That bind
        /// then stores the first row's id in firstTypeid, which serves as the base for level
        /// counting.
        /// </summary>
        private bool isfirstLode = true;
        //记住最初的一类资源
        private string firstTypeid = "";
        /// <summary>
        /// Set by DoChangeNotZero so that the next BasicDoLoadData refresh starts at page 0 instead
        /// of the current page. The refresh callback clears it again.
        /// </summary>
        private bool isChangeNoZero = false;
        public string type;
        private string typeName;
        /// <summary>
        /// Depth below the starting level. DoRowDoubleClick raises it by one, DoCancel lowers it by
        /// one, and DoAfterDataBind recomputes it from the id length. A value above 0 gives the
        /// cancel button its back caption, and DoCancel reads that caption to decide between going
        /// up and closing.
        /// </summary>
        private int Next;
        /// <summary>
        /// True while the grid shows search results. DoAfterDataBind then sets Next to 0, so the
        /// cancel button exits instead of going up a level.
        /// </summary>
        private bool isSearch = false;
        /// <summary>
        /// Read from the TC_FIND_TYPE mode parameter. For products, the values PTYPE_GIFT and
        /// PTYPE_PROJ add query parameters in InitParam and extra columns in CreateGridColumn.
        /// </summary>
        private string findType = "";
        private string strStockList = "";
        //原替换的typeid
        private string beforeReplaceTypeid = "";
        private string tmpReplaceParid;
        /// <summary>
        /// Parent of the product that DoReplace switched away from. Leaving replace mode reloads
        /// this level.
        /// </summary>
        private string replaceParid;
        /// <summary>
        /// True while the grid lists replacement products. In that state the all-select buttons are
        /// hidden, DoAfterDataBind skips level counting, and both DoCancel and a second DoReplace
        /// lead back to the original level.
        /// </summary>
        private bool isrepalce = false;
        //根父级编号
        private string baseParid = "00000";
        //上次查询的内容
        private string searchString = "";
        /// <summary>
        /// True only around DoFilter's BasicDoLoadData call, which makes that refresh start at page
        /// 0 instead of the current page.
        /// </summary>
        private bool isQuery = false;
        //最后选择的父层ID
        private string FParid = "00000";

        // 存储选择器树列表是否为列表显示模式。否：0 是：1
        private int FTreeListMode = 0;
        /// <summary>
        /// Records whether the List unit was still present after SelectBasicData pruned the units.
        /// DoChangeNotZero uses it to add List back when the non-zero box is cleared.
        /// </summary>
        private bool hashInsert = false;
        private int FBarcodeMatch = 0;
        /// <summary>
        /// Whether the multi-select box is ticked. With ShowSingle it decides whether the collected
        /// selection survives navigation, in CheckData and in BasicDoLoadData.
        /// </summary>
        private bool FMutuSele = false;
        private int NewAddFlag = 0;
        private int TreeListMode = 0;
        // 存储基本资料选择器是否允许选择父节点。否：0 是：1
        private bool CanSeleParNode = false;

        private bool FIsReplacer = false;
        private bool HHMultiSelect = false;

        private int FSelfBtID = 0;

        private string IniParid;
        // 是否限于只支持单个选择器只能单选网格基础资料，
        private bool FOnlyOneSlur = false;
        // 是否限于只支持单行单选只能单选，默认
        private bool FOnlyOneSingleRow = false;

        /// <summary>
        /// Wraps an already built form; the parameterless constructor leaves form creation to
        /// CreateForm.
        /// </summary>
        public TcBasePageAction(TcBasePageForm form)
            : base(form)
        {
        }

        public TcBasePageAction()
        {
        }

        /// <summary>
        /// Builds the selector form from the Tc/TcBasePage.gaml layout when no form was supplied.
        /// </summary>
        protected override TcBasePageForm CreateForm()
        {
            return GamlReader.LoadForm<TcBasePageForm>("Tc/TcBasePage.gaml");
        }

        // 对应基础资料类型的类型ID字段
        public string sztypeid
        {
            get
            {
                // Maps the type code to the id field name used in rows and page parameters. The
                // four fixed-asset codes have their own names; any other code gets 'typeid'
                // appended, so 'p' gives 'ptypeid' and an empty code gives just 'typeid'.
                switch (type)
                {
                    case "fd":
                        return "fixedtypeid";
                    case "fdc":
                        return "fixedchangetypeid";
                    case "fdu":
                        return "fixeduseofid";
                    case "fda":
                        return "fixedassetsid";
                    default:
                        return type + "typeid";
                }
            }
        }
        // 对应基础资料类型的全名字段
        private string szfullname
        {
            get
            {
                // Same mapping for the full-name field, used by DoSelectAll to build its
                // placeholder row; for example 'k' gives 'kfullname'.
                switch (type)
                {
                    case "fd":
                        return "fixedtypename";
                    case "fdc":
                        return "fixedchangename";
                    case "fdu":
                        return "fixeduseofname";
                    case "fda":
                        return "fixedassetsname";
                    default:
                        return type + "fullname";
                }
            }
        }
        // 对应基础资料类型的编码字段
        private string szusercode
        {
            get
            {
                // Same mapping for the user-code field, also used by DoSelectAll; for example 'b'
                // gives 'busercode'.
                switch (type)
                {
                    case "fd":
                        return "fixedtypecode";
                    case "fdc":
                        return "fixedchangecode";
                    case "fdu":
                        return "fixeduseofcode";
                    case "fda":
                        return "fixedassetscode";
                    default:
                        return type + "usercode";
                }
            }
        }

        #region 属性

        /// <summary>
        /// 返回的基本信息数组。
        /// </summary>
        public IHashObjectList ReturnRowDataList { get; private set; }

        /// <summary>
        /// TC模式，Param的子属性在这里使用
        /// </summary>      
        public GraspControls.Tc.SelectorMode TcMode { get; set; }

        /// <summary>
        /// 用于确保从TC窗口返回后，不影响焦点
        /// </summary>
        public GraspControls.GraspXWSelectorEdit OwnerEdit
        {
            get
            {
                // The owning selector edit is carried in the form's Tag. The direct cast throws if
                // Tag holds another type, and a null Tag yields null, which DoFormLoading tests
                // before resolving the mode.
                return (GraspControls.GraspXWSelectorEdit)Form.Tag;
            }
        }

        /// <summary>
        /// 窗体表格控件对象。
        /// </summary>
        public XWGrid XWGrid
        {
            get
            {
                return this.Form.Grid;
            }
        }

        /// <summary>
        /// 是否已经查询了
        /// </summary>
        public bool HasSearched
        {
            get
            {
                // Counts as searched when the mode has no Search unit at all, or when the replace
                // page parameter is 1, which DoReplace sets while replacement products are shown.
                return (!this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Search) || this.PageParams.GetValue("replace", 0) == 1);
            }
        }

        /// <summary>
        /// 父ID参数名称。
        /// </summary>
        public string ParentIdParam
        {
            get
            {
                return this.Form.Grid.ParentIdParam;
            }
        }

        /// <summary>
        /// 选择器的中文名
        /// </summary>
        public string TypeName { get { return this.OwnerEdit.TypeName; } }


        #endregion

        #region 初始化操作

        /// <summary>
        /// 窗体加载。
        /// </summary>
        /// <param name="sender">事件发送者。</param>
        /// <param name="e">事件参数。</param>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // The mode must be resolved first, because every step below reads TcMode.Units or
            // TcMode.Param and several steps remove units. GetMode returns a clone, so those
            // removals stay local to this selector.
            if (this.OwnerEdit != null)
            {
                this.TcMode = this.GetMode();
            }
            // Loading starts at the root level. SelectBasicData replaces this with a subject-type
            // parent for 'a' and 'f' before InitParam copies it into baseParid.
            this.PageParams["parid"] = "00000";
            this.type = this.PageParams.GetValue("basetype", "");
            // Without a basetype parameter, the type code is the owner's TypeName minus its last
            // four characters; for example, a TypeName of 'ktype' (5 characters) gives 'k'.
            if (type == "")
            {
                type = OwnerEdit.TypeName.Substring(0, OwnerEdit.TypeName.Length - 4);
            }
            // typeName feeds the title below and later the placeholder name in DoSelectAll. An
            // unknown code leaves it empty, so the title is only the suffix.
            typeName = GetTypeName();
            // Finance-enabled account selectors get the accounting title; 'fdc', 'fdu' and 'lx'
            // use the bare type name; all other types append the select word to the name.
            if (type == "a" && SysData.FINANCE)
            {
                this.Form.Title = "会计" + this.typeName + "(业务)选择";
            }
            else if (type == "fdc" || type == "fdu" || type == "lx")
            {
                this.Form.Title = this.typeName;
            }
            else
            {
                this.Form.Title = this.typeName + "选择";
            }
            // Subject type 24 overrides every title chosen above. CreateGridColumn checks the same
            // value to show separate code and name columns instead of the combined account column.
            if (this.type == "a" && this.OwnerEdit.Subjecttype == 24)
            {
                this.Form.Title = "费用类型选择";
            }
            // Order matters. BaseCreate resets state and enables controls, SelectBasicData prunes
            // units and builds search items and columns, and SetSelectOptions re-applies
            // enablement after the pruning. InitParam then writes the query parameters,
            // BasicLoaded stores the first load's parameters without refreshing, and InitPage sets
            // read-only from the final units.
            BaseCreate();
            SelectBasicData();
            SetSelectOptions();
            InitParam();
            BasicLoaded();
            InitPage();
            // The grid and the owner edit both receive the resolved id field name, so they read
            // the same key from returned rows.
            Form.Grid.sztypeid = this.sztypeid;
            OwnerEdit.sztypeid = this.sztypeid;
        }

        /// <summary>
        /// 窗体初始化。
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs before anything touches the form. The method then shows or hides
            // the multi-select box, creates an empty result list, and hooks the grid and form
            // events that drive level counting, unit-quantity columns, closing and parent
            // tracking.
            base.Initialize();
            SetControlVisible();
            // isSearch starts true only if treeOrList already says 'List' at this point; InitParam
            // sets treeOrList from the incoming filter later.
            this.isSearch =  treeOrList == "List";
            this.strStockList = "";
            ReturnRowDataList = new HashObjectList();
            this.Form.Grid.AfterDataBind += this.DoAfterDataBind;
            this.Form.Grid.BeforeDataBind += this.DoBeforeDataBind;
            this.Form.Grid.AllowShowStyle = false;
            this.Form.Closed += this.DoClosed;
            this.Form.Loaded += this.Form_Loaded;
            this.Form.Grid.RowDoubleClick += this.RowDoubleClick;
            // A ticked non-zero box means list-only display, so the List unit that makes AddNew
            // visible is dropped, the same as in DoChangeNotZero.
            if (this.Form.NotZero.IsChecked)
            {
                this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.List);
            }
            // For storage locations ('sl'), the non-zero box is relabelled to show only locations
            // that hold stock.
            if (this.type == "sl")
            {
                this.Form.NotZero.Text = "仅显示有货货位";
            }
            this.SetSelectOptions();
        }

        void Form_Loaded(object sender, EventArgs e)
        {
            // Remembers the parent id in effect when the form finished loading. DoAllSelect and
            // DoAllCance use aparid as the query parent for account selectors.
            this.aparid = this.PageParams.GetValue("parid", "");
        }

        private string GetTypeName()
        {
            // Builds the code-to-display-name table on each call and looks up type, returning an
            // empty string for codes not in the table. The 'kw' name comes from system data. The
            // 'self' name is fetched from the service with the owner's SelfBtID, and only when
            // that type is active.
            IHashObject o = new HashObject();
            o.Add("a", "科目");
            o.Add("b", "单位");
            o.Add("c", "现金流量科目");
            o.Add("d", "部门");
            o.Add("e", "职员");
            o.Add("k", "仓库");
            o.Add("m", "附加说明");
            o.Add("p", "商品");
            o.Add("r", "地区");
            o.Add("v", "单据类型");
            o.Add("z", "账外库存类型");
            o.Add("md", "门店");
            o.Add("s", "结算方式");
            o.Add("f", "会计科目");
            o.Add("fm", "凭证摘要");
            o.Add("zc", "装车");
            o.Add("fd", "固定资产类别");
            o.Add("fdc", "固定资产增减方式");
            o.Add("fdu", "固定资产使用状况");
            o.Add("fda", "固定资产卡片");
            o.Add("lx", "出入库类型");
            o.Add("xj", "现金券类型");
            o.Add("pp", "品牌");
            o.Add("kw", SysData.KwTypeName);
            o.Add("sl", "货位");
            if (type == "self")
            {
                o.Add("self", this.Service.GetSelfBtName(OwnerEdit.SelfBtID.ToString()));
            }
            return o.GetValue(type, "");
        }

        #region 处理旧代码中的TC部分
        /// <summary>
        /// 基本模式设置
        /// </summary>
        public void SelectBasicData()
        {
            // 初始化单据类型的选择方式。
            if (this.type == "v" && this.OwnerEdit.ListType == "")
            {
                // Voucher-type selectors with no list type default to 'F1', which InitParam later
                // sends as the ListType parameter.
                this.OwnerEdit.ListType = "F1";
            }
            //判断是否有任务模式
            findType = this.TcMode.Param.GetValue<string>("TC_FIND_TYPE", "");
            FBarcodeMatch = 0;

            this.isrepalce = false;
            // Account selectors lose the Search unit unless AcOthElecSele is present. Their
            // starting parent comes from the owner's subject type through GetSubjectTypeParid.
            if (type == "a")
            {
                if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.AcOthElecSele))
                {
                    this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.Search);
                }
                this.PageParams["parid"] = GetSubjectTypeParid(this.OwnerEdit.Subjecttype);
            }
            if (type == "f")
            {
                this.PageParams["parid"] = GetSubjectTypeParid(this.OwnerEdit.Subjecttype);
            }
            // The non-zero filter exists only for b, k, p, kw and sl. For 'b' it also requires
            // LimitUtils.Limit(267, Query, 0) to pass. Removing NoZero here changes both the
            // config id and the columns that CreateGridColumn picks.
            if (type != "b" && type != "k" && type != "p" && type != "kw" && type != "sl")
            {
                this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.NoZero);
            }
            if (type == "m" || type == "z")
            {
                this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.SeleClass);
            }
            if (type == "b" && !CarpaClient.Common.LimitUtils.Limit(267, OperatorLimit.Query, 0))
            {
                this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.NoZero);
            }
            // ShowSingle excludes class selection. CanSeleParNode then mirrors whether SeleClass
            // survived.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle))
            {
                TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.SeleClass);
                this.HHMultiSelect = true;
            }
            else
            {
                this.HHMultiSelect = false;
            }

            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClass))
            {
                this.CanSeleParNode = true;
            }
            else
            {
                this.CanSeleParNode = false;
            }          
            #region 设置parid值
            if (type == "a")
            {
                IniParid = GetSubjectTypeParid(this.OwnerEdit.Subjecttype, 1);
            }
            if (type == "f")
            {
                IniParid = GetSubjectTypeParid(this.OwnerEdit.Subjecttype, 1);
            }
            #endregion

            // IniForm must run after the unit pruning above, because the search items and grid
            // columns it builds depend on NoZero, MultipleSele and the other units as they stand
            // now.
            IniForm();
            #region 单独设置 库存
            // For warehouses and storage locations with NoZero, the box is restored from the saved
            // system setting: 91 for 'k' and 114 for 'sl', the same keys DoChangeNotZero and
            // DoClosed write. A ticked box also sets FTreeListMode, which makes BasicDoLoadData
            // force list display.
            if (type == "k" || type == "sl")
            {
                if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                {
                    this.Form.NotZero.IsVisible = true;
                    this.Form.NotZero.IsChecked = SysCon.GetSysCon((type == "k") ? 91 : 114);
                    this.FTreeListMode = (SysCon.GetSysCon((type == "k") ? 91 : 114)) ? 1 : 0;
                }
                else this.Form.NotZero.IsVisible = false;
            }
            else
            {
                 this.Form.NotZero.IsVisible = false;
            }
            #endregion

            // The tree view is shown only when the mode has the Tree unit and SysCon.DirBoard is
            // set.
            this.Form.BaseInfoTreeView.IsVisible = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Tree);
            if (!SysCon.DirBoard)
            {
                this.Form.BaseInfoTreeView.IsVisible = false;
            }
            if (!SysCon.DirBoard)
            {
                this.Form.BaseInfoTreeView.IsVisible = false;
            }

            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.List))
            {
                hashInsert = true;
            }
        }

        private void SetControlVisible()
        {
            // The multi-select box appears only when the mode has both ShowSingle and
            // MultipleSele. Its starting state comes from the server context's TcMultSel entry; in
            // every other case multi-select starts off.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle) &&
                TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele))
            {
                this.Form.MultSel.IsVisible = true;
                var v = (bool)this.ServerContext["TcMultSel"];
                this.Form.MultSel.IsChecked = v;
                this.FMutuSele = v;
            }
            else
            {
                this.Form.MultSel.IsVisible = false;
                this.Form.MultSel.IsChecked = false;
                this.FMutuSele = false;
            }
        }

        public string GetSubjectTypeParid(int subjectType, int iniPard=0)
        {
            // Returns the starting parent id for a subject type; types not listed keep the root
            // '00000'. Several types share pard2, which becomes a comma-separated pair when
            // iniPard is 1. For TSubjectType.Cash, iniPard 0 yields '0000100004' and iniPard 1
            // yields '0000100004,0000100003'.
            string parid = "00000";
            string pard2 = iniPard==0 ? "0000100004" : "0000100004,0000100003";
            switch ((TSubjectType)subjectType)
            {
                case TSubjectType.Sys: 
                    parid = "00000"; break;
                case TSubjectType.Prop: 
                    parid = "0000100003"; break;
                case TSubjectType.Cash: 
                    parid = pard2; break;
                case TSubjectType.Bank: 
                    parid = pard2; break;
                case TSubjectType.BP: 
                    parid = "0000400003"; break;
                case TSubjectType.Goods: 
                    parid = "00001"; break;
                case TSubjectType.Serv: 
                    parid = "00002"; break;
                case TSubjectType.PrePay: 
                    parid = "00003"; break;
                case TSubjectType.AccPay: 
                    parid = "00004"; break;
                case TSubjectType.PreRect: 
                    parid = "00005"; break;
                case TSubjectType.AccRec: 
                    parid = "0000100005"; break;
                case TSubjectType.AccGift: 
                    parid = "0000200001"; break;
                case TSubjectType.Property: 
                    parid = "0000300003"; break;
                case TSubjectType.Cap: 
                    parid = "0000100002"; break;
                case TSubjectType.Profit: 
                    parid = "0000100007"; break;
                case TSubjectType.Turnover: 
                    parid = pard2; break;
                case TSubjectType.Normal: 
                    parid = pard2; break;
                case TSubjectType.Loss: 
                    parid = pard2; break;
                case TSubjectType.AllIncome: 
                    parid = pard2; break;
                case TSubjectType.AllExpend: 
                    parid = pard2; break;
                case TSubjectType.Subsidies: 
                    parid = pard2; break;
                case TSubjectType.Refundable: 
                    parid = "0000400003"; break;
                case TSubjectType.AllCost: 
                    parid = "00006"; break;
                case TSubjectType.Projimcome: 
                    parid = pard2; break;
                case TSubjectType.Counteract: 
                    parid = pard2; break;
            }
            return parid;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        public void InitParam()
        {
            // baseParid keeps the starting level, which SelectBasicData may have changed for
            // accounts. DoFilter and DoChangeNotZero reload from it, and DoAfterDataBind counts
            // levels relative to it.
            baseParid = PageParams.GetValue("parid", "00000");
            PageParams["replace"] = 0;
            // A filter passed in by the caller opens the selector in list mode with that text as
            // the search; without one, it opens in tree mode. nmode is then 0 in tree mode and the
            // owner's SearchType in list mode.
            if (string.IsNullOrEmpty(PageParams.GetValue("filter", "")))
            {
                this.treeOrList = "Tree";
            }
            else
            {
                this.treeOrList = "List";
            }
            this.searchString = PageParams.GetValue("filter", "");
            PageParams["nmode"] = treeOrList == "Tree" ? 0 : this.OwnerEdit.SearchType;
            PageParams["operatorid"] = UserInfo.UserID;
            PageParams["modename"] = this.TcMode.ModeName;
            PageParams["displaystop"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoDisStop) ? 1 : 0;
            PageParams["szbtypeid"] = this.TcMode.BtypeId;
            // Storage areas ('kw') never offer the Search unit.
            if (this.type == "kw")
            {
                this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.Search);
            }
            if (this.type == "md")
            {
                // Store ('md') selectors send mentype from the mode, defaulting to '0,1,2,3' when
                // the parameter is absent. An empty value is replaced with '1,2,3,4'.
                string dj = this.TcMode.Param.GetValue<string>("mentype", "0,1,2,3");

                if (string.IsNullOrEmpty(dj))
                {
                    dj = "1,2,3,4";
                }
                PageParams["mentype"] = dj;
            }
            // Employee selectors take list type and menid from the mode. An owner-supplied
            // ListType also turns off class selection.
            if (type == "e")
            {
                PageParams["ListType"] = this.TcMode.Param.GetValue<string>("dtypeid", "");
                PageParams["menid"] = this.TcMode.Param.GetValue<string>("menid", "");
                if (!String.IsNullOrEmpty(this.OwnerEdit.ListType))
                {
                    this.TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.SeleClass);
                }
            }
            if (this.type == "a")
            {
                PageParams["procname"] = this.OwnerEdit.ProcName;   //获取控件TC任务参数。
                PageParams["atypetype"] = this.OwnerEdit.Subjecttype;   //获取控件TC任务参数。
            }
            if (this.type == "b")
            {
                PageParams["bhavetotal"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? 1 : 0;
            }
            // Warehouse parameters work as follows. The TcSkipLimit unit sends operator '00000'
            // instead of the user id. ptypeid comes from the row selected in the owner's grid, or
            // is empty when there is no grid or no row. nozero reflects saved setting 91, but only
            // when NoZero is present.
            if (type == "k")
            {
                PageParams["operatorid"] = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcSkipLimit) ? "00000" : UserInfo.UserID;
                PageParams["havqty"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? 1 : 0;
                PageParams["ptypeid"] = this.OwnerEdit.Grid != null ? (this.OwnerEdit.Grid.SelectedRowData ?? new HashObject()).GetValue("ptypeid", string.Empty) : string.Empty;
                PageParams["nozero"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? (SysCon.GetSysCon(91) ? 1 : 0) : 0;
                // Either stock-merge unit sets custom2 to 14, while ptypeitem is 1 only for
                // StkMergeSubKw.
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) || this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                {
                    PageParams["custom2"] = 14;
                }
                PageParams["ptypeitem"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) ? 1 : 0;
                PageParams["menid"] = this.TcMode.Param.GetValue<string>("menid", "");
                PageParams["usesl"] = this.TcMode.Param.GetValue<string>("usesl", "0");
            }
            if (type == "v")
            {
                PageParams["ListType"] = this.OwnerEdit.ListType;
                PageParams["acnoatypevchtype"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.VchTypeModKey) ? 1 : 0;
            }
            if (type == "fda")
            {
                PageParams["ListType"] = 2;
            }
            if (type == "self")
            {
                PageParams["custom2"] = this.OwnerEdit.SelfBtID;
            }
            if (type == "fdc")
            {
                PageParams["ListType"] = this.OwnerEdit.ListType;
            }
            if (type == "kw")
            {
                PageParams["ListType"] = this.TcMode.Param.GetValue<string>("ptypeid", "");
                PageParams["pcustom2"] = this.TcMode.Param.GetValue<string>("ktypeid", "");
                PageParams["find_type"] = this.TcMode.Param.GetValue<string>("smode", "KW");
                PageParams["sltypeid"] = this.TcMode.Param.GetValue<string>("sltypeid", "");
            }
            if (type == "p")
            {
                PageParams["menid"] = this.TcMode.Param.GetValue<string>("menid", "");
                PageParams["mentype"] = this.TcMode.Param.GetValue<string>("mentype", "0");
                PageParams["operatorid"] = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcSkipLimit) ? "00000" : UserInfo.UserID;
                // ptypeitem is 1 when either Pmmsh or StkMergeSubKw is present.
                PageParams["ptypeitem"] = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Pmmsh) || TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) ? 1 : 0;
                PageParams["havqty"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero);
                PageParams["baseunit"] = OwnerEdit.BaseUnit;
                // ptypetype is 1 with PTypeTypeOnlyMerge and 0 otherwise; PTypeNoUse overrides
                // both with 2.
                PageParams["ptypetype"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.PTypeTypeOnlyMerge) ? 1 : 0;
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.PTypeNoUse))
                {
                    PageParams["ptypetype"] = 2;
                }
                PageParams["costmode"] = this.TcMode.Param.GetValue<int>("costmode", -1);
                PageParams["ktypevalue"] = this.TcMode.KtypeId;
                PageParams["sltypeid"] = this.TcMode.Param.GetValue<string>("sltypeid", "");
                PageParams["isweight"] = this.TcMode.Param.GetValue<string>("isweight", "0");
                #region 处理不同的模式
                // The custom2 checks run in order and the last matching unit wins. For example,
                // GoodsOnly (5) together with ModuleOnly (7) sends 7, and either stock-merge unit
                // overrides everything with 14.
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.HasSerOnly))
                {
                    PageParams["custom2"] = 3;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.GoodsOnly))
                {
                    PageParams["custom2"] = 5;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.GroupOnly))
                {
                    PageParams["custom2"] = 6;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ModuleOnly))
                {
                    PageParams["custom2"] = 7;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcPTypeWarrent))
                {
                    PageParams["custom2"] = 11;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcPTypeUnWarrent))
                {
                    PageParams["custom2"] = 12;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.GoodsOnlyNoMul))
                {
                    PageParams["custom2"] = 13;
                }
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw)
                    || this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                {
                    PageParams["custom2"] = 14;
                }
                // With NoZero, pcustom2 becomes 1 when custom2 is '14' or was never set, and
                // otherwise copies custom2. Without NoZero it is 0.
                if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                {
                    if (PageParams.GetValue<string>("custom2", "") == "14")
                    {
                        PageParams["pcustom2"] = 1;
                    }
                    else if (PageParams.GetValue<string>("custom2", "") == "")
                    {
                        PageParams["pcustom2"] = 1;
                    }
                    else
                    {
                        PageParams["pcustom2"] = PageParams.GetValue("custom2", "0");
                    }
                }
                else
                {
                    PageParams["pcustom2"] = 0;
                }
                #endregion
                #region 处理条件过滤
                // The gift and project find types pass their mode parameters through to the query;
                // CreateGridColumn adds the matching columns.
                if (findType == "PTYPE_GIFT")
                {
                    PageParams["find_type"] = findType;
                    PageParams["find_param1"] = this.TcMode.Param.GetValue<string>("TC_COND_DATE", "");
                }
                if (findType == "PTYPE_PROJ")
                {
                    PageParams["find_type"] = findType;
                    PageParams["find_param2"] = this.TcMode.Param.GetValue<string>("FIND_Param2", "");
                }
                #endregion
            }
            if (type == "f")
            {
                // int.Parse throws if Assistant8 or Assistant7 holds non-numeric text; an empty
                // value sends 0.
                PageParams["custom2"] = string.IsNullOrEmpty(TcMode.Assistant8) ? 0 : int.Parse(TcMode.Assistant8);  //0是科目和往来单位   1是科目 2是往来单位 3是现金流量
                PageParams["isstock"] = string.IsNullOrEmpty(TcMode.Assistant7) ? 0 : int.Parse(TcMode.Assistant7);  //1是库存科目  0是往来科目
            }
            // Storage location parameters mirror the warehouse ones, using saved setting 114 for
            // nozero and passing the location search mode as find_type.
            if (type == "sl")
            {
                PageParams["goodsorderid"] = this.TcMode.Param.GetValue<int>("goodsorderid", -1);
                PageParams["ptypeid"] = this.TcMode.Param.GetValue<string>("ptypeid", "");
                PageParams["ktypevalue"] = this.TcMode.KtypeId;
                PageParams["havqty"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? 1 : 0;
                PageParams["find_type"] = this.TcMode.Param.GetValue<string>("smode", "");
                PageParams["nozero"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? (SysCon.GetSysCon(114) ? 1 : 0) : 0;
                this.PageParams["kwtypeid"] = this.TcMode.Param.GetValue<string>("kwtypeid", "");

                if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) ||
                    TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                {
                    PageParams["custom2"] = 14;
                }
                PageParams["ptypeitem"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) ? 1 : 0;
            }
            // Qtype tells the server whether to return tree or list data. operatorid is then
            // written once more, so TcSkipLimit decides it for every type, overriding the values
            // set inside the branches above.
            PageParams["Qtype"] = treeOrList;
            //确保最终选择到的是上述的模式
            PageParams["operatorid"] = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcSkipLimit) ? "00000" : UserInfo.UserID;
        }

        /// <summary>
        /// 切换资源，处理旧代码中的TC部分
        /// </summary>
        public void IniForm()
        {
            // Called once per load. Calling it again would append duplicate dropdown items and
            // columns, since neither method clears what already exists.
            GetSerachItems();
            CreateGridColumn();
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        public void ShowAllSelect()
        {

            // The all-select and all-cancel buttons appear only in multi-select modes without
            // CanNotNew, and only outside replace mode. DoReplace calls this again when entering
            // or leaving replace mode.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele)
                && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.CanNotNew)
                && !isrepalce)
            {
                this.Form.AllSelect.IsVisible = true;
                this.Form.AllCance.IsVisible = true;
            }
            else
            {
                this.Form.AllSelect.IsVisible = false;
                this.Form.AllCance.IsVisible = false;
            }

        }

        /// <summary>
        ///  处理旧代码中的TC部分
        /// </summary>     
        private void GetSerachItems()
        {
            // The dropdown always starts with a selected quick-query item (value 0), followed by
            // the type-specific items. DoFilter sends SelectedIndex, not Value, as nmode, so an
            // item's position is what reaches the server. Types without a case get only the
            // quick-query item.
            DropDownEdit dp = this.Form.SearchType;
            dp.Items.Add(new ListItem() { Text = "快速查询", Value = "0", IsSelected = true });
            switch (type)
            {
                case "a":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ausercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.afullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.acode].DisplayCaption, "3");
                    break;
                case "d":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.dusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.dfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.dcode].DisplayCaption, "3");
                    break;
                case "k":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kcode].DisplayCaption, "3");
                    break;
                case "r":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.rusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.rfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.rcode].DisplayCaption, "3");
                    break;
                case "z":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zcode].DisplayCaption, "3");
                    break;
                case "f":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ffullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fcode].DisplayCaption, "3");
                    break;
                case "b":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.busercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.bfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.bcode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.baccount].DisplayCaption, "4");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.btaxcode].DisplayCaption, "5");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.btel].DisplayCaption, "6");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.bname].DisplayCaption, "7");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.baddress].DisplayCaption, "8");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.bmobilphone].DisplayCaption, "9");
                    break;
                case "e":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.eusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.efullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ecode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.eid].DisplayCaption, "4");
                    break;
                case "m":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.musercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.mfullname].DisplayCaption, "2");
                    break;
                case "p":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.pusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.pfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.pcode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.pbarcode].DisplayCaption, "4");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ppycode].DisplayCaption, "5");
                    CreateItem(dp, "商品条码", "6");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.pmodel].DisplayCaption, "7");
                    break;
                case "v":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.vchcode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.vfullname].DisplayCaption, "2");
                    break;
                case "md":
                    CreateItem(dp, "门店编号", "1");
                    CreateItem(dp, "门店全名", "2");
                    break;
                case "fm":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fmusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fmfullname].DisplayCaption, "2");
                    break;
                case "s":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.susercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.sfullname].DisplayCaption, "2");
                    break;
                case "c":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.cusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.cfullname].DisplayCaption, "2");
                    break;
                case "zc":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zcusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zcfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.zcplatenumber].DisplayCaption, "3");
                    break;
                case "fd":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdpycode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdcode].DisplayCaption, "4");
                    break;
                case "fdc":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdcusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdcfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdcpycode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdccode].DisplayCaption, "4");
                    break;
                case "fdu":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fduusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdufullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdupycode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fducode].DisplayCaption, "4");
                    break;
                case "fda":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdausercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdafullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdapycode].DisplayCaption, "3");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.fdacode].DisplayCaption, "4");
                    break;
                case "lx":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.lxusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.lxfullname].DisplayCaption, "2");
                    break;
                case "pp":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ppusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ppfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.ppcode].DisplayCaption, "3");
                    break;
                case "kw":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kwusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kwfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.kwparcode].DisplayCaption, "3");
                    break;
                case "sl":
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.slusercode].DisplayCaption, "1");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.slfullname].DisplayCaption, "2");
                    CreateItem(dp, FieldHelp.AFieldsArray[FieldsList.slparcode].DisplayCaption, "3");
                    break;
                case "xj":
                    CreateItem(dp, "现金券类型", "1");
                    break;
                case "self":
                    CreateItem(dp, "按全名查询", "1");
                    CreateItem(dp, "按编号查询", "2");
                    CreateItem(dp, "按拼音码查询", "2");
                    break;
            }
        }

        private void CreateItem(DropDownEdit dp, string text, string value, bool isAdd = true)
        {
            // With isAdd, the caption is wrapped in the '按…查询' pattern, so a field caption X
            // becomes '按X查询'; without it, the text is used as given.
            if (isAdd)
            {
                text = "按" + text + "查询";
            }
            dp.Items.Add(new ListItem() { Text = text, Value = value });
        }

        private void CreateDefaultItems(DropDownEdit dp)
        {
            dp.Items.Add(new ListItem() { Text = "按" + this.typeName + "编号查询", Value = "1" });
            dp.Items.Add(new ListItem() { Text = "按" + this.typeName + "全名查询", Value = "2" });
            dp.Items.Add(new ListItem() { Text = "按" + this.typeName + "拼音码查询", Value = "3" });
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        private void CreateGridColumn() 
        {
            // configid picks the grid configuration for each type and stays 0 for types without a
            // case, such as md, kw, pp and self. Units and products use a different id when NoZero
            // adds amount or stock columns.
            int configid = 0;
            switch (type)
            {
                case "v":
                    configid = 187;
                    break;
                case "a":
                    configid = 199;
                    break;
                case "b":
                    configid = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? 197 : 196;
                    break;
                case "d":
                    configid = 195;
                    break;
                case "e":
                    configid = 194;
                    break;
                case "k":
                    configid = 191;
                    break;
                case "p":
                    configid = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero) ? 193 : 192;
                    break;
                case "r":
                    configid = 190;
                    break;
                case "m":
                    configid = 189;
                    break;
                case "fm":
                    configid = 185;
                    break;
                case "c":
                    configid = 183;
                    break;
                case "f":
                    configid = 186;
                    break;
                case "s":
                    configid = 184;
                    break;
                case "zc":
                    configid = 1057;
                    break;
                case "fd":
                    configid = 1074;
                    break;
                case "fdc":
                    configid = 1075;
                    break;
                case "fdu":
                    configid = 1076;
                    break;
                case "fda":
                    configid = 1097;
                    break;
                case "lx":
                    configid = 184;
                    break;
                case "xj":
                    configid = 1229;
                    break;
                case "sl":                   
                    configid = 1510;  
                    break;
            }
            // Multi-select modes use an id 20 lower; for example, 187 for voucher types becomes
            // 167.
            Form.Grid.ConfigID = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele) ? configid - 20 : configid;
            // Multi-select adds a 'selected' checkbox column whose Change event feeds
            // MutSeleRecord. It also hooks DoBindHistoryData, so rows already in ReturnRowDataList
            // are ticked again on every bind, across pages and levels.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele))
            {
                var col = HHColumn.MultSelectColumn(false, "选择", "selected", true, false);
                col.Change += MutSeleRecord;
                Form.Grid.Columns.Add(col);
                Form.Grid.BeforeDataBind += DoBindHistoryData;
            }
            ShowAllSelect();

            // Data columns are added after the checkbox column, so in multi-select the checkbox
            // stays first.
            switch (type)
            {
                    #region v
                case "v":
                    Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
                    break;
                    #endregion
                    #region a
                case "a":
                    // Subject type 24 shows separate code and name columns; any other subject type
                    // uses the combined account column. Subject type 28 additionally gets a
                    // sub-merchant column.
                    if (this.OwnerEdit.Subjecttype == 24)
                    {
                        Form.Grid.Columns.Add(HHColumn.TextColumn("费用编号", "ausercode", false, true, HorizontalAlignment.Left, 0));
                        Form.Grid.Columns.Add(HHColumn.TextColumn("费用类型", "afullname", true, true, HorizontalAlignment.Left, 0));
                    }
                    else
                    {
                        Form.Grid.Columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true));
                    }
                    if (OwnerEdit.Subjecttype == 28)
                    {
                        Form.Grid.Columns.Add(HHColumn.TextColumn("子商户号", "wxmchid", true, true, HorizontalAlignment.Left, 0));
                    }
                    break;
                    #endregion
                    #region b
                case "b":
                    this.Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    // With NoZero, units show four amount columns (receivable, payable, received
                    // in advance, paid in advance) after the unit column.
                    if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                    {
                        Form.Grid.Columns.Add(HHColumn.TotalColumn("应收金额", "artotal", true, true));
                        Form.Grid.Columns.Add(HHColumn.TotalColumn("应付金额", "aptotal", true, true));
                        Form.Grid.Columns.Add(HHColumn.TotalColumn("预收金额", "yrtotal", true, true));
                        Form.Grid.Columns.Add(HHColumn.TotalColumn("预付金额", "yptotal", true, true));
                    }
                    break;
                    #endregion
                    #region d
                case "d":
                    this.Form.Grid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
                    break;
                    #endregion
                    #region e
                case "e":
                    this.Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    break;
                    #endregion
                    #region k
                case "k":
                    Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    // With NoZero, warehouses add quantity columns. The side-unit quantity column
                    // appears only when SysData.TraDevVersion is 1.
                    if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                    {
                        Form.Grid.Columns.Add(HHColumn.QtyColumn("基本数量", "qty", true, true));
                        if (SysData.TraDevVersion == 1)
                        {
                            Form.Grid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", true, true));
                        }
                        Form.Grid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
                    }
                    break;
                #endregion
                    #region p
                case "p":
                    // Products with NoZero get a code/name column, a stock quantity column whose
                    // caption depends on the stock-merge units, and unit columns. The side-unit
                    // column additionally requires TraDevVersion 1 and none of the listed
                    // restriction units. Without NoZero, a single combined column carries code,
                    // name and unit2.
                    if (this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                    {
                        this.Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                        string wareheouse;
                        if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw)
                            && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                        {
                            wareheouse = "库存基本数量";
                        }
                        else
                        {
                            wareheouse = "实物仓库数量";
                        }
                        Form.Grid.Columns.Add(HHColumn.QtyColumn(wareheouse, "qty", true, true));
                        if (SysData.TraDevVersion == 1 && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.HasSerOnly)
                            && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.GoodsOnly)
                            && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.GroupOnly)
                            && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ModuleOnly)
                            && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.TcPTypeWarrent)
                            )
                        {
                            Form.Grid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", true, true));
                        }
                        Form.Grid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
                        Form.Grid.Columns.Add(HHColumn.PtypeColumn("unit2", "辅助单位", "ptypeid", true, true, "*@#$%8", false));
                    }
                    else
                    {
                        Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
                    }
                    #region 处理过滤条件
                    // The gift and project find types append their extra fields after the product
                    // columns.
                    if (findType == "PTYPE_GIFT")
                    {
                        Form.Grid.Columns.Add(HHColumn.QtyColumn("赠品数量", "qty_gift", true, true));
                        Form.Grid.Columns.Add(HHColumn.QtyColumn("领取数量", "qty_used", true, true));
                        Form.Grid.Columns.Add(HHColumn.QtyColumn("每会员限领数量", "qty_limit", true, true));
                        Form.Grid.Columns.Add(HHColumn.TextColumn("开始日期", "date_begin", true, true, HorizontalAlignment.Left, 0));
                        Form.Grid.Columns.Add(HHColumn.TextColumn("结束日期", "date_end", true, true, HorizontalAlignment.Left, 0));
                    }
                    if (findType == "PTYPE_PROJ")
                    {
                        Form.Grid.Columns.Add(HHColumn.QtyColumn("可用次数", "projcount", true, true));
                    }
                    #endregion
                    break;
                    #endregion
                    #region r
                case "r":
                    this.Form.Grid.Columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8", false));
                    break;
                    #endregion
                    #region m
                case "m":
                    this.Form.Grid.Columns.Add(HHColumn.MtypeColumn("musercode,mfullname", "", "mtypeid", true, true, "*@#$%8", false));
                    break;
                    #endregion
                    #region z
                case "z":
                    this.Form.Grid.Columns.Add(HHColumn.ZtypeColumn("zusercode,zfullname", "", "ztypeid", true, true));
                    break;
                    #endregion
                    #region 门店  Members
                case "md":
                    Form.Grid.Columns.Add(HHColumn.TextColumn("门店编号", "mdusercode", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("门店名称", "mdfullname", true, true, HorizontalAlignment.Left, 0));
                    break;
                    #endregion
                    #region f
                case "f":
                    this.Form.Grid.Columns.Add(HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true));
                    break;
                    #endregion
                    #region fm
                case "fm":
                    this.Form.Grid.Columns.Add(HHColumn.FMtypeColumn("fmusercode,fmfullname", "", "fmtypeid", true, true));
                    break;
                    #endregion
                    #region s
                case "s":
                    this.Form.Grid.Columns.Add(HHColumn.StypeColumn("susercode,sfullname", "", "stypeid", true, true));
                    break;
                    #endregion
                    #region c
                case "c":
                    this.Form.Grid.Columns.Add(HHColumn.CtypeColumn("cusercode,cfullname", "", "ctypeid", true, true));
                    this.Form.Grid.Columns.Add(HHColumn.TextColumn("方向", "cis", true, true, HorizontalAlignment.Left, 0));
                    break;
                    #endregion
                    #region zc
                case "zc":
                    this.Form.Grid.Columns.Add(HHColumn.ZCtypeColumn("zcusercode,zcfullname,platenumber", "", "zctypeid", true, true));
                    break;
                    #endregion
                    #region fd
                case "fd":
                    this.Form.Grid.Columns.Add(HHColumn.FDtypeColumn("fdusercode,fdfullname","资产类别编号,资产类别全名" , "fixedtypeid", true, true));
                    break;
                    #endregion
                    #region fdc
                case "fdc":
                    this.Form.Grid.Columns.Add(HHColumn.FDCtypeColumn("fdcusercode,fdcfullname", "", "fixedchangetypeid", true, true));
                    break;
                    #endregion
                    #region fda
                case "fda":
                    Form.Grid.Columns.Add(HHColumn.TextColumn("固定资产ID", "fixedassetsid", false, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, HorizontalAlignment.Left, 0));
                    break;
                    #endregion
                    #region fdu
                case "fdu":
                    this.Form.Grid.Columns.Add(HHColumn.FDUtypeColumn("fduusercode,fdufullname", "", "fixeduseofid", true, true));
                    break;
                    #endregion
                    #region lx
                case "lx":
                    this.Form.Grid.Columns.Add(HHColumn.LXtypeColumn("lxusercode,lxfullname", "", "lxtypeid", true, true));
                    break;
                    #endregion
                    #region pp
                case "pp":
                    this.Form.Grid.Columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                    break;
                    #endregion
                    #region kw
                case "kw":
                    this.Form.Grid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                    // Storage areas show a quantity column only with NoZero, captioned the same
                    // way as for products.
                    if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                    {
                        string wareheouse2;
                        if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                        {
                            wareheouse2 = "库存基本数量";
                        }
                        else
                        {
                            wareheouse2 = "实物仓库数量";
                        }
                        Form.Grid.Columns.Add(HHColumn.QtyColumn(wareheouse2, "qty", true, true));
                    }
                    break;
                    #endregion
                    #region 现金券类型
                case "xj":
                    Form.Grid.Columns.Add(HHColumn.TextColumn("现金券类型ID", "xjtypeid", false, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("现金券类型", "xjfullname", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("开始日期", "startdata", true, true));
                    Form.Grid.Columns.Add(HHColumn.DateColumn("结束日期", "enddata", true, true));
                    break;
                #endregion
                case "self":
                    Form.Grid.Columns.Add(HHColumn.TextColumn("编号", "selfusercode", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("全名", "selffullname", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("拼音码", "pycode", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("自定义1", "field1", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("自定义2", "field2", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("自定义3", "field3", true, true, HorizontalAlignment.Left, 0));
                    Form.Grid.Columns.Add(HHColumn.TextColumn("自定义4", "field4", true, true, HorizontalAlignment.Left, 0));
                    break;
                // Storage locations show the warehouse column before the location column. With
                // NoZero they also get the same quantity columns as warehouses.
                case "sl":
                    Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    Form.Grid.Columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                    if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
                    {
                        string wareheouse3;
                        if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMergeSubKw) && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.StkMerSubKwDist))
                        {
                            wareheouse3 = "库存基本数量";
                        }
                        else
                        {
                            wareheouse3 = "实物仓库数量";
                        }
                        Form.Grid.Columns.Add(HHColumn.QtyColumn(wareheouse3, "qty", true, true));
                        if (SysData.TraDevVersion == 1)
                        {
                            Form.Grid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", true, true));
                        }
                        Form.Grid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0));
                    }
                    break;
            }
        }

        /// <summary>
        /// 初始化窗体。
        /// </summary>
        public void BaseCreate()
        {
            #region 选择状态
            // Resets the selection flags and the starting parent, so a reload does not keep values
            // left from an earlier run.
            this.FIsReplacer = false;
            this.HHMultiSelect = false;
            this.FSelfBtID = 0;
            this.IniParid = "00000";
            #endregion

            #region 控制控件状态
            // The Filter unit alone decides whether the search type, search text and search button
            // can be used. SetSelectOptions repeats this whenever the units change.
            this.Form.SearchType.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            this.Form.Fifter.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            this.Form.Search.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            this.isBtnShow();
            #endregion
            this.FOnlyOneSlur = false;
            this.FOnlyOneSingleRow = false;
        }

        /// <summary>
        /// 根据标记位设置控件状态
        /// </summary>
        public void SetSelectOptions()
        {
            this.Form.SearchType.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            this.Form.Fifter.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            this.Form.Search.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Filter);
            // PathBtn requires the PathCopy unit. This runs again after DoChangeNotZero adds or
            // removes List, so AddNew visibility follows the change.
            this.Form.PathBtn.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.PathCopy);
            this.isBtnShow();
        }

        public void isBtnShow()
        {
            // Visibility follows the units at call time, and Select is hidden when AutoSelRecord
            // is set. BasicSetBtnVisible handles the enabled state separately.
            this.Form.SelectClass.IsVisible = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClass);
            this.Form.SelectAll.IsVisible = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleAll);
            this.Form.AddNew.IsVisible = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.List);
            this.Form.Replace.IsVisible = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Replace);
            this.Form.Select.IsVisible = !this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.AutoSelRecord);
        }

        private void InitPage()
        {
            // The grid is editable only in multi-select modes, where the checkbox column must
            // accept clicks.
            this.Form.Grid.IsReadOnly = !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele);
        }

        public void BasicSetBtnVisible(string treelist)
        {

            // AddNew is enabled only in tree mode, so search results and replace mode (which
            // passes 'List') cannot add records.
            this.Form.SelectClass.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClass);
            this.Form.SelectAll.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleAll);
            this.Form.AddNew.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.List) && treelist == "Tree";
            this.Form.Replace.IsEnabled = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Replace);
        }

        public void BasicLoaded()
        {
            // The first load uses list mode with the incoming search text, or otherwise tree mode
            // with nmode 0. isFrist is true, so only the page parameters are set and no pager
            // refresh happens here.
            if (!string.IsNullOrEmpty(searchString)) BasicDoLoadData("List", null, searchString, -1, true);
            else BasicDoLoadData("Tree", null, "", 0, true);

        }

        public void BasicDoLoadData(string treeOList = null, string aparid = null, string filter = null, int serachType = -1, bool isFrist = false)
        {
            // A null argument keeps the value already in PageParams, and a serachType of -1 keeps
            // the current nmode, so callers pass only what changes. Every call resets the replace
            // parameter to 0.
            treeOrList = treeOList == null ? PageParams.GetValue("Qtype", "Tree") : treeOList;
            PageParams["Qtype"] = treeOrList;
            FParid = aparid == null ? PageParams.GetValue("parid", "00000") : aparid;
            PageParams["parid"] = FParid;
            PageParams["filter"] = filter == null ? PageParams.GetValue("filter", "") : filter;
            PageParams["nmode"] = serachType == -1 ? PageParams.GetValue("nmode", 0) : serachType;
            PageParams["replace"] = 0;
            // With ShowSingle and multi-select off, each reload starts a new selection.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle) && !FMutuSele)
            {
                ReturnRowDataList = new HashObjectList();
            }
            // Leaving replace mode through a reload starts a new selection. It also brings the
            // multi-select box back when the mode allows it, taking FMutuSele from the box's
            // state.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle) && isrepalce)
            {
                ReturnRowDataList = new HashObjectList();
                isrepalce = false;
                if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle) && TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele))
                {
                    Form.MultSel.IsVisible = true;
                    FMutuSele = Form.MultSel.IsChecked;
                }
                else
                {
                    Form.MultSel.IsVisible = false;
                    FMutuSele = false;
                }
            }
            // A ticked non-zero box (FTreeListMode 1) always forces list display, whatever mode
            // the caller asked for.
            if (this.FTreeListMode == 1)
            {
                treeOrList = "List";
                PageParams["Qtype"] = treeOrList;
            }
            // Only non-first loads refresh the pager. The page is 0 for a new query or after the
            // non-zero box changed, and otherwise the current page. The box stays disabled until
            // the refresh callback reselects the old row index, re-enables it and clears
            // isChangeNoZero.
            if (isFrist == false)
            {
                var rowindex = this.Form.Grid.SelectedRowIndex;
                int id = isQuery ? 0 : this.Form.Grid.Pager.PageIndex;
                this.Form.NotZero.IsEnabled = false;
                this.Form.Grid.Pager.RefreshPage(PageParams, isChangeNoZero ? 0 : id, () =>
                {
                    ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
                    this.Form.NotZero.IsEnabled = true;
                    this.isChangeNoZero = false;
                });
            }
            // Ticks rows of the grid's current data that are already collected in
            // ReturnRowDataList.
            SetFSelectData();
        }

        public IHashObject EnterPressQuery()
        {
            // Runs the whole loading sequence again to rebuild PageParams. It then queries the
            // service directly with those parameters and returns the result instead of filling the
            // grid.
            DoFormLoading(new object(), new EventArgs());
            return Service.EnterPressQuery(PageParams);
        }

        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            // Null rows and rows with at most one field are ignored.
            if (this.Form.Grid.SelectedRowData == null) return;
            if (this.Form.Grid.SelectedRowData.Count <= 1) return;
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            // A nonzero sonnum marks a class with children. The row's id becomes the parent
            // parameter and aparid, the grid moves one layer down, Next grows by one and the
            // cancel button gets its back caption. CheckData then resets the selection unless
            // ShowSingle with multi-select keeps it.
            if (selectedData.GetValue("sonnum", 0) != 0)
            {
                this.PageParams[Form.Grid.ParentIdParam] = selectedData.GetValue(sztypeid, "00000");
                aparid = selectedData.GetValue(sztypeid, "00000");
                Form.Grid.NextLayer();
                this.Form.BtnCancel.Text = "返回(C)";
                Next++;
                CheckData();
            }
            else
            {
                // A leaf is added only when nothing is collected yet, so an existing
                // multi-selection is what gets returned. GetBasicData may expand or trim the list
                // before the form closes with OK.
                if (this.ReturnRowDataList.Count == 0)
                {
                    this.ReturnRowDataList.Add(SelectorUtils.ConverData(selectedData, type));
                }
                this.GetBasicData();
                Form.DoOk();
            }
        }

        internal void DoGetAddreess(object sender, EventArgs e)
        {
            // The address label shows the selected row's path without its first segment. The label
            // is cleared when there is no row or the row has no id.
            if (this.Form.Grid.SelectedRowData == null)
            {
                this.Form.Address.Label = string.Empty;
                return;
            }
            string typeId = this.Form.Grid.SelectedRowData.GetValue(sztypeid, string.Empty);
            if (string.IsNullOrEmpty(typeId))
            {
                this.Form.Address.Label = string.Empty;
                return;
            }
            if (type == "md" || type == "v")
            {
                // Stores and voucher types get the path asynchronously from the service. For
                // 'A\B\C' the loop builds 'B\C\', and the trailing backslash is cut to give 'B\C'.
                this.Service.GetBasePath(typeId, type, (path) =>
                {
                    string[] s = path.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    string str = string.Empty;
                    for (int i = 1; i < s.Length; i++)
                    {
                        str = str + s[i] + "\\";
                    }
                    str = str.Substring(0, str.Length - 1);
                    this.Form.Address.Label = str;
                });
            }
            else
            {
                // Other types build the path locally with the upper-case type code, and custom
                // types prefix the id with SelfBtID. Text up to the first backslash is removed
                // when that backslash appears after position 0, so 'Root\Group\Item' shows
                // 'Group\Item'.
                string typeId1 = this.Form.Grid.SelectedRowData.GetValue<string>(sztypeid).ToString();
                if (this.type == "self")
                {
                    typeId1 = OwnerEdit.SelfBtID + typeId1;
                }
                string getAddreess = GetBasicInformation.GetBaseFullPath(typeId1, this.type.ToUpper());
                int n = getAddreess.IndexOf("\\");
                this.Form.Address.Label = n > 0 ? getAddreess.Substring(n + 1) : getAddreess;
            }
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // Sizes the grid to the sum of visible column widths plus 50, clamped to 600–900.
            // Columns totalling 480 give 530, so the grid is set to 600; columns totalling 700
            // give 750, which is used as is.
            double total = 0d;
            foreach (Column col in this.Form.Grid.Columns)
            {
                if (col.IsVisible) total += col.Width.Value;
            }
            total += 50;
            if (total < 600) this.Form.Grid.Width = 600d;
            else if (total > 900) this.Form.Grid.Width = 900d;
            else this.Form.Grid.Width = total;
            // AutoClose modes close the selector as soon as the grid loads, through both Close and
            // DoCancel.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.AutoClose))
            {
                this.Form.Close();
                this.Form.DoCancel();
            }
            this.Form.Grid.AllowCopyCellText = false; //设置此属性为true后，框架将会重新处理选中的文本，引发异常。
            this.Form.Grid.AllowCustomization = false; //防止拖动列
            // With no rows, focus moves to the Select button through the dispatcher, so it is
            // applied after the current work on the UI thread finishes.
            if (this.Form.Grid.DataSource.Count <= 0)
            {
                this.Form.Dispatcher.BeginInvoke(() => this.Form.Select.Focus(true));
            }
            // Enablement of the class, all, add and replace buttons is re-applied for the current
            // tree or list mode each time the grid loads.
            BasicSetBtnVisible(treeOrList);
        }

        private void DoAfterDataBind(object sender, EventArgs e)
        {
            // Empty data and replace mode leave Next and the button caption untouched.
            IList li = this.Form.Grid.DataSource;
            if (li == null || li.Count ==0)
            {
                return;
            }
            if (isrepalce == true)
            {
                return;
            }
            string filter1 = this.PageParams.GetValue("fifter", string.Empty);
            // Level counting reads the first row's id from '<type>typeid', trimmed, and treats
            // each 5 characters of an id as one level.
            string typeid = (((IHashObject)li[0]).GetValue<string>(type + "typeid") ?? string.Empty).Trim();
            // A nonzero atypetype parameter forces isSearch to false; otherwise isSearch keeps its
            // value.
            this.isSearch = this.PageParams.GetValue("atypetype", 0) == 0 ? this.isSearch : false;
            if (type == "a" && isfirstLode)
            {
                firstTypeid = typeid;
                isfirstLode = false;
            }
            #region 层级计算
            // Accounts without AcOthElecSele count levels from the first id ever loaded: a first
            // id of 10 characters and a current id of 20 give (20-10)/5 = 2. From the root, a
            // 15-character id gives 15/5-1 = 2. Below another start, a 20-character id under a
            // 10-character baseParid gives (20-10)/5-1 = 1. Search results, or a non-empty
            // 'fifter' parameter, give 0.
            if (type == "a" && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.AcOthElecSele))
            {
                Next = !this.isSearch ? (string.IsNullOrEmpty(filter1) ? ((typeid.Length - firstTypeid.Length) / 5) : 0) : 0;
            }
            else if (baseParid == "" || baseParid == "00000")
            {
                Next = !this.isSearch ? (string.IsNullOrEmpty(filter1) ? (typeid.Length / 5 - 1) : 0) : 0;
            }
            else
            {
                Next = !this.isSearch ? (string.IsNullOrEmpty(filter1) ? ((typeid.Length - baseParid.Length) / 5 - 1) : 0) : 0;
            }
            #endregion
            // Next above 0 shows the back caption. Project find mode and list mode always show the
            // exit caption, which DoCancel tests to decide between closing and going up a level.
            this.Form.BtnCancel.Text = Next > 0 ? "返回(C)" : "退出(C)";

            if (findType == "PTYPE_PROJ")
            {
                this.Form.BtnCancel.Text = "退出(C)";
            }
            if (treeOrList == "List")
            {
                this.Form.BtnCancel.Text = "退出(C)";
            }
        }

        private void DoBeforeDataBind(object sender, EventArgs e)
        {
            // With NoZero, products get a unit-quantity column derived from qty, while warehouses
            // and locations get one computed for the ptypeid parameter.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
            {
                if (this.type == "p")
                {
                    ReportCommon.NewAddUnitQtyColumn(this.Form.Grid, "unitqty", "qty", -1, 0);
                }
                else if (this.type == "k" || this.type == "sl")
                {
                    ReportCommon.AddUnitQtybyPtypeid(this.Form.Grid, PageParams.GetValue<string>("ptypeid", ""), "unitqty", "qty", -1, 0);
                }
            }
            // Custom types replace field1 and field2 with display values before binding. The raw
            // values are first kept in field1v and field2v, and rows with both fields empty are
            // skipped. The field definitions are fetched once per bind from the custom service.
            if (type == "self")
            {
                IList li = this.Form.Grid.DataSource;
                if (li == null) return;
                CarpaServer.Custom.Proxy.CustomBaseEditServiceProxy customBaseEditServiceProxy = new CarpaServer.Custom.Proxy.CustomBaseEditServiceProxy();
                IList list = customBaseEditServiceProxy.GetBaseCustomType(OwnerEdit.SelfBtID);
                foreach (IHashObject tempObj in li)
                {
                    string field1 = tempObj.GetValue<string>("field1", "");
                    tempObj["field1v"] = field1;
                    string field2 = tempObj.GetValue<string>("field2", "");
                    tempObj["field2v"] = field2;
                    if (field1 == "" && field2 == "") continue;
                    //初始化自定义的1和2
                    foreach (IHashObject dit in list)
                    {
                        // Rules for the ed_field1 definition, with the control name compared
                        // case-insensitively. A basictypeother above 100000 looks up the cached
                        // full name with that number prefixed to the key, and any other nonzero
                        // value looks up the raw key. Data type 3 reformats a parseable date as
                        // yyyy-MM-dd and leaves unparseable text unchanged. Anything else keeps
                        // the raw text.
                        if (dit.GetValue("controlname", "").ToUpper() == "ed_field1".ToUpper())
                        {
                            int basicTypeOther = dit.GetValue("basictypeother", 0);
                            string typeName = CarpaClient.Custom.CustomHelper.GetTypeName(basicTypeOther);
                            if (basicTypeOther > 100000)
                            {
                                tempObj["field1"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                        basicTypeOther + field1, typeName + "fullname");
                            }
                            else if (basicTypeOther != 0)
                            {
                                tempObj["field1"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                        field1, typeName + "fullname");
                            }
                            else if (dit.GetValue("fielddatatype", 0) == 3)
                            {
                                DateTime dt = new DateTime();
                                bool v = DateTime.TryParse(field1, out dt);
                                if (v)
                                    tempObj["field1"] = dt.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                tempObj["field1"] = field1;
                            }
                        }
                        // field2 follows the same rules, using the ed_field2 definition.
                        if (dit.GetValue("controlname", "").ToUpper() == "ed_field2".ToUpper())
                        {
                            int basicTypeOther = dit.GetValue("basictypeother", 0);
                            string typeName = CarpaClient.Custom.CustomHelper.GetTypeName(basicTypeOther);
                            if (basicTypeOther > 100000)
                            {
                                tempObj["field2"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                        basicTypeOther + field2, typeName + "fullname");
                            }
                            else if (basicTypeOther != 0)
                            {
                                tempObj["field2"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeName + "type",
                                        field2, typeName + "fullname");
                            }
                            else if (dit.GetValue("fielddatatype", 0) == 3)
                            {
                                DateTime dt = new DateTime();
                                bool v = DateTime.TryParse(field2, out dt);
                                if (v)
                                    tempObj["field2"] = dt.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                tempObj["field2"] = field2;
                            }
                        }
                    }
                }
            }
        }

        internal void DoBindHistoryData(object sender, EventArgs e)
        {
            // Runs before each bind in multi-select modes, so rows already collected stay ticked
            // when paging or changing level.
            SetFSelectData();
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoSearch(object sender, EventArgs e)
        {
            // The button and the Enter key in the text box both run the same filter.
            DoFilter();
        }

        internal void DoFifterEnterPress(object sender, EnterPressEventArgs e)
        {
            DoFilter();
        }

        private void DoFilter()
        {
            // A search type must be chosen. Empty text goes back to the tree at the starting level
            // with nmode 0. Other text lists matches with an empty parid, using the dropdown
            // position as nmode. isQuery is true only around the load, so the refresh starts at
            // page 0.
            UIUtils.CheckError(this.Form.SearchType.Value == null, "请选择查询方式");
            this.FIsReplacer = false;
            searchString = Form.Fifter.Text.Trim();
            isQuery = true;
            if (string.IsNullOrEmpty(Form.Fifter.Text))
            {
                BasicDoLoadData("Tree", baseParid, "", 0, false);
                BasicSetBtnVisible("Tree");
                isSearch = false;
            }
            else
            {
                BasicDoLoadData("List", "", Form.Fifter.Text.Trim(), this.Form.SearchType.SelectedIndex, false);
                BasicSetBtnVisible("List");
                isSearch = true;
            }
            // Both results and the reset tree show the exit caption. CheckData then clears the
            // selection unless ShowSingle with multi-select keeps it.
            this.Form.BtnCancel.Text = "退出(C)";
            isQuery = false;
            CheckData();
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoChangeNotZero(object sender, EventArgs e)
        {
            // A ticked box or a remembered search string means list display, and the nozero
            // parameter follows the box.
            treeOrList = this.Form.NotZero.IsChecked || !string.IsNullOrEmpty(searchString) ? "List" : "Tree";
            PageParams["Qtype"] = treeOrList;
            PageParams["nozero"] = this.Form.NotZero.IsChecked ? 1 : 0;
            // 根据HHKtype.pas hhBasicPageUnit.pas的实现，清单模式下不允许显示全部。
            if (this.Form.NotZero.IsChecked)
            {
                TcMode.Units.Remove(GraspControls.Tc.SelectorUnit.List);
            }
            else if (this.hashInsert)
            {
                TcMode.Units.Add(GraspControls.Tc.SelectorUnit.List);
            }
            // SetSelectOptions re-applies button state after List changed. The box state is saved
            // under setting 91 for warehouses and 114 otherwise, and isChangeNoZero makes the
            // reload start at page 0.
            SetSelectOptions();
            SysCon.SetSysCon((type == "k") ? 91 : 114, this.Form.NotZero.IsChecked);
            this.FTreeListMode = this.Form.NotZero.IsChecked ? 1 : 0;
            this.isChangeNoZero = true;
            // 页重绘时会引发AfterDataBinding，但由于调用ChangeRowCount，因而消息例程中的相关计算无效
            BasicDoLoadData(treeOrList, baseParid, searchString, -1, false);
            BasicSetBtnVisible(treeOrList);
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoOk(object sender, EventArgs e)
        {
            // Nothing happens without a selected row. Multi-select returns the collected list and
            // requires it to be non-empty. Single selection rejects a class row (sonnum > 0)
            // unless its id is the root '00000', then adds the converted row. GetBasicData may
            // still expand or trim the list before the form closes with OK.
            IHashObject obj = this.Form.Grid.SelectedRowData;
            if (obj == null) return;
            #region 如果是多选
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele))
            {
                UIUtils.CheckError(this.ReturnRowDataList.Count == 0, "没有选择合法的记录!");
                GetBasicData();
                Form.DoOk();
            }
            #endregion
            else
            {
                UIUtils.CheckError(this.Form.Grid.SelectedRowData.GetValue<int>("sonnum") > 0 && obj.GetValue<string>(sztypeid) != "00000", "选择的不是单个基础资料。");
                this.ReturnRowDataList.Add(SelectorUtils.ConverData(this.Form.Grid.SelectedRowData, type));
                UIUtils.CheckError(this.ReturnRowDataList.Count == 0, "没有选择合法的记录!");
                GetBasicData();
                Form.DoOk();
            }
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoSelectClass(object sender, EventArgs e)
        {
            // With NoGoodGroup, top-level rows (5-character ids) cannot be chosen. Outside
            // multi-select, the row must have children and is added as a class; in multi-select,
            // the collected list is returned as it is. GetBasicData may then replace a class with
            // its members when SeleClassChild is set.
            IHashObject obj = this.Form.Grid.SelectedRowData;
            if (obj == null) return;
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoGoodGroup))   //判断是否能够选择父节点
            {
                if (obj.GetValue(sztypeid, "").Length == 5)
                {
                    UIUtils.CheckError(true, "不能选择\"资产类\"、\"负债类\" 等大类基本信息，请重\n新选择！");
                }
            }
            #region 如果是多选
            if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.MultipleSele))
            {
                UIUtils.CheckError(obj.GetValue<int>("sonnum") == 0, "选择的不是一类基础资料。");
                this.ReturnRowDataList.Add(SelectorUtils.ConverData(obj, type));
            }
            #endregion
            GetBasicData();
            Form.DoOk();
        }

        internal void DoSelectAll(object sender, EventArgs e)
        {
            // Returns a single placeholder row instead of real records. Its id, name and code
            // fields are empty; with SelectEmpty, the id is '00000' and the name is '全部' followed
            // by the type name, and location selectors also get an all-warehouses entry. The
            // placeholder has at least three fields, so GetBasicData does not stop at its
            // one-field check.
            ReturnRowDataList = new HashObjectList();
            IHashObject obj = new HashObject();
            obj[sztypeid] = string.Empty;
            if (type == "v")
            {
                obj["vchtype"] = string.Empty;
            }
            obj[szfullname] = string.Empty;
            obj[szusercode] = string.Empty;
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SelectEmpty))
            {
                if (this.type == "sl")
                {
                    obj["ktypeid"] = "00000";
                    obj["kfullname"] = "全部仓库";
                    obj["kusercode"] = string.Empty;
                }
                obj[sztypeid] = "00000";
                obj[szfullname] = "全部" + typeName;
                obj[szusercode] = string.Empty;
            }
            this.ReturnRowDataList.Add(obj);
            GetBasicData();
            Form.DoOk();
        }

        public void MutSeleRecord(object sender, ColumnChangeEventArgs e)
        {
            // Called when a row's checkbox changes. Rows that are null or have at most one field
            // are ignored.
            IHashObject selectedObj = (IHashObject)e.RowData;
            IHashObject selectedData = selectedObj;
            if (selectedData == null) return;
            if (selectedData.Count <= 1) return;
            // Without ShowSingle, a ticked row is added as a converted copy. Unticking a storage
            // area blanks the id of every entry related to the row in either direction through
            // CheckIsChild, then ClearTypeid(0) removes the blank entries. For other types, the
            // row object itself is removed from the list.
            if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle))
            {
                if (this.Form.Grid.SelectedRowSelected)
                {
                    this.ReturnRowDataList.Add(SelectorUtils.ConverData(selectedData, type));
                }
                else
                {
                    if (type == "kw")
                    {
                        string b = selectedData.GetValue(sztypeid, "");
                        string k = sztypeid;
                        for (int i = 0; i < this.ReturnRowDataList.Count; i++)
                        {
                            if (ReportCommon.CheckIsChild(b, this.ReturnRowDataList[i].GetValue<string>(k)))
                            {
                                this.ReturnRowDataList[i][k] = "";
                            }
                        }
                        for (int j = 0; j < this.ReturnRowDataList.Count; j++)
                        {
                            if (ReportCommon.CheckIsChild(this.ReturnRowDataList[j].GetValue<string>(k), b))
                            {
                                this.ReturnRowDataList[j][k] = "";
                            }
                        }
                        ClearTypeid(0);
                    }
                    else
                    {
                        this.ReturnRowDataList.Remove(selectedData);
                    }
                }
            }
            else
            {
                // With ShowSingle, ticking a class adds its members through SeleSetMuitReleData,
                // whose mode 1 keeps the existing list, and ticking a leaf adds a converted clone.
                // Unticking blanks the id of each related entry and then removes them with
                // ClearTypeid(0). Blanking first keeps the index loops valid while the list is
                // being scanned.
                string selectTypeid = selectedData.GetValue(sztypeid, "");
                string typeid = sztypeid;
                if (this.Form.Grid.SelectedRowSelected)
                    if (selectedData.GetValue("sonnum", 0) > 0)
                    {
                        SeleSetMuitReleData(1, selectTypeid);
                    }
                    else
                    {
                        this.ReturnRowDataList.Add(SelectorUtils.ConverData(selectedData.Clone(), type));
                    }
                else
                {
                    // 取消选择时清除相关的父子节点
                    for (int j = 0; j < this.ReturnRowDataList.Count; j++)
                    {
                        if (ReportCommon.CheckIsChild(selectTypeid, this.ReturnRowDataList[j].GetValue<string>(typeid)))
                        {
                            this.ReturnRowDataList[j][typeid] = "";
                        }
                    }
                    for (int j = 0; j < this.ReturnRowDataList.Count; j++)
                    {
                        if (ReportCommon.CheckIsChild(this.ReturnRowDataList[j].GetValue<string>(typeid), selectTypeid))
                        {
                            this.ReturnRowDataList[j][typeid] = "";
                        }
                    }
                    ClearTypeid(0);
                }
            }

        }

        public void SeleSetMuitReleData(int cmode, string typeid)
        {
            // Mode 0 starts a new list; any other mode appends to the current one.
            if (cmode == 0) this.ReturnRowDataList = new HashObjectList();
            IHashObject pageParams = new HashObject();
            pageParams["mode"] = cmode;
            pageParams["btMode"] = type.ToUpper();
            pageParams["parid"] = typeid;
            pageParams["userId"] = UserInfo.UserID;
            pageParams["displayStop"] = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoDisStop) ? 1 : 0;
            pageParams["pTypeType"] = this.TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.PTypeTypeOnlyMerge) ? 1 : 0;
            pageParams["isweight"] = this.TcMode.Param.GetValue<string>("isweight", "0");
            pageParams["costmode"] = this.TcMode.Param.GetValue<int>("costmode", -1);
            pageParams["menid"] = this.TcMode.Param.GetValue<string>("menid", "");
            // The service returns the rows under typeid for these parameters, and the call returns
            // its list directly.
            IList il = this.Service.GetPtypeAll(pageParams);
            // Rows are added when starting fresh, or when typeid itself is not yet collected.
            // Without the Program unit, adding stops once the list exceeds 500: at 500 one more
            // row is added, and at 501 the loop breaks.
            if (cmode == 0 || this.GetFSelectData(typeid) < 0)
            {
                foreach (IHashObject obj in il)
                {
                    if ((!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Program)) && (this.ReturnRowDataList.Count > 500))
                    {
                        break;
                    }
                    this.ReturnRowDataList.Add(obj.Clone());
                }
            }
        }

        public int GetFSelectData(string typeid)
        {
            // Linear search by the type's id field that returns the first matching index, or -1
            // when there is none. Callers use it as the duplicate check before adding.
            for (int i = 0; i < ReturnRowDataList.Count; i++)
            {
                string b = ReturnRowDataList[i].GetValue(sztypeid, "");
                if (b == typeid)
                    return i;
            }
            return -1;
        }

        public void SetFSelectData()
        {
            // Ticks each row whose id is collected. It only ever sets the flag to true and never
            // clears it.
            string typeid = sztypeid;
            IList il = this.Form.Grid.DataSource;
            if (il == null) return;
            for (int i = 0; i < il.Count; i++)
            {
                IHashObject obj = (IHashObject)il[i];
                string szSelTypeid = obj.GetValue(typeid, "");
                if (GetFSelectData(szSelTypeid) >= 0)
                {
                    obj["selected"] = true;
                }
            }
        }

        public void CbMutSelClick(object sender, EventArgs e)
        {
            // The box state is stored as system data 'TcMutSel' ('1' or '0'). Turning multi-select
            // off trims the selection with ClearTypeid(2) to the entries tied to the current
            // level.
            if (Form.MultSel.IsChecked)
            {
                FMutuSele = true;
                SysData.SetSysData("TcMutSel", "1");
            }
            else
            {
                FMutuSele = false;
                ClearTypeid(2);
                SysData.SetSysData("TcMutSel", "0");
            }
        }

        public void CheckData()
        {
            // Navigation keeps the selection only when both ShowSingle and multi-select are on; in
            // every other case the list is replaced with an empty one.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle))
            {
                if (!FMutuSele)
                {
                    ReturnRowDataList = new HashObjectList();
                }
            }
            else
            {
                ReturnRowDataList = new HashObjectList();
            }
        }

        public void ClearTypeid(int cmode)
        {
            // Cleans ReturnRowDataList by mode. 0 drops entries whose id was blanked, 1 drops
            // class entries (nonzero sonnum), 2 keeps only entries tied to the selected row's
            // level, 3 empties the list, and 4 collapses classes together with their members.
            // Modes 0 and 1 walk backwards so RemoveAt does not skip entries.
            string typeid = sztypeid;
            if (cmode == 0)
            {
                for (int i = ReturnRowDataList.Count - 1; i >= 0; i--)
                {
                    if (ReturnRowDataList[i].GetValue(typeid, "") == "")
                    {
                        this.ReturnRowDataList.RemoveAt(i);
                    }
                }
            }
            if (cmode == 1)
            {
                for (int i = ReturnRowDataList.Count - 1; i >= 0; i--)
                {
                    if (ReturnRowDataList[i].GetValue<int>("sonnum", 0) != 0)
                    {
                        this.ReturnRowDataList.RemoveAt(i);
                    }
                }
            }
            if (cmode == 2)
            {
                // Mode 2 with no selected row empties the list. Otherwise it collects the ids
                // whose parent equals the selected row's parent, and keeps an entry only if it
                // equals one of them or CheckIsChild(that id, entry id) holds.
                IHashObject rowData = this.Form.Grid.SelectedRowData;
                if (rowData == null)
                {
                    this.ReturnRowDataList = new HashObjectList();
                }
                else
                {
                    string b = ReportCommon.GetParentId(this.Form.Grid.SelectedRowData.GetValue(typeid, ""));
                    IList<string> list = new List<string>();
                    foreach (IHashObject tempObj in this.ReturnRowDataList)
                    {
                        string a = tempObj.GetValue(typeid, "");
                        if (ReportCommon.GetParentId(a) == b)
                        {
                            list.Add(a);
                        }
                    }
                    for (int i = this.ReturnRowDataList.Count - 1; i >= 0; i--)
                    {
                        IHashObject tempObj = this.ReturnRowDataList[i];
                        bool v = false;
                        foreach (string temp in list)
                        {
                            string temp2 = tempObj.GetValue(typeid, "");
                            if (temp2 == temp || ReportCommon.CheckIsChild(temp, temp2))
                            {
                                v = true;
                                break;
                            }
                        }
                        if (!v)
                        {
                            this.ReturnRowDataList.RemoveAt(i);
                        }
                    }
                }
            }
            if (cmode == 3)
            {
                this.ReturnRowDataList = new HashObjectList();
            }
            if (cmode == 4)
            {
                // Mode 4 keeps each class and drops the following entries whose id starts with the
                // last kept class id; a leaf never becomes the new prefix. For example, ['00001'
                // class, '0000100002' leaf, '00002' leaf] keeps '00001' and '00002' and drops
                // '0000100002'.
                string tempTypeid = string.Empty;
                HashObjectList tempList = new HashObjectList();
                for (int i = 0; i < this.ReturnRowDataList.Count; i++)
                {
                    IHashObject tempObj = this.ReturnRowDataList[i];
                    string tempString = tempObj.GetValue(typeid, string.Empty);
                    if (tempObj.GetValue<int>("sonnum", 0) != 0)
                    {
                        if (CustomString.Empty(tempTypeid) || !tempString.StartsWith(tempTypeid))
                        {
                            tempTypeid = tempString;
                            tempList.Add(tempObj);
                        }
                    }
                    else if (CustomString.Empty(tempTypeid) || !tempString.StartsWith(tempTypeid))
                    {
                        tempList.Add(tempObj);
                    }
                }
                this.ReturnRowDataList = tempList;
            }
        }

        /// <summary>
        /// 检查选择器的返回值。
        /// </summary>
        public void GetBasicData()
        {
            string typeid = sztypeid;
            #region ShowSingle
            // Without ShowSingle, only the first entry is checked, so the list must not be empty
            // here; DoOk and DoSelectClass add to it first. A single-field entry returns at once.
            // A class with SeleClassChild is replaced by all its members, using mode 0.
            if (!TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.ShowSingle))
            {
                IHashObject selectedData = ReturnRowDataList[0];
                if (selectedData.Count == 1)
                {
                    return;
                }
                if (selectedData.GetValue<int>("sonnum", 0) != 0 && TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClassChild))
                {
                    SeleSetMuitReleData(0, selectedData.GetValue(typeid, "00000"));
                }
            }
            else
            {
                #region 确保不会引发异常，假如异常了
                // With ShowSingle, a single entry is handled the same way. Several entries are
                // trimmed with ClearTypeid: mode 4 when KeepClass is set, and otherwise mode 1,
                // which drops the classes.
                if (ReturnRowDataList.Count == 1)
                {
                    IHashObject selectedData = ReturnRowDataList[0];
                    if (selectedData.Count == 1)
                    {
                        return;
                    }
                    if (selectedData.GetValue<int>("sonnum", 0) != 0 && TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClassChild))
                    {
                        SeleSetMuitReleData(0, selectedData.GetValue(typeid, "00000"));
                    }
                }
                else
                {
                    int cmode;
                    cmode = TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.KeepClass) ? 4 : 1;
                    ClearTypeid(cmode);
                }
                #endregion
            }
            #endregion
            // A list left empty after trimming is reported as holding no valid record.
            UIUtils.CheckError(ReturnRowDataList.Count == 0, "没有选择合法的记录。");
            if (type == "p")
            {
                // Products are capped at 500 unless Program is set: over the cap, the list is
                // emptied, the page is refreshed at the same index with the old row reselected,
                // and the error is shown.
                if ((ReturnRowDataList.Count > 500) && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Program))
                {
                    ReturnRowDataList = new HashObjectList();
                      int rowindex = this.Form.Grid.SelectedRowIndex;
                    int id = this.Form.Grid.Pager.PageIndex;
                    this.Form.Grid.Pager.RefreshPage(PageParams, id, () =>
                    {
                        ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
                    });
                    UIUtils.CheckError(true, "一次最多只能选取500个商品,请重新选择！");
                }
                // Each returned product gets ubarcode: the base barcode when ucode is 0, and
                // otherwise the result of one service call per row with its ptypeid, ucode and
                // kwtypeid.
                foreach (IHashObject tempObj in ReturnRowDataList)
                {
                    int ucode = tempObj.GetValue<int>("ucode", 0);
                    if (ucode == 0)
                    {
                        tempObj["ubarcode"] = tempObj.GetValue("basebarcode", "");
                    }
                    else
                    {
                        tempObj["ubarcode"] = Service.GetBarcodeUnitOne(tempObj.GetValue("ptypeid", ""), tempObj.GetValue<int>("ucode", 0),tempObj.GetValue("kwtypeid",string.Empty));
                    }
                }
            }
        }

        public void DoAllSelect(object sender, System.EventArgs e)
        {
            // Works on a copy of the page parameters, with parid set to the selected row's parent
            // (aparid for accounts), so the grid's own parameters stay unchanged. Nothing happens
            // without a selected row.
            IHashObject obj = new HashObject();
            PageParams.CopyTo(obj);
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            if (selectedData == null)
                return;
            obj["parid"] = ReportCommon.GetParentId(selectedData.GetValue(sztypeid, "00000"));
            if (type == "a")
            {
                obj["parid"] = aparid;
            }
            // QueryAll delivers all rows of that level to the callback. Rows not yet collected are
            // added, and classes with SeleClassChild also pull in their members. Without Program,
            // an alert stops the loop once more than 500 are collected. The page is then refreshed
            // with the copied parameters and the old row reselected, so the ticks are redrawn.
            Service.QueryAll(obj, (IList rows) =>
            {
                string tempId;
                string szTypeid = sztypeid;

                foreach (IHashObject rowObj in rows)
                {
                    tempId = rowObj.GetValue(szTypeid, "");
                    if (ReturnRowDataList.Count > 500 && !TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.Program))
                    {
                        UIUtils.CheckAlert(true, "选择的记录已超过500条。");
                        break;
                    }
                    if (rowObj.GetValue<int>("sonnum", 0) > 0 && TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.SeleClassChild))
                    {
                        SeleSetMuitReleData(1, tempId);
                        if (this.GetFSelectData(tempId) < 0)
                        {
                            this.ReturnRowDataList.Add(SelectorUtils.ConverData(rowObj.Clone(), type));
                        }
                    }
                    else if (this.GetFSelectData(tempId) < 0)
                    {
                        this.ReturnRowDataList.Add(SelectorUtils.ConverData(rowObj.Clone(), type));
                    }
                }
                int rowindex = this.Form.Grid.SelectedRowIndex;
                int id = this.Form.Grid.Pager.PageIndex;
                this.Form.Grid.Pager.RefreshPage(obj, id, () =>
                {

                    ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
                });
            });
        }

        public void DoAllCance(object sender, System.EventArgs e)
        {
            // Queries the same level as DoAllSelect. For each row, every related entry in either
            // direction gets a blank id, and ClearTypeid(0) removes them after that row. The page
            // is then refreshed to redraw the ticks.
            IHashObject obj = new HashObject();
            PageParams.CopyTo(obj);
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            if (selectedData == null)
                return;
            obj["parid"] = ReportCommon.GetParentId(selectedData.GetValue(sztypeid, "00000"));
            if (type == "a")
            {
                obj["parid"] = aparid;
            }
            Service.QueryAll(obj, (IList rows) =>
            {
                string tempId;
                string typeid = sztypeid;
                foreach (IHashObject rowObj in rows)
                {
                    tempId = rowObj.GetValue(typeid, "");
                    // 取消选择时清除相关的父子节点
                    for (int j = 0; j < this.ReturnRowDataList.Count; j++)
                    {
                        if (ReportCommon.CheckIsChild(tempId, this.ReturnRowDataList[j].GetValue<string>(typeid)))
                        {
                            this.ReturnRowDataList[j][typeid] = "";
                        }
                    }
                    for (int j = 0; j < this.ReturnRowDataList.Count; j++)
                    {
                        if (ReportCommon.CheckIsChild(this.ReturnRowDataList[j].GetValue<string>(typeid), tempId))
                        {
                            this.ReturnRowDataList[j][typeid] = "";
                        }
                    }
                    this.ClearTypeid(0);
                }
                int rowindex = this.Form.Grid.SelectedRowIndex;
                int id = this.Form.Grid.Pager.PageIndex;
                this.Form.Grid.Pager.RefreshPage(obj, id, () =>
                {
                    ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
                });
            });
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoAddNew(object sender, EventArgs e)
        {
            // The new right for this type is checked first. The new record's parent is the
            // selected row's id minus its last 5 characters, or the root for short ids or when
            // nothing is selected. For example, '000010000200003' gives '0000100002', and a
            // 5-character id gives '00000'.
            CheackAdd();
            GetBaseGroupServiceProxy service = new CarpaServer.Report.Proxy.GetBaseGroupServiceProxy();
            string mode = type;
            IHashObject rowdata = this.Form.Grid.SelectedRowData;
            string tempTypeId = (rowdata == null || rowdata.Count <= 1) ? "00000" : rowdata.GetValue<string>(sztypeid);
            string tempParid = tempTypeId.Length <= 5 ? "00000" : tempTypeId.Substring(0, tempTypeId.Length - 5);
            // Products cannot be added under a parent that starts with '99999'.
            UIUtils.CheckError(mode == "p" && tempParid.StartsWith("99999"), "总店传输商品不允许新增！");
            // Accounts, finance subjects and 'lx' types refuse system rows, meaning 5-character
            // ids or ids starting with '00006'. Finance subjects also check right 1401. Accounts
            // under '0000100002' refuse additions when the FixedMode system data is '1'.
            if (type == "a" || type == "f" || type == "lx")
            {
                if (type == "f")
                {
                    LimitUtils.Limit(1401, OperatorLimit.New, 1);
                }
                UIUtils.CheckError(tempTypeId.Length == 5 || tempTypeId.Substring(0, 5) == "00006", "系统行不能新增！");
                //卡片式固定资产不能在此新增!
                if (type == "a" && tempTypeId.Length > 10 && SysData.GetSysData("FixedMode").ToString() == "1" && tempTypeId.Substring(0, 10) == "0000100002")
                {
                    UIUtils.CheckError(true, "卡片式固定资产不能在此新增！");
                }
            }
            // Units, warehouses, products and departments first ask the service whether the user
            // holds rights to the whole parent class; the editor opens in that callback. Other
            // types open the editor directly with the same parameters.
            if (mode == "b" || mode == "k" || mode == "p" || mode == "d")
            {
                service.CheckAddRight(mode.ToUpper(), tempParid, (result) =>
                {
                    UIUtils.CheckError(result == false, "不具有该类的所有权限，不能新增");
                    CarpaClient.Common.BusinessComm.WriteLog(this.Form.Title, "新增", "", 0);
                    PageParams["parid"] = tempParid;
                    IHashObject obj = new HashObject();
                    obj["flag"] = "son";
                    // rowindex is -1 without a row, and one less than the selected index when the
                    // selected row has no id.
                    obj["rowindex"] = rowdata == null ? -1 : string.IsNullOrEmpty(rowdata.GetValue(sztypeid, string.Empty)) ? Form.Grid.SelectedRowIndex - 1 : Form.Grid.SelectedRowIndex;
                    obj["mode"] = BaseTypePageStatus.Add;
                    obj["parid"] = tempParid;
                    obj["typeid"] = tempTypeId;
                    obj["atype"] = 1;
                    obj["ReadOnly"] = false;
                    obj["istc"] = true;
                    EditPageAction(obj, type, BaseTypePageStatus.Add);
                });
            }
            else
            {
                CarpaClient.Common.BusinessComm.WriteLog(this.Form.Title, "新增", "", 0);
                PageParams["parid"] = tempParid;
                IHashObject obj = new HashObject();
                obj["flag"] = "son";
                obj["rowindex"] = rowdata == null ? -1 : string.IsNullOrEmpty(rowdata.GetValue(sztypeid, string.Empty)) ? Form.Grid.SelectedRowIndex - 1 : Form.Grid.SelectedRowIndex;
                obj["mode"] = BaseTypePageStatus.Add;
                obj["parid"] = tempParid;
                obj["typeid"] = tempTypeId;
                obj["atype"] = 1;
                obj["ReadOnly"] = false;
                obj["istc"] = true;
                EditPageAction(obj, type, BaseTypePageStatus.Add);
            }
        }

        /// <summary>
        /// 检查当前基础资料的新增权限
        /// </summary>
        private void CheackAdd()
        {
            // Maps the type to the right id checked for adding, using 350 for types not listed.
            // Accounts and finance subjects choose the id by the owner's Subjecttype.
            // LimitUtils.Limit is then called with the New right.
            int limitId = 350;
            switch (type)
            {
                case "p":
                    limitId = 351;
                    break;
                case "b":
                    limitId = 352;
                    break;
                case "e":
                    limitId = 353;
                    break;
                case "k":
                    limitId = 354;
                    break;
                case "d":
                    limitId = 355;
                    break;
                case "r":
                    limitId = 356;
                    break;
                case "m":
                    limitId = 413;
                    break;
                case "a":
                case "f":
                    switch (OwnerEdit.Subjecttype)
                    {
                        case 4:
                            limitId = 357;
                            break;
                        case 12:
                            limitId = 358;
                            break;
                        case 13:
                            limitId = 359;
                            break;
                        case 2:
                        case 3:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            limitId = 360;
                            break;
                        default:
                            limitId = 361;
                            break;
                    }
                    break;
                case "z":
                    limitId = 382;
                    break;
                case "fm":
                    limitId = 1404;
                    break;
                case "s":
                    limitId = 1403;
                    break;
                case "c":
                    limitId = 1431;
                    break;
                case "zc":
                    limitId = 731;
                    break;
                case "fd":
                    limitId = 738;
                    break;
                case "fdu":
                    limitId = 740;
                    break;
                case "fdc":
                    limitId = 739;
                    break;
                case "pp":
                    limitId = 783;
                    break;
                case "kw":
                    limitId = 770;
                    break;
                case "xj":
                    limitId = 847;
                    break;
            }
            LimitUtils.Limit(limitId, OperatorLimit.New, 1);
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        public void EditPageAction(IHashObject obj, string mode, BaseTypePageStatus status)
        {
            // Adds the grid's row count and page index to the editor parameters. It then opens the
            // type's editor modally with this form as target and hooks the editor's Closed event
            // to ActionClosed. Types without a case open no editor.
            obj["rowcount"] = Form.Grid.RowCount;
            obj["pageindex"] = Form.Grid.Pager.PageIndex;
            switch (mode)
            {
                case "p":
                    var p = new CarpaClient.Base.PtypeEditAction();
                    p.TargetForm = this.Form;
                    p.PageParams = obj;
                    p.Status = status;
                    p.ExecuteModal();
                    p.Form.Closed += ActionClosed;
                    break;
                case "b":
                    var b = new CarpaClient.Base.BtypeEditAction();
                    b.TargetForm = this.Form;
                    b.PageParams = obj;
                    b.Status = status;
                    b.ExecuteModal();
                    b.Form.Closed += ActionClosed;
                    break;
                case "e":
                    var e = new CarpaClient.Base.EtypeEditAction();
                    e.TargetForm = this.Form;
                    e.PageParams = obj;
                    e.Status = status;
                    e.ExecuteModal();
                    e.Form.Closed += ActionClosed;
                    break;
                case "k":
                    var k = new CarpaClient.Base.KtypeEditAction();
                    k.TargetForm = this.Form;
                    k.PageParams = obj;
                    k.Status = status;
                    k.ExecuteModal();
                    k.Form.Closed += ActionClosed;
                    break;
                case "r":
                    var r = new CarpaClient.Base.RtypeEditAction();
                    r.TargetForm = this.Form;
                    r.PageParams = obj;
                    r.Status = status;
                    r.ExecuteModal();
                    r.Form.Closed += ActionClosed;
                    break;
                case "d":
                    var d = new CarpaClient.Base.DtypeEditAction();
                    d.TargetForm = this.Form;
                    d.PageParams = obj;
                    d.Status = status;
                    d.ExecuteModal();
                    d.Form.Closed += ActionClosed;
                    break;
                case "m":
                    var m = new CarpaClient.Base.MtypeEditAction();
                    m.TargetForm = this.Form;
                    m.PageParams = obj;
                    m.Status = status;
                    m.ExecuteModal();
                    m.Form.Closed += ActionClosed;
                    break;
                case "a":
                    // Accounts repeat the system-row check. They also refuse card-style fixed
                    // assets when the parent part of typeid is '0000100002' and FixedMode is '1'.
                    string s = obj.GetValue<string>("typeid");
                    UIUtils.CheckError(status == BaseTypePageStatus.Add && s.Length == 5, "系统行不能新增！");
                    //卡片式固定资产不能在此新增!
                    if (SysData.GetSysData("FixedMode").ToString() == "1" && s.Substring(0, s.Length - 5) == "0000100002")
                    {
                        UIUtils.CheckError(true, "卡片式固定资产不能在此新增！");
                    }
                    var a = new CarpaClient.Base.AtypeEditAction();
                    a.TargetForm = this.Form;
                    a.PageParams = obj;
                    a.Status = status;
                    a.ExecuteModal();
                    a.Form.Closed += ActionClosed;
                    break;
                case "z":
                    var z = new CarpaClient.Base.ZtypeEditAction();
                    z.TargetForm = this.Form;
                    z.PageParams = obj;
                    z.Status = status;
                    z.ExecuteModal();
                    z.Form.Closed += ActionClosed;
                    break;
                case "f":
                    // Finance subjects ask the editing service for the level length of the parent.
                    // When adding or copying at length 1, a reminder to adjust the financial
                    // statements is shown first, and the editor opens from the message box
                    // callback.
                    UIUtils.CheckError(status == BaseTypePageStatus.Add && obj.GetValue<string>("typeid").Length == 5, "系统行不能新增！");
                    CarpaServer.Finance.Proxy.AcFtypeEditServiceProxy edit = new CarpaServer.Finance.Proxy.AcFtypeEditServiceProxy();
                    var len = edit.GetLevLen(obj.GetValue<string>("parid"));
                    var flag = ((status == BaseTypePageStatus.Add) || (status == BaseTypePageStatus.Copy)) && len == 1;
                    if (flag)
                    {
                        string msg = "请及时调整资产负债表等财务报表，增加对应科目。";
                        GraspMessageBox.Show(msg, () =>
                        {
                            var f = new CarpaClient.Finance.AcFtypeEditAction();
                            f.TargetForm = this.Form;
                            f.PageParams = obj;
                            f.Status = status;
                            f.ExecuteModal();
                            f.Form.Closed += ActionClosed;
                        });
                    }
                    else
                    {
                        var f = new CarpaClient.Finance.AcFtypeEditAction();
                        f.TargetForm = this.Form;
                        f.PageParams = obj;
                        f.Status = status;
                        f.ExecuteModal();
                        f.Form.Closed += ActionClosed;
                    }
                    break;
                case "fm":
                    var fm = new CarpaClient.Finance.AcFmtypeEditAction();
                    fm.TargetForm = this.Form;
                    fm.PageParams = obj;
                    fm.Status = status;
                    fm.ExecuteModal();
                    fm.Form.Closed += ActionClosed;
                    break;
                case "zc":
                    var zc = new SelneFen.Base.ZCtypeEditAction();
                    zc.TargetForm = this.Form;
                    zc.PageParams = obj;
                    zc.Status = status;
                    zc.ExecuteModal();
                    zc.Form.Closed += ActionClosed;
                    break;
                case "fd":
                    var fd = new CarpaClient.Base.FDtypeEditAction();
                    fd.TargetForm = this.Form;
                    fd.PageParams = obj;
                    fd.Status = status;
                    fd.ExecuteModal();
                    fd.Form.Closed += ActionClosed;
                    break;
                case "fdc":
                    var fdc = new CarpaClient.Base.FDCtypeEditAction();
                    fdc.TargetForm = this.Form;
                    fdc.PageParams = obj;
                    fdc.Status = status;
                    fdc.ExecuteModal();
                    fdc.Form.Closed += ActionClosed;
                    break;
                case "fdu":
                    var fdu = new SelneFen.Base.FDUtypeEditAction();
                    fdu.TargetForm = this.Form;
                    fdu.PageParams = obj;
                    fdu.Status = status;
                    fdu.ExecuteModal();
                    fdu.Form.Closed += ActionClosed;
                    break;
                case "pp":
                    var pp = new CarpaClient.Base.PPtypeEditAction();
                    pp.TargetForm = this.Form;
                    pp.PageParams = obj;
                    pp.Status = status;
                    pp.ExecuteModal();
                    pp.Form.Closed += ActionClosed;
                    break;
                case "kw":
                    var kw = new CarpaClient.Base.KWtypeEditAction();
                    kw.TargetForm = this.Form;
                    kw.PageParams = obj;
                    kw.Status = status;
                    kw.ExecuteModal();
                    kw.Form.Closed += ActionClosed;
                    break;
                case "xj":
                    var xj = new CarpaClient.XJJ.XJTypeEditAction();
                    xj.TargetForm = this.Form;
                    xj.PageParams = obj;
                    xj.Status = status;
                    xj.ExecuteModal();
                    xj.Form.Closed += ActionClosed;
                    break;
            }
        }

        private void ActionClosed(object sender, EventArgs e1)
        {
            // Reads newAddSucceed from the closed editor by casting sender to the type's editor
            // form and then its Action. The cast must match the form that EditPageAction opened,
            // or it throws.
            bool b = false;
            switch (type)
            {
                case "p":
                    CarpaClient.Base.PtypeEditAction p = (CarpaClient.Base.PtypeEditAction)((CarpaClient.Base.PtypeEditForm)sender).Action;
                    b = p.newAddSucceed;
                    break;
                case "b":
                    CarpaClient.Base.BtypeEditAction btype = (CarpaClient.Base.BtypeEditAction)((CarpaClient.Base.BtypeEditForm)sender).Action;
                    b = btype.newAddSucceed;
                    break;
                case "e":
                    CarpaClient.Base.EtypeEditAction etype = (CarpaClient.Base.EtypeEditAction)((CarpaClient.Base.EtypeEditForm)sender).Action;
                    b = etype.newAddSucceed;
                    break;
                case "k":
                    CarpaClient.Base.KtypeEditAction ktype = (CarpaClient.Base.KtypeEditAction)((CarpaClient.Base.KtypeEditForm)sender).Action;
                    b = ktype.newAddSucceed;
                    break;
                case "r":
                    CarpaClient.Base.RtypeEditAction rtype = (CarpaClient.Base.RtypeEditAction)((CarpaClient.Base.RtypeEditForm)sender).Action;
                    b = rtype.newAddSucceed;
                    break;
                case "d":
                    CarpaClient.Base.DtypeEditAction d = (CarpaClient.Base.DtypeEditAction)((CarpaClient.Base.DtypeEditForm)sender).Action;
                    b = d.newAddSucceed;
                    break;
                case "m":
                    CarpaClient.Base.MtypeEditAction m = (CarpaClient.Base.MtypeEditAction)((CarpaClient.Base.MtypeEditForm)sender).Action;
                    b = m.newAddSucceed;
                    break;
                case "a":
                    CarpaClient.Base.AtypeEditAction a = (CarpaClient.Base.AtypeEditAction)((CarpaClient.Base.AtypeEditForm)sender).Action;
                    b = a.newAddSucceed;
                    break;
                case "z":
                    CarpaClient.Base.ZtypeEditAction z = (CarpaClient.Base.ZtypeEditAction)((CarpaClient.Base.ZtypeEditForm)sender).Action;
                    b = z.newAddSucceed;
                    break;
                case "f":
                    CarpaClient.Finance.AcFtypeEditAction f = (CarpaClient.Finance.AcFtypeEditAction)((CarpaClient.Finance.AcFtypeEditForm)sender).Action;
                    b = f.newAddSucceed;
                    break;
                case "fm":
                    CarpaClient.Finance.AcFmtypeEditAction fm = (CarpaClient.Finance.AcFmtypeEditAction)((CarpaClient.Finance.AcFmtypeEditForm)sender).Action;
                    b = fm.newAddSucceed;
                    break;
                case "zc":
                    SelneFen.Base.ZCtypeEditAction zc = (SelneFen.Base.ZCtypeEditAction)((CarpaClient.Base.ZCtypeEditForm)sender).Action;
                    b = zc.newAddSucceed;
                    break;
                case "fd":
                    CarpaClient.Base.FDtypeEditAction fd = (CarpaClient.Base.FDtypeEditAction)((CarpaClient.Base.FDtypeEditForm)sender).Action;
                    b = fd.newAddSucceed;
                    break;
                case "fdc":
                    CarpaClient.Base.FDCtypeEditAction fdc = (CarpaClient.Base.FDCtypeEditAction)((CarpaClient.Base.FDCtypeEditForm)sender).Action;
                    b = fdc.newAddSucceed;
                    break;
                case "fdu":
                    SelneFen.Base.FDUtypeEditAction fdu = (SelneFen.Base.FDUtypeEditAction)((CarpaClient.Base.FDUtypeEditForm)sender).Action;
                    b = fdu.newAddSucceed;
                    break;
                case "pp":
                    CarpaClient.Base.PPtypeEditAction ppedit = (CarpaClient.Base.PPtypeEditAction)((CarpaClient.Base.PPtypeEditForm)sender).Action;
                    b = ppedit.newAddSucceed;
                    break;
                case "kw":
                    CarpaClient.Base.KWtypeEditAction kw = (CarpaClient.Base.KWtypeEditAction)((CarpaClient.Base.KWtypeEditForm)sender).Action;
                    b = kw.newAddSucceed;
                    break;
                case "xj":
                    CarpaClient.XJJ.XJTypeEditAction xj = (CarpaClient.XJJ.XJTypeEditAction)((CarpaClient.XJJ.XJTypeEditForm)sender).Action;
                    b = xj.newAddSucceed;
                    break;
            }
            // After a successful add, the grid data is saved, returning early if that yields null,
            // and the first row is selected when none is. The tree is then reloaded with parid
            // null, which keeps the parent that DoAddNew stored, so the reload shows the level of
            // the new record. CheckData then resets the selection as navigation does.
            if (b)
            {
                IList il = this.Form.Grid.SaveData();if (il == null) return;
                if (il.Count > 0 && this.Form.Grid.SelectedRowData == null)
                {
                    this.Form.Grid.SelectedRowIndex = 0;
                }
                BasicDoLoadData("Tree", null, "", 0, false);//增加之后自动刷新
                CheckData();
            }
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        public void DoReplace(object sender, EventArgs e)
        {
            // The first press enters replace mode for the selected product, and the next press
            // returns. Rows without a ptypeid are ignored. Ids starting with '2' and class rows
            // are refused, and a product with no replacement group is reported.
            if (isrepalce == false)
            {
                IHashObject selectedData = this.Form.Grid.SelectedRowData;
                if (selectedData == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(selectedData.GetValue<string>("ptypeid", string.Empty)))
                {
                    return;
                }
                UIUtils.CheckError(this.Form.Grid.SelectedRowData.GetValue("ptypeid", "").Substring(0, 1) == "2", "组合商品不支持替换品！");
                UIUtils.CheckError(this.Form.Grid.SelectedRowData.GetValue<int>("sonnum") > 0, "不能查询一类基础资料的替换品。");
                string tempReplaceTypeId = Service.GetReplaceTypeid(selectedData.GetValue<string>("ptypeid"));
                UIUtils.CheckError(string.IsNullOrEmpty(tempReplaceTypeId), "此商品无替换品！");
                // Entering clears the selection, turns multi-select off, and remembers the
                // original id and its parents. For '000010000200003', replaceParid is '0000100002'
                // and tmpReplaceParid is '00001'. The replacement group is then shown as a tree
                // with replace set to 1.
                ClearTypeid(3);
                FMutuSele = false;
                Form.MultSel.IsVisible = false;

                beforeReplaceTypeid = selectedData.GetValue<string>("ptypeid");
                replaceParid = beforeReplaceTypeid.Length > 5 ? beforeReplaceTypeid.Substring(0, beforeReplaceTypeid.Length - 5) : "00000";
                tmpReplaceParid = beforeReplaceTypeid.Length > 10 ? beforeReplaceTypeid.Substring(0, beforeReplaceTypeid.Length - 10) : "00000";
                PageParams["replace"] = 1;
                PageParams["parid"] = tempReplaceTypeId;
                this.aparid = tempReplaceTypeId;
                PageParams["Qtype"] = "Tree";
                this.Form.Grid.Pager.Refresh(PageParams);
                isrepalce = true;
                FIsReplacer = true;
                BasicSetBtnVisible("List");
                this.Form.SelectClass.IsEnabled = false;
            }
            else
            {
                // Leaving passes the original id, so GetParentSite returns the page and row where
                // it sits. The parameters are reloaded for the original level; isFrist is true, so
                // no refresh happens there. The id is then cleared, and the grid refreshes to that
                // page and selects that row, using row 10 when none is returned.
                PageParams["beforereplacetypeid"] = this.beforeReplaceTypeid;
                PageParams["pagesize"] = this.Form.Grid.Pager.PageSize;
                PageParams["parid"] = replaceParid;
                this.aparid = replaceParid;
                PageParams["Qtype"] = treeOrList;
                BasicDoLoadData(treeOrList, null, searchString, -1, true);
                IHashObject pageInfo = Service.GetParentSite(PageParams);
                PageParams["beforereplacetypeid"] = "";
                this.Form.Grid.Pager.RefreshPage(PageParams, pageInfo.GetValue("pages", 0), () =>
                {
                    ReportCommon.SelectOldIndex(this.Form.Grid, pageInfo.GetValue("rows", 10));
                });
                BasicSetBtnVisible(treeOrList);
                FIsReplacer = false;
                isrepalce = false;
            }
            // Button visibility and the selection are updated in both directions.
            ShowAllSelect();
            CheckData();
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        internal void DoCancel(object sender, EventArgs e)
        {
            // The caption decides the action: the exit caption closes the form, and any other
            // caption goes up one level or leaves replace mode.
            if (this.Form.BtnCancel.Text != "退出(C)")
            {
                if (isrepalce == false)
                {
                    // Next drops by one, and the exit caption returns at 0. The parent comes from
                    // the selected row's id, or from the current parent parameter when the row is
                    // missing or has no id. The grandparent becomes the parent parameter.
                    Next--;
                    if (Next == 0)
                    {
                        this.Form.BtnCancel.Text = "退出(C)";
                    }
                    IHashObject selectedData = this.Form.Grid.SelectedRowData;
                    string parentParid = "00000";
                    string parentTypeid = "00000";
                    if (selectedData == null || selectedData.GetValue(sztypeid, "") == "")
                    {
                        parentParid = PageParams.GetValue<string>(Form.Grid.ParentIdParam, "00000");
                        aparid = parentParid;
                        parentTypeid = ReportCommon.GetParentId(parentParid);
                        //返回根父级
                    }
                    else
                    {
                        string typeid = selectedData.GetValue(sztypeid, "");
                        parentParid = ReportCommon.GetParentId(typeid);
                        aparid = parentParid;
                        parentTypeid = ReportCommon.GetParentId(parentParid);
                        //返回父级
                    }
                    // Going back is a two-step refresh. With forback 1, the first returned row
                    // carries rows and pages for the level being left. forback 2 then loads that
                    // page, forback 0 restores normal paging, and the old row is selected.
                    PageParams["parentid"] = parentParid;
                    PageParams[Form.Grid.ParentIdParam] = parentTypeid;
                    PageParams["pagesize"] = this.Form.Grid.Pager.PageSize;
                    PageParams["typeidname"] = sztypeid;
                    PageParams["forback"] = 1;
                    //返回的优化
                    this.Form.Grid.Pager.RefreshPage(PageParams, 0, () =>
                    {
                        IList li = this.Form.Grid.DataSource;
                        var v = (IHashObject)li[0];
                        int rowindex = v.GetValue<int>("rows");
                        int pages = v.GetValue<int>("pages");
                        PageParams["forback"] = 2;
                        //返回的优化
                        this.Form.Grid.Pager.RefreshPage(PageParams, pages, () =>
                        {
                            PageParams["forback"] = 0;
                            //返回的优化
                            ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
                            BasicSetBtnVisible("Tree");
                            CheckData();
                        });
                    });
                }
                else
                {
                    // Leaving replace mode follows the same return path as DoReplace, then resets
                    // the selection.
                    PageParams["beforereplacetypeid"] = this.beforeReplaceTypeid;
                    PageParams["pagesize"] = this.Form.Grid.Pager.PageSize;
                    PageParams["parid"] = replaceParid;
                    this.aparid = replaceParid;
                    PageParams["Qtype"] = treeOrList;
                    BasicDoLoadData(treeOrList, null, searchString, -1, true);
                    IHashObject pageInfo = Service.GetParentSite(PageParams);
                    PageParams["beforereplacetypeid"] = "";
                    this.Form.Grid.Pager.RefreshPage(PageParams, pageInfo.GetValue("pages", 0), () =>
                    {
                        ReportCommon.SelectOldIndex(this.Form.Grid, pageInfo.GetValue("rows", 10));
                    });
                    BasicSetBtnVisible(treeOrList);
                    FIsReplacer = false;
                    isrepalce = false;
                    CheckData();
                }
            }
            else
            {
                Form.DoCancel();
            }
        }

        /// <summary>
        /// 处理旧代码中的TC部分
        /// </summary>
        private void DoClosed(object sender, EventArgs e)
        {
            // Saves the non-zero box for warehouses and locations when NoZero is set. With nothing
            // collected, the owner's selector is then told through DoTcClosed. Any exception from
            // that cast or call is ignored, so closing continues.
            if (TcMode.Units.Contains(GraspControls.Tc.SelectorUnit.NoZero))
            {
                if (type == "k" || type == "sl")
                {
                    SysCon.SetSysCon((type == "k") ? 91 : 114, this.Form.NotZero.IsChecked);
                }
            }
            try
            {
                GraspSelector s = (GraspSelector)OwnerEdit.Selector;
                if (ReturnRowDataList.Count < 1)
                {
                    s.DoTcClosed();
                }
            }
            catch
            {
            }
        }

        internal void RowDoubleClick(object sender, System.EventArgs e)
        {
            // For class rows, records the row's id as aparid and as the parent parameter in the
            // form's page parameters; leaf rows change nothing here.
            IHashObject selectedData = this.Form.Grid.SelectedRowData;
            if (selectedData == null) return;
            if (selectedData.GetValue<int>("sonnum") == 0) return;
            this.aparid = selectedData.GetValue<string>(Form.Grid.TypeIdField);
            Form.PageParams[Form.Grid.ParentIdParam] = selectedData.GetValue<string>(Form.Grid.TypeIdField);
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx temphelp = new HelpOcx();
            // Opens help by topic: voucher selectors use the voucher topic, and all others use the
            // general selection topic.
            string typeName = "基本信息选择";
            if (this.type == "v") typeName = "单据选择";
            temphelp.UseHelpChm(typeName);
        }
        //设置鼠标移动信息
        internal void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (e.RowData == null) return;
            // The tooltip says that a double-click enters a class row or selects a leaf, matching
            // what DoRowDoubleClick does.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
            {
                new SetTip("鼠标双击即可进入子层").SetMessageTip(sender, e);
            }
            else
            {
                new SetTip("鼠标双击即选择该信息").SetMessageTip(sender, e);
            }
        }

        /// <summary>
        /// 获取Tc模式
        /// </summary>
        /// <returns>TC模式。</returns>
        public GraspControls.Tc.SelectorMode GetMode()
        {
            // Prefers the owner's own mode, cloning both it and its Param so changes made here
            // stay local. Otherwise it clones the registered selector for the owner's TypeName and
            // ModeName, and it throws when neither exists.
            GraspControls.Tc.SelectorMode pageUnit = null;
            if (OwnerEdit.Mode != null)
            {
                pageUnit = OwnerEdit.Mode.Clone();
                pageUnit.Param = OwnerEdit.Mode.Param.Clone();
            }
            if (pageUnit == null && GraspSelectorManager.FindSelector(OwnerEdit.TypeName, OwnerEdit.ModeName) != null)
            {
                pageUnit = GraspSelectorManager.FindSelector(OwnerEdit.TypeName, OwnerEdit.ModeName).Clone();
            }
            if (pageUnit == null)
            {
                throw new Exception("TC类选择模式不应该为null");
            }
            return pageUnit;
        }
        #endregion
        #endregion
    }
}
