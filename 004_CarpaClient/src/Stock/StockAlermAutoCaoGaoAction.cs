/*
 * Drives a stock-alarm report page that shows either upper-limit or lower-limit alarms. The mode
 * comes from the "ntype" page parameter: "2" is the upper-limit mode, and other values are treated
 * as lower-limit. That parameter picks the export and print rights, the grid configuration, the
 * column set and the refresh fields. doGridPagerRefresh opens a condition dialog, turns its radio
 * choices into an "rtype" code and shows the matching columns. It then asks the service whether
 * auto-drafting is allowed and reloads the grid. doAutoCaoGao takes the grid's current query, adds
 * the choices from a second dialog and asks the service to create draft bills from the alarm rows.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Common;


namespace CarpaClient.Stock
{
    /// <summary>
    /// 报警数据自动录草稿操作
    /// </summary>
    public class StockAlermAutoCaoGaoAction : ReportBasePager<StockAlermAutoCaoGaoForm, StockAlermAutoCaoGaoServiceProxy>
    {

        /// <summary>
        /// 业务初始化方法
        /// 如果有动态的权限,请在这个方法里面控制权限状态
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region AyscDo --------------------权限处理--------------------
        /// <summary>
        /// 导出权限，具有导出权限，才能使用报表导出功能。
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Only the exact string "2" selects the upper-limit export right; "3" or any other
            // value selects the lower-limit right.
            return PageParams["ntype"].ToString() == "2" ? Limit.LIMIT_QP_STOCKALERM_UP_EXPORT : Limit.LIMIT_QP_STOCKALERM_DOWN_EXPORT;
        }
        /// <summary>
        /// 打印权限，具有打印权限，才能使用报表功能中的打印按钮。
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Same mode test as ExportLimit, applied to the print rights.
            return PageParams["ntype"].ToString() == "2" ? Limit.LIMIT_QP_STOCKALERM_UP_PRINT : Limit.LIMIT_QP_STOCKALERM_DOWN_PRINT;
        }
        #endregion

        #region Action --------------------01.控件加载(Do)--------------------

        /// <summary>
        /// 查看选中的仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStock(object sender, EventArgs e)
        {
            // The warehouse field holds names joined by semicolons, so each name is shown on its
            // own line in the message box.
            string ktypeFullname = Form.kname.Value.ToString().Replace(";", "\n");
            MessageBox.Show("所选仓库：" + "\n" + ktypeFullname);
        }

        /// <summary>
        /// 调用商品类型过滤器对表格数据进行过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // The filter works on the grid's "ptype" data.
            new FilterTraveler("ptype").PtypeNoEntryCodeFilter(Form.grid);
        }

        /// <summary>
        /// 自动录草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAutoCaoGao(object sender, EventArgs e)
        {
            // The selected row is only checked for null, so the command stops when nothing is
            // selected; the drafts themselves are built from the query parameters below.
            IHashObject data = Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "没有数据需要生成草稿！");
            // The mode is read from the form field rather than PageParams: "3" gives the
            // lower-limit shortfall caption, and any other value gives the upper-limit excess
            // caption.
            string title = Form.ntype.Value.ToString() == "3" ? "库存下限报警的少于数量":"库存上限报警的超出数量";

            // Opens the draft-options dialog with the caption, the warehouse and the mode, so it
            // can match the report currently shown.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlermAutoCaoGaoBillAction));
            action.PageParams["caption"] = title;
            action.PageParams["ktypeid"] = Form.ktypeid.Value;
            action.PageParams["kfullname"] = Form.kname.Value;
            action.PageParams["ntype"] = Form.ntype.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The grid's query parameters are cloned so the dialog values added below do not
                // change the grid's own query for later refreshes.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                // The dialog's "chkvalue" is stored under the key "chk", which is the key read
                // back when calling AutoCaoGao.
                IHashObject saveData = action.Form.SaveData();
                queryParams["etypeid"] = saveData["etypeid"];
                queryParams["value"] = saveData["value"];
                queryParams["chk"] = saveData["chkvalue"];
                queryParams["ktypeid1"] = saveData["ktypeid1"];
                queryParams["unittype"] = saveData["unittype"];

                // The waiting indicator is shown before the asynchronous call; the result arrives
                // in the callback.
                Service.ShowWaiting(Form, "请稍候...");
                // The arguments that do not come from the dialog, such as usercode, rtype,
                // numvalue and ptypeid, are taken from the grid's current query. They therefore
                // reflect the conditions of the last query, and "virtualstock" is read as an int.
                Service.AutoCaoGao(queryParams["ktypeid"].ToString(), queryParams["usercode"].ToString(),
                    queryParams["fullname"].ToString(), queryParams["ntype"].ToString(), queryParams["value"].ToString(),
                    queryParams["rtype"].ToString(), queryParams["chk"].ToString(), queryParams["numvalue"].ToString(),
                    queryParams["etypeid"].ToString(), queryParams["ptypeid"].ToString(), queryParams["ktypeid1"].ToString(),
                    queryParams.GetValue<int>("virtualstock"), queryParams["unittype"].ToString(), result =>
                    {
                        // result[0] is a status code. Only 0 reports success, with the draft
                        // numbers in result[1]; the listed negative codes raise errors through
                        // CheckError, and any other code is ignored without a message.
                        switch (Convert.ToInt32(result[0]))
                        {
                            case -33:
                                UIUtils.CheckError(true, "录单日期小于本期开始日期 ！"); break;
                            case 0:
                                // The grid refresh is passed as the callback of the message box,
                                // so the list reloads only after the user closes it and then shows
                                // the drafts' effect.
                                MessageBox.Show("报警数据自动生成下列编号的草稿：" + "\n" + "\n" + "【" + result[1] + "】", () => Form.grid.Pager.Refresh()); break;
                            case -4:
                                UIUtils.CheckError(true, "获取版本信息错误！"); break;
                            case -5:
                                UIUtils.CheckError(true, "试用版已到期！"); break;
                            case -2:
                                UIUtils.CheckError(true, "获取单据编号错误！"); break;
                            default:
                                break;
                        }
                    });
            };
        }
        /// <summary>
        /// 表格加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // The grid layout follows the mode; a missing "ntype" gives configuration 0.
            Form.grid.ConfigID = PageParams.GetValue<int>("ntype", 0);
        }
        
        /// <summary>
        /// 单据刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // The condition dialog receives the mode, plus an input-type key that tells it which
            // set of inputs to use.
            data["ntype"] = PageParams.GetValue<string>("ntype");

            // For example, ntype "2" gives "ShangXian2", while "3" or any other number gives
            // "XiaXian3".
            data["inputtype"] = Convert.ToInt32(data["ntype"]) == 2 ? "ShangXian2" : "XiaXian3";
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAlermConditionInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                {
                    // data2 holds the dialog's values and is the source for the column layout, the
                    // warehouse fields and the grid query below.
                    IHashObject data2 = action.Form.SaveData(true, false);

                    if (data2["ntype"].ToString() == "2")
                    {
                        // The radio value is compared with the text "True", which is how a true
                        // boolean turns into a string: rad1 gives rtype 1, otherwise rtype 2.
                        if (data2["rad1"].ToString() == "True")
                        {
                            data2["rtype"] = "1";
                        }
                        else
                        {
                            data2["rtype"] = "2";
                        }
                        Form.report.ReportName = "库存上限报警";
                        // The upper limit "sx" is sent as numvalue only when rad2 is set; if rad2
                        // is not set, or sx is null, numvalue is 0.
                        data2["numvalue"] = Convert.ToBoolean(data2["rad2"])
                                                ? (data2["sx"] == null ? 0 : data2["sx"])
                                                : 0;
                    }
                    else
                    {
                        // rtype starts as 3 or 4 from rad3, then rad5 and rad6 override it in that
                        // order. For example, if rad5 and rad6 are both true, rtype ends as 6.
                        if (data2["rad3"].ToString() == "True")
                        {
                            data2["rtype"] = "3";
                        }
                        else
                        {
                            data2["rtype"] = "4";
                        }
                        if (Convert.ToBoolean(data2["rad5"]))
                        {
                            data2["rtype"] = "5";
                        }
                        if (Convert.ToBoolean(data2["rad6"]))
                        {
                            data2["rtype"] = "6";
                        }
                        Form.report.ReportName = "库存下限报警";
                        // As in the upper branch, "xx" becomes numvalue only when rad5 is set, and
                        // a null xx gives 0.
                        data2["numvalue"] = Convert.ToBoolean(data2["rad5"])
                                                ? (data2["xx"] == null ? 0 : data2["xx"])
                                                : 0;
                    }
                    // This runs before the query so the columns already match the chosen rtype
                    // when the data arrives.
                    setGridColumnIsVisible(data2.GetValue<string>("ntype",""), data2.GetValue<string>("rtype",""));
                    Form.grid.ConfigID = data2.GetValue<int>("ntype", 0);

                    // An empty warehouse name is shown as the all-warehouses label.
                    Form.kname.Value = string.IsNullOrEmpty(data2.GetValue<string>("kfullname")) ? "全部仓库" : data2.GetValue<string>("kfullname");

                    // An empty warehouse id is replaced by "00000". That value goes into the form
                    // field, the service check and the query, so all three see the same id.
                    data2["ktypeid"] = string.IsNullOrEmpty(data2.GetValue<string>("ktypeid")) ? "00000" : data2.GetValue<string>("ktypeid") ;

                    Form.ktypeid.Value = data2["ktypeid"];

                    string[] kname = data2["ktypeid"].ToString().Split(',');

                    // The draft button is shown only if the service allows it for these
                    // warehouses. The grid is reloaded inside this callback, so the reload waits
                    // for the answer.
                    Service.IfShowAutoCaoGao(data2["ktypeid"].ToString(), delegate(bool ifshow)
                    {
                        Form.showAutoCaoGao.IsVisible = ifshow;

                        // Copying both ways merges the dialog's values into PageParams for later
                        // ExportLimit, PrintLimit and load calls. It also gives data2 the page
                        // parameters the dialog did not return.
                        data2.CopyTo(PageParams);
                        PageParams.CopyTo(data2);

                        if (data2["ntype"].ToString() == "2")
                        {
                            // The upper-limit query sends "sx" and the lower-limit query sends
                            // "xx"; the second list of field names is the same in both branches.
                            GridPagerRefresh.doGridPagerRefresh(data2, "ktypeid,ptypeid,ntype,sx", "ktypeid,ptypeid,flag,numvalue", Form.grid);
                        }
                        else
                        {
                            GridPagerRefresh.doGridPagerRefresh(data2, "ktypeid,ptypeid,ntype,xx", "ktypeid,ptypeid,flag,numvalue", Form.grid);
                        }
                    });
                };
        }

        /// <summary>
        /// 根据条件设置表格列属性
        /// </summary>
        private void setGridColumnIsVisible(string ntype, string rtype)
        {
            bool rtype1 = (rtype == "1");
            bool rtype2 = (rtype == "2");
            bool rtype3 = (rtype == "3");
            bool rtype4 = (rtype == "4");
            bool rtype5 = (rtype == "5");

            if (ntype == "2")
            {
                Form.grid.FindColumn("upqty").IsVisible = rtype1;
                Form.grid.FindColumn("ccqty").IsVisible = rtype1;
                Form.grid.FindColumn("cctotal").IsVisible = rtype1;

                Form.grid.FindColumn("szdqty").IsVisible = rtype2;
                Form.grid.FindColumn("cczdqty").IsVisible = rtype2;
                Form.grid.FindColumn("cczdtotal").IsVisible = rtype2;

                Form.grid.FindColumn("upqty").DesignVisible = rtype1;
                Form.grid.FindColumn("ccqty").DesignVisible = rtype1;
                Form.grid.FindColumn("cctotal").DesignVisible = rtype1;

                Form.grid.FindColumn("szdqty").DesignVisible = rtype2;
                Form.grid.FindColumn("cczdqty").DesignVisible = rtype2;
                Form.grid.FindColumn("cczdtotal").DesignVisible = rtype2;



                // The lower-limit groups are hidden only through IsVisible; their DesignVisible is
                // left as it was.
                Form.grid.FindColumn("downqty").IsVisible = false;
                Form.grid.FindColumn("syqty").IsVisible = false;
                Form.grid.FindColumn("sytotal").IsVisible = false;

                Form.grid.FindColumn("orderqty").IsVisible = false;
                Form.grid.FindColumn("syorderqty").IsVisible = false;
                Form.grid.FindColumn("syordertotal").IsVisible = false;

                Form.grid.FindColumn("xzdqty").IsVisible = false;
                Form.grid.FindColumn("syzdqty").IsVisible = false;
                Form.grid.FindColumn("syzdtotal").IsVisible = false;
            }
            else
            {
                // In lower-limit mode the upper-limit groups are hidden through IsVisible only,
                // mirroring the upper branch.
                Form.grid.FindColumn("upqty").IsVisible = false;
                Form.grid.FindColumn("ccqty").IsVisible = false;
                Form.grid.FindColumn("cctotal").IsVisible = false;

                Form.grid.FindColumn("szdqty").IsVisible = false;
                Form.grid.FindColumn("cczdqty").IsVisible = false;
                Form.grid.FindColumn("cczdtotal").IsVisible = false;

                Form.grid.FindColumn("downqty").DesignVisible = rtype3;
                Form.grid.FindColumn("syqty").DesignVisible = rtype3;
                Form.grid.FindColumn("sytotal").DesignVisible = rtype3;

                Form.grid.FindColumn("downqty").IsVisible = rtype3;
                Form.grid.FindColumn("syqty").IsVisible = rtype3;
                Form.grid.FindColumn("sytotal").IsVisible = rtype3;



                Form.grid.FindColumn("orderqty").DesignVisible = rtype4;
                Form.grid.FindColumn("syorderqty").DesignVisible = rtype4;
                Form.grid.FindColumn("syordertotal").DesignVisible = rtype4;

                Form.grid.FindColumn("orderqty").IsVisible = rtype4;
                Form.grid.FindColumn("syorderqty").IsVisible = rtype4;
                Form.grid.FindColumn("syordertotal").IsVisible = rtype4;



                Form.grid.FindColumn("xzdqty").DesignVisible = rtype5;
                Form.grid.FindColumn("syzdqty").DesignVisible = rtype5;
                Form.grid.FindColumn("syzdtotal").DesignVisible = rtype5;

                Form.grid.FindColumn("xzdqty").IsVisible = rtype5;
                Form.grid.FindColumn("syzdqty").IsVisible = rtype5;
                Form.grid.FindColumn("syzdtotal").IsVisible = rtype5;
            }
        }

        /// <summary>
        /// 明细上下限表格设定
        /// </summary>
        /// <param name="ntype"></param>
        /// <param name="rtype"></param>
        private void SetGridCloumnUPVisibleDetail(string ntype, string rtype)
        {
            foreach (Column grid in Form.grid.Columns)
            {
            }
        }

        #endregion

        #region Constructor --------------------01.构造函数(Constructor)--------------------
        /// <summary>
        /// Wraps an existing form; the parameterless constructor below leaves the form to
        /// CreateForm.
        /// </summary>
        public StockAlermAutoCaoGaoAction(StockAlermAutoCaoGaoForm form) : base(form)
        {
        }

        public StockAlermAutoCaoGaoAction() { }
        #endregion

        #region Method -------------- 06.创建Form(Create Form) --------------
        protected override StockAlermAutoCaoGaoForm CreateForm()
        {
            // The form layout is loaded from the GAML resource at this path, which must match the
            // form type.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockAlermAutoCaoGaoForm>("Stock/StockAlermAutoCaoGao.gaml");
        }
        #endregion
    }
}
