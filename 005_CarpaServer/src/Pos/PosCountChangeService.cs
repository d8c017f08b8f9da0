/*
 * Posts POS bills through the ppx_DlyAccount procedure and returns a text report for the page.
 * OtherPosBillJC makes one call per selected row. PosBillJC first groups rows that agree on
 * cashierid, vipcardid, ktypeid, posid and checkoutdate, then makes one call per group with the
 * group's keyids joined by colons. Both methods treat a return value of 0 as success, append the
 * @ErrorStr output after each call, and finish with success and failure counts. Initialize only
 * sets the title and an empty info object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Pos
{
    public class PosCountChangeService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A null cfullname value makes ToString throw NullReferenceException.
            Context["title"] = PageParams["cfullname"].ToString() + "POS结存";
            var info = new HashObject();

            Context["info"] = info;
        }
        [WebMethod]
        public string OtherPosBillJC(IList SelectedItems, string branchid)
        {
            int result = 0;
            int sucCount = 0;
            int index = 1;
            string singleBillMessage = string.Empty;
            string isSucMessage = string.Empty;
            StringBuilder sb1 = new StringBuilder();
            IHashObject outputParam = new HashObject();
            // One DbHelper serves every call, and the four parameters are added again before each
            // call.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                isSucMessage = string.Format("共将结存{0}张单据，结存情况如下：\n", SelectedItems.Count.ToString());
                sb1.Append(isSucMessage);
                foreach (IHashObject row in SelectedItems)
                {
                    dbHelper.AddParameter("@Branchid", branchid);
                    // The key is wrapped as ":id:", the same format PosBillJC uses for its groups;
                    // for example keyid 15 is sent as ":15:".
                    dbHelper.AddParameter("@BillKeyId", ":" + row.GetValue<string>("keyid", "") + ":");
                    dbHelper.AddParameter("@ConditionStr", "ht");
                    dbHelper.AddOutputParameter("@ErrorStr", "");
                    result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("ppx_DlyAccount", out outputParam);
                    singleBillMessage = "结存第" + index + "张单据[" + row.GetValue<string>("billcode", "") + "]\n";
                    sb1.Append(singleBillMessage);
                    sb1.Append(outputParam.GetValue<string>("@ErrorStr") + "\n");
                    // Only a return value of 0 counts as success, and failures are reported as the
                    // number of selected rows minus sucCount.
                    if (result == 0)
                       sucCount++;
                   index++;
                }
                isSucMessage = "共成功：" + sucCount + "张单据！失败：" + (SelectedItems.Count - sucCount) + "张单据!请注意核对相关数据！\n";
                sb1.Append(isSucMessage);
            }
            return sb1.ToString();
        }
        [WebMethod]
        public string PosBillJC(IList SelectedItems, string branchid)
        {
            IHashObject outputParam = new HashObject();
            StringBuilder sb = new StringBuilder();                          //用于存储结存信息
            string singleBillMessage = string.Empty;
            string count = string.Empty;
            int result = 0;
            int sucCount = 0;
            int i = 1;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The five sz values hold the grouping key of the group being built. szidlist
                // starts as ":" and gains each grouped keyid followed by ":", so the ":" + keyid +
                // ":" test finds keyids already placed in a group.
                string szclassid = "", sztypeid = "", szctypeid = "", sztypeid1 = "", szctypeid1 = "",szidlist=":";
                // Maps "1", "2" and so on to colon-wrapped keyid lists, one entry per procedure
                // call.
                IHashObject billList = new HashObject();               //存储需要进行整体单据结存的keyid
                int n = 0;
                //处理拆分SelectedItems
                for (int k = 0; k < SelectedItems.Count; k++)
                {
                    // Pass n resets the key and scans every item, collecting into billList["n"]
                    // the first unused item and each later unused item with the same five values.
                    // For example, with items A and C sharing a key and B differing, pass 1 builds
                    // ":A:C:", pass 2 builds ":B:", and pass 3 finds nothing, so billList.Count is
                    // 2.
                    n = n + 1;
                    szclassid = "";
                    sztypeid = "";
                    szctypeid = "";
                    sztypeid1 = "";
                    szctypeid1 = "";

                    foreach (IHashObject item in SelectedItems)
                    {
                        if (szidlist.Contains(":" + item.GetValue<string>("keyid", "") + ":"))
                        {
                            continue;
                        }
                        // Because the key fields are cleared at the start of each pass, the first
                        // unused item found starts the group and sets the key.
                        if (szclassid == "" && sztypeid == "" && szctypeid == "" && sztypeid1 == "" && szctypeid1 == "")
                        {
                            billList[n.ToString()] = ":" + item.GetValue<string>("keyid","") + ":";
                            szidlist = szidlist + item.GetValue<string>("keyid","")+ ":";
                            szclassid = item.GetValue<string>("cashierid", "");
                            sztypeid = item.GetValue<string>("vipcardid","");
                            szctypeid = item.GetValue<string>("ktypeid","");
                            sztypeid1 = item.GetValue<string>("posid", "");
                            szctypeid1 = item.GetValue<string>("checkoutdate","");
                        }
                        else
                        {
                            // An item joins the current group only when all five values equal the
                            // key; any other item waits for a later pass.
                            if (item.GetValue<string>("cashierid", "") == szclassid && item.GetValue<string>("vipcardid","") == sztypeid && item.GetValue<string>("ktypeid","") == szctypeid && item.GetValue<string>("posid","") == sztypeid1 && item.GetValue<string>("checkoutdate","") == szctypeid1)
                            {
                                billList[n.ToString()] = billList[n.ToString()] + item.GetValue<string>("keyid", "") + ":";
                                szidlist = szidlist + item.GetValue<string>("keyid", "") + ":";
                            }

                        }

                    }
                }
                //循环结存单据
                count = "将选择的POS单据结存为" + billList.Count.ToString() + "张单据，结存过账情况如下：\n";
                sb.Append(count);
                // A pass that finds no unused item leaves every later pass empty as well, so the
                // keys run from "1" to billList.Count without gaps.
                for (int j = 1; j <= billList.Count; j++)
                {
                    dbHelper.AddParameter("@Branchid", branchid);
                    dbHelper.AddParameter("@BillKeyId", billList[j.ToString()]);
                    dbHelper.AddParameter("@ConditionStr", "ht");
                    dbHelper.AddOutputParameter("@ErrorStr", "");
                    result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("ppx_DlyAccount", out outputParam);
                    if (result == 0)
                        sucCount++;
                    singleBillMessage = "结存第" + j + "张单据\n";
                    sb.Append(singleBillMessage);
                    sb.Append(outputParam.GetValue<string>("@ErrorStr") + "\n");
                }
                // Successes and failures are counted per grouped call, not per original bill.
                sb.Append("共成功：" + sucCount + "张单据！失败：" + (billList.Count - sucCount) + "张单据！请注意核对相关数据！\n");
            }

            return sb.ToString();
        }

    }
}
