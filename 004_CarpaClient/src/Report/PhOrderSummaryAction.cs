/*
 * Builds a grid report of order, distribution, undistributed, terminated and return figures. Rows
 * are grouped by branch, product category, handler, product, color, size and assist attribute.
 * Initialize registers the base-info columns as initially hidden, runs the base setup and hooks
 * the grid's Loaded and BeforeDataBind events, and InitRptGridColumns supplies the column
 * definitions. QueryItemExtHandler fills the query controls with defaults and keeps the branch
 * selector and document-type dropdown in fields, so branchidSq_Change can rebuild the dropdown
 * later. Before each refresh, SetRptGridBeforeRefresh expands the chosen detail tokens through
 * GetShowFieldsB into DataField names and shows or hides each column; the chart axis selectors are
 * built from the same query values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Galbenia.Windows.Controls;
using DalreMex;
using Carpa.Collections;
using CarpaClient.SysUtils;
using DalreMex.SysUtils;


namespace CarpaClient.Report
{
    /// <summary>
    /// Overrides the report template's hooks. The query values "dlistfield", "ddistdetailfield" and
    /// "ptypecategory" decide which columns are visible after a query, while Grid_Loaded sets the
    /// visible list used before any query.
    /// </summary>
    public class PhOrderSummaryAction : ReportTemplateAction
    {
        #region 重载UserAction

        /// <summary>
        /// Order matters here: the visibility entries are added before base.Initialize() runs, and
        /// the grid event handlers are attached only after it.
        /// </summary>
        public override void Initialize()
        {
            // Every base-info DataField defined in InitRptGridColumns is registered here with
            // false except ptypeid1. Grid_Loaded is what puts ptypeid1 into the visible list when
            // the grid loads.
            RptGridColInitVisibleStateRegister.Add("branchid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("branchid", false);

            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);

            RptGridColInitVisibleStateRegister.Add("etypeid", false);

            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);

            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            

            // Called after the register entries, so they are already present while the base setup
            // runs.
            base.Initialize();

            // Before each bind, Grid_BeforeDataBind sets column merging and the default row count
            // from the number of bound rows.
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);

            // When the grid loads, its visible-column list is reset to hold only the ptypeid1
            // base-info column.
            Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);

            
        }

        /// <summary>
        /// Defines the full column set: first the top-level base-info columns, each showing a code
        /// field and a name field of its info type, then the numeric columns, most grouped under a
        /// captioned parent with Children. Columns are only declared here. Which ones show is
        /// decided per query by SetRptGridBeforeRefresh, which matches on each column's DataField.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<DalreMex.Base.TorvoDexColumnBase> columnList = new List<DalreMex.Base.TorvoDexColumnBase>()
            {
                #region 基本信息列
                new DalreMex.Base.TorvoDexColumnBase() 
                { 
                    // Both branch columns use the same info type and display fields. They differ
                    // only by DataField ("branchid2" vs "branchid"), and that DataField is the key
                    // that the visibility register and SetRptGridBeforeRefresh match on.
                    TypeName ="bctype", 
                    DataField = "branchid2" ,                                            
                    DisplayCaptions="配货机构编号,配货机构名称",
                    DisplayFields="bcusercode,bcfullname",
                    ColumnName="bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase() 
                { 
                    TypeName ="bctype", 
                    DataField = "branchid" ,                                            
                    DisplayCaptions="申请机构编号,申请机构名称",
                    DisplayFields="bcusercode,bcfullname",
                    ColumnName="bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },


                #region 商品类别列
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid1",
                    DisplayCaptions = "商品类别1编号,商品类别1名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid2",
                    DisplayCaptions = "商品类别2编号,商品类别2名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid3",
                    DisplayCaptions = "商品类别3编号,商品类别3名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                #endregion

                new DalreMex.Base.TorvoDexColumnBase() 
                { 
                    TypeName ="etype", 
                    DataField = "etypeid" ,
                    DisplayCaptions="经手人编号,经手人名称",
                    DisplayFields="eusercode,efullname",
                    ColumnName="etype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase() 
                { 
                    TypeName ="ptype",
                    DataField ="ptypeid",
                    DisplayFields="pusercode,pfullname",
                    ColumnName="ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase() 
                { 
                    TypeName ="pctype",
                    DataField ="colorid",
                    DisplayFields="pcusercode,pcfullname",
                    ColumnName="colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()                    
                },
                new DalreMex.Base.TorvoDexColumnBase()
                { 
                    TypeName ="pstype",
                    DataField ="sizeid",
                    DisplayFields="psusercode,psfullname",
                    ColumnName="sizeid",
                    IsVisible = true,
                    ColumnType =typeof(XWBaseInfoColumn).ToString()
                },

                #region 辅助属性
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist1",
                    DisplayFields = "assist1",
                    ColumnName = "assist1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist2",
                    DisplayFields = "assist2",
                    ColumnName = "assist2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist3",
                    DisplayFields = "assist3",
                    ColumnName = "assist3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist4",
                    DisplayFields = "assist4",
                    ColumnName = "assist4",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist5",
                    DisplayFields = "assist5",
                    ColumnName = "assist5",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist6",
                    DisplayFields = "assist6",
                    ColumnName = "assist6",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist7",
                    DisplayFields = "assist7",
                    ColumnName = "assist7",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist8",
                    DisplayFields = "assist8",
                    ColumnName = "assist8",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                #endregion

                #endregion


                #region 数据列
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "订货",
                    ColumnName = "dh",
                    IsVisible = true,
                    ColumnType = typeof(Column).ToString(),
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>()
                    {
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            // Every numeric column in this list, amounts and rates included, uses
                            // AppUtils.Pub_Qty as DecimalScale and the quantity round mode. The
                            // order group's leaves carry the dh-prefixed DataFields that
                            // GetShowFieldsB produces; for example, the token "price" becomes
                            // "dhprice".
                            Caption = "数量",
                            DataField = "dhqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "报价",
                            DataField = "dhprice",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "金额",
                            DataField = "dhtotal",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "折扣",
                            DataField = "dhdiscount",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "折后单价",
                            DataField = "dhzhdj",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "折后金额",
                            DataField = "dhzhje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考单价",
                            DataField = "dhckdj",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考金额",
                            DataField = "dhckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        }
                    }
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "配货",
                    ColumnName = "ph",
                    IsVisible = true,
                    ColumnType  = typeof(Column).ToString(),
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>()
                    {
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            // The distribution group has only a quantity and a reference amount.
                            // Only the "qty" and "ckje" tokens reach it, through "phqty" and
                            // "phckje".
                            Caption = "数量",
                            DataField = "phqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                         new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考金额",
                            DataField = "phckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                    }
                },
                 new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "未配货",
                    ColumnName = "ph",
                    IsVisible = true,
                    ColumnType  = typeof(Column).ToString(),
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>()
                    {
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            // Undistributed figures are reached the same way: "qty" yields
                            // "wphqty" and "ckje" yields "wphckje".
                            Caption = "数量",
                            DataField = "wphqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                         new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考金额",
                            DataField = "wphckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                    }
                },
                 new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "终止",
                    ColumnName = "ph",
                    IsVisible = true,
                    ColumnType  = typeof(Column).ToString(),
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>()
                    {
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            // Terminated figures are reached through "zzqty" from the "qty" token
                            // and "zzckje" from the "ckje" token.
                            Caption = "数量",
                            DataField = "zzqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                         new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考金额",
                            DataField = "zzckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                    }
                },
                 new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "配货率",
                    DataField = "phl1",
                    DecimalScale = AppUtils.Pub_Qty ,
                    RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(NumberColumn).ToString()
                },
                 new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "完成率",
                    DataField = "wcl1",
                    DecimalScale = AppUtils.Pub_Qty ,
                    RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                    IsVisible = true,
                    ColumnType = typeof(NumberColumn).ToString()
                },
                  new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "退货",
                    ColumnName = "th",
                    IsVisible = true,
                    ColumnType  = typeof(Column).ToString(),
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>()
                    {
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            // Within the return group, "thqty" and "thwcqty" come from the "qty"
                            // token, "thckje" and "thwcckje" from "ckje", and the return
                            // completion rate "wcl2" from "wcl".
                            Caption = "数量",
                            DataField = "thqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                         new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "参考金额",
                            DataField = "thckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "完成数量",
                            DataField = "thwcqty",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                        new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "完成参考金额",
                            DataField = "thwcckje",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                         new DalreMex.Base.TorvoDexColumnBase()
                        {
                            Caption = "退货完成率",
                            DataField = "wcl2",
                            DecimalScale = AppUtils.Pub_Qty ,
                            RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound,
                            IsVisible = true,
                            ColumnType = typeof(NumberColumn).ToString()
                        },
                    }
                },
                #endregion
            };

            // Visibility is not settled by the IsVisible flags in this list. It is applied per
            // query afterwards, through SetRptGridBeforeRefresh, ColumnDisplay and ColumnHide.
            CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, columnList);
        }

        #endregion

        #region 重载QueryActionBase

        /// <summary>
        /// Branch selector from the query bar, kept so its Change handler can read the chosen
        /// branch code. It is assigned in QueryItemExtHandler, so branchidSq_Change depends on that
        /// method having run first.
        /// </summary>
        private XWSelectorEdit branchid_sq;
        /// <summary>
        /// Document-type dropdown. It is filled in QueryItemExtHandler and refilled by
        /// branchidSq_Change whenever the branch changes.
        /// </summary>
        private DropDownEdit vchtypeid;

        /// <summary>
        /// 条件输入栏扩展执行函数
        /// </summary>
        /// <remarks>完成查询条件输入栏特殊项目的初始化和操作</remarks>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // Controls are looked up with the dictionary indexer, so each named key must exist or
            // a KeyNotFoundException is thrown. The "as" cast yields null if the control has
            // another type.
            branchid_sq = queryControlDict["branchid_sq"] as XWSelectorEdit;
            branchid_sq.Change += new EventHandler(branchidSq_Change);

            #region 单据类型

            vchtypeid = queryControlDict["vchtypeid"] as DropDownEdit;
            
            HashObjectList DataSource = new HashObjectList();
            // The first entry is the all-types choice, and Value is set to its value below so that
            // it starts selected.
            DataSource.Add(new HashObject(new string[] { "text", "value" } , new object[] { "全部" , ""}));

            #region 新版配货相关单据类型

            // The same five typed entries reappear in branchidSq_Change. That handler keeps all
            // five only when no branch is chosen and a subset for branch codes starting with
            // "00001" or "00004".
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "211★◎♂1" }));
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "211★◎♂2" }));
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "211★◎♂3" }));
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "221★◎♂0" }));
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "223★◎♂0" }));
            #endregion

            vchtypeid.DataSource = DataSource;
            vchtypeid.DataTextField = "text";
            vchtypeid.DataValueField = "value";
            // Setting Value to the first entry's value and ticking the condition box makes the
            // document-type condition active from the start.
            vchtypeid.Value = "";
            queryCheckBoxDict["vchtypeid"].IsChecked = true;

            #endregion

            #region 报价方式

            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            // priceList[0] is read without a count check, so GetPrice_RSB must return at least one
            // item. The first price option becomes the default.
            var priceList = Service.GetPrice_RSB();
            salepriceid.DataSource = priceList;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.Value = ((HashObject)priceList[0]).GetValue<string>("value");

            queryCheckBoxDict["salepriceid"].IsChecked = true;

            #endregion

            #region 配货方式
            
            CheckBoxList sendtype = queryControlDict["sendtype"] as CheckBoxList;
            // Every option of list 1 is pre-selected: the loop copies each item's "value" into
            // currOps in list order. For example, three options give a three-element array holding
            // their three values.
            var opList = Service.GetOpList(1);
            sendtype.DataSource = opList;
            sendtype.DataTextField = "text";
            sendtype.DataValueField = "value";

            var currOps = new object[opList.Count];
            for( int i = 0; i < opList.Count ; i++ )
                currOps[i] = ((IHashObject)opList[i]).GetValue<string>("value");

            sendtype.Value = currOps;
            queryCheckBoxDict["sendtype"].IsChecked = true;

            #endregion

            #region 退货方式
            
            // Gets the same all-selected default as sendtype but uses option list 3. opList and
            // currOps are reassigned rather than redeclared.
            CheckBoxList backtype = queryControlDict["backtype"] as CheckBoxList;
            opList = Service.GetOpList(3);
            backtype.DataSource = opList;
            backtype.DataTextField = "text";
            backtype.DataValueField = "value";

            currOps = new object[opList.Count];
            for (int i = 0; i < opList.Count; i++)
                currOps[i] = ((IHashObject)opList[i]).GetValue<string>("value");

            backtype.Value = currOps;
            queryCheckBoxDict["backtype"].IsChecked = true;

            #endregion

            // Start and end dates come from the server context's "InitTimeRange" entry. If that
            // entry is missing, the cast yields null and indexing it throws.
            DateEdit jhdate_s = queryControlDict["jhdate_s"] as DateEdit;
            jhdate_s.Value = ((HashObject)ServerContext["InitTimeRange"])["BeginDate"];
            DateEdit jhdate_e = queryControlDict["jhdate_e"] as DateEdit;
            jhdate_e.Value = ((HashObject)ServerContext["InitTimeRange"])["EndDate"];


            #region 加载时过滤条件默认值

            CheckBoxList ifaudit = queryControlDict["ifaudit"] as CheckBoxList;
            ifaudit.Value = new object[] { "0" };
            queryCheckBoxDict["ifaudit"].IsChecked = true;

            #region 统计内容

            // Reads the statistic-field rows and marks as checked only the row whose value is
            // exactly "ptypecategory".
            DataGrid dlistfield = queryControlDict["dlistfield"] as DataGrid;
            IList dlistData = dlistfield.SaveData();
            foreach (IHashObject item in dlistData)
            {                
                // Wrapping both sides in brackets turns IndexOf into an exact match. The value
                // "ptypecategory" gives "[ptypecategory]" and is found, while "ptype" gives
                // "[ptype]" and is not.
                if ("[ptypecategory]".IndexOf("[" + item.GetValue<string>("value") + "]") != -1)
                    item["checked"] = true;
            }
            queryCheckBoxDict["dlistfield"].IsChecked = true;

            #endregion

            // One category level is selected by default. SetRptGridBeforeRefresh counts the
            // selected entries to decide how many ptypeidN columns to show, so this default
            // displays ptypeid1 only.
            CheckBoxList ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            ptypecategory.Value = new object[] { "1" };
            queryCheckBoxDict["ptypecategory"].IsChecked = true;

            // These ten tokens are the inputs that GetShowFieldsB expands into DataField names.
            // Selecting all of them makes every numeric leaf field named there eligible to show.
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { "qty", "price", "total", "discount", "zhdj", "zhje", "ckdj", "ckje", "phl", "wcl" };
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

            #endregion

        }
        #endregion

        #region 设置ToolSearchReport执行过程中的其它状态，必须在重新定义后重新执行PerformReport才起作用
        /// <summary>
        /// Recomputes column visibility from the query values before each refresh. The visible list
        /// is cleared first, so only columns passed to ColumnDisplay in this pass are added back.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            (grid as CarpaClient.Controls.DrpGrid).ClearVisibleColumns();

            // Holds the expanded numeric fields. With the default tokens this is
            // "dhqty,phqty,wphqty,...,wcl1,wcl2".
            string showFieldsB = GetShowFieldsB(queryParams);
            // The chosen statistic fields (dlistfield) are put in front, so base-info DataFields
            // such as "branchid" are matched the same way as the numeric ones.
            showFieldsB = queryParams.GetValue<string>("dlistfield", "") + "," + showFieldsB;
            // Leading and trailing commas let every entry be found as ",name,". For example,
            // "ptypecategory,dhqty" becomes ",ptypecategory,dhqty,": ",dhqty," matches, but a
            // partial name like ",dh," does not.
            showFieldsB = "," + showFieldsB + ",";
            foreach (Column column in grid.Columns)
            {
                // Zero values display as blank in every numeric column, whether or not that column
                // ends up visible.
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                // The DataField is lower-cased and trimmed before the lookup. A column with a null
                // DataField, such as a group header, always takes the ColumnHide branch.
                if (column.DataField != null && showFieldsB.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }

                // The category pass runs only when "ptypecategory" occurs in the combined list.
                // Otherwise the ptypeidN columns keep the state just set by the DataField match.
                if (showFieldsB.IndexOf("ptypecategory") == -1) continue;
                string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Only the eight-character category fields ptypeid1 to ptypeid3 match here, and
                // their eighth character is the level digit. "ptypeid" itself has seven characters
                // and is skipped.
                if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                {
                    // The level is the number of selected category entries, with none counted as
                    // 1. For example, "1,2" gives level 2, so ptypeid1 and ptypeid2 are displayed.
                    int level = ptypecategory.Length == 0 ? 1 : ptypecategory.Length;
                    
                    // Columns above the level are not hidden here. They stay as the DataField
                    // match left them, which is hidden unless their own name appeared in the list.
                    if (Convert.ToInt32(column.DataField.Substring(7,1)) > level)
                    {
                        continue;
                    }
                    ColumnDisplay(grid, column);
                }
            }

        }

        #endregion

        /// <summary>
        /// Builds the chart X-axis choices from dlistfield, keeping only the keys that have a
        /// caption here. Each choice carries a caption, the key and the name field to show, and the
        /// first choice is selected.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, Carpa.Collections.IHashObject queruData)
        {
            var fieldCap = new HashObject();
            fieldCap.Add(new string[] { "ptypeid", "branchid", "branchid2" }, new object[] { "商品", "申请机构", "配货机构" });

            string dataSource = queruData.GetValue<string>("dlistfield", "");
            string[] itemList = dataSource.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList sourceItems = new HashObjectList();
            
            foreach (string item in itemList)
            { 
                // Keys outside the three captioned ones, such as "etypeid" or "ptypecategory", are
                // dropped.
                if( fieldCap.ContainsKey(item))
                {
                    // "showfield" is built from the key's first letter plus "fullname". For
                    // example, "ptypeid" gives "pfullname"; both branch keys give "bcfullname".
                    sourceItems.Add(new HashObject(new string[]{"text","key","showfield"},
                        new object[] {fieldCap.GetValue<string>(item) ,
                                      item,  
                                      string.Format("{0}fullname", item.StartsWith("branchid") ? "bc" : item.Substring(0,1))})); 
                }
            }

            selector.DataSource = sourceItems;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the chart Y-axis choices from the numeric fields that GetShowFieldsB returns,
        /// each one unchecked. Only captioned fields are kept, so the rate fields phl1, wcl1 and
        /// wcl2 never appear.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, Carpa.Collections.IHashObject queruData)
        {
            var fieldCap = new HashObject();
            // The key array and the caption array line up by position, with 18 entries each.
            fieldCap.Add(new string[] { "dhqty", "dhprice", "dhtotal", "dhdiscount", "dhzhdj", "dhzhje", "dhckdj", "dhckje", "phqty", "phckje", "wphqty", "wphckje", "zzqty", "zzckje", "thqty", "thckje", "thwcqty", "thwcckje" }
            , new object[] { "订货数量", "订货报价", "订货金额", "订货折扣", "订货折后单价", "订货折后金额", "订货参考单价", "订货参考金额", "配货数量", "配货参考金额", "未配货数量", "未配货参考金额", "终止数量", "终止参考金额", "退货数量", "退货参考金额", "退货完成数量", "退货完成参考金额" });

            string[] itemList = GetShowFieldsB(queruData).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList sourceItems = new HashObjectList();

            foreach (string item in itemList)
            {
                if (fieldCap.ContainsKey(item))
                {
                    sourceItems.Add(new HashObject(new string[]{"text","key","Checked"}, 
                        new object[] {fieldCap.GetValue<string>(item.ToString()),
                                      item ,
                                      false}));
                }
            }

            grid.DataSource = sourceItems;
            // The grid gets one default row per choice, and 0 rows when there are none.
            grid.DefaultRowCount = sourceItems.Count > 0 ? sourceItems.Count : 0;
        }

         /// <summary>
         /// Runs when the grid loads. It resets the grid's visible-column list and re-adds only the
         /// base-info columns whose DataField is in storeFieldList, so before any query the
         /// category-1 column is the only base-info column listed as visible.
         /// </summary>
         void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //扩充(默认)条件动态表格列
            string storeFieldList = ",ptypeid1,";
            var dataGrid = sender as CarpaClient.Controls.DrpGrid;
            dataGrid.ClearVisibleColumns();
            foreach (Column c in dataGrid.Columns)
            {
                if (c is XWBaseInfoColumn)//基本信息列的虚拟数据列
                {
                    // The comma-wrapped lookup gives an exact match. "ptypeid1" matches
                    // ",ptypeid1,", while "ptypeid" does not, because ",ptypeid," is not in the
                    // list.
                    if (storeFieldList.IndexOf(string.Format(",{0},", c.DataField.ToLower())) != -1)
                        dataGrid.AddVisibleColumn(c.DataField);
                }
            }
        }

        /// <summary>
        /// Runs before binding. Merging is turned on only for visible columns whose ColumnName
        /// contains "$", and only when there are rows; every other column has it turned off. For
        /// example, with 0 rows every column gets AutoMerge false and the default row count is 0.
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int i = Grid.DataSource.Count;

            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && i != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            Grid.DefaultRowCount = (i == 0 ? 0 : i);
        }

        /// <summary>
        /// Rebuilds the document-type choices from the prefix of the chosen branch code. "00001"
        /// gives the first three typed entries, "00004" the two 加盟商 entries, an empty value all
        /// five, and any other code only the all-types entry. The selection is then reset to the
        /// all-types entry, so a previously chosen type does not survive a branch change.
        /// </summary>
        private void branchidSq_Change(object sender, EventArgs e)
        {

            #region 单据类型

            HashObjectList DataSource = new HashObjectList();
            DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));

            if (branchid_sq.Value.ToString().StartsWith("00001"))//配送中心总部
            {
                #region 新版配货相关单据类型
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "211★◎♂1" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "211★◎♂2" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "211★◎♂3" }));                
                #endregion
            }
            else if (branchid_sq.Value.ToString().StartsWith("00004"))//加盟商
            {                
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "221★◎♂0" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "223★◎♂0" }));
            }
            else if (string.IsNullOrEmpty(branchid_sq.Value.ToString()))
            {
                #region 新版配货相关单据类型
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "211★◎♂1" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "211★◎♂2" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "211★◎♂3" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "221★◎♂0" }));
                DataSource.Add(new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "223★◎♂0" }));
                #endregion
            }

            // Replaces the whole data source instead of editing the list that QueryItemExtHandler
            // set.
            vchtypeid.DataSource = DataSource;
            vchtypeid.DataTextField = "text";
            vchtypeid.DataValueField = "value";
            vchtypeid.Value = "";

            #endregion
        }

        #region 私有方法

        /// <summary>
        /// Shows a column. A top-level base-info column is recorded through
        /// ChangeRptGridColumnVisibleState and added to the DrpGrid's visible list. Any other
        /// top-level column gets IsVisible and the DrpGrid's common visibility flag. A child column
        /// under a group only has DesignVisible set.
        /// </summary>
        private void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    ChangeRptGridColumnVisibleState(column.DataField, true);

                    (grid as CarpaClient.Controls.DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is NumberColumn)
                        (column as NumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }

        /// <summary>
        /// Mirrors ColumnDisplay with false. For a base-info column only the register state
        /// changes; nothing is removed from the DrpGrid's visible list here, because
        /// SetRptGridBeforeRefresh cleared that list before the pass.
        /// </summary>
        private void ColumnHide(XWGrid grid, Column column)
        {

            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.IsVisible = false;
                    (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
                column.DesignVisible = false;
        }

        /// <summary>
        /// Turns the ddistdetailfield tokens into the numeric DataFields they stand for, using
        /// successive string replacements. The default
        /// "qty,price,total,discount,zhdj,zhje,ckdj,ckje,phl,wcl" becomes
        /// "dhqty,phqty,wphqty,zzqty,thqty,thwcqty,dhprice,dhtotal,dhdiscount,dhzhdj,dhzhje,dhckdj,dhckje,phckje,wphckje,zzckje,thckje,thwcckje,phl1,wcl1,wcl2".
        /// </summary>
        protected string GetShowFieldsB(Carpa.Collections.IHashObject queryParams)
        {
            #region 取得指示显示字段列表
            //多展开字段列表 固定展开字段列表
            string showFields = queryParams.GetValue<string>("ddistdetailfield", "");

            // Replace acts on every occurrence of the substring in the whole string, including
            // text produced by earlier steps, so the order of these steps shapes the result. "qty"
            // expands to one quantity field each for the order, distribution, undistributed,
            // terminated, return and return-completed figures.
            if (showFields.Contains("qty"))
                showFields = showFields.Replace("qty", "dhqty,phqty,wphqty,zzqty,thqty,thwcqty");
            if (showFields.Contains("price"))
                showFields = showFields.Replace("price", "dhprice");
            if (showFields.Contains("total"))
                showFields = showFields.Replace("total", "dhtotal");
            if (showFields.Contains("discount"))
                showFields = showFields.Replace("discount", "dhdiscount");
            if (showFields.Contains("zhdj"))
                showFields = showFields.Replace("zhdj", "dhzhdj");
            if (showFields.Contains("zhje"))
                showFields = showFields.Replace("zhje", "dhzhje");
            if (showFields.Contains("ckdj"))
                showFields = showFields.Replace("ckdj", "dhckdj");
            // "ckje" expands to the reference-amount field of each of the same six figures.
            if (showFields.Contains("ckje"))
                showFields = showFields.Replace("ckje", "dhckje,phckje,wphckje,zzckje,thckje,thwcckje");
            if (showFields.Contains("phl"))
                showFields = showFields.Replace("phl", "phl1");
            // "wcl" feeds two rate columns: the top-level "wcl1" and "wcl2" inside the return
            // group.
            if (showFields.Contains("wcl"))
                showFields = showFields.Replace("wcl", "wcl1,wcl2");

            // An empty token list returns an empty string, and SetRptGridBeforeRefresh then
            // matches only the dlistfield entries.
            return showFields;
            #endregion
        }

        #endregion
    }
}
