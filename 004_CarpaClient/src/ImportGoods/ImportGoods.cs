/*
 * Runs spreadsheet imports on the client through an ActiveX import component created in the
 * browser window, then pulls the results back from the server. RunImport starts the component
 * against the QueryService endpoint with the operator ID and a filter, then asks the server to
 * refresh a named cache. RunBillImport first checks the bill type with the server, starts the
 * component with a template chosen by bill type, and appends the imported detail rows to the bill
 * grid if they fit. Both treat an ArgumentException from creating the component as the tool being
 * missing and offer installation through the report action's CheckInstall. Each returns true only
 * when the component call completed without throwing.
 */
using System;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaServer.ImportService.Proxy;
using System.Collections;
using Galbenia.Common;
using System.Windows.Browser;
using CarpaClient.Vch;
using Carpa.Collections;

namespace CarpaClient.ImportGoods
{
    public class ImportGoods
    {
        /// <summary>
        /// Passes an empty base type, so no cache refresh follows a successful import.
        /// </summary>
        public static bool RunImport(ReportAction ra, string filterString)
        {
            return RunImport(ra, filterString, "");
        }

        /// <summary>
        /// 导入Excel数据到药品资料表与灵活价格方案
        /// </summary>
        /// <param name="filterString"></param>
        /// <returns></returns>
        public static bool RunImport(ReportAction ra, string filterString,string Basetype)
        {
            bool result = false;
            ImportGoodsProxy importProxy = new ImportGoodsProxy();
            ScriptObject xmlHttp = null;
            try
            {
                // Only a failure here reaches the outer ArgumentException handler; any exception
                // from the inner block, including an ArgumentException from Invoke, is caught by
                // the inner catch and reported as an import error.
                xmlHttp = HtmlPage.Window.CreateInstance("ActiveXObject", "xwImport.XwComImport");
                try
                {
                    string queryServiceUrl = BrowserUtils.ConvertUrl("~/ImportService/QueryService.asmx");

                    // A null filter is passed to the component as an empty string.
                    xmlHttp.Invoke("RunIDWS", queryServiceUrl, importProxy.GetOperatorID(), filterString??"");
                    result = true;
                }
                catch (Exception)
                {
                    MessageBox.Show("执行导入时出错，请联系开发人员。");
                }
            }
            //数据导入打印工具没安装
            catch (ArgumentException)
            {
                // The answer arrives in a callback that never touches result, so on this path the
                // method returns false whatever the user picks.
                MessageBox.Confirm("数据导入工具尚未安装，必须安装“任我行打印管理器”之后才能继续导入，是否现在安装？", delegate(bool result1)
                {
                    if (result1)
                    {
                        if (!ra.CheckInstall()) //插件检测及安装
                            return;//插件安装成功后从菜单启动，否则进入检测无限循环
                    }
                });
            }
            finally
            {
                xmlHttp = null;
            }

            // The refresh needs both a successful import and a base type that is not blank after
            // Trim; "  ", for example, skips it.
            if (result && Basetype.Trim() != string.Empty)// 导入成功，刷新药品基础资料表
            {
                importProxy.refreshCache(Basetype);
            }
            return result;
        }

        /// <summary>
        /// 导入Excel数据到单据
        /// </summary>
        /// <param name="ra"></param>
        /// <param name="form"></param>
        /// <param name="BillType"></param>
        /// <returns></returns>
        public static bool RunBillImport(ReportAction ra, GoodsBillUI form,int BillType)
        {
            DataGrid grid = form.Grid;
            ImportGoodsProxy importProxy = new ImportGoodsProxy();

            #region 单据类型检查
            // BillType 11 and 34 are rejected before any import when the server's OrderToBillAudit
            // check returns false; every other bill type skips the check.
            if ((BillType == 11) && !importProxy.OrderToBillAudit(BillType))
            {
                UIUtils.CheckAlert(true, "只有通过引用订单的销售出库单才允许过账配置已经修改,不能导入Excel");
                return false;
            }
            else if ((BillType == 34) && !importProxy.OrderToBillAudit(BillType))
            {
                UIUtils.CheckAlert(true, "只有通过引用订单的采购入库单才允许过账配置已经修改,不能导入Excel");
                return false;
            }
            #endregion

            string templateString = "";
            // Bill types other than 11 and 34 keep the empty template name.
            if (BillType == 11) templateString = "出库单模板.xml";
            else if (BillType == 34) templateString = "入库单模板.xml";

            bool result = false;
            ScriptObject xmlHttp = null;
            try
            {
                xmlHttp = HtmlPage.Window.CreateInstance("ActiveXObject", "xwImport.XwComImport");
                try
                {
                    string queryServiceUrl = BrowserUtils.ConvertUrl("~/ImportService/QueryService.asmx");

                    xmlHttp.Invoke("RunIDWS", queryServiceUrl, importProxy.GetOperatorID(), templateString??"");
                    result = true;
                }
                catch (Exception)
                {
                    MessageBox.Show("执行导入时出错，请联系开发人员。");
                }
            }
            //数据导入打印工具没安装
            catch (ArgumentException)
            {
                MessageBox.Ask("数据导入工具尚未安装，必须安装“任我行打印管理器”之后才能继续导入，是否现在安装？", new[] { "是", "否" }, delegate(int result1)
                {
                    if (result1 == 0)
                    {
                        if (!ra.CheckInstall())
                            return;
                    }
                });
                MessageBox.Confirm("数据导入工具尚未安装，必须安装“任我行打印管理器”之后才能继续导入，是否现在安装？", delegate(bool result1)
                {
                    if (result1)
                    {
                        if (!ra.CheckInstall()) //插件检测及安装
                            return;//插件安装成功后从菜单启动，否则进入检测无限循环
                    }
                });
            }
            finally
            {
                xmlHttp = null;
            }
            // The temporary detail table is read from the server only after the component call
            // succeeded.
            if (result)
            {
                //删除SIMP_IMPEXCELDETAIL点前操作员明细暂存表中当前记录
                importProxy.delDetailBill();

                //新取明细
                IList details = importProxy.GetDetailBill();

                #region DetailBill
                // Example: MaxRowCount 100 with 90 rows present and 15 imported gives curCount
                // 105, so the alert shows and the grid is left unchanged, yet the method still
                // returns true.
                int maxCount = grid.MaxRowCount;
                int curCount = grid.RecordCount + details.Count;

                string s = string.Format("{0}{1}{2}{3}", "明细现行数(" + grid.RecordCount + ")+导入Excel行数(" + details.Count + ")", "大于单据设置的总行数", maxCount, "\n系统将不在导入Excel的数据！");
                UIUtils.CheckAlert(curCount > maxCount, s);

                if (maxCount >= curCount)
                {
                    // A fresh list is built from the existing rows in grid order, followed by the
                    // imported rows, and it replaces the DataSource in one assignment.
                    HashObjectList al = new HashObjectList();
                    for (int i = 0; i < grid.RecordCount; i++)
                    {
                        al.Add(grid.GetRowData(i));
                    }
                    for (int i = 0; i < details.Count; i++)
                    {
                        al.Add((IHashObject)details[i]);
                    }
                    grid.DataSource = al;
                }
                #endregion

            }
            return result;
        }

        public static void parseXml()
        {
            string fileName = "";
            ImportGoodsProxy importProxy = new ImportGoodsProxy();
            importProxy.parseXml(fileName);
        }

    }
}
