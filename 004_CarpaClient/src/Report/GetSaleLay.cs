/*
 * Shows a report of product quantities and amounts spread across btype or ktype records, for
 * purchase (进货) or sale (销售). The page parameters cmode1 and cmode2 choose the report, and
 * groupmode chooses a layered tree or a flat list. InitPage adds the amount-basis dropdown and the
 * toolbar buttons and wires the grid events. Before each bind, DoBeforeBind masks amount columns
 * the user may not see, retitles the page and toggles controls. The handlers edit PageParams,
 * refresh the current pager page and reselect the old row. NewGroupID and FParentPTypeId carry
 * state between handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Grid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Common;

using Carpa.Collections;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;
using GraspControls.Tc;
using GraspControls;
namespace CarpaClient.Report
{
    /// <summary>
    /// Every mode flag below is read from PageParams on each access, so changing groupmode, cmode1
    /// or cmode2 changes behaviour on the next call without any other state.
    /// </summary>
    public class GetSaleLay : CarpaClientScheme.Report.ReportPage<GetSaleLayServiceProxy>
    {
        /// <summary>
        /// Set in the 我的查询 OK handler and written back to PageParams["group"] by the condition
        /// query, the amount dropdown and the list back action; until a query is chosen they write
        /// its initial null.
        /// </summary>
        public string NewGroupID { get; set; }
        /// <summary>
        /// Saved in the ShowList OK handler from the ptypeid in effect before switching to a list,
        /// and written back to ptypeid by the close/back handler in list mode.
        /// </summary>
        public string FParentPTypeId { get; set; }//用于存放上级节点,全部时方便跳转
        /// <summary>
        /// groupmode defaults to 1 when absent, which is the tree layout; any other value, such as
        /// the 0 or 2 set by DoShowList, means list.
        /// </summary>
        private bool IsList
        {
            get
            {
                return PageParams.GetValue<int>("groupmode", 1) != 1;
            }
        }
        /// <summary>
        /// True only when cmode1 is exactly "b"; any other or missing value is treated as sale.
        /// </summary>
        private bool IsBuy
        {
            get
            {
                return PageParams.GetValue<string>("cmode1") == "b";
            }
        }
        /// <summary>
        /// True only when cmode2 is exactly "b"; otherwise the ktype side is used, including when
        /// the key is absent.
        /// </summary>
        private bool IsBtype //销售分布/进货分布
        {
            get
            {
                return PageParams.GetValue<string>("cmode2") == "b";
            }
        }
        /// <summary>
        /// Picks one of four grid configuration IDs from the buy/sale and btype/ktype flags;
        /// AppendGridColumns calls it again so the ID matches the current flags before columns are
        /// built.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            if (IsBuy)
            {
                MainForm.Grid.ConfigID = IsBtype ? 507 : 508;
            }
            else
            {
                MainForm.Grid.ConfigID = IsBtype ? 509 : 510;
            }
            
        }
        /// <summary>
        /// The returned code depends only on IsBuy and IsBtype, using the same four-way choice as
        /// Initialize.
        /// </summary>
        public override int Limit()
        {
            int limit = 0;
            if (IsBuy)
            {
                limit = IsBtype ? 205 : 206;
            }
            else
            {
                limit = IsBtype ? 229 : 230;
            }
            return limit;
        }
        /// <summary>
        /// Builds the fixed columns only: a product column bound to ptypeid and a 合计 group holding
        /// qty and total children.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            Initialize();
            IList<Column> columnList = new List<Column>();
            columnList.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            Column column = new Column { Caption = "合计", ColumnName = "Customer" };
            Column QtyColumn = HHColumn.QtyColumn("数量", "qty", true, true);
            Column TotalColumn = HHColumn.TotalColumn("金额", "total", true, true);
            column.Children.Add(QtyColumn);
            column.Children.Add(TotalColumn);
            columnList.Add(column);
            
            return columnList;
        }
        #region 按钮
        /// <summary>
        /// 功能：图形分析
        /// </summary>
        internal void DoChartShow(object sender, EventArgs e)
        {
            // With no selected row there is nothing to chart.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            IHashObject selectedData = MainForm.Grid.SelectedRowData;
            // Stops without permission 316; DoBeforeBind uses the same code to enable or disable
            // this button.
            if (!LimitUtils.Limit(316, OperatorLimit.ReadOnly, 1))
            {
                return;
            }
            
            ChartShowAction action = new ChartShowAction();  //数量比较  

            action.IsCancleShow = false;
            action.Title = "图形对比";
            action.Form.LabTitle.IsVisible = false;           
             //数据制作 

            IList root = new System.Collections.ArrayList();
            //数量
            IHashObject QtyHash = new HashObject();
            // Each chart series is a hash whose title key names it and whose other keys map a
            // resolved full name to a decimal value.
            QtyHash["title"] = "数量";
            // Scans every field of the selected row for quantity fields: the name contains 数量,
            // does not contain 合计 and is longer than three characters. The characters after the
            // first three are the btype or ktype id, so an eight-character key yields a
            // five-character id, and that id's cached full name becomes the series key.
            foreach (string key in selectedData.Keys)
            {
                if (key.Contains("数量") && !key.Contains("合计") && key.Length > 3)
                {
                    string keyValue = IsBtype ? AppUtilsClient.GetBaseInfoCacheKeyValue("btype",
                            key.Substring(3, key.Length - 3), "bfullname").ToString()
                            : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype",
                            key.Substring(3, key.Length - 3), "kfullname").ToString();                  
                    // Two ids that resolve to the same full name overwrite each other in the
                    // series.
                    QtyHash[keyValue] = selectedData.GetValue<decimal>(key);
                } 
            }           
            // The quantity series is always added; the amount series only with amount permission.
            root.Add(QtyHash);           
            //金额
            if (IsBuy && LimitUtils.Limit(403, OperatorLimit.ReadOnly, 0)
                || !IsBuy && LimitUtils.Limit(846, OperatorLimit.ReadOnly, 0))
            {
                // Reached only with the amount permission for the current direction (403 for buy,
                // 846 for sale), the same test CheckLimit uses to mask amount columns, so the
                // chart does not show amounts the grid masks.
                IHashObject moneyHash = new HashObject();
                moneyHash["title"]="金额";
                foreach (string key in selectedData.Keys)
                {
                    // Same key rule as the quantities, applied to fields containing 金额.
                    if (key.Contains("金额") && !key.Contains("合计") && key.Length > 3)
                    {
                        string keyValue = IsBtype ? AppUtilsClient.GetBaseInfoCacheKeyValue("btype",
                                key.Substring(3, key.Length - 3), "bfullname").ToString()
                                : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype",
                                key.Substring(3, key.Length - 3), "kfullname").ToString();
                        moneyHash[keyValue] = selectedData.GetValue<decimal>(key);
                    }
                }
                root.Add(moneyHash);
            }
            // root holds one or two series hashes.
            action.ChartDataSource = root;//绑定数据                         
            action.ExecuteModal();
        }

        /// <summary>
        /// 功能：按条件查询
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The dialog mode uses date data, Kt plus either Bt or GKt units depending on IsBtype,
            // and a bill mode taken from IsBuy.
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Date;
            mode.Units.Add(InputUnit.Kt);
            mode.Lable.Add(InputUnit.Staff);
            mode.Lable.Add(InputUnit.Date);
            mode.Lable.Add(InputUnit.Kt);

            if (IsBtype)
            {
                mode.Units.Add(InputUnit.Bt);
                mode.Lable.Add(InputUnit.Bt);
            }
            else
            {
                mode.Units.Add(InputUnit.GKt);
                mode.Lable.Add(InputUnit.GKt);
            }
            mode.BillMode = IsBuy ? InputBillMode.Buy : InputBillMode.Sale;
            action.PageParams["mode"] = mode; //分级条件设置
            // On OK the dialog result overwrites matching page params, then the tree position is
            // cleared and the amount basis returns to after-tax.
            action.Form.Ok += (sender1, e1) =>
            {
                action.result.CopyTo(this.PageParams); //重新加载基础信息状态栏
                // pricemode 1 matches index 0 of the AmountStatist dropdown, which is reset below,
                // keeping the two in step.
                this.PageParams["pricemode"] = 1; //金额的重新计算
                // Empties parid and parenttype, the keys the grid (through ParentIdParam) and the
                // double-click handler use for the current parent.
                this.PageParams["parid"] = "";
                this.PageParams["parenttype"] = "";
                this.PageParams["group"] = NewGroupID;
                this.MainForm.FindControl<DropDownEdit>("AmountStatist").SelectedIndex = 0;
                // Row and page are captured before the refresh so the callback can reselect the
                // same row index on the same page.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex; 
               
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                    {                       
                            CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                     } 
                );
                // The label bar is updated from the dialog result rather than from the merged
                // PageParams.
                MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 功能：1.不是列表 2.走明细帐本
        /// </summary>
        internal void DoShowDetail(object sender, System.EventArgs e)
        {
            // CheckGridRow must pass before any picker opens.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            if(!LimitUtils.Limit(314,OperatorLimit.ReadOnly,1))
            {
                return;
            }
            // The btype and ktype branches differ only in the selector setup and in the id key
            // read back; both open a modal picker and pass the first returned row's id to
            // ShowDetail.
            if (IsBtype)
            {
                TcBasePageAction action = new TcBasePageAction();
                GraspXWSelectorEdit xwEdit = new GraspControls.GraspXWSelectorEdit();
                (xwEdit as TextEditBase).TypeName = "btype";
                (xwEdit).ModeName = "ballstop";
                (action).Form.Tag = xwEdit;//键盘精灵
                action.PageParams["basetype"] = "b";//片断分类
                action.PageParams["parid"] = "00000";
                action.PageParams["flag"] = false;//检查一层管理
                action.PageParams["havqty"] = false;
                action.PageParams["modename"] = "ballstop";//是基础信息中的mode
                action.PageParams["displaystop"] = 1;//是否挑选有效参数  -1全部参数 0禁用参数 1有效参数
                action.PageParams["btypeid"] = string.Empty;
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObjectList hashlist = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                    // Only the first returned row is used.
                    string typeid = hashlist[0].GetValue<string>("btypeid");
                    ShowDetail(typeid);
                };
                action.ExecuteModal();
                return;
            }
            else
            {
                TcBasePageAction action = new TcBasePageAction();
                GraspXWSelectorEdit xwEdit = new GraspControls.GraspXWSelectorEdit();
                // Looks up the ktype selector mode and swaps its ZplierType unit for GZplierType.
                xwEdit.Mode = GraspSelectorManager.FindSelector("ktype", "kallstop");
                xwEdit.Mode.Units.Remove(SelectorUnit.ZplierType);
                xwEdit.Mode.Units.Add(SelectorUnit.GZplierType);
                (action).Form.Tag = xwEdit;//键盘精灵
                action.PageParams["basetype"] = "k";//片断分类
                action.PageParams["parid"] = "00000";
                action.PageParams["flag"] = false;//检查一层管理
                action.PageParams["havqty"] = false;
                action.PageParams["modename"] = "kallstop";//是基础信息中的mode
                action.PageParams["displaystop"] = 1;//是否挑选有效参数  -1全部参数 0禁用参数 1有效参数
                action.PageParams["ktypeid"] = string.Empty;
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObjectList hashlist = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                    string typeid = hashlist[0].GetValue<string>("ktypeid");
                    ShowDetail(typeid);
                };
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 进入明细账本
        /// </summary>       
        public void ShowDetail(string typeid)
        {
            // Takes the product from the grid's current selection, so it relies on the row that
            // opened the picker still being selected.
            IHashObject selectedData = MainForm.Grid.SelectedRowData;
            Book_Buy action = new Book_Buy(); //明细帐本
            // All current report params are copied first, then the ledger-specific keys override
            // them.
            this.PageParams.CopyTo(action.PageParams);
            action.PageParams["atypeid"] = "0000300001";//帐本类型 默认全部
            action.PageParams["ptypeid"] = selectedData.GetValue<string>("ptypeid");//商品编号
            // pfullname is looked up from the cached ptype record rather than taken from the row.
            action.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", selectedData.GetValue<string>("ptypeid"), "pfullname");
            if (IsBtype) //单位
            {
                action.PageParams["btypeid"] = typeid;
            }
            else
            {
                action.PageParams["ktypeid"] = typeid;
           }
            // The period comes from SysData, not from the report's own params.
            action.PageParams["period"] = SysData.Period; //所属期
            action.PageParams["vchtype"] = 0; //单据类型                     
            action.PageParams["mode"] = IsBuy ? "I" : "S";            
            action.PageParams["flag"] = IsBuy ? 34 : 11; // 34 buy 11 sale             
            // Only the Staff and Date labels are passed to the ledger.
            List<InputUnit> lables = new List<InputUnit>();
            lables.Add(InputUnit.Staff);
            lables.Add(InputUnit.Date);
            action.PageParams["lable"] = lables;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 功能：列表双击取出
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            // The row is captured before the modal opens and is used in the OK handler.
            IHashObject data = MainForm.Grid.SelectedRowData;
            GetListStyleAction action = new GetListStyleAction();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                // Keeps the current ptypeid before it is overwritten below, so the back action in
                // list mode can restore it.
                FParentPTypeId = PageParams.GetValue<string>("ptypeid");               
                int ComboxItemIndex = action.Form.ListStyle.SelectedIndex;
                // Choice 1 lists the selected row's children, which needs a row with sonnum above
                // zero; for a leaf row the dialog is closed and an error is reported through
                // UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && ComboxItemIndex == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, string.Format("只能对一类商品进行列表!"));
                }
                // Choice 0 lists all products from 00000 with groupmode 0; choice 1 lists under
                // the selected row with groupmode 2. Both values make IsList true.
                this.PageParams["groupmode"] = (ComboxItemIndex == 0 ? 0 : 2); //跳到此列表
                this.PageParams["ptypeid"] = (ComboxItemIndex == 0 ? "00000" : data.GetValue<string>("ptypeid"));
                this.PageParams["parid"] = (ComboxItemIndex == 0 ? "00000" : data.GetValue<string>("ptypeid"));
                this.PageParams["pfullname"] = (ComboxItemIndex == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname"));
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;

                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                }
                );
                MainAction.UpdateLable(this.PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 功能：我的查询
        /// </summary>
        internal void DoMyQuery(object sender, EventArgs e)
        {
            // A cmode2 of "k" is sent to the group query as "G"; other values pass through
            // unchanged.
            string szmode = PageParams.GetValue<string>("cmode2");
            szmode = (szmode == "k" ? "G" : szmode);
            ReportPage.MyQueryAction queryAction = new ReportPage.MyQueryAction();
            queryAction.Form.Ok += (sender2, e2) =>
            {
                // A reflag of -1 leaves the params and the grid untouched.
                if (queryAction.reflag == -1)
                {
                    return;
                }
                // An empty group id is stored as "0".
                queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
                NewGroupID = queryAction.szGroupId;
                this.PageParams["parid"] = "";
                this.PageParams["parenttype"] = "";
                this.PageParams["group"] = NewGroupID;
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                }
                );
            };
            string szGroup = string.Empty;
            // Opens the query dialog; szGroup starts empty and is passed by reference.
            queryAction.GroupShow(ref szGroup, false, szmode, 1);
        }

        #endregion

        /// <summary>
        /// 治理双击的事件
        /// 1、树状 单击，明细
        /// 2、列表 双击，明细
        /// 用sonnum来区分双击还是单击，
        /// </summary>   
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject selectedData = MainForm.Grid.SelectedRowData;
            // Leaf rows (sonnum 0) open the detail-ledger picker in either layout.
            if (selectedData.GetValue<int>("sonnum") == 0)
            {
                DoShowDetail(sender,e);
            }
            else if (!IsList)
            {
                // In tree mode a parent row sets both parid and parenttype to its ptypeid; parid
                // is the grid's ParentIdParam set in InitPage. In list mode a parent row does
                // nothing.
                this.PageParams["parid"] = selectedData.GetValue<string>("ptypeid");
                this.PageParams["parenttype"] = selectedData.GetValue<string>("ptypeid");
            }
        }

        /// <summary>
        /// 关闭时
        /// 1、一层层移动
        /// </summary> 
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Acts only when the close button text lacks 关闭, as with the 返回(C) text set by
            // DoBeforeBind in list mode.
            MainForm.Close.Click += (serder1, e1) =>
            {
                if (!MainForm.Close.Text.Contains("关闭"))
                {
                    if (!IsList) //是树状的
                    {                      
                        IHashObject data = MainForm.Grid.SelectedRowData;
                        string szPtypeid = data.GetValue<string>("ptypeid");
                        // Steps up by stripping 10 characters. A 10-character id goes back to
                        // 00000, and a longer one drops its last 10, so a 20-character id becomes
                        // its first 10. Shorter ids change no params, but PrevLayer still runs.
                        if (szPtypeid.Length == 10)
                        {
                            this.PageParams["ptypeid"] = "00000";
                            this.PageParams["parenttype"] = "00000";
                            
                        }
                        else if (szPtypeid.Length > 10)
                        {
                            this.PageParams["ptypeid"] = szPtypeid.Substring(0, szPtypeid.Length - 10);
                            this.PageParams["parenttype"] = szPtypeid.Substring(0, szPtypeid.Length - 10);                            
                        }
                        MainForm.Grid.PrevLayer();
                        return;
                    }
                    else
                    {
                        
                            //列表加上全部写死，不管那级都传回最高层
                        this.PageParams["ptypeid"] = FParentPTypeId;
                        // Restores the tree layout: groupmode 1 makes IsList false, ptypeid
                        // returns to the value DoShowList saved, and parid takes the stored
                        // parenttype.
                        this.PageParams["groupmode"] = 1;
                        this.PageParams["parid"] = this.PageParams.GetValue<string>("parenttype");
                        this.PageParams["group"] = NewGroupID;
                        this.PageParams["pfullname"] = "全部商品";
                        
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int pageindex = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                            {
                                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                            }
                        );
                    }
                    // Runs only for the list branch, because the tree branch returns before it.
                    MainAction.UpdateLable(this.PageParams);

                 }
                                
             } ;
        }

        /// <summary>
        /// 刷新前加工数据
        /// 1.列表 树状显示
        /// </summary>   
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before each data bind so that amount masking, titles, control visibility, the
            // tree flag and the back button all follow the current params.
            CheckLimit();//检测是否拥有金额权限;            
            ChangeForm();
            MainAction.isTree = !IsList; //列表不跳级
            CarpaClient.Common.ReportCommon.IsShowBackPrevLayer(MainForm, "ptypeid");   //显示上一级返回          
            if (IsList)
            {
                // This text lacks 关闭, so the close handler in DoLoaded acts as the list-mode back
                // action.
                MainForm.Close.Text = "返回(C)";              
            }
            MainForm.FindControl<GraspButton>("ChartShow").IsEnabled = LimitUtils.Limit(316, OperatorLimit.ReadOnly, 0);
        }

        /// <summary>
        /// 无金额权限时，屏蔽金额列
        /// </summary>      
        private void CheckLimit()
        {
            // Same permission test as the chart's amount series, inverted.
            if (IsBuy && !LimitUtils.Limit(403, OperatorLimit.ReadOnly, 0) //是进 走进权限
               || !IsBuy && !LimitUtils.Limit(846, OperatorLimit.ReadOnly, 0)) //销 走销限
            {
                IList<string> replace = new List<string>();
                // Collects the data field of every column in Grid.Columns whose caption contains
                // 金额, then hands the list to ReportCommon.ReplaceToMack.
                foreach (Column col in MainForm.Grid.Columns)
                {
                    if (col.Caption != null && col.Caption.Contains("金额"))
                    {                        
                        replace.Add(col.DataField);   //不要此列所有的值
                    }
                }
                ReportCommon.ReplaceToMack(MainForm.Grid, replace);
            }
        }

        /// <summary>
        /// 更换显示的界面
        /// </summary>
        public void ChangeForm()
        {
            // The title is chosen from three flags and is reused as the print report name and the
            // page title.
            if (IsBuy)
            {
                Form.Title = IsBtype ? (IsList ? "单位进货分布列表" : "单位进货分布") :
                    (IsList ? "仓库进货分布列表" : "仓库进货分布");
            }
            else
            {
                Form.Title = IsBtype ? (IsList ? "单位销售分布列表" : "单位销售分布") :
                    IsList ? "仓库销售分布列表" : "仓库销售分布";
            }
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.PageTitle.Text = Form.Title;
            // The amount dropdown and the query and list buttons show only in tree mode.
            MainForm.FindControl<DropDownEdit>("AmountStatist").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("ConditionQuery").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("ShowList").IsVisible = !IsList;
            MainForm.FindControl<GraspButton>("MyQuery").IsVisible = !IsList;
        }

        protected override void InitPage()
        {            
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.Grid.PagerShowPageSize = false; 
            #region 声明存金额统计方式下拉
            {
                DropDownEdit AmountStatist = new DropDownEdit();
                AmountStatist.Label = "金额统计方式:";
                AmountStatist.Name = "AmountStatist";
                AmountStatist.SelectedIndex = 0;
                AmountStatist.DropDownStyle = DropDownStyle.DropDownList;
                AmountStatist.Change += (serder, e) =>
                {
                    // Changing the amount basis keeps the tree position (parid from parenttype)
                    // and the query group. It then maps index 0 (税后金额) to pricemode 1 and index 1
                    // (税前金额) to pricemode 0. This handler writes to MainForm.PageParams and
                    // refreshes with it.
                    PageParams["parid"] = PageParams.GetValue<string>("parenttype");
                    PageParams["group"] = NewGroupID;//改变时，返回要保留
                    MainForm.PageParams["pricemode"] = (MainForm.FindControl<DropDownEdit>("AmountStatist").SelectedIndex == 0 ? 1 : 0);                   
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int pageindex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(MainForm.PageParams, pageindex, () =>
                    {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        // Focus returns to the dropdown after the refresh.
                        MainForm.FindControl<DropDownEdit>("AmountStatist").Focus();
                    }
                    );
                };
                // The item values mirror the pricemode each index sets.
                ListItem ListItem1 = new ListItem();
                ListItem1.Text = "税后金额";
                ListItem1.Value = 1;
                AmountStatist.Items.Add(ListItem1);
                ListItem ListItem2 = new ListItem();
                ListItem2.Text = "税前金额";
                ListItem2.Value = 0;
                AmountStatist.Items.Add(ListItem2);
                MainForm.Controls.Add(AmountStatist);
                MainForm.ThirdRight.Items.Add(AmountStatist);
            }
            #endregion
           #region 声明图形分析按钮
            {
                GraspButton ChartShow = new GraspButton();
                ChartShow.Text = "图形分析";
                ChartShow.Name = "ChartShow";
                ChartShow.Click += DoChartShow;
                MainForm.Controls.Add(ChartShow);
                MainForm.BottomFirst.Items.Add(ChartShow);
                // The bottom bar is set to the host width less 30.
                MainForm.BottomFirst.Width = UIUtils.ApplicationHostSize.Width - 30;
                MainForm.BottomFirst.ShowBorder = true;
            }
            #endregion
            #region 声明按条件查询按钮
            {
                GraspButton ConditionQuery = new GraspButton();
                ConditionQuery.Text = "查询条件";
                ConditionQuery.Name = "ConditionQuery";
                ConditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(ConditionQuery);
                MainForm.BottomLeft.Items.Add(ConditionQuery);
            }
            #endregion
           #region 声明显示明细按钮            
            {
                GraspButton ShowDetail = new GraspButton();
                ShowDetail.Text = "明细账本";
                ShowDetail.Name = "ShowDetail";
                ShowDetail.Click += DoShowDetail;
                MainForm.Controls.Add(ShowDetail);
                MainForm.BottomLeft.Items.Add(ShowDetail);
            }
            #endregion
            #region 声明显示列表按钮
            {
                GraspButton ShowList = new GraspButton();
                ShowList.Text = "列表";
                ShowList.Name = "ShowList";
                ShowList.Click += DoShowList;
                MainForm.Controls.Add(ShowList);
                MainForm.BottomLeft.Items.Add(ShowList);
            }
            #endregion
           #region 声明我的查询按钮
            {
                GraspButton MyQuery = new GraspButton();
                MyQuery.Text = "我的查询";
                MyQuery.Name = "MyQuery";
                MyQuery.Click += DoMyQuery;
                MainForm.Controls.Add(MyQuery);
                MainForm.BottomLeft.Items.Add(MyQuery);
            }
            #endregion
            #region 声明事件
            {
                // The grid treats parid as the parent-id parameter and ptypeid as the row type
                // field; the handlers above write these keys to drive the layers.
                MainForm.Grid.ParentIdParam = "parid";
                MainForm.Grid.TypeIdField = "ptypeid";
                // A double-click drills down or opens details, each bind reruns DoBeforeBind, and
                // Loaded attaches the close/back handler.
                MainForm.Grid.RowDoubleClick += DoGridDoubleClick;    //双击行更新
                MainForm.Grid.BeforeDataBind += DoBeforeBind; //刷新前，加一级                
                MainForm.Grid.Loaded += DoLoaded;
            }
            #endregion
        }
    }
}
