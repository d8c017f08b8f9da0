/*
 * Drives a paged POS sales report: it loads its form layout, lets the user re-query through a
 * modal criteria dialog, and keeps a row selection that survives paging. The selection is a mode
 * flag plus three parallel comma-joined id lists (ktypeid, stypeid, posid) and three matching
 * exclusion lists. The check-box, current-page, reverse and select-all handlers update that state,
 * and doBindHistoryData replays it onto whatever rows the grid holds. The two drill-down handlers
 * send the whole selection state to the service, which resolves it into id and name lists, then
 * open a detail page in an MDI window with the same date range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.QP.Pose.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.QP;
namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// Pages PosSaleBaseServiceProxy data into PosSaleBaseForm through the ReportBasePager base.
    /// PageParams carries the current query criteria between the dialog, the header labels and the
    /// drill-downs.
    /// </summary>
    public class PosSaleBaseAction : ReportBasePager<PosSaleBaseForm, PosSaleBaseServiceProxy>
    {
        /// <summary>
        /// checkFlag is the selection mode: "0" after a manual check change or a refresh, "1" after
        /// the current-page button, "2" after reverse selection and "3" after select-all.
        /// preCheckFlag keeps the mode from before the last change. Each list holds selected rows
        /// as a ",a,b" string, and the i-th entries of the three lists together name one row, so
        /// they must grow in step.
        /// </summary>
        string checkFlag = "0", preCheckFlag = "0", ktypeList = "", stypeList = "", posList = "" ;
        /// <summary>
        /// Exclusion lists for mode "2": a row is checked unless its (ktypeid, stypeid, posid)
        /// triple appears at the same index here. They are filled from the selection lists when
        /// reverse selection starts.
        /// </summary>
        string ktypeReverseList = "", stypeReverseList = "", posReverseList = "";
        public PosSaleBaseAction(PosSaleBaseForm form)
            : base(form)
        {
        }

        public PosSaleBaseAction() { }
        /// <summary>
        /// Loads the form from the GAML layout resource rather than building it in code.
        /// </summary>
        protected override PosSaleBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosSaleBaseForm>("QP/Pose/PosSaleBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Each label joins date and time with a space, so an empty time (time filter off)
            // leaves the date followed by a trailing space.
            Form.startdate.Text = PageParams["startdate"].ToString() + " " + PageParams["starttime"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString() + " " + PageParams["endtime"].ToString();

            // The branch column and its header label are shown only when SysData.IfSType is set;
            // the drill-downs also pass a fixed stypeid when it is not.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.lblStype.IsVisible = SysData.IfSType;
            Form.StypeName.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// Export is gated on the matching Limit permission; PrintLimit does the same for printing.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALE_POSSALESTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALE_POSSALESTATISTICS_PRINT;
        }

        /// <summary>
        /// Opens the criteria dialog modally with notre set to 1. On confirm, each chosen filter is
        /// written both to PageParams, which later handlers read, and to a fresh param object sent
        /// to the pager, which also carries the current user as OperatorID.
        /// </summary>
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject row = new HashObject();
            row["notre"] = 1;
            var action = ObjectFactory.Create<PosSaleInputAction>(typeof(PosSaleInputAction));
            action.PageParams = row;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = new HashObject();
                PageParams["ktypeid"] = param["ktypeid"] = action.Form.ktypeFullName.Value;
                // An empty warehouse or branch text falls back to the all-warehouses or
                // all-branches caption shown in the header labels.
                PageParams["kfullname"] = param["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
                PageParams["stypeid"] =  param["stypeid"] = action.Form.stypeFullName.Value;
                PageParams["sfullname"] =  param["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
                PageParams["startdate"] = param["startdate"] = action.Form.StartDate.Value;
                PageParams["enddate"] = param["enddate"] = action.Form.EndDate.Value;
                // Times are kept only when the dialog's time filter is checked; otherwise both are
                // empty strings.
                PageParams["starttime"] = param["starttime"] = action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : "";
                PageParams["endtime"] = param["endtime"] = action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : "";
                PageParams["posid"] = param["posid"] = action.Form.posFullName.Value;
                param["OperatorID"] = UserInfo.UserID;
                Form.startdate.Text = PageParams["startdate"].ToString() + " " + PageParams["starttime"].ToString();
                Form.enddate.Text = PageParams["enddate"].ToString() + " " + PageParams["endtime"].ToString();

                Form.grid.Pager.Refresh(param);

                Form.StypeName.Text = param["sfullname"].ToString();
                Form.StockName.Text = param["kfullname"].ToString();

                // The selection state is cleared because the ids it holds belong to the previous
                // query's results.
                checkFlag = "0";
                preCheckFlag = "0";
                ktypeList = "";
                stypeList = "";
                posList = "";
                ktypeReverseList = "";
                stypeReverseList = "";
                posReverseList = "";
            };
        }

        /// <summary>
        /// Re-applies the stored selection to the rows now in the grid, so checks persist across
        /// page changes. Mode "3" checks every row and mode "2" goes through doReverseCheck. Modes
        /// "0" and "1" check a row only if its triple matches the same index in the three selection
        /// lists.
        /// </summary>
        internal void doBindHistoryData(object sender, EventArgs e)
        {
            IList gridData = Form.grid.DataSource;
            if (checkFlag == "3")
            {
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    Form.grid.ModifyRowData(i, row, true);
                }
            }
            else if (checkFlag == "2")
            {
                doReverseCheck(gridData);
            }
            else
            {
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    string ktypeid = row.GetValue<string>("ktypeid", "");
                    string stypeid = row.GetValue<string>("stypeid", "");
                    string posid = row.GetValue<string>("posid", "0");
                    // Splitting ",A,B" gives ["", "A", "B"]; the leading empty entry is scanned as
                    // well, and the three arrays are read together by index j. A row without posid
                    // compares as "0".
                    string[] ktypeids = ktypeList.Split(new char[] { ',' });
                    string[] stypeids = stypeList.Split(new char[] { ',' });
                    string[] posids = posList.Split(new char[] { ',' });
                    bool ifchecked = false;
                    for (int j = 0; j < ktypeids.Length; j++)
                    {
                        if (ktypeids[j] == ktypeid && stypeids[j] == stypeid && posids[j] == posid)
                        {
                            ifchecked = true;
                            break;
                        }
                    }
                    row["check"] = ifchecked;
                    Form.grid.ModifyRowData(i, row, true);
                }
            }
        }

        /// <summary>
        /// Any manual check change falls back to mode "0" and rebuilds the selection lists from the
        /// checked rows of the current page only, so selections kept from other pages and the
        /// exclusion lists are dropped. Example: checked rows (K1,S1,P1) and (K2,S1,P2) give
        /// ktypeList ",K1,K2", stypeList ",S1,S1" and posList ",P1,P2".
        /// </summary>
        internal void doCheckChange(object sender, ColumnChangeEventArgs e)
        {
            Form.ReverseSelection.IsEnabled = true;
            IHashObject row = (IHashObject)e.RowData;
            IList gridData = Form.grid.DataSource;
            preCheckFlag = checkFlag;
            checkFlag = "0";
            ktypeReverseList = "";
            stypeReverseList = "";
            posReverseList = "";
            ktypeList = "";
            stypeList = "";
            posList = "";
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject rowi = (IHashObject)gridData[i];
                // The check cell is compared as lower-cased text, so any value whose text is
                // "true" in any case counts as checked.
                if (rowi.GetValue<string>("check").ToLower() == "true")
                {
                    ktypeList += "," + rowi.GetValue<string>("ktypeid", "");
                    stypeList += "," + rowi.GetValue<string>("stypeid", "");
                    posList += "," + rowi.GetValue<string>("posid", "0");
                }
            }
        }

        /// <summary>
        /// Checks every row on the current page and adds it to the selection lists while keeping
        /// selections made on other pages. It does nothing in mode "3", where every row already
        /// counts as selected.
        /// </summary>
        internal void doCurrentPageClick(object sender, EventArgs e)
        {
            if (checkFlag == "3") return;
            Form.ReverseSelection.IsEnabled = true;
            IList gridData = Form.grid.DataSource;
            preCheckFlag = checkFlag;
            checkFlag = "1";
            if (checkFlag == "2")
            {
                ktypeReverseList = "";
                stypeReverseList = "";
                posReverseList = "";
                ktypeList = "";
                stypeList = "";
                posList = "";
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    ktypeList += "," + row.GetValue<string>("ktypeid", "");
                    stypeList += "," + row.GetValue<string>("stypeid", "");
                    posList += "," + row.GetValue<string>("posid", "0");
                    Form.grid.ModifyRowData(i, row, true);
                }
            }
            else
            {
                // Old entries that match a row on this page are dropped first, then every page row
                // is appended, so rows on this page are not listed twice. Example: ktypeList
                // ",A,B" on a page of rows A and C keeps "" and B, giving ",,B", then becomes
                // ",,B,A,C".
                ktypeReverseList = "";
                stypeReverseList = "";
                posReverseList = "";
                string[] ktypeids = ktypeList.Split(new char[] { ',' });
                string[] stypeids = stypeList.Split(new char[] { ',' });
                string[] posids = posList.Split(new char[] { ',' });
                string ktypeid1 = "", stypeid1 = "", posid1 = "";
                for (int i = 0; i < ktypeids.Length; i++)
                {
                    bool ifexist = true;
                    for (int j = 0; j < gridData.Count; j++)
                    {
                        IHashObject row1 = (IHashObject)gridData[j];
                        string ktypeid2 = row1.GetValue<string>("ktypeid", "");
                        string stypeid2 = row1.GetValue<string>("stypeid", "");
                        string posid2 = row1.GetValue<string>("posid", "0");
                        if (ktypeid2 == ktypeids[i] && stypeid2 == stypeids[i] && posid2 == posids[i])
                        {
                            ifexist = false;
                            break;
                        }
                    }
                    if (ifexist)
                    {
                        ktypeid1 += "," + ktypeids[i];
                        stypeid1 += "," + stypeids[i];
                        posid1 += "," + posids[i];
                    }
                }
                ktypeList = ktypeid1;
                stypeList = stypeid1;
                posList = posid1;
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = (IHashObject)gridData[i];
                    row["check"] = true;
                    ktypeList += "," + row.GetValue<string>("ktypeid", "");
                    stypeList += "," + row.GetValue<string>("stypeid", "");
                    posList += "," + row.GetValue<string>("posid", "");
                    Form.grid.ModifyRowData(i, row, true);
                }
            }
        }

        /// <summary>
        /// Enters mode "2": the current selection lists become the exclusion lists and the
        /// selection lists are emptied, then the rows are rechecked so checked and unchecked swap.
        /// The button stays disabled in this mode and is enabled again by the other selection
        /// handlers; a repeat click is ignored.
        /// </summary>
        internal void doReverseSelectionClick(object sender, EventArgs e)
        {
            if (checkFlag == "2") return;
            Form.ReverseSelection.IsEnabled = false;
            IList gridData = Form.grid.DataSource;
            preCheckFlag = checkFlag;
            checkFlag = "2";
            ktypeReverseList = ktypeList;
            stypeReverseList = stypeList;
            posReverseList = posList;
            ktypeList = "";
            stypeList = "";
            posList = "";
            doReverseCheck(gridData);
        }

        /// <summary>
        /// Applies reverse mode to the given rows. If the mode before reversing was "3", the
        /// inverse of select-all checks nothing. Otherwise a row is checked unless its triple is
        /// found at the same index in the exclusion lists. preCheckFlag is not changed here, so
        /// later pages bound in this mode get the same result.
        /// </summary>
        private void doReverseCheck(IList gridData)
        {
            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject row = (IHashObject)gridData[i];
                if (preCheckFlag == "3") row["check"] = false;
                else
                {
                    string ktypeid = row.GetValue<string>("ktypeid", "");
                    string stypeid = row.GetValue<string>("stypeid", "");
                    string posid = row.GetValue<string>("posid", "0");
                    string[] ktypeids = ktypeReverseList.Split(new char[] { ',' });
                    string[] stypeids = stypeReverseList.Split(new char[] { ',' });
                    string[] posids = posReverseList.Split(new char[] { ',' });
                    bool ifchecked = true;
                    for (int j = 0; j < ktypeids.Length; j++)
                    {
                        if (ktypeids[j] == ktypeid && stypeids[j] == stypeid && posids[j] == posid)
                        {
                            ifchecked = false;
                            break;
                        }
                    }
                    row["check"] = ifchecked;
                }
                Form.grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// Enters mode "3" and clears every id list, since every row counts as selected.
        /// doBindHistoryData then checks each later page in full, and the drill-downs pass the mode
        /// flags in place of ids.
        /// </summary>
        internal void doAllSelectionClick(object sender, EventArgs e)
        {
            if (checkFlag == "3") return;
            Form.ReverseSelection.IsEnabled = true;
            IList gridData = Form.grid.DataSource;
            preCheckFlag = checkFlag;
            checkFlag = "3";

            ktypeList = "";
            stypeList = "";
            posList = "";
            ktypeReverseList = "";
            stypeReverseList = "";
            posReverseList = "";

            for (int i = 0; i < gridData.Count; i++)
            {
                IHashObject row = (IHashObject)gridData[i];
                row["check"] = true;
                Form.grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// Opens the POS store sale details page for the current selection. The selection state
        /// goes as is to GetSelectionInfo, whose result holds comma-joined ids and names in kList,
        /// sList, posList, kNameList and sNameList. An empty kList raises an error prompt asking
        /// the user to select data. The details page gets those lists, the current date range and
        /// fixed values for its other filters.
        /// </summary>
        internal void doDirectToPosStoreSaleDetails(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosStoreSaleDetailsBaseAction));
            IHashObject row = new HashObject();

            IHashObject param = PageParams.Clone();
            Service.GetSelectionInfo(param, preCheckFlag, checkFlag, ktypeList, stypeList, posList, ktypeReverseList, stypeReverseList, posReverseList, result => 
            {
                UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("kList")), "请选择数据！");
                row["ktypeid"] = result.GetValue<string>("kList");
                row["kfullname"] = result.GetValue<string>("kNameList");
                // Without branch support a fixed stypeid is passed instead of the resolved list.
                row["stypeid"] = SysData.IfSType ? result.GetValue<string>("sList") : "00001";
                row["sfullname"] = result.GetValue<string>("sNameList");
                row["startdate"] = PageParams.GetValue<string>("startdate");
                row["enddate"] = PageParams.GetValue<string>("enddate");
                row["starttime"] = PageParams.GetValue<string>("starttime");
                row["endtime"] = PageParams.GetValue<string>("endtime");
                row["posid"] = result.GetValue<string>("posList");
                row["etypeid"] = "";
                row["ptypeid"] = "";
                row["vipcardid"] = "";
                row["btypeid"] = "";
                row["isretail"] = "1";
                row["isretailback"] = "1";
                row["isposbill"] = "1";
                row["isshowpre"] = "0";
                row["showredbill"] = "0";
                // A missing or empty ptypecategoryid in PageParams is passed as an empty string.
                row["ptypecategoryid"] = string.IsNullOrEmpty(PageParams.GetValue<string>("ptypecategoryid")) ? "" : PageParams.GetValue<string>("ptypecategoryid");
                // The assembled values are copied into the target's PageParams before it opens, so
                // it starts with these criteria.
                row.CopyTo(action.PageParams);
                action.ExecuteMDI();

            });
        }

        /// <summary>
        /// Resolves the selection the same way as doDirectToPosStoreSaleDetails, but opens the
        /// PosSalerSaleBaseAction page. That page gets only the location, date and POS filters plus
        /// an empty etypeid.
        /// </summary>
        internal void doDirectToPosSalerSale(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosSalerSaleBaseAction));
            IHashObject row = new HashObject();

            IHashObject param = PageParams.Clone();
            Service.GetSelectionInfo(param, preCheckFlag, checkFlag, ktypeList, stypeList, posList, ktypeReverseList, stypeReverseList, posReverseList, result =>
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
                row["posid"] = result.GetValue<string>("posList");
                row["etypeid"] = "";

                row.CopyTo(action.PageParams);
                action.ExecuteMDI();

            });
        }
    }

}
