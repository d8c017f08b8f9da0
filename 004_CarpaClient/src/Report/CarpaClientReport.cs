/*
 * Covers three areas: adding products to a goods stock-check page after a batch or location
 * choice, a twelve-month report that charts the selected row, and an entry dialog that saves data
 * and then opens a course-management report. In the stock-check handlers, the query row is stamped
 * with the page's warehouse and end date and sent to the service. Each returned product then
 * reuses the grid row CheckTypeID finds or is appended through LoadOnePtype, and the grid
 * selection and focus move to it. GetTargetTcAction builds the location picker whose returned rows
 * feed DealKwPtypeInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        /// <summary>
        /// Public flag that starts as true; the shown code never reads or changes it.
        /// </summary>
        public bool notSave = true;
        /// <summary>
        /// Holds the goodsorderid of the latest product processed in the TraDevVersion 2 branch of
        /// DealKwBatchData, and starts as empty.
        /// </summary>
        private string FGoodsOrderID = String.Empty;


        /// <summary>
        /// Static, so every page instance shares this one list for the life of the process.
        /// </summary>
        private static IList<String> totalList = new List<String>();

        /// <summary>
        /// 填加商品数据
        /// </summary>
        private void DealKwBatchData(int beginRowIndex, int newRowIndex, int rowIndex, IHashObject ptypeData, ref bool isClosed, IHashObject ptypeBatch)
        {
            // A missing batch row is built from the product row by DoNullPtypeBatch, so the code
            // below can always read and write ptypeBatch.
            if (ptypeBatch == null)
            {
                ptypeBatch = new HashObject();
                DoNullPtypeBatch(ptypeData, ptypeBatch);
            }

            // A negative goodsorder skips the service call entirely, and isClosed is then left as
            // the caller passed it.
            if (ptypeBatch.GetValue<int>("goodsorder") < 0)
            {
                return;
            }

            ptypeBatch["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            ptypeBatch["enddate"] = PageParams.GetValue<string>("enddate");
            // The callback may run after this method returns. The parameters newRowIndex and
            // rowIndex are copies captured by the delegate, so the updates made inside it never
            // reach the caller.
            Service.GetPtypeList(ptypeBatch, PageParams.GetValue<string>("pdmode", string.Empty), delegate(IList datas)
            {
                // When the service finds nothing, the batch row itself is loaded, so the user's
                // entry still produces a grid row.
                if (datas.Count == 0)
                {
                    datas.Add(ptypeBatch);
                }

                // subIndex counts only the rows that are newly appended, so consecutive new
                // products land at beginRowIndex, beginRowIndex+1, and so on. For example, with
                // beginRowIndex 5, if the first product is new and the second already exists at
                // row 2, the selections go to 5 and then 2.
                int subIndex = 0;
                int tempIndex = beginRowIndex;
                foreach (IHashObject data in datas)
                {
                    // In serial-number entry mode the batch row's values are copied over each
                    // returned row, so what the user typed takes precedence over the service data.
                    if (ptypeBatch.GetValue<string>("szmode") == "NEW")//是否是商品序列号录入模式
                    {
                        ptypeBatch.CopyTo(data);
                    }

                    // CheckTypeID gives the index of an existing grid row for this product, or a
                    // negative value when none exists.
                    newRowIndex = CheckTypeID(data);
                    #region
                    tempIndex = beginRowIndex + subIndex;
                    if (newRowIndex < 0)
                    {
                        PageParams["status"] = "N";
                        // Each new row is built from a fresh clone of ptypeData, so one row's
                        // edits do not leak into the next. LoadOnePtype returns the updated
                        // rowIndex, which the next iteration uses.
                        rowIndex = LoadOnePtype(ptypeData.Clone(), data, rowIndex);

                        subIndex++;
                    }
                    else
                    {
                        tempIndex = newRowIndex;
                    }
                    #endregion
                MainForm.Grid.SelectedRowIndex = tempIndex;
                SetGridRowFocus();

                // In TraDevVersion 3, serial-number mode passes the entered sndetails list for
                // beginRowIndex; otherwise the serial details are loaded for the row that was just
                // selected.
                if (CarpaClient.SysData.TraDevVersion == 3)
                {

                    if (data.GetValue<string>("szmode", string.Empty) == "NEW")//序列号模式使用输入进来的数据
                    {
                        IList snlist = data.GetValue<IList>("sndetails", null);
                        ReportCommon.setsn(MainForm.Grid,beginRowIndex,snlist);
                    }
                    else
                    {
                        SetSnDetailData(tempIndex, false);
                    }
                }
                


                // In TraDevVersion 2, the goods order id is remembered in FGoodsOrderID before
                // SetPgDetailData fills the detail for beginRowIndex.
                if (CarpaClient.SysData.TraDevVersion == 2)
                {
                    FGoodsOrderID = data.GetValue<string>("goodsorderid", String.Empty);
                    SetPgDetailData(1, data, beginRowIndex, false);
                }

                // Reassigned on every iteration, so only the last product decides isBlock: it is
                // true when that product has zero stock or was entered in serial-number mode.
                isBlock = (data.GetValue<Decimal>("stockqty") == 0 || data.GetValue<String>("szmode") == "NEW");
                }

                // Queued on the grid's dispatcher after the loop, so the final selection and focus
                // are reapplied after the grid has handled the rows added above.
                // DoubleAfterShowMxmOrSn then runs from this final position.
                this.MainForm.Grid.Dispatcher.BeginInvoke(delegate()
                {
                    this.MainForm.Grid.SelectedRowIndex = tempIndex;
                    SetGridRowFocus();

                    DoubleAfterShowMxmOrSn();
                });
            });
            // Set as soon as GetPtypeList returns here, independent of what the callback later
            // finds.
            isClosed = true;
        }

        /// <summary>
        /// 取得货位选择
        /// </summary>
        private TcBasePageAction GetTargetTcAction(IHashObject rowData)
        {
            // The cast gives null if the kwtypeid column is missing or of another type, and the
            // Mode access below would then fail.
            GraspControls.GraspXWSelectorColumn kwColumn = MainForm.Grid.FindColumn("kwtypeid") as GraspControls.GraspXWSelectorColumn;
            UpdateTcMode(kwColumn, false);
            TcBasePageAction action = new TcBasePageAction();
            GraspControls.GraspXWSelectorEdit kwEdit = new GraspControls.GraspXWSelectorEdit();
            kwEdit.TypeName = "kwtype";
            // The column's mode is cloned so that removing the Add and Modify units and setting
            // the parameters changes only this picker, not the grid column. Without those units
            // the picker can select existing locations but cannot create or edit them.
            SelectorMode mode = kwColumn.Mode.Clone();
            mode.Units.Remove(SelectorUnit.Add);
            mode.Units.Remove(SelectorUnit.Modify);
            mode.Param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
            mode.Param["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            // The selector mode depends on IsPYmode: KWP when it is set, otherwise KW.
            mode.Param["smode"] = IsPYmode ? "KWP" : "KW";
            kwEdit.Mode = mode;
            action.Form.Tag = kwEdit;
            // The editor travels to the picker through Form.Tag, and basetype tells the action
            // which base type it is selecting.
            action.PageParams["basetype"] = "kw";
            return action;
        }

        /// <summary>
        /// 处理货位信息
        /// </summary>
        private void DealSLPtypeInfo(int beginRowIndex, int newRowIndex, int rowIndex, IHashObject rowData, TcBasePageAction action)
        {
            // Only the first row the picker returned is used, so the list must not be empty.
            IHashObjectList returnRowDataList = action.Form.Action.As<TcBasePageAction>().ReturnRowDataList;
            IHashObject kwData = returnRowDataList[0];
            // sltypeid is first taken from the picked row and then overwritten with the page's
            // sltypeid, or an empty string. The query therefore uses the page value, while the
            // picked row still supplies the code and name below.
            rowData["sltypeid"] = kwData.GetValue<string>("sltypeid", String.Empty);
            rowData["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            rowData["sltypeid"] = PageParams.GetValue<string>("sltypeid", "");

            rowData["enddate"] = PageParams.GetValue<string>("enddate");
            Service.GetPtypeList(rowData, PageParams.GetValue<string>("pdmode", string.Empty), delegate(IList datas)
            {
                if (datas.Count == 0)
                {
                    datas.Add(rowData);
                }

                foreach (IHashObject data in datas)
                {
                    data["slusercode"] = kwData.GetValue<string>("slusercode", String.Empty);
                    data["slfullname"] = kwData.GetValue<string>("slfullname", String.Empty);

                    // With showbatch set, the first returned row goes to ShowBatchPtype and the
                    // return exits the whole callback, so any later rows are not processed.
                    if (rowData.GetValue<bool>("showbatch", false))
                    {
                        ShowBatchPtype(beginRowIndex, newRowIndex, rowIndex, data);
                        return;
                    }

                    newRowIndex = CheckTypeID(data);

                    if (newRowIndex < 0)
                    {
                        // When a new row is appended, beginRowIndex is left unchanged and becomes
                        // the selection target; an existing row instead becomes the target itself.
                        rowIndex = LoadOnePtype(data, rowIndex);
                    }
                    else
                    {
                        beginRowIndex = newRowIndex;
                    }

                    MainForm.Grid.SelectedRowIndex = beginRowIndex;
                    SetGridRowFocus();
                }
            });
        }

        /// <summary>
        /// 处理货位信息
        /// </summary>
        private void DealKwPtypeInfo(int beginRowIndex, int newRowIndex, int rowIndex, IHashObject rowData, IHashObjectList returnRowDataList)
        {
            IHashObjectList t_list = returnRowDataList;
            // As in DealSLPtypeInfo, only the first picked location is used, and it supplies the
            // kwtypeid sent to the service.
            IHashObject kwData = t_list[0];
            rowData["kwtypeid"] = kwData.GetValue<string>("kwtypeid", String.Empty);
            rowData["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            rowData["enddate"] = PageParams.GetValue<string>("enddate");
            Service.GetPtypeList(rowData, PageParams.GetValue<string>("pdmode", string.Empty), delegate(IList datas)
            {
                if (datas.Count == 0)
                {
                    datas.Add(rowData);
                }

                foreach (IHashObject data in datas)
                {
                    data["kwusercode"] = kwData.GetValue<string>("kwusercode", String.Empty);
                    data["kwfullname"] = kwData.GetValue<string>("kwfullname", String.Empty);

                    // The stock-location value is written only when the system uses stock
                    // locations and this page has IsUseSL set.
                    if (SysCon.UseStockLocation && this.IsUseSL)
                    {
                        ClientBillUtils.SetSLtypeValue(data, data.GetValue<string>("sltypeid", ""));
                    }

                    // Same early exit as in DealSLPtypeInfo: the batch view takes over, and any
                    // later returned rows are not processed.
                    if (rowData.GetValue<bool>("showbatch", false))
                    {
                        ShowBatchPtype(beginRowIndex, newRowIndex, rowIndex, data);
                        return;
                    }

                    newRowIndex = CheckTypeID(data);

                    if (newRowIndex < 0)
                    {
                        rowIndex = LoadOnePtype(data, rowIndex);
                    }
                    else
                    {
                        beginRowIndex = newRowIndex;
                    }

                    MainForm.Grid.SelectedRowIndex = beginRowIndex;
                    SetGridRowFocus();
                }
            });
        }
    }

    /// <summary>
    /// 获得图像数据
    /// </summary>
    public class GetDrawBar : ReportPage<TGetDrawBarServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 权限
        /// </summary>
        /// <returns>limit id</returns>
        public override Int32 Limit()
        {
            // The access right this report requires.
            Int32 limitid = 315; //定义本界面的功能权限标识
            return limitid;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Twelve total columns follow a text column, mapping months one to twelve onto the
            // fields qty01 through qty12, which DoPicCompare reads back.
            IList<Column> list = new List<Column>();
            list.Add(CarpaClient.Common.HHColumn.TextColumn("项目", "fullname", true, true, HorizontalAlignment.Left));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("一月", "qty01", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("二月", "qty02", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("三月", "qty03", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("四月", "qty04", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("五月", "qty05", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("六月", "qty06", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("七月", "qty07", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("八月", "qty08", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("九月", "qty09", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("十月", "qty10", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("十一月", "qty11", true, true));
            list.Add(CarpaClient.Common.HHColumn.TotalColumn("十二月", "qty12", true, true));

            return list;
        }

        protected override void InitPage()
        {
            // Both s and o give the sales title, both b and i give the purchase title, and a gives
            // the account title. Any other cmode leaves MainForm.Title unchanged, and that value
            // is also copied into the page title below.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "s":
                case "o":
                    MainForm.Title = "图形比较-销售图形";
                    break;
                case "b":
                case "i":
                    MainForm.Title = "图形比较-进货图形";
                    break;
                case "a":
                    MainForm.Title = "图形比较-会计科目";
                    break;
            }


            //隐藏基础资料列表
            MainForm.BaseInfoTreeView.IsVisible = false;
            //页面标题
            MainForm.PageTitle.Text = MainForm.Title;

            // Shows the account name taken from the afullname page parameter.
            TextLabel _tekml = new TextLabel();
            _tekml.Label = "会计科目:";
            _tekml.Width = 150;
            _tekml.Name = "Atype";
            _tekml.Text = PageParams.GetValue<string>("afullname");
            MainForm.Controls.Add(_tekml);
            MainForm.ThirdLeft.Items.Add(_tekml);

            // The button opens the chart for the currently selected row through DoPicCompare.
            Button _bpic = new Button();
            _bpic.Text = "图形比较";
            _bpic.Name = "picCompare";
            _bpic.Click += DoPicCompare;
            MainForm.Controls.Add(_bpic);
            MainForm.BottomLeft.Items.Add(_bpic);

            // A fixed window and grid size, with the footer, the screening panel and grid
            // filtering all turned off.
            MainForm.Height = 382;
            MainForm.Width = 802;
            MainForm.Grid.Width = 800;//增加列表的宽度
            MainForm.Grid.ShowFooter = false;

            MainForm.Screening.IsVisible = false;
            MainForm.Grid.AllowFilter = false;
        }

        internal void DoPicCompare(Object o, EventArgs e)
        {
            // Comparing requires the modify right on permission 316; without it the click does
            // nothing.
            if (!LimitUtils.Limit(316, OperatorLimit.Modify, 1))//对比的权限，先用316的修改权限
            {
                return;
            }

            IHashObject ret = MainForm.Grid.SelectedRowData;
            // With no row selected, the click does nothing.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            // Builds a single chart series titled by its amount, with one entry per month keyed by
            // the month label and valued from qty01 through qty12.
            IHashObject data = new HashObject();
            data["title"] = "金额";
            data["一月"] = ret.GetValue<decimal>("qty01");
            data["二月"] = ret.GetValue<decimal>("qty02");
            data["三月"] = ret.GetValue<decimal>("qty03");
            data["四月"] = ret.GetValue<decimal>("qty04");
            data["五月"] = ret.GetValue<decimal>("qty05");
            data["六月"] = ret.GetValue<decimal>("qty06");
            data["七月"] = ret.GetValue<decimal>("qty07");
            data["八月"] = ret.GetValue<decimal>("qty08");
            data["九月"] = ret.GetValue<decimal>("qty09");
            data["十月"] = ret.GetValue<decimal>("qty10");
            data["十一月"] = ret.GetValue<decimal>("qty11");
            data["十二月"] = ret.GetValue<decimal>("qty12");

            IList list = new System.Collections.ArrayList();
            list.Add(data);

            ChartShowAction action = new ChartShowAction();
            action.Title = "图形比较-会计科目";

            action.ChartDataSource = list;
            // The chart opens modally.
            action.ExecuteModal();
        }
    }

    /// <summary>
    /// 科目管理账录入
    /// </summary>
    public class CourseManageInputAction : PageAction<CourseManageInputForm, CourseManageInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The start date may not be later than the end date, but this is checked only when both
        /// date editors are visible.
        /// </summary>
        internal void DoOk(Object sender, EventArgs e)
        {
            //验证数据－时间得先验证，时间为必填项
            DateEdit bdate = Form.BeginDate;
            DateEdit edate = Form.EndDate;
            UIUtils.CheckError(((bdate.Date > edate.Date) && bdate.IsVisible && edate.IsVisible), "开始时间不能大于结束时间！");

            // The report opens only inside the save callback, so it appears after SavaData has
            // handled the checkbox state, the user id and the two date texts.
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, delegate()
            {
                #region 打开科目管理账界面
                // The report opens with the entered date range, empty filters for btypeid, etypeid
                // and ktypeid, ordering by Vchcode, and inputno set to the current user.
                CourseManageReport courseReport = new CourseManageReport();
                courseReport.PageParams["begindate"] = Form.BeginDate.Text;
                courseReport.PageParams["enddate"] = Form.EndDate.Text;
                courseReport.PageParams["searchtype"] = 0;
                courseReport.PageParams["btypeid"] = "";
                courseReport.PageParams["etypeid"] = "";
                courseReport.PageParams["ktypeid"] = "";
                courseReport.PageParams["orderby"] = "Vchcode";
                courseReport.PageParams["vchtype"] = "";
                courseReport.PageParams["filterndx"] = 2;
                courseReport.PageParams["inout"] = "All";
                courseReport.PageParams["inputno"] = UserInfo.UserID;
                // lpower is 1 when the operator holds the modify right on permission 428, and 0
                // otherwise.
                courseReport.PageParams["lpower"] = LimitUtils.Limit(428, OperatorLimit.Modify, 0) ? 1 : 0;
                courseReport.PageParams["headbilltype"] = 0;
                courseReport.PageParams["headvchtype"] = 0;
                courseReport.PageParams["headredword"] = 0;
                courseReport.ExecuteMDI();
                // The dialog closes only after the report has been opened.
                Form.DoOk();
                #endregion
            });
        }

        public CourseManageInputAction(CourseManageInputForm form)
            : base(form)
        {
        }

        public CourseManageInputAction()
        {
        }

        protected override CourseManageInputForm CreateForm()
        {
            // The form layout is loaded from the GAML resource Report/CourseManageInput.gaml.
            return GamlReader.LoadForm<CourseManageInputForm>("Report/CourseManageInput.gaml");
        }

        /// <summary>
        /// Opens the same report with the same parameters as DoOk's callback and closes the dialog,
        /// but without calling SavaData first.
        /// </summary>
        private void csu()//Course Search UI
        {
            #region 打开科目管理账界面
            CourseManageReport courseReport = new CourseManageReport();
            courseReport.PageParams["begindate"] = Form.BeginDate.Text;
            courseReport.PageParams["enddate"] = Form.EndDate.Text;
            courseReport.PageParams["searchtype"] = 0;
            courseReport.PageParams["btypeid"] = "";
            courseReport.PageParams["etypeid"] = "";
            courseReport.PageParams["ktypeid"] = "";
            courseReport.PageParams["orderby"] = "Vchcode";
            courseReport.PageParams["vchtype"] = "";
            courseReport.PageParams["filterndx"] = 2;
            courseReport.PageParams["inout"] = "All";
            courseReport.PageParams["inputno"] = UserInfo.UserID;
            courseReport.PageParams["lpower"] = LimitUtils.Limit(428, OperatorLimit.Modify, 0) ? 1 : 0;
            courseReport.PageParams["headbilltype"] = 0;
            courseReport.PageParams["headvchtype"] = 0;
            courseReport.PageParams["headredword"] = 0;
            courseReport.ExecuteMDI();
            Form.DoOk();
            #endregion
        }

    }
}
