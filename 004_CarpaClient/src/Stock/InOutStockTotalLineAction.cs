/*
 * Shows the stock in/out totals grid and keeps its header labels, filters and columns in line with
 * the query that produced it. Initialize sets the footer, the date labels, the cost-permission
 * hint and the unit from PageParams and ServerContext, and for V1 it hides the auxiliary spec
 * columns. The query button reopens InOutStockTotalInputAction modally. When that form confirms,
 * the header labels are updated and the filter is merged into PageParams. Then either
 * InOutStockTotalListAction is opened through ActionFormEvent, or the grid is refreshed in place,
 * depending on "jt". The config dialog, the unit selector and the code filter (through the dto
 * callback) each refresh the grid pager.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Stock
{
    public class InOutStockTotalLineAction : ReportBasePager<InOutStockTotalLineForm, InOutStockTotalLineServiceProxy>
    {
        /// <summary>
        /// 初始化表单
        /// </summary>

        public override void Initialize()
        {
            base.Initialize();
           //显示脚注数据  

            DisplayGridShowFoot();
            // Expression columns are recalculated after the footer setting is applied.
            Form.grid.RefreshExpressionColumns();

            //日期显示
            Form.startTime.Text = PageParams["startdate"].ToString();
            Form.endTime.Text = PageParams["enddate"].ToString();
            // With cost permission the hint is empty and 0 wide, which hides it. Without
            // permission a 220-wide notice says amounts cannot be seen.
            Form.costHit.Text = Limit.LIMIT_CHECKCOSTPRICE ? "" : "| 您没有成本查看权限，不能看到金额！";
            Form.costHit.Width = Limit.LIMIT_CHECKCOSTPRICE ? 0 : 220;
            // The unit selector's index is taken from ServerContext["unit"].
            Form.unit.SelectedIndex = Convert.ToInt16(ServerContext["unit"]);

            //V1 版本只有一组规格，将其他规格（辅助规格）列隐藏
            if (AppUtilsClient.produceName == "V1")
            {
                ((DataGrid)Form.grid).Columns["zengsongqty1"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["zengsongtotal"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["huozengqty1"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["huozengtotal"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["innerinqty1"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["innerintotal"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["inneroutqty1"].IsVisible = false;
                ((DataGrid)Form.grid).Columns["innerouttotal"].IsVisible = false;
            }
        }

        //导出权限
        public override bool ExportLimit()
        {
            // Exporting depends only on this permission flag.
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_EXPORT;
        }

        //打印权限
        public override bool PrintLimit()
        {
            // Printing depends only on this permission flag.
            return Limit.LIMIT_GOODS_COLLECT_SEARCH_PRINT;
        }

        //决定单据脚注是否显示
        private void DisplayGridShowFoot()
        {
            // The footer is shown only when the showsumInfo value, as a string, is exactly "1".
            if (Form.showsumInfo.Value.ToString() == "1")
                ((DataGrid)Form.grid).ShowFooter = true;
            else
                ((DataGrid)Form.grid).ShowFooter = false;
        }

        //明细查看
        public void doShowDetail(object sender, EventArgs e)
        {
            // Opens InOutStockTotalDetailAction for the current grid row through
            // DetailTwoTraveler, passing the key names "ptypeid" and "typeid", with no date range.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(InOutStockTotalDetailAction)));
        }

        //设置tiptext值
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        //过滤
        public void doFilter(object sender, System.EventArgs e)
        {
            // dto is passed as the callback and receives the usercode, fullname and entrycode
            // filter values.
            CommonHelper.GetBaseFilterRange("ptype", dto);
        }

        //配置
        public void doConfig(object sender, EventArgs e)
        {

            // Configuration is refused while the grid is in any XWGridState other than None.
            if (Form.grid.XWGridState != XWGridState.None)
            {
                MessageBox.Show("分组与合并状态下，不能进行表格配置！");
                return;
            }

            PageAction action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalConfigAction));
            action.PageParams["nFlag"] = "A";
            // columnsall is a comma-terminated list of the DataFields of the visible columns.
            action.PageParams["columnsall"] = GetAllColumsName(); //当前列的所有列

            action.ExecuteModal();
            // When the config form confirms, the typeid column is shown only while the refresh
            // runs. The pager's usercode, fullname and entrycode are copied into PageParams first,
            // so the refresh keeps those filters. After that the footer setting is reapplied and
            // the unit selector moves to index 3.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                ((DataGrid)Form.grid).Columns["typeid"].IsVisible = true;
                Form.PageParams["usercode"] = ((DataGrid)Form.grid).Pager.QueryParams["usercode"];
                Form.PageParams["fullname"] = ((DataGrid)Form.grid).Pager.QueryParams["fullname"];
                Form.PageParams["entrycode"] = ((DataGrid)Form.grid).Pager.QueryParams["entrycode"];
                Form.Refresh();

                Form.showsumInfo.Value = action.Form.PageParams["showsumkey"];  //脚注显示
                DisplayGridShowFoot();
                ((DataGrid)Form.grid).Columns["typeid"].IsVisible = false;
                //默认转换为 包装数量
                Form.unit.SelectedIndex = 3;
            };
        }

        /// <summary>
        /// Only visible columns are included, and each name is followed by a comma; visible fields
        /// a and b give "a,b,", and no visible columns give "".
        /// </summary>
        public string GetAllColumsName()
        {
            string name = "";
            for (int i = 0; i < ((DataGrid)Form.grid).Columns.Count; i++)
            {
                if (((DataGrid)Form.grid).Columns[i].IsVisible)
                {
                    name = name + ((DataGrid)Form.grid).Columns[i].DataField + ",";
                }
            }
            return name;
        }

        /// <summary>
        /// 表单加载完成时发生
        /// </summary>
        /// <param name="sender">This</param>
        /// <param name="e">An empty event object</param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is false, the typeid column shows the fixed set of fields listed
            // here.
            if (!Form.grid.AllowXiWa)
                ((XWBaseInfoColumn)((DataGrid)Form.grid).Columns["typeid"]).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }

        //数据刷新
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // 筛选
            IHashObject param = new HashObject();
            // The input dialog receives a fresh parameter set that holds only notre = 1.
            param["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalInputAction));
            action.PageParams = param;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // This runs when the input form confirms. Names left empty are replaced with
                // default labels for all warehouses, stock goods or all handlers.
                IHashObject listData = action.Form.SaveData();
                Form.startTime.Text = listData["startdate"].ToString();
                Form.endTime.Text = listData["enddate"].ToString();
                if (string.IsNullOrEmpty(listData.GetValue<string>("kfullname")))
                {
                    Form.kfullname.Text = "全部仓库";
                }
                else
                {
                    Form.kfullname.Text = listData["kfullname"].ToString();
                }

                if (string.IsNullOrEmpty(listData.GetValue<string>("pfullname")))
                {
                    Form.SelectPtype.Text = "库存商品";
                }
                else
                {
                    Form.SelectPtype.Text = listData["pfullname"].ToString();
                    
                }
                if (string.IsNullOrEmpty(listData.GetValue<string>("efullname")))
                {
                    Form.efullname.Text = "全部经手人";
                    // With no handler chosen, etypeid is set to the fixed id "00001" before the
                    // data is passed on.
                    listData["etypeid"] = "00001";
                }
                else
                {
                    Form.efullname.Text = listData["efullname"].ToString();

                }
                PageParams["ptypeid"] = listData.GetValue<string>("ptypeid");
               
                //保存列表的数据源
                listData.CopyTo(PageParams);
                PageParams.CopyTo(listData);
                // When jt is false, the list page is opened with listData through
                // doExecuteMdiClose. Otherwise the grid refreshes in place, and the two comma
                // lists pair up by position, so ptypeid maps to szPtypeId and nflag to
                // szPTypeKind.
                if (!listData.GetValue<bool>("jt"))
                    new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InOutStockTotalListAction)), listData, Form);
                else
                    GridPagerRefresh.doGridPagerRefresh(listData, "startdate,enddate,stypeid,ptypeid,ktypeid,etypeid,nflag,usercode,fullname,entrycode", "startdate,enddate,stypeid,szPtypeId,szKtypeId,szEtypeId,szPTypeKind,UserCode,FullName,szPEntryCode", Form.grid);
                            
            };
        }
        public void doOnChange(object sender, EventArgs e)
        {
            // A unit change refreshes the pager with the form's data plus unitconvert set to the
            // selected unit.
            IHashObject listData = Form.SaveData();
            listData["unitconvert"] = Form.unit.Value;
            ((DataGrid)Form.grid).Pager.Refresh(listData); 
        }

        /// <summary>
        /// 构造器，方便从基类派生类
        /// </summary>
        public InOutStockTotalLineAction(InOutStockTotalLineForm form) : base(form) { }

        public InOutStockTotalLineAction() { }

        /// <summary>
        /// 创建form表单（协调form方法，用于框架）
        /// </summary>
        protected override InOutStockTotalLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<InOutStockTotalLineForm>("Stock/InOutStockTotalLine.gaml");
        }

        private void dto(string usercode, string fullname, string entrycode)
        {
            // Starts from the pager's current query, clears the ptype selection in the query and
            // in PageParams, and applies the code filters. The label then goes back to 库存商品 (stock
            // goods).
            IHashObject queryParam = ((DataGrid)Form.grid).Pager.QueryParams.Clone();
            queryParam["ptypeid"] = "";
            queryParam["usercode"] = usercode;
            queryParam["fullname"] = fullname;
            queryParam["entrycode"] = entrycode;
            Form.PageParams["ptypeid"] = "";
            ((DataGrid)Form.grid).Pager.Refresh(queryParam);
            Form.SelectPtype.Text = "库存商品";
        }
       
    }
}
