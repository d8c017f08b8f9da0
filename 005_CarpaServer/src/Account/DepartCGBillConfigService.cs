/*
 * Builds the choices for a bill-type configuration page. Two parallel comma lists pair each
 * bill-type code with its display text. The networked build offers four codes and the standalone
 * build (SysData.FxOrNet false) offers three. The choices are dealt alternately into two lists for
 * the page. The codes already configured, or all offered codes when none are configured, go to
 * Context as an array.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;
namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepartCGBillConfigService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // billType carries the previously chosen codes as one comma-separated string, empty
            // when nothing was configured yet.
            string flag = PageParams.GetValue<string>("billType", string.Empty); //是特指 不受3.0设置影响的值
            //如果billType是特指，就要用默认的值去替代。
            string tvalue = "34,6,161,145";
            string tdtext = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            if (!SysData.FxOrNet)//用户是单机版
            {
                tvalue = "34,6,145";
                tdtext = "采购入库单,采购退货单,受托代销结算单";
            }
            if (string.IsNullOrEmpty(flag))//用户还没有配置过
            {
                flag = "34,6,161,145";
                if (!SysData.FxOrNet)//用户是单机版
                {
                    flag = "34,6,145";
                }
            }
            IHashObjectList li = new HashObjectList();
            IHashObjectList li2 = new HashObjectList();
            foreach (string item in tvalue.Split(','))
            {
                HashObject hh1 = new HashObject();
                hh1["dvalue"] = item;
                // Array.IndexOf returns the first match, so a duplicated code would take the text
                // and list of its first occurrence.
                hh1["dtext"] = tdtext.Split(',')[Array.IndexOf(tvalue.Split(','), item)];
                // Even positions go to list and odd ones to list1: with 34,6,161,145 this gives 34
                // and 161 versus 6 and 145; standalone gives 34 and 145 versus 6.
                if (Array.IndexOf(tvalue.Split(','), item) % 2 == 0)
                {
                    li.Add(hh1);
                }
                else
                {
                    li2.Add(hh1);
                }
            }
            string[] asd = new string[22];
            // The 22-slot array is discarded; arrValue holds exactly as many entries as flag has
            // codes.
            asd = flag.Split(',');
            Context["arrValue"] = asd; /*配置的值放在这方便js验证*/
            Context["list"] = li;
            Context["list1"] = li2;
        }

    }
}
