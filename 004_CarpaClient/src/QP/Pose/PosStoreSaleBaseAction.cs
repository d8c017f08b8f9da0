/*
 * Drives a paged grid whose rows carry ktypeid and stypeid, lets the user select rows across
 * pages, and opens three follow-up pages for that selection. doGridPagerRefresh re-queries through
 * a modal input page and clears the selection state. The click and check handlers keep checkFlag,
 * preCheckFlag and comma-joined id lists, and doBindHistoryData re-applies them to whatever rows
 * the grid holds. The doDirectTo handlers send the flags and lists to Service.GetSelectionInfo,
 * then copy its result and the current date range into the opened page's parameters.
 */
using System;
using System.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;


namespace CarpaClient.QP.Pose
{
    public class PosStoreSaleBaseAction : ReportBasePager<PosStoreSaleBaseForm,PosStoreSaleBaseServiceProxy>
    {
        public PosStoreSaleBaseAction(PosStoreSaleBaseForm form)
            : base(form)
        {

        }

        public PosStoreSaleBaseAction()
        {

        }

        protected override PosStoreSaleBaseForm CreateForm()
        {
            return GamlReader.LoadForm<PosStoreSaleBaseForm>("QP/Pose/PosStoreSaleBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The header labels join date and time with a space. When the time filter is off the
            // time is an empty string, so the label is the date followed by a trailing space.
            this.Form.startdate.Text = base.PageParams["startdate"].ToString()+" "+ base.PageParams["starttime"].ToString();
            this.Form.enddate.Text = base.PageParams["enddate"].ToString() + " " + base.PageParams["endtime"].ToString();
            // The stype column, label and name box are visible only when SysData.IfSType is true.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            this.Form.lblStype.IsVisible = SysData.IfSType;
            this.Form.StypeName.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Export and print permissions for the base pager come from the store-sale statistics
        /// flags in Limit.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_STORESALESTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_STORESALESTATISTICS_PRINT;
        }

        #region 柜检单
        /// <summary>
        /// Opens the query input page modally with notre = 1 in its page parameters. Its Ok event
        /// re-runs the grid query with the chosen conditions.
        /// </summary>
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            queryParams["notre"] = 1;          
            // Creating the input action with its concrete type keeps action.Form typed, so the Ok
            // handler can read its fields directly.
            var action = ObjectFactory.Create<PosStoreSaleInputAction>(typeof(PosStoreSaleInputAction));
            action.PageParams = queryParams;
            action.ExecuteModal();
            // Each condition is written to both PageParams and queryData. PageParams keeps it for
            // the header labels and the drill-down handlers, and queryData is what the pager is
            // refreshed with.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject queryData = new HashObject();
                queryData["ktypeid"] = PageParams["ktypeid"] = action.Form.ktypeFullName.Value;
                // An empty display name falls back to a fixed "all" label so the header is never
                // blank. The id value is stored unchanged.
                queryData["kfullname"] = PageParams["kfullname"] = string.IsNullOrEmpty( action.Form.ktypeFullName.Text)?"全部仓库": action.Form.ktypeFullName.Text;
                queryData["stypeid"] = PageParams["stypeid"] = action.Form.stypeFullName.Value;
                queryData["sfullname"] = PageParams["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                queryData["startdate"] = PageParams["startdate"] = action.Form.StartDate.Value;
                queryData["enddate"] = PageParams["enddate"] = action.Form.EndDate.Value;
                // Times are kept only when TimeEnable is checked; otherwise both are empty
                // strings.
                PageParams["starttime"] = queryData["starttime"] = action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : "";
                PageParams["endtime"] = queryData["endtime"] = action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : "";
                // OperatorID goes only into the pager query, not into PageParams.
                queryData["OperatorID"] = UserInfo.UserID;

                this.Form.grid.Pager.Refresh(queryData);
                this.Form.startdate.Text = base.PageParams["startdate"].ToString() + " " + base.PageParams["starttime"].ToString();
                this.Form.enddate.Text = base.PageParams["enddate"].ToString() + " " + base.PageParams["endtime"].ToString();
                this.Form.StypeName.Text = queryData["sfullname"].ToString();
                this.Form.StockName.Text = queryData["kfullname"].ToString();
                //初始化选择记录所需条件参数
                checkFlag = "0"; preCheckFlag = "0"; ktypeList = ""; stypeList = ""; ktypeReverseList = ""; stypeReverseList = "";

            };
        }
        #endregion


        #region "选择用"
        /// <summary>
        /// checkFlag records the last selection mode: "0" after a single check change, "1"
        /// current-page selection, "2" reverse selection, "3" select all. preCheckFlag holds the
        /// mode in force before the latest switch.
        /// </summary>
        private string checkFlag = "0";
        private string preCheckFlag = "0";
        /// <summary>
        /// ktypeList and stypeList are parallel lists with a comma before each entry. ",01,02" and
        /// ",A,B" split into ["", "01", "02"] and ["", "A", "B"], which pairs 01 with A by index.
        /// The leading empty entry matches only a row whose two ids are both empty.
        /// </summary>
        private string ktypeList = "";
        private string stypeList = "";
        /// <summary>
        /// The reverse lists hold the pairs that were selected when reverse selection was chosen,
        /// and doReverseCheck checks every row except those pairs.
        /// </summary>
        private string ktypeReverseList = "";
        private string stypeReverseList = "";

        /// <summary>
        /// Runs on a single check-cell change. It drops the mode and all lists, then rebuilds
        /// ktypeList and stypeList from the current page rows whose check value reads "true" in any
        /// letter case. Checks made on other pages are therefore no longer in the lists.
        /// </summary>
        internal void doCheckChange(object sender, ColumnChangeEventArgs e)
        {
            // Re-enables reverse selection, which doReverseSelectionClick disables.
            this.Form.ReverseSelection.IsEnabled = true;
            //清除参数，重新开始
            IHashObject row = (IHashObject)e.RowData;
            IList gridData = this.Form.grid.DataSource;
            preCheckFlag = checkFlag; checkFlag = "0";
            ktypeReverseList = ""; stypeReverseList = ""; ktypeList = ""; stypeList = "";
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject curRow = (IHashObject)gridData[i];
                if (curRow.GetValue<string>("check").ToLower() == "true")
                {
                    ktypeList += "," + curRow.GetValue<string>("ktypeid","");
                    stypeList += "," + curRow.GetValue<string>("stypeid", "");
                }
            }
        }

        /// <summary>
        /// Adds the current page to the selection. It returns at once in select-all mode, since
        /// every row already counts as selected.
        /// </summary>
        internal void doCurrentPageClick(object sender, EventArgs e)
        {
            if (checkFlag == "3") return;//解决全选状态下一起选完问题
            this.Form.ReverseSelection.IsEnabled = true;
            IList gridData = this.Form.grid.DataSource;
            preCheckFlag = checkFlag; checkFlag = "1";
            if (checkFlag == "2")//上一步是反向选择，当前是本页选择，则清除一切参数
            {
                ktypeReverseList = ""; stypeReverseList = ""; ktypeList = ""; stypeList = "";
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    ktypeList += "," + row.GetValue<string>("ktypeid","");
                    stypeList += "," + row.GetValue<string>("stypeid", "");                   
                    {
                        this.Form.grid.ModifyRowData(i, row);
                    }
                }                
            }
            else//上一步是本页选择，则此时清除反向选择参数，追加本页所有记录
            {
                // Pairs already in the lists that also appear on this page are dropped first, so
                // appending the page rows below adds no duplicates.
                ktypeReverseList = ""; stypeReverseList = "";
                string[] ktypeArr = ktypeList.Split(',');
                string[] stypeArr = stypeList.Split(',');
                string noKtypeList = "", noStypeList = "";
                // Example: lists ",01,02" and ",A,B" with page rows (02,B) and (03,C). The empty
                // pair and 01/A are kept and 02/B is dropped, giving ",,01" and ",,A". Appending
                // the page then yields ",,01,02,03" and ",,A,B,C".
                for (int i = 0; i < ktypeArr.Length; i++)
                {
                    bool find = true;
                    for (int j = 0; j < gridData.Count; j++)
                    {
                        IHashObject row = (IHashObject)gridData[j];
                        string curKtypeid = row.GetValue<string>("ktypeid","");
                        string curStypeid = row.GetValue<string>("stypeid", "");
                        // A pair matches only when both ids match at the same index, so the same
                        // ktypeid under another stypeid is kept.
                        if (curKtypeid == ktypeArr[i] && curStypeid == stypeArr[i])
                        {
                            find = false;
                            break;
                        }
                    }
                    if (find)
                    {
                        noKtypeList += "," + ktypeArr[i];
                        noStypeList += "," + stypeArr[i];
                    }
                }
                ktypeList = noKtypeList;
                stypeList = noStypeList;
                // Each page row is checked, added to the lists and written back to the grid with
                // ModifyRowData.
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    ktypeList += "," + row.GetValue<string>("ktypeid", "");
                    stypeList += "," + row.GetValue<string>("stypeid", "");                    
                    {
                        this.Form.grid.ModifyRowData(i, row);
                    }
                }
            }
        }

        /// <summary>
        /// Switches to reverse selection: the current lists move into the reverse lists and the
        /// page is re-checked against them. It returns if already in reverse mode and disables its
        /// own button. Page, check-change and select-all handlers re-enable it.
        /// </summary>
        internal void doReverseSelectionClick(object sender, EventArgs e)
        {
            if (checkFlag == "2") return;//解决反向选择状态下一起反选完问题
            this.Form.ReverseSelection.IsEnabled = false;
            IList gridData = this.Form.grid.DataSource;
            preCheckFlag = checkFlag; checkFlag = "2";
            //此时反选时保存此时的反选参数
            ktypeReverseList = ktypeList; stypeReverseList = stypeList;
            //然后清除选择参数，添加的就是反选参数了
            ktypeList = ""; stypeList = "";
            doReverseCheck(gridData);
        }

        /// <summary>
        /// Checks each row whose (ktypeid, stypeid) pair is not in the reverse lists and unchecks
        /// the rest. Example: reverse lists ",01" and ",A" with rows (01,A) and (02,B) give
        /// unchecked, then checked.
        /// </summary>
        private void doReverseCheck(IList gridData)
        {
            //遍历数据时，根据原来已选参数选择
            for (int i = 0; i < gridData.Count; i++)
            {
                bool find = true;
                IHashObject row = (IHashObject)gridData[i];
                // Select-all leaves the lists empty, so when the previous mode was "3" every row
                // is unchecked instead of being compared.
                if (preCheckFlag == "3")//上一步是全选
                    row["check"] = false;
                else
                {
                    string curKtypeid = row.GetValue<string>("ktypeid","");
                    string curStypeid = row.GetValue<string>("stypeid", "");
                    string[] ktypeArr = ktypeReverseList.Split(',');
                    string[] stypeArr = stypeReverseList.Split(',');
                    for (int j = 0; j < ktypeArr.Length; j++)
                    {
                        if (ktypeArr[j] == curKtypeid && stypeArr[j] == curStypeid)
                        {
                            find = false;
                            break;
                        }
                    }
                    row["check"] = find;
                }
                // Every row is written back, whether its check value changed or not.
                this.Form.grid.ModifyRowData(i, row);
            }
        }

        /// <summary>
        /// Selects all rows. The lists are cleared because select-all is carried only by checkFlag
        /// "3". Only rows on the current page are marked here; doBindHistoryData marks rows shown
        /// later while the flag stays "3".
        /// </summary>
        internal void doAllSelectionClick(object sender, EventArgs e)
        {
            if (checkFlag == "3") return;//解决全选状态下一起选完问题
            this.Form.ReverseSelection.IsEnabled = true;
            IList gridData = this.Form.grid.DataSource;
            preCheckFlag = checkFlag; checkFlag = "3";
            //清除全部选择参数
            ktypeList = ""; stypeList = ""; ktypeReverseList = ""; stypeReverseList = "";
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject row = (IHashObject)gridData[i];
                row["check"] = true;
                this.Form.grid.ModifyRowData(i, row);
            }
        }

        //forHistroyData编辑时使用的
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            // Re-applies the stored selection to the rows the grid now holds: all are checked in
            // mode "3", reverse rules apply in mode "2", and otherwise a row is checked only when
            // its pair is in ktypeList and stypeList.
            IList gridData = this.Form.grid.DataSource;
            if (checkFlag == "3")
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    this.Form.grid.ModifyRowData(i, row);
                }
            else if (checkFlag == "2")//历史数据是反选
                doReverseCheck(gridData);
            else//本页数据重新根据历史数据中的参数选择
                for (int i = 0; i < gridData.Count; i++)
                {
                    // Unlike doReverseCheck, find starts false here, so a row is checked only when
                    // its pair is found.
                    bool find = false;
                    IHashObject row = (IHashObject)gridData[i];
                    string curKtypeid = row.GetValue<string>("ktypeid", "");
                    string curStypeid = row.GetValue<string>("stypeid", "");
                    string[] ktypeArr = ktypeList.Split(',');
                    string[] stypeArr = stypeList.Split(',');
                    for (int j = 0; j < ktypeArr.Length; j++)
                    {
                        if (ktypeArr[j] == curKtypeid && stypeArr[j] == curStypeid)
                        {
                            find = true;
                            break;
                        }
                    }
                    row["check"] = find;
                    this.Form.grid.ModifyRowData(i, row);
                }
        }
        #endregion

        #region "填制单据"
        /// <summary>
        /// Opens the store-sale details page for the selection. The flags and the four lists go to
        /// Service.GetSelectionInfo, and the callback builds the page parameters from the kList,
        /// kNameList, sList and sNameList values it returns.
        /// </summary>
        internal void doDirectToPosStoreSaleDetails(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();

            var action = ObjectFactory.Create<PageAction>(typeof(PosStoreSaleDetailsBaseAction));

            // Only ptypecategoryid is read back from this clone. The dates and times are read from
            // PageParams when the callback runs.
            IHashObject queryParams = PageParams.Clone();

            Service.GetSelectionInfo(queryParams, preCheckFlag, checkFlag, ktypeList, stypeList,
                                        ktypeReverseList, stypeReverseList, result =>
                                        {
                                            // An empty kList is passed to UIUtils.CheckError with
                                            // a prompt to select data, before any parameter is
                                            // filled in.
                                            UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("kList")), "请选择数据！");
                                            row["ktypeid"] = result.GetValue<string>("kList");
                                            row["kfullname"] = result.GetValue<string>("kNameList");
                                            // Without SysData.IfSType the stype filter is the
                                            // fixed id "00001" instead of the returned sList.
                                            row["stypeid"] = SysData.IfSType ? result.GetValue<string>("sList") : "00001";
                                            row["sfullname"] = result.GetValue<string>("sNameList");
                                            row["startdate"] = PageParams.GetValue<string>("startdate");
                                            row["enddate"] = PageParams.GetValue<string>("enddate");
                                            row["starttime"] = PageParams.GetValue<string>("starttime");
                                            row["endtime"] = PageParams.GetValue<string>("endtime");
                                            // The other filters are blanked; isretail,
                                            // isretailback and isposbill are set to "1", and
                                            // isshowpre and showredbill to "0".
                                            row["posid"] = "";
                                            row["etypeid"] = "";
                                            row["ptypeid"] = "";
                                            row["vipcardid"] = "";
                                            row["btypeid"] = "";

                                            row["isretail"] = "1";
                                            row["isretailback"] = "1";
                                            row["isposbill"] = "1";
                                            row["isshowpre"] = "0";
                                            row["showredbill"] = "0";
                                            row["ptypecategoryid"] = queryParams.GetValue<string>("ptypecategoryid");
                                            // The row is copied into the new action's PageParams
                                            // before ExecuteMDI opens it.
                                            row.CopyTo(action.PageParams);
                                            action.ExecuteMDI();
                                        });
        }

        /// <summary>
        /// Same flow as doDirectToPosStoreSaleDetails, but it opens PosSaleBaseAction and blanks
        /// only posid besides the copied conditions.
        /// </summary>
        internal void doDirectToPosSale(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();

            var action = ObjectFactory.Create<PageAction>(typeof(PosSaleBaseAction));
            IHashObject queryParams = PageParams.Clone();

            Service.GetSelectionInfo(queryParams, preCheckFlag, checkFlag, ktypeList, stypeList,
                                        ktypeReverseList, stypeReverseList, result =>
                                        {
                                            UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("kList")), "请选择数据！");
                                            row["ktypeid"] = result.GetValue<string>("kList");
                                            row["kfullname"] = result.GetValue<string>("kNameList");
                                            row["stypeid"] = SysData.IfSType ? result.GetValue<string>("sList") : "00001";
                                            row["sfullname"] = result.GetValue<string>("sNameList");
                                            row["startdate"] = PageParams.GetValue<string>("startdate");
                                            row["enddate"] = PageParams.GetValue<string>("enddate");
                                            row["starttime"] = PageParams.GetValue<string>("starttime");
                                            row["endtime"] = PageParams.GetValue<string>("endtime");
                                            row["posid"] = "";

                                            row.CopyTo(action.PageParams);
                                            action.ExecuteMDI();
                                        });
        }

        /// <summary>
        /// Same flow again for PosSalerSaleBaseAction, blanking posid and etypeid.
        /// </summary>
        internal void doDirectToPosSalerSale(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();

            var action = ObjectFactory.Create<PageAction>(typeof(PosSalerSaleBaseAction));
            IHashObject queryParams = PageParams.Clone();

            Service.GetSelectionInfo(queryParams, preCheckFlag, checkFlag, ktypeList, stypeList,
                                        ktypeReverseList, stypeReverseList, result =>
                                        {
                                            UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("kList")), "请选择数据！");
                                            row["ktypeid"] = result.GetValue<string>("kList");
                                            row["kfullname"] = result.GetValue<string>("kNameList");
                                            row["stypeid"] = SysData.IfSType ? result.GetValue<string>("sList") : "00001";
                                            row["sfullname"] = result.GetValue<string>("sNameList");
                                            row["startdate"] = PageParams.GetValue<string>("startdate");
                                            row["enddate"] = PageParams.GetValue<string>("enddate");
                                            row["starttime"] = PageParams.GetValue<string>("starttime");
                                            row["endtime"] = PageParams.GetValue<string>("endtime");
                                            row["posid"] = "";
                                            row["etypeid"] = "";
                                            row.CopyTo(action.PageParams);
                                            action.ExecuteMDI();
                                        });
        }
        #endregion
    }
}
