/*
 * Opens goods pre-price management through one or two modal pickers before showing the
 * GoodsPrePriceManagement page in MDI. ExecuteCreatPage reads the mode. For mode "2" it first
 * shows a ktype picker whose Ok handler records KTypeid or KFitler on the action and then calls
 * ChoosePtype; for any other mode it goes straight to ChoosePtype. ChoosePtype shows a ptype
 * picker, keeps only rows whose sonnum is 0, and turns them into FTypeId, an IN filter, or rows in
 * a server-side temporary table before opening the page. The same action object is carried through
 * both pickers, so every filter set along the way reaches the final page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Report;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// CreateMenu TGoodsPrePriceManagement 货品预估价管理
    /// </summary>
    class TGoodsPrePriceManagement : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // With no ExecuteParam the mode defaults to "1", which skips the ktype picker, as does
            // any value other than "2".
            string mode = ExecuteParam == null ? "1" : ExecuteParam.GetValue<string>("mode");

            GoodsPrePriceManagement action = new GoodsPrePriceManagement();
            action.PageParams["mode"] = mode;
            action.PageParams["vchcode"] = 0;

            if (mode == "2")
            {
                TcBasePageAction ptypePageAction = new TcBasePageAction();
                GraspXWSelectorEdit KtypeEdit = new GraspXWSelectorEdit();
                KtypeEdit.TypeName = "ktype";
                KtypeEdit.ModeName = "ktypeWithAll";
                ptypePageAction.Form.Tag = KtypeEdit;//这步赋值特别关键,确保自动选择的值能保存在弹出框中【ACTION.RETURNROWDATALIST】里
                ptypePageAction.PageParams["basetype"] = "k";
                ptypePageAction.PageParams["parid"] = "00000";//无上级ID
                ptypePageAction.PageParams["flag"] = false;//不管库存大小都显示
                ptypePageAction.PageParams["havqty"] = false;
                ptypePageAction.PageParams["modename"] = "kmultselectandall";
                ptypePageAction.PageParams["displaystop"] = 1;
                ptypePageAction.PageParams["ktypeid"] = string.Empty;
                // On Ok, a null or empty selection returns without calling ChoosePtype, so nothing
                // further opens.
                ptypePageAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObjectList rowDatas = (ptypePageAction.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                    if (rowDatas == null || rowDatas.Count < 1)
                        return;
                    // One row sets KTypeid and clears KFitler, while several rows clear KTypeid
                    // and build KFitler instead, so only one of the two is filled before
                    // ChoosePtype runs.
                    if (rowDatas.Count == 1)
                    {
                        action.KFitler = "";
                        action.KTypeid = rowDatas[0].GetValue<string>("ktypeid").ToString();
                        ChoosePtype(action);
                    }
                    else
                    {
                        var strFilter = "";
                        action.KTypeid = "";
                        foreach (var row in rowDatas)
                        {
                            if (strFilter != "")
                                strFilter += ",";
                            strFilter += SqlQuote(row.GetValue<string>("ktypeid"));
                        }
                        // Example: ktypeids 01 and 02 give " in ('01','02' ) ", with each id
                        // passed through SqlQuote first.
                        action.KFitler = " in (" + strFilter + " ) ";
                        ChoosePtype(action);
                    }
                };
                
                // Both handlers are attached before ExecuteModal, so they are in place when the
                // dialog closes with Ok.
                ptypePageAction.ExecuteModal();
              
            }
            else
            {
                ChoosePtype(action);
            }

        }

        /// <summary>
        /// Shows the ptype multi-select picker and, on Ok, stores the chosen leaf goods on the
        /// action it was given and opens that action in MDI.
        /// </summary>
        public void ChoosePtype(GoodsPrePriceManagement action)
        {
            //商品构成
            TcBasePageAction ptypePageAction = new TcBasePageAction();
            GraspXWSelectorEdit PtypeEdit = new GraspXWSelectorEdit();
            PtypeEdit.TypeName = "ptype";
            PtypeEdit.ModeName = "ptypeWithAll";
            ptypePageAction.Form.Tag = PtypeEdit;//这步赋值特别关键,确保自动选择的值能保存在弹出框中【ACTION.RETURNROWDATALIST】里
            ptypePageAction.PageParams["basetype"] = "p";
            ptypePageAction.PageParams["parid"] = "00000";//无上级ID
            ptypePageAction.PageParams["flag"] = false;//不管库存大小都显示
            ptypePageAction.PageParams["havqty"] = false;
            ptypePageAction.PageParams["modename"] = "multselectandall";
            ptypePageAction.PageParams["displaystop"] = 1;
            ptypePageAction.PageParams["ptypeid"] = string.Empty;
            ptypePageAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObjectList rowDatas = (ptypePageAction.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList;
                List<IHashObject> rowDatasCondNoparent = new List<IHashObject>();
                // Rows with a nonzero sonnum are dropped, so only entries without children count.
                // If every selected row has children, the handler returns and the page is not
                // opened.
                foreach (HashObject row in rowDatas)
                {
                    if (row.GetValue<int>("sonnum", 0) == 0)
                        rowDatasCondNoparent.Add(row);
                }
                if (rowDatasCondNoparent == null || rowDatasCondNoparent.Count < 1)
                    return;
                if (rowDatasCondNoparent.Count == 1)
                {
                    action.FFitler = "";
                    action.FTypeId = rowDatasCondNoparent[0].GetValue<string>("ptypeid").ToString();
                }
                else if (rowDatasCondNoparent.Count < 120)//控制数组长度
                {
                    // With between 2 and 119 leaf rows, FTypeId is cleared and the ids go into
                    // FFitler and PFitler as two identical IN lists.
                    var strFilter = "";
                    var strPfilter = "";
                    action.FTypeId = "";
                    foreach (var row in rowDatasCondNoparent)
                    {
                        if (strFilter != "")
                            strFilter += ",";
                        strFilter += SqlQuote(row.GetValue<string>("ptypeid"));
                        if (strPfilter != "")
                            strPfilter += ",";
                        strPfilter += SqlQuote(row.GetValue<string>("ptypeid"));
                    }
                    action.FFitler = " in (" + strFilter + " ) ";
                    action.PFitler = " in (" + strPfilter + " ) ";
                }
                else
                {
                    // From 120 rows on, no IN list is built: each ptypeid is saved through
                    // InsertSaveTmptab under one fresh GUID, which is kept in FGuid.
                    action.FGuid = Guid.NewGuid().ToString();
                    foreach (var row in rowDatasCondNoparent)
                    {
                        action.Service.InsertSaveTmptab(action.FGuid, row.GetValue<string>("ptypeid"));
                    }

                }
                // ExecuteMDI runs the same way for the single-row, IN-list and GUID paths.
                action.ExecuteMDI();
            };
            ptypePageAction.ExecuteModal();
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any embedded quotes, and null becomes ''.
        /// Example: a'b becomes 'a''b'.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
