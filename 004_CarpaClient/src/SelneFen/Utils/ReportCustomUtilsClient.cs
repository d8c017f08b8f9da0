/*
 * Client helpers for customised reports. One fills grid rows with data fetched from the report
 * service, and the other decides whether a page's size and column order are kept. GetCostomData
 * sends the rows and a flag to the service. When the reply arrives, it copies each returned row
 * onto the source row at the same index and refreshes the matching grid row. IsSavePageConfig
 * checks a fixed list of page and selector names that are excluded from saving.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.Utils.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows;

namespace SelneFen.Utils
{
    public class ReportCustomUtilsClient
    {
        /// <summary>
        /// Each read builds a new proxy instance, so no proxy is shared between calls.
        /// </summary>
        private ReportCustomUtilsServiceProxy serviceProxy
        {
            get { return new ReportCustomUtilsServiceProxy(); }
        }

        /// <summary>
        /// 获取数据插入到列表
        /// </summary>
        /// <param name="details">列表数据源</param>
        /// <param name="xwGrid">列表控件</param>
        /// <param name="flag">特别标注：因为代客填写和查询汇总刚好相反，所以需要进行操作。
        /// 有物资类,往来单位,仓位类,柜台类,操作员类,代理客户类,会员卡类,项目类,颜色类,
        /// 尺码类,营销政策单,单据ID,销售机构类,物资属性类(自定义,模糊匹配)传入1
        /// 不适合相反操作的,传入0,默认的是0
        /// </param>
        public void GetCostomData(IList details, XWGrid xwGrid, int flag)
        {
            // The update happens in the callback, so details and the grid change only when the
            // service replies, not when this method returns.
            serviceProxy.GetCoustomer(details, flag, delegate(IList re)
            {
                // Rows are matched by position: returned row m overwrites fields of details[m], so
                // the reply must come back in the same order as the request.
                for (int m = 0; m < re.Count; m++)
                {
                    IHashObject htNew = re[m] as IHashObject;
                    htNew.CopyTo(details[m] as HashObject);
                    // Only rows the grid already has are refreshed. For example, with 5 results
                    // and 3 grid rows, rows 0 to 2 are redrawn while items 3 and 4 change only in
                    // details.
                    if (xwGrid.RowCount > m) xwGrid.ModifyRowData(m, details[m], true);
                }
            });
        }

        #region 是否保存界面大小和列表排列顺序
        /// <summary>
        /// 是否保存界面大小和列表排列顺序, 哪些界面需要处理详见实现
        /// </summary> 
        public Boolean IsSavePageConfig(String reportName)
        {
            // The array is rebuilt on each call, and names are compared exactly and
            // case-sensitively.
            String[] reportNames = new string[]
            {
                "EmpIncQueryLineBaseAction",
                "YsYfCxListAction",
                "YsYfCxLineAction",
                "StockDistributingLineAction",       //商品货位分布情况
		        "CommissionGatherDetailPagerSource", 	//提成统计
                "SaleHzFxDetialAction",             //销售汇总分析
                "SaleHzFxQhAction",                //销售汇总分析-前后
                "SaleHzFxAction",	//销售排行榜

                "AcAssetBusinessTypeSelectorAction",//所有资产业务类型的选择框
                "AllStypeSelectorAction",			//所有门店的选择框
                "AssetCardSelectorAction",			//资产卡片的选择框
                "AtypeColumnSelectorAction",		//收支类别的选择框
                "AtypeSelectorAction",				//绝对收支类别
                "BankAccountSelectorAction",		//银行账户的选择框
                "BillEtypeEditSelectorAction",		//所有经手人的选择框，包含公司和部门的选择
                "BillEtypeMultSelectorAction",		//支持多选，所有经手人
                "BillStypeSelectorAction",			//单据门店的选择框
                "BtypeColumnSelectorAction",		//往来单位分类的选择框
                "BtypeSelectorAction",				//往来单位的选择框
                "BtypeSimpleSelectorAction",		//往来单位的选择框
                "CredenceAtypeSelectorAction",		//过账科目类的选择框
                "DtypeSelectorAction",				//部门的选择框
                "EtypeSelectorAction",				//经营人的选择框
                "KtypeColumnSelectorAction",		//仓位类别的选择框
                "KtypeSelectorAction",				//仓位的选择框
                "MultAtypeSelectorAction",			//支持多选，收支类别的选择框
                "MultBtypeSelectorAction",			//支持多选，往来单位的选择框
                "MultPtypeSelectorAction",			//支持多选，物资的选择框
                "PromoPtypeSelectorAction",			//营销政策物资的选择框
                "PtypePurchaseOrSaleSelectorAction",
                "PtypeSelectorFilterAction",		//物资的选择框
                "PtypeSelectorAction",			    //物资的选择框
                "PtypeSimpleSelectorAction",		//物资的选择框
                "SalePlanSelectorAction",			//营销政策的选择框
                "SerialSelectorAction",				//串号的选择框
                "StypeSelectorAction",				//门店的选择框
                "TaxInfoSelectorAction",			//税种的选择框
                "TransferAction",				    //转账的选择框
                "ETypeSelectorColumnAction",
                "SaleManSelectorColumnAction",
                "STypeSelectorColumnAction",
                "SalePlanEtypeSeletorAction",
                "BillIndexAuditCxAction",
                "BillIndexDayReportCxAction",
                "DraftBillCxAction",
                "PosCashTypeSelectorAction",
                "PosKtypeSelectorAction",
                "BankCardSelectorAction",
                "BranchInfoSelectorAction",


                "EmpIncQueryDetailBaseAction",
                "SecurityKeyManagementAction",
                "IMRecordsAction",
                "InitPtypeSerialSelectAction",
                "SerialDealDataSource",
                "SerialDealAction",
				"SerialGzAction",				
            };

            for (int i = 0; i < reportNames.Length; i++)
            {
                // A listed name returns false, so "SaleHzFxAction" is not saved. A name absent
                // from the list, or null, reaches the final return true.
                if (reportName == reportNames[i]) return false;
            }
        
            return true;
        }
        #endregion
    }
}
