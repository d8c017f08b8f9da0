/*
 * Shows a paged stock alarm report for one warehouse in one of two modes chosen by the page
 * parameter nifup. When nifup is 0, the title, grid column, config id, filter column and
 * permission value use the upper-limit variant; otherwise they use the lower-limit one. InitPage
 * builds the warehouse label and four buttons and hooks grid events. Each dialog handler writes
 * into the shared PageParams and then reloads through LoadBrGridData. User-entered adjustment
 * quantities are kept in modifyData, keyed by product id. It is posted with every refresh and
 * draft request, reapplied to rows before binding, and cleared when the warehouse changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClient.Tc;

using CarpaClient;
using CarpaClient.Common;

using CarpaClientScheme.Report;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

using GraspControls;

namespace CarpaClient.Report
{
    public class GoodsWarnQueryUnit : ReportPage<GoodsWarnQueryUnitServiceProxy>
    {
        // 修改过的数据
        Dictionary<string, double> modifyData = new Dictionary<string, double>();
        /// <summary>
        /// True only when the page parameter nifup is 0; every mode-dependent choice in the class
        /// reads this property, so nifup must be set before the page is built.
        /// </summary>
        public bool IsUp
        {
            get
            {
                return base.PageParams.GetValue<int>("nifup") == 0;
            }
        }
        public override int Limit()
        {
            // The value returned here depends only on the mode, giving 254 when IsUp is true and
            // 255 otherwise.
            int limit = this.IsUp ? 254 : 255;
            return limit;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }
        public override string HelpFileName()
        {
            return "库存商品报警";
        }
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Turns off tree display and picks a separate grid config id per mode, so upper and
            // lower views keep their own column layouts.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = this.IsUp ? 965 : 966;
            IList<Column> Columns = new List<Column>();
            Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            Columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            // The third column binds to warnup or warndown depending on the mode; the filter
            // dialog in DoFilter offers the same field, so the two must stay in step.
            Columns.Add(HHColumn.QtyColumn(this.IsUp ? "库存上限" : "库存下限", this.IsUp ? "warnup" : "warndown", true, true));
            Columns.Add(HHColumn.QtyColumn("调整数量", "adjustqty", true, true));
            Columns.Add(HHColumn.PriceColumn("preprice4", "preprice4", false, true));
            return Columns;
        }
        #region 自定义事件
        /// <summary>
        /// isFilter only suppresses the "no product reached the limit" message after an empty
        /// result; row reselection happens in both cases.
        /// </summary>
        public void LoadBrGridData(bool isFilter = false)
        {
            // Selection and page index are captured before the refresh so the user stays on the
            // same page and row after reloading.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            // The pending edits are attached to the request on every reload, so the server
            // receives the adjustments entered so far.
            base.PageParams["modifydata"] = this.modifyData;
            MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                if (isFilter)
                {
                    return;
                }
                if (MainForm.Grid.DataSource.Count <= 0)
                {
                    GraspMessageBox.Show(this.IsUp ? "对不起,没有商品到达上限!" : "对不起,没有商品到达下限!");
                }
            });

        }
        #region 选择仓库
        /// <summary>
        /// Opens a modal warehouse selector configured through its page parameters; nothing changes
        /// unless the user confirms.
        /// </summary>
        internal void DoChooseKtype(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit TcEdit = new GraspXWSelectorEdit();
            TcEdit.TypeName = "ktype";
            TcEdit.ModeName = "kallnostop";
            action.Form.Tag = TcEdit;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "kallnostop";
            action.PageParams["displaystop"] = 0;
            action.PageParams["ktypeid"] = string.Empty;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // Edits belong to the previous warehouse's rows, so they are discarded before
                // switching.
                modifyData.Clear();
                IHashObjectList rowDatas = (action.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                // An empty ktypeid from the selected row is stored as "00000", the same value
                // passed as parid to the selector.
                base.PageParams["ktypeid"] = rowDatas[0].GetValue<string>("ktypeid").ToString() == "" ? "00000" : rowDatas[0].GetValue<string>("ktypeid").ToString();
                // Blanks cname, cvalue and isnumber, the same keys each filter column entry
                // carries, along with values and the min/max bounds, so a warehouse change starts
                // unfiltered.
                base.PageParams["cname"] = "";
                base.PageParams["cvalue"] = "";
                base.PageParams["isnumber"] = "0";
                base.PageParams["values"] = "";
                base.PageParams["minvalue"] = "";
                base.PageParams["maxvalue"] = "";

                //重新加载
                LoadBrGridData();
                // The label is looked up by the name "Ktype" given in InitPage, and its text comes
                // from the base-info cache using the ktypeid just stored.
                MainForm.FindControl<TextLabel>("Ktype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", base.PageParams.GetValue<string>("ktypeid"), "kfullname").ToString();
            };
            action.ExecuteModal();
        }
        #endregion
        #region 修改数量
        /// <summary>
        /// Edits the adjustment quantity of the selected row only on the client; the value is
        /// recorded in modifyData and sent to the server later.
        /// </summary>
        internal void DoUpdateQty(object sender, EventArgs e)
        {
            //查看数据是否为空
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            //判断计算公式
            AppUtilsClient.CheckActiveThrowMessage();
            //获取选中行的数据
            IHashObject data = MainForm.Grid.SelectedRowData;
            NumberModifyBoxAction action = new NumberModifyBoxAction();
            action.Form.TheValue.DecimalScale = DitDefInfo.DitQty;
            // The dialog starts from the row's current adjustqty and uses the quantity decimal
            // scale.
            action.PageParams["thevalue"] = data.GetValue<decimal?>("adjustqty");
            action.Form.Ok += delegate(object serder1, System.ComponentModel.CancelEventArgs e1)
            {
                double updateVlue = action.Form.PageParams.GetValue<double>("thevalue");
                // A negative quantity is rejected here, before the row or modifyData is touched.
                UIUtils.CheckError(updateVlue < 0, "修改数量不允许小于0！");
                //行的data保存所有列相关的属性，因此直接修改data数据即可
                data["adjustqty"] = updateVlue;
                //修改数据
                MainForm.Grid.ModifySelectedRowData(data);
                string ptypeID = data.GetValue<string>("ptypeid");
                // Inserts or overwrites, so there is one entry per product and the last edit wins:
                // entering 5 and then 8 for the same ptypeid leaves 8.
                if (this.modifyData.ContainsKey(ptypeID))
                {
                    modifyData[ptypeID] = updateVlue;
                }
                else
                {
                    modifyData.Add(ptypeID, updateVlue);
                }
            };
            action.ExecuteModal();
        }
        #endregion
        #region 生成草稿
        /// <summary>
        /// Creating a draft runs as a chain of callbacks. The server check comes first, then the
        /// draft-type dialog and its permission check, and only then the request that creates the
        /// draft.
        /// </summary>
        internal void DoCreateDraft(object sender, EventArgs e)
        {
            //查看数据是否为空
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, OPERATION.EDIT))
            {
                return;
            }
            //判断计算公式
            AppUtilsClient.CheckActiveThrowMessage();
            // The server is given the current page parameters; a non-null result carries the
            // ptypeid of a listed product that no longer exists.
            this.Service.IsPtypeGridEmpty(PageParams, delegate(IHashObject result)
            {
                if (result != null)
                {
                    // The product name in the message is taken from the base-info cache using the
                    // returned ptypeid.
                    UIUtils.CheckError(true, "商品名为：" + AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", result.GetValue<string>("ptypeid"), "pfullname").ToString() + "已不存在，可能已被删除或分类");
                }
                DraftDJTypeAction action = new DraftDJTypeAction();
                // The draft dialog receives the same nifup, so it works in the same upper or lower
                // mode as this page.
                action.PageParams["nifup"] = base.PageParams.GetValue<int>("nifup");
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    // The index chosen in the draft dialog is stored in PageParams and selects
                    // which permission value is checked, 34 for index 1 and 17 for anything else;
                    // if LimitUtils.Limit returns false, no draft is requested.
                    base.PageParams["index"] = action.PageParams.GetValue<int>("index");
                    //超出草稿制单设定的次数
                    if (!LimitUtils.Limit(base.PageParams.GetValue<int>("index") == 1 ? 34 : 17, OperatorLimit.Query, 1))
                    {
                        return;
                    }
                    // The pending edits and the client MAC address are added just before posting,
                    // so the draft reflects the quantities currently shown.
                    base.PageParams["modifydata"] = this.modifyData;
                    base.PageParams["MacAddress"] = CarpaClient.AppUtilsClient.MacAddress;
                    this.Service.CreateDarft(base.PageParams, new WebServiceSucceedEventHandler<int>((resu) =>
                    {
                        MessageBoxShowClosedHandler handler = null;
                        //如果有生成结果单号就跳转草稿
                        if (resu != -1)
                        {
                            string info = "草稿单据已生成完毕，您可以到草稿\r\n中略作修改即可过账!";
                            if (handler == null)
                            {
                                //增加草稿次数
                                handler = delegate()
                                {
                                    // When the confirmation box closes, the draft counter is
                                    // incremented on the server only if bill auto-numbering is
                                    // enabled; the callback ignores the reply.
                                    if (SysCon.BillAutoNumber)
                                    {
                                        base.Service.IncVchNumberDraft(resu, AppUtilsClient.MacAddress, delegate { });
                                    }
                                };
                            }
                            GraspMessageBox.Show(info, handler);
                        }
                    }));
                };
                action.ExecuteModal();
            });
        }
        #endregion
        #region 数据绑定后触发
        /// <summary>
        /// The server returns fresh rows on each refresh, so locally edited adjustqty values are
        /// copied back onto matching ptypeid rows before binding; rows without an edit keep the
        /// server value.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            IList dataSource = MainForm.Grid.DataSource;
            string typeid;
            foreach (IHashObject data in dataSource)
            {
                typeid = data.GetValue<string>("ptypeid");
                if (this.modifyData.ContainsKey(typeid))
                {
                    data["adjustqty"] = this.modifyData[typeid];
                }
            }
        }
        #endregion
        #region 界面加载
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Grid options are reset and distributing, grouping, collapsing and both filter modes
            // are switched off, leaving the bottom Filter button as the only way to filter.
            AppUtilsClient.IniGridOptions(MainForm.Grid, false);
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowFilter = false;
            MainForm.Grid.AllowBaseInfoFilter = false;
            // Shows the warehouse name for the initial ktypeid, using the same cache lookup as
            // after a warehouse change.
            MainForm.FindControl<TextLabel>("Ktype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", base.PageParams.GetValue<string>("ktypeid"), "kfullname").ToString();
        }
        #endregion
        #region 行双击
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
        }
        #endregion
        #region 过滤
        internal void DoFilter(object sender, EventArgs e)
        {
            FilterBoxAction action = new FilterBoxAction();
            //列名
            IList ColumnList = new ArrayList();
            IHashObject ColumnObjectFir = new HashObject();
            ColumnObjectFir["cname"] = "商品编号";
            ColumnObjectFir["cvalue"] = "pusercode";
            ColumnObjectFir["isnumber"] = 0;
            ColumnList.Add(ColumnObjectFir);

            IHashObject ColumnObjectSec = new HashObject();
            ColumnObjectSec["cname"] = "商品全名";
            ColumnObjectSec["cvalue"] = "pfullname";
            ColumnObjectSec["isnumber"] = 0;
            ColumnList.Add(ColumnObjectSec);

            IHashObject ColumnObjectThr = new HashObject();
            ColumnObjectThr["cname"] = "库存数量";
            ColumnObjectThr["cvalue"] = "qty";
            ColumnObjectThr["isnumber"] = 1;
            ColumnList.Add(ColumnObjectThr);

            // Only the limit column that matches the current mode is offered.
            if (this.IsUp)
            {
                IHashObject ColumnObjectFor = new HashObject();
                ColumnObjectFor["cname"] = "库存上限";
                ColumnObjectFor["cvalue"] = "warnup";
                ColumnObjectFor["isnumber"] = 1;
                ColumnList.Add(ColumnObjectFor);
            }
            else
            {
                IHashObject ColumnObjectFor = new HashObject();
                ColumnObjectFor["cname"] = "库存下限";
                ColumnObjectFor["cvalue"] = "warndown";
                ColumnObjectFor["isnumber"] = 1;
                ColumnList.Add(ColumnObjectFor);
            }

            IHashObject ColumnObjectFiv = new HashObject();
            ColumnObjectFiv["cname"] = "调整数量";
            ColumnObjectFiv["cvalue"] = "adjustqty";
            ColumnObjectFiv["isnumber"] = 1;
            ColumnList.Add(ColumnObjectFiv);

            action.Form.ColumnName.DataSource = ColumnList;
            //参数
            action.Form.DataSource = base.PageParams;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The confirmed filter values are copied back into PageParams before the reload,
                // which passes true so an empty filtered result raises no message.
                action.PageParams.CopyTo(base.PageParams);
                LoadBrGridData(true);
            };
            action.ExecuteModal();
        }
        #endregion
        #endregion
        #region 初始界面和服务器交互函数
        protected override void InitPage()
        {
            //左边查询条件
            MainForm.Screening.IsVisible = false;
            MainForm.Grid.ShowFooter = false;
            // The page title is set from the mode and copied to the page heading.
            Form.Title = this.IsUp ? "库存商品上限报警" : "库存商品下限报警";
            MainForm.PageTitle.Text = Form.Title;
            //去掉基本档案的树
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            #region 左下设置
            TextLabel lbKtype = new TextLabel();
            // This name must match the "Ktype" lookups in DoLoaded and DoChooseKtype.
            lbKtype.Name = "Ktype";
            lbKtype.Width = 150;
            lbKtype.Label = "仓    库：";
            MainForm.Controls.Add(lbKtype);
            MainForm.SecondLeft.Items.Add(lbKtype);
            #endregion
            #region 底部按钮
            // Each button is added to the form's controls and to the bottom-left strip, and its
            // click event is wired to the matching Do handler.
            GraspButton btnChooseKtype = new GraspButton();
            btnChooseKtype.Text = "选择仓库";
            btnChooseKtype.Name = "ChooseKtype";
            btnChooseKtype.Click += DoChooseKtype;
            MainForm.Controls.Add(btnChooseKtype);
            MainForm.BottomLeft.Items.Add(btnChooseKtype);

            GraspButton btnUpdateQty = new GraspButton();
            btnUpdateQty.Text = "修改数量";
            btnUpdateQty.Name = "UpdateQty";
            btnUpdateQty.Click += DoUpdateQty;
            MainForm.Controls.Add(btnUpdateQty);
            MainForm.BottomLeft.Items.Add(btnUpdateQty);

            GraspButton btnCreateDraft = new GraspButton();
            btnCreateDraft.Text = "生成草稿";
            btnCreateDraft.Name = "CreateDraft";
            btnCreateDraft.Click += DoCreateDraft;
            MainForm.Controls.Add(btnCreateDraft);
            MainForm.BottomLeft.Items.Add(btnCreateDraft);

            GraspButton btnFilter = new GraspButton();
            btnFilter.Text = "过滤";
            btnFilter.Name = "Filter";
            btnFilter.Click += DoFilter;
            MainForm.Controls.Add(btnFilter);
            MainForm.BottomLeft.Items.Add(btnFilter);
            #endregion
            #region 绑定事件
            // BeforeDataBind must stay hooked, otherwise local adjustment edits would vanish from
            // the grid whenever the page is refreshed.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
            #endregion
        }
        #endregion
    }
}
