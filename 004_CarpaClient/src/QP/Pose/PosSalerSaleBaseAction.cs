/*
 * Drives a paged sales report grid with a filter dialog, row ticking and a drill-down into a sales
 * detail page. Running a query from the dialog stores the filters in PageParams and the pager,
 * then resets the selection. The selection is held in two places: a mode flag (checkFlag, with
 * preCheckFlag for the mode before it) and four parallel comma-prefixed id lists (warehouse,
 * branch, pos, employee), with a second set used for reverse selection. The click handlers change
 * the mode and the lists, and doBindHistoryData re-applies them to newly bound rows. The
 * drill-down sends the mode and all lists to Service.GetSelectionInfo and opens the detail page
 * from the returned ids.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.QP.Pose.Proxy;
using CarpaServer.QP.Pose;

using CarpaClient.Plug;
/*gamlStart*/
namespace CarpaClient.QP.Pose
{
	public class PosSalerSaleBaseAction : ReportBasePager<PosSalerSaleBaseForm,PosSalerSaleBaseServiceProxy>
	{
		/*initStart*/public override void Initialize()
		{
			base.Initialize();
			// Each date label joins date and time with a space, so an empty time leaves a trailing
			// space. ToString is called on every value, so PageParams must already hold all four
			// keys.
			Form.startdate.Text=PageParams["startdate"].ToString()+" "+PageParams["starttime"].ToString();
			Form.enddate.Text=PageParams["enddate"].ToString()+" "+PageParams["endtime"].ToString();
			// The branch column, its label and its name are shown only when SysData.IfSType is
			// set; the drill-down checks the same flag.
			Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
			Form.lblStype.IsVisible = SysData.IfSType;
			Form.StypeName.IsVisible = SysData.IfSType;
		}/*initEnd*/
		/// <summary>
		/// Export permission for the report, read from Limit.
		/// </summary>
		public override bool ExportLimit()  
		{
			return Limit.LIMIT_SALE_CASHIERSALESTATISTICS_EXPORT;
		}
		/// <summary>
		/// Print permission for the report, read from Limit.
		/// </summary>
		public override bool PrintLimit()  
		{
			return Limit.LIMIT_SALE_CASHIERSALESTATISTICS_PRINT;
		}//»Ø³µ²éÑ¯
		/// <summary>
		/// Opens the filter dialog with notre set to 1. When the dialog raises Ok, the query is
		/// rerun with the chosen filters.
		/// </summary>
		internal void doGridPagerRefresh(object sender , EventArgs e)
		{
			IHashObject searchValue = new HashObject();
			searchValue["notre"] = 1; //²»¸´Ñ¡
			var action = ObjectFactory.Create<PosSalerSaleInputAction>(typeof(PosSalerSaleInputAction));
			action.PageParams = searchValue;
			action.ExecuteModal();
			action.Form.Ok += (sender1 ,e1) => {
			IHashObject row = new HashObject();
			// Each chained assignment stores the choice in the pager row and in PageParams, so the
			// labels and the drill-down later read the new filters. Empty warehouse or branch text
			// is stored as the all-items caption.
			row["ktypeid"] = PageParams["ktypeid"] = action.Form.ktypeFullName.Value;
			row["kfullname"] = PageParams["kfullname"] = string.IsNullOrEmpty(action.Form.ktypeFullName.Text) ? "全部仓库" : action.Form.ktypeFullName.Text;
			row["stypeid"] = PageParams["stypeid"] = action.Form.stypeFullName.Value;
			row["sfullname"] = PageParams["sfullname"] = string.IsNullOrEmpty(action.Form.stypeFullName.Text) ? "全部分支机构" : action.Form.stypeFullName.Text;
			row["startdate"] = PageParams["startdate"] = action.Form.StartDate.Value;
			row["enddate"] = PageParams["enddate"] = action.Form.EndDate.Value;
			// Times are kept only when TimeEnable is ticked; otherwise an empty string is stored.
			row["starttime"] = PageParams["starttime"] = (action.Form.TimeEnable.IsChecked ? action.Form.StartTime.Value : string.Empty);
			row["endtime"] = PageParams["endtime"] = (action.Form.TimeEnable.IsChecked ? action.Form.EndTime.Value : string.Empty);
			row["posid"] = PageParams["posid"] = action.Form.posFullName.Value;
			row["etypeid"] = PageParams["etypeid"] = action.Form.EFullName.Value;
			// OperatorID goes only into the pager row, not into PageParams.
			row["OperatorID"] = UserInfo.UserID;
			Form.grid.Pager.Refresh(row);
			Form.startdate.Text=PageParams["startdate"].ToString()+" "+PageParams["starttime"].ToString();
			Form.enddate.Text=PageParams["enddate"].ToString()+" "+PageParams["endtime"].ToString();
			Form.StypeName.Text=row["sfullname"].ToString();
			Form.StockName.Text=row["kfullname"].ToString();
			// A new query brings new rows, so the mode flags and all eight lists return to their
			// start values.
			checkFlag = "0";
			preCheckFlag = "0";
			ktypeList = "";
			stypeList = "";
			posList = "";
			etypeList = "";
			ktypeReverseList = "";
			stypeReverseList = "";
			posReverseList = "";
			etypeReverseList = "";
		  };
		}

		/// <summary>
		/// ÏÂÒ»²½°´Å¥µã»÷°ó¶¨ÊýÄ¿
		/// </summary>
		internal void doBindHistoryData(object sender, EventArgs e)
		{
			// Re-applies the selection to rows the grid has just bound, for example another page,
			// using checkFlag and the lists rather than any earlier row values.
			IList gridData = Form.grid.DataSource;
			if (checkFlag=="3")
			{
				for (int i = 0; i < gridData.Count; i++)
				{
					IHashObject rowData = (IHashObject)gridData[i];
					rowData["check"] = true;
					Form.grid.ModifyRowData(i, rowData, true);
				}
			}
			else if (checkFlag=="2")
			{
				// In reverse mode a row is ticked unless it appears in the reverse lists.
				doReverseCheck(gridData);
			}
            else
            {
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject rowData = (IHashObject)gridData[i];
					string ktypeid = rowData.GetValue<string>("ktypeid","");
                    string posid = rowData.GetValue<string>("posid", "0");
					string stypeid = rowData.GetValue<string>("stypeid","");
					string etypeid = rowData.GetValue<string>("etypeid","");
                    // The lists are parallel, so index j in each one belongs to the same selected
                    // row, and an id containing a comma would shift them out of step. Each list
                    // starts with a comma, so element 0 is empty: ',K1,K2' splits into '', 'K1',
                    // 'K2'.
                    string[] ktypeArr = ktypeList.Split(',');
                    string[] stypeArr = stypeList.Split(',');
                    string[] posArr = posList.Split(',');
                    string[] etypeArr = etypeList.Split(',');
                    {
                        bool bCheck = false;
                        for (int j = 0; j < ktypeArr.Length; j++)
                        {
                            // A row counts as selected only when all four ids match at the same
                            // index.
                            if (ktypeArr[j] == ktypeid && stypeArr[j] == stypeid && posArr[j] == posid && etypeArr[j] == etypeid)
                            {
                                bCheck = true;
                                break;
                            }
                        }
                        rowData["check"] = bCheck;
                        Form.grid.ModifyRowData(i, rowData, true);
                    }
                }
            }
		}
		/// <summary>
		/// Handles a single tick change. It drops to mode 0 and rebuilds the lists from the ticked
		/// rows of the current DataSource, so entries for rows outside it are cleared.
		/// </summary>
		internal void doCheckChange(object sender, ColumnChangeEventArgs e)
		{
            // Re-enables reverse selection, which doReverseSelectionClick turns off.
            Form.ReverseSelection.IsEnabled = true;

			IHashObject rowData =(IHashObject)e.RowData;
			IList gridData =Form.grid.DataSource;
			preCheckFlag = checkFlag;
			checkFlag = "0";
			ktypeReverseList = "";
			stypeReverseList = "";
			posReverseList = "";
			etypeReverseList = "";
			ktypeList = "";
			stypeList = "";
			posList = "";
			etypeList = "";
			for (int i = 0; i < gridData.Count; i++)
			{
				IHashObject data = (IHashObject)gridData[i];
                if (data.GetValue<string>("check").ToLower() == "true")
                {
					// Each ticked row appends ',id' to every list, which keeps them parallel. A
					// missing posid is stored as '0', matching the lookups.
					ktypeList += "," + data.GetValue<string>("ktypeid","");
                    stypeList += "," + data.GetValue<string>("stypeid","");
                    posList += "," + data.GetValue<string>("posid", "0");
					etypeList += "," + data.GetValue<string>("etypeid","");
                }
			}
		}
		/// <summary>
		/// µÚÒ»²½µÀ±ê°´Å¥µã»÷°ó¶¨ÊýÄ¿
		/// </summary>
		internal void doCurrentPageClick(object sender, EventArgs e)
		{
			// Ignored while select-all is active, because every row already counts as selected.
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
                etypeReverseList = "";
                ktypeList = "";
                stypeList = "";
                posList = "";
                etypeList = "";
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject rowData = (IHashObject)gridData[i];
                    rowData["check"] = true;

                    ktypeList += "," + rowData.GetValue<string>("ktypeid", "");
                    stypeList += "," + rowData.GetValue<string>("stypeid", "");
                    posList += "," + rowData.GetValue<string>("posid", "0");
                    etypeList += "," + rowData.GetValue<string>("etypeid","");
                    Form.grid.ModifyRowData(i, rowData, true);
                }
            }
            else
            {
                // List entries for rows outside the current DataSource are kept and those for
                // current rows are dropped. Then every current row is ticked and appended once, so
                // no row is listed twice. Example: ',A' with current rows B and C ends as
                // ',,A,B,C', because the empty element 0 is carried over.
                ktypeReverseList = "";
                stypeReverseList = "";
                posReverseList = "";
                etypeReverseList = "";
                string[] ktypeArr = ktypeList.Split(',');
                string[] stypeArr = stypeList.Split(',');
                string[] posArr = posList.Split(',');
                string[] etypeArr = etypeList.Split(',');
                string notKType = "";
                string notSType = "";
                string notPos = "";
                string notEtype = "";
                for (int j = 0; j < ktypeArr.Length; j++)
                {
                    bool bCheck = true;
                    for (int i = 0; i < gridData.Count; i++)
                    {
                        IHashObject rowData = (IHashObject)gridData[i];
                        string ktypeid = rowData.GetValue<string>("ktypeid", "");
                        string stypeid = rowData.GetValue<string>("stypeid", "");
                        string posid = rowData.GetValue<string>("posid", "0");
                        string etypeid = rowData.GetValue<string>("etypeid","");
                        if (ktypeid == ktypeArr[j] && stypeid == stypeArr[j] && posid == posArr[j] && etypeid == etypeArr[j])
                        {
                            bCheck = false;
                            break;
                        }
                    }
                    if (bCheck)
                    {
                        notKType += "," + ktypeArr[j];
                        notSType += "," + stypeArr[j];
                        notPos += "," + posArr[j];
                        notEtype += "," + etypeArr[j];
                    }
                }
                ktypeList = notKType;
                stypeList = notSType;
                posList = notPos;
                etypeList = notEtype;
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject rowData = (IHashObject)gridData[i];
                    rowData["check"] = true;

                    ktypeList += "," + rowData.GetValue<string>("ktypeid","");
                    stypeList += "," + rowData.GetValue<string>("stypeid","");
                    posList += "," + rowData.GetValue<string>("posid", "");
                    etypeList += "," + rowData.GetValue<string>("etypeid","");
                    Form.grid.ModifyRowData(i, rowData, true);
                }
            }
		}
		/// <summary>
		/// µÚ¶þ²½¸´Ñ¡°´Å¥µã»÷°ó¶¨ÊýÄ¿
		/// </summary>
		internal void doReverseSelectionClick(object sender, EventArgs e)
		{
			// Ignored when already in reverse mode; the button stays disabled until another
			// selection handler enables it. The current lists become the exclusion lists and the
			// inclusion lists are emptied.
			if (checkFlag == "2") return;
			Form.ReverseSelection.IsEnabled = false;

			IList gridData = Form.grid.DataSource;
			preCheckFlag = checkFlag;
			checkFlag = "2";
			ktypeReverseList = ktypeList;
			stypeReverseList = stypeList;
			posReverseList = posList;
			etypeReverseList = etypeList;
			ktypeList = "";
			stypeList = "";
			posList = "";
			etypeList = "";
			doReverseCheck(gridData);
		}		
		/// <summary>
		/// Ticks each row whose four ids are absent from the reverse lists; for example, reverse
		/// list ',A' ticks B and unticks A. When the previous mode was select-all, every row is
		/// unticked, since reversing everything leaves nothing.
		/// </summary>
		private void doReverseCheck(IList gridData)
		{
			for (int i = 0; i < gridData.Count; i++)
			{
				IHashObject rowData = (IHashObject)gridData[i];
				if (preCheckFlag == "3")
				{
					rowData["check"] = false;
				}
				else
				{
					string ktypeid = rowData.GetValue<string>("ktypeid","");
                    string stypeid = rowData.GetValue<string>("stypeid","");
                    string posid = rowData.GetValue<string>("posid", "0");
                    string etypeid = rowData.GetValue<string>("etypeid","");
					string[] ktypeArr = ktypeReverseList.Split(',');
                    string[] stypeArr = stypeReverseList.Split(',');
                    string[] posArr = posReverseList.Split(',');
                    string[] etypeArr = etypeReverseList.Split(',');
					bool bCheck = true;
					for (int j = 0; j < ktypeArr.Length; j++)
					{
                        if (ktypeArr[j] == ktypeid && stypeArr[j] == stypeid && posArr[j] == posid && etypeArr[j] == etypeid)
						{
							bCheck = false;
							break;
						}
					}
					rowData["check"] = bCheck;
				}
				Form.grid.ModifyRowData(i, rowData, true);
			}
		}
		/// <summary>
		/// Select-all keeps no lists: mode '3' alone stands for the selection, and
		/// doBindHistoryData ticks every row bound later.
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
			etypeList = "";
			ktypeReverseList = "";
			stypeReverseList = "";
			posReverseList = "";
			etypeReverseList = "";
			for (int i = 0; i < gridData.Count; i++)
			{
				IHashObject rowData = (IHashObject)gridData[i];
				rowData["check"] = true;
				Form.grid.ModifyRowData(i, rowData, true);
			}
		}
        /// <summary>
        /// Sends a clone of PageParams, both mode flags and all eight lists to
        /// Service.GetSelectionInfo. Its callback builds the detail page parameters from the
        /// returned id and name lists.
        /// </summary>
        internal void doDirectToPosStoreSaleDetails(object sender, EventArgs e)
        {
			var action = ObjectFactory.Create<PageAction>(typeof(PosStoreSaleDetailsBaseAction));
            IHashObject row = new HashObject();
			var pageParams=PageParams.Clone();
			Service.GetSelectionInfo(pageParams,preCheckFlag,checkFlag,ktypeList,stypeList,posList,etypeList,ktypeReverseList,stypeReverseList,posReverseList,etypeReverseList, result =>
			{
				// An empty kList means the selection resolved to nothing, and CheckError is given
				// the select-data prompt.
				UIUtils.CheckError(string.IsNullOrEmpty(result.GetValue<string>("kList")), "请选择数据！");
				row["ktypeid"] = result.GetValue<string>("kList");
                row["kfullname"] = result.GetValue<string>("kNameList");
                // Without SysData.IfSType the branch id is the fixed '00001' instead of the
                // returned list.
                row["stypeid"] = SysData.IfSType ? result.GetValue<string>("sList") : "00001";
                row["sfullname"] = result.GetValue<string>("sNameList");
				// Dates and times come from PageParams as last set by Initialize's caller or the
				// filter dialog.
				row["startdate"] = PageParams.GetValue<string>("startdate");
				row["enddate"]  = PageParams.GetValue<string>("enddate");
                row["starttime"] = PageParams.GetValue<string>("starttime");
                row["endtime"] = PageParams.GetValue<string>("endtime");
				row["posid"] = result.GetValue<string>("posList");
				row["etypeid"] = result.GetValue<string>("eList");
              
                // ptypeid, vipcardid and btypeid are left empty, and the five flags below are
                // fixed at '1', '1', '1', '0', '0'.
                row["ptypeid"] = "";
                row["vipcardid"] = "";
				row["btypeid"] = "";
				row["isretail"] = "1"; //ÁãÊÛ
                row["isretailback"] = "1"; //ÁãÊÛÍË»õ
                row["isposbill"] = "1"; //ÊÛ»õµ¥
                row["isshowpre"] = "0"; //¶ÔÀ©ÕÅÊý¾Ý½øÐÐÕ¹¿ª
                row["showredbill"] = "0";
				// The parameters are copied into the new action before ExecuteMDI opens it.
				row.CopyTo(action.PageParams);
				action.ExecuteMDI();
			});
        }
        #region ×Ö¶Î
        /// <summary>
        /// Selection mode as set by the handlers: '0' for single ticks or a reset, '1' for
        /// doCurrentPageClick, '2' for reverse and '3' for select-all.
        /// </summary>
        string checkFlag = "0";//µ±Ç°´¥·¢¸´Ñ¡¡¢È«Ñ¡¡¢µÚ¶þ²½¸´Ñ¡¡¢È«Ñ¡µÄ°´Å¥¡£
        //0Îª³õÊ¼»¯¡£1Îªµ±Ç°¸´Ñ¡¡¢2Îªµ±Ç°È«Ñ¡¡¢3Îªµ±Ç°µÚ¶þ²½¸´Ñ¡¡¢4Îªµ±Ç°È«Ñ¡¡£
        string preCheckFlag = "0";//ÉÏÒ»²½´¥·¢¸´Ñ¡¡¢È«Ñ¡¡¢µÚ¶þ²½¸´Ñ¡¡¢È«Ñ¡µÄ°´Å¥¡£
        //0Îª³õÊ¼»¯¡£1Îªµ±Ç°¸´Ñ¡¡¢2Îªµ±Ç°È«Ñ¡¡¢3Îªµ±Ç°µÚ¶þ²½¸´Ñ¡¡¢4Îªµ±Ç°È«Ñ¡¡£
        string ktypeList = "";//Ñ¡ÖÐ»õÎïÃû³Æ£¬ÓÃ¶º·Ö¸ô¡£È«Ñ¡Êä³ö¸Ã×Ö¶Î¡£
        /// <summary>
        /// Together with ktypeList, these lists hold one comma-prefixed entry per selected row,
        /// kept index-aligned.
        /// </summary>
        string stypeList = "";
        string posList = "";
        string etypeList = "";
        /// <summary>
        /// In mode 2 these lists hold the excluded rows, copied from the inclusion lists when
        /// reverse is pressed.
        /// </summary>
        string ktypeReverseList = "";//µÚ¶þ²½¸´Ñ¡µÄ½øÐÐ»õÎïÃû³Æ×Ö·û´®Êý×éµÄ¼ÇÂ¼¡£
        string stypeReverseList = "";
        string posReverseList = "";
        string etypeReverseList = "";
        #endregion

		/// <summary>
		/// Hands an existing form to the base pager.
		/// </summary>
		public PosSalerSaleBaseAction(PosSalerSaleBaseForm form) : base(form)
		{
		}
		public PosSalerSaleBaseAction()
		{
		}
		/// <summary>
		/// Builds the form from its gaml layout.
		/// </summary>
		protected override PosSalerSaleBaseForm CreateForm()
		{
			return GamlReader.LoadForm<PosSalerSaleBaseForm>("QP/Pose/PosSalerSaleBase.gaml");
		}
    }/*gamlEnd*/

}
