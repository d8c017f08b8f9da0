/*
 * Static helpers that report grids call to open follow-up pages from a selected row or from given
 * values. DoBookBaseDetai checks the selected account code, shows a summary message for one code,
 * and otherwise opens a modal input page whose Ok builds a parameter hash and opens BookBaseDetail
 * as an MDI window. DoHistoryType lets the user pick a month and then refreshes the grid's pager
 * with the chosen values, restoring the earlier row. DoEveryMonth and DoDeptOtherCash open pages
 * from the parameters they are given.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaClientScheme.Input;
using Carpa.Net;
using CarpaServer.Common;
using CarpaClient.Common;
using CarpaServer.Query.Proxy;

namespace CarpaClient.Report
{
    public static class BookBaseDetaiFun
    {
        public static void DoBookBaseDetai(XWGrid grid,string period,string cmode = "")
        {
            // Returns quietly when no row is selected; cmode defaults to an empty string when the
            // caller leaves it out.
            if (((DataGrid)grid).SelectedRowData == null)
            {
                return;
            }
            IHashObject rowData = ((DataGrid)grid).SelectedRowData;
            string aTypeID = rowData.GetValue<string>("atypeid");
            string fullname = rowData.GetValue<string>("atypeid_afullname");
            // aTypeID must have at least five characters, since Substring(0, 5) throws on a
            // shorter string; each check passes a condition on the code together with its message.
            UIUtils.CheckError(aTypeID.Substring(0, 5) == "00005", "该科目没有明细账！");
            UIUtils.CheckError(aTypeID == "0000500001" || aTypeID == "0000500002", fullname + "科目没有明细账！");
            UIUtils.CheckError(aTypeID == "0000100005" || aTypeID == "0000200001" || aTypeID == "0000200005" || aTypeID == "0000100009", "此科目只能和单位应收应付结合查询！");

            // This one code skips the input page and shows a message box listing what
            // GetPRocHalfPtype returns.
            if(aTypeID == "0000100011")
            {
                BookBaseDetailServiceProxy service = new BookBaseDetailServiceProxy();
                service.GetPRocHalfPtype((list) => 
                {
                    string text = string.Empty;
                    foreach (IHashObject item in list)
                    {
                        // Each item adds one line "name：total"; a missing afullname gives an empty
                        // name and a missing total gives 0, formatted by
                        // FormatData.DecimalToString.
                        text += string.Format("{0}：{1}\n", item.GetValue<string>("afullname", string.Empty), FormatData.DecimalToString(item.GetValue<decimal>("total", 0)));
                    }

                    GraspMessageBox.Show(text);
                });
                return;
            }
            InputBasePageAction pageAction = new InputBasePageAction();
            InputMode mode = new InputMode()
            {
                DataMode = InputDataMode.Simple,
                BillMode = InputBillMode.Manager
            };
            pageAction.PageParams["mode"] = mode;
            // The Ok handler is attached before ExecuteModal, so it is in place before the input
            // page opens.
            pageAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = new HashObject();
                // The input result is copied into a fresh hash first, so the fixed keys set below
                // override any same-named keys from it.
                pageAction.result.CopyTo(param);
                param["mode"] = "A";
                param["cmode"] = cmode;
                param["modldeno"] = grid.ConfigID;
                param["vchtype"] = "0";
                param["atypeid"] = aTypeID;
                param["ptypeid"] = string.Empty;
                param["btypeid"] = string.Empty;
                param["etypeid"] = string.Empty;
                param["ktypeid"] = string.Empty;
                param["dtypeid"] = "00000";
                param["ztypeid"] = "00000";
                param["period"] = period;
                param["ktypeid2"] = "00000";
                param["operator"] = UserInfo.UserID;
                param["afullname"] = fullname;
                var action = new BookBaseDetail();
                param.CopyTo(action.PageParams);
                action.ExecuteMDI();
            };
            pageAction.ExecuteModal();
        }




        /// <summary>
        /// The row index is taken before the dialog opens so that SelectOldIndex can reselect that
        /// row after the pager refresh.
        /// </summary>
        public static void DoHistoryType(XWGrid grid, string cMode, IHashObject actionParam)
        {
            int rowindex = grid.SelectedRowIndex;
            SelectMonthInfoAction pageAction = new SelectMonthInfoAction();
            pageAction.PageParams["cmode"] = cMode;
            pageAction.ExecuteModal();
            pageAction.Form.Ok += (sender, e1) =>
            {
                // The dialog's parameters are copied into the caller's own actionParam hash, so
                // the caller keeps the chosen month for later use.
                pageAction.PageParams.CopyTo(actionParam);
                ((DataGrid)grid).Pager.Refresh(actionParam,()=>
                    {
                        ReportCommon.SelectOldIndex(grid, rowindex);
                    });
            };

        }



        public static void DoEveryMonth(IHashObject obj)
        {
            var action = new GetDrawBar
            {
                PageParams = obj
            };
            action.ExecuteModal();
         }

        public static void DoDeptOtherCash(string aFullName, string aTypeId,string print)
        {
            InputBasePageAction pageAction = new InputBasePageAction();
            InputMode mode = new InputMode()
            {
                DataMode = InputDataMode.Simple,
                BillMode = InputBillMode.Manager
            };
            pageAction.PageParams["mode"] = mode;
            pageAction.Form.Ok += (sender1, e1) =>
            {
                // The result hash itself is used, not a copy, so these three keys are written into
                // pageAction.result too.
                IHashObject param = pageAction.result;
                param["atypeid"] = aTypeId;
                param["afullname"] = aFullName;
                param["print"] = print;
                var action = new DeptOtherCash
                {
                    PageParams = param,
                };
                action.ExecuteMDI();
            };
            pageAction.ExecuteModal();
        }


    }
}
