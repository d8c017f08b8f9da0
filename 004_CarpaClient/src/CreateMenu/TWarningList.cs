/*
 * Menu command that opens the warning list in an MDI page and chooses which warning to show from
 * counts the server reports. ExecuteCreatPage passes ExecuteParam as the page parameters and asks
 * a fresh WarningListServiceProxy for the counts. GetWarningMode then maps those counts to a mode
 * number, gated by the user's rights, and auto is set to 0. Mode 0 is sent when no check matches.
 */
using System.Collections.Generic;
using CarpaClient.Other;
using CarpaServer.Other.Proxy ;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Common;
using Galbenia.Common;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TWarningList:BaseMenu
    {
        /// <summary>
        /// Each read builds a new proxy, and nothing is cached between calls.
        /// </summary>
        protected WarningListServiceProxy WarningService
        {
            get
            {
                return new WarningListServiceProxy();
            }
        } 
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();
            CarpaClient.Other.WarningListAction action = new CarpaClient.Other.WarningListAction();
            action.PageParams = ExecuteParam;
            //默认打开的时候，如果有预警信息打开，如果没有，打开时默认的功能
            System.Collections.IList list = WarningService.ExistWarningcount();
            action.PageParams["mode"] = GetWarningMode(list);
            action.PageParams["auto"] = 0;
            action.ExecuteMDI();
        }

        /// <summary>
        /// 获取预警方式
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int GetWarningMode(System.Collections.IList list)
        {
            // -1 marks that no check has matched yet. Items are read in list order, and within
            // each item the checks run in the fixed order below. The first check that passes ends
            // the whole loop, so later items are never looked at once an earlier one matches. Each
            // check needs the Delete right on its own right number plus a positive count.
            int mode = -1;
            foreach (IHashObject item in list)
            {
                // Example: with right 253, an item with warnup 0 and warndown 3 gives mode 2.
                // Without that right both counts are skipped and baozhiqi is tried next.
                if (LimitUtils.Limit(253, CarpaServer.Common.Proxy.OperatorLimit.Delete))
                {
                    if (item.GetValue<int>("warnup", 0) > 0)
                    {
                        mode = 1;  //超上限商品预警
                        break;
                    }
                    else if (item.GetValue<int>("warndown", 0) > 0)
                    {
                        mode = 2; //超下限商品预警
                        break;
                    }
                }
                if (LimitUtils.Limit(251, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("baozhiqi", 0) > 0)
                {
                    mode = 3; //保质期商品预警
                    break;
                }
                if (LimitUtils.Limit(275, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("vchartotal", 0) > 0)
                {
                    mode = 4; //应收款预警
                    break;
                }
                if (LimitUtils.Limit(334, CarpaServer.Common.Proxy.OperatorLimit.Delete))
                {
                    // With any other BalanceMode a positive vchaptotal is ignored and the next
                    // check runs.
                    if (SysData.BalanceMode == 0 || SysData.BalanceMode == 2)
                    {
                        if (item.GetValue<int>("vchaptotal", 0) > 0)
                        {
                            mode = 5;//本日资金账户余余额预警
                            break;
                        }
                    }
                }
                // ar wins over ap for the same item; ap is read only when ar is not positive.
                if (LimitUtils.Limit(267, CarpaServer.Common.Proxy.OperatorLimit.Delete))
                {
                    if (item.GetValue<int>("ar", 0) > 0)
                    {
                        mode = 6; //收账款
                        break;
                    }
                    else if (item.GetValue<int>("ap", 0) > 0)
                    {
                        mode = 7; //应付款
                        break;
                    }
                }
                if (LimitUtils.Limit(212, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("orderalarm0", 0) > 0)
                {
                    mode = 8; //购货订单
                    break;
                }

                if (LimitUtils.Limit(241, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("orderalarm1", 0) > 0)
                {
                    mode = 9; //销货订单
                    break;
                }

                if (LimitUtils.Limit(256, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("minusstock", 0) > 0)
                {
                    mode = 10; //负库存
                    break;
                }
                if (LimitUtils.Limit(443, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("vipbirthday", 0) > 0)
                {
                    mode = 11;//阳历生日
                    break;
                }
                if (LimitUtils.Limit(890, CarpaServer.Common.Proxy.OperatorLimit.Delete) && item.GetValue<int>("validdate", 0) > 0)
                {
                    mode = 12; //会员卡有效期
                    break;
                }
            }
            // The only non-positive value possible here is the starting -1, which becomes 0 for
            // the page.
            if (mode <= 0)
            {
                return 0;
            }
            return mode;
        }
    }
}
