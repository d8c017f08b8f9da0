/*
 * Prepares print data for the SpecialtyUIVoucher form. It rebuilds each voucher detail row into a
 * print-ready HashObject, then registers seven detail columns and those rows under the grid's
 * name. Each row gets an assist string built from its auxiliary items, an explain text extended
 * with settlement details, a subject name that is either masked or prefixed with the user code,
 * and a currency field. Other forms are left untouched, and if no grid control is found, no
 * columns or data are added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class VoucherPrintHelper
    {
        public static void SpecialVoucher(BusinessReportInterceptorCheckReportEventArgs e)
        {
            if (e.Form.Name != "SpecialtyUIVoucher")
                return;
            var grid = (XWGrid)e.Form.FindControl("grid");
            var form = (SpecialtyUIVoucherBill)e.Form;

            //处理辅助核算项
            var list = new HashObjectList();
            var detailList = form.GetDetails();

            foreach (var v in detailList)
            {
                var data = new HashObject();
                // The edits below go to this new HashObject, not to the object that GetDetails
                // returned.
                v.CopyTo(data);

                if (data.ContainsKey("assistitem"))
                {
                    var assisitedList = data["assistitem"] as IList;
                    if (assisitedList != null && assisitedList.Count > 0)
                    {
                        var assistedName = String.Empty;
                        foreach (HashObject obj in assisitedList)
                        {
                            if (obj != null)
                            {
                                // Items named A and B give "A;B;", which is trimmed to "A;B"; null
                                // entries are skipped.
                                assistedName += obj["fullname"] + ";";
                            }
                        }
                        data["assist"] = assistedName.TrimEnd(';');
                    }
                }

                // The three values are joined only to test whether any settlement method, number
                // or date is present; if one is, all three are appended to explain.
                var explainStr = data.GetValue<string>("fullname2") + data.GetValue<string>("balancenum") + data.GetValue<string>("balancetime");

                data["explain"] = (!string.IsNullOrEmpty(explainStr)
                                                ? string.Format("{0} 结算方式：{1};结算号：{2};结算日期：{3}", data["explain"],
                                                                data.GetValue<string>("fullname2"),
                                                                data.GetValue<string>("balancenum"), data.GetValue<string>("balancetime",""))
                                                : data.GetValue<string>("explain"));
               
                // A missing islimit_ac defaults to 1, so only an explicit 0 masks the subject
                // name.
                if (data.GetValue<int>("islimit_ac", 1) == 0)
                {
                    data["fullname"] = "****";
                }
                else
                    data["fullname"] = (!string.IsNullOrEmpty(data.GetValue<string>("assist"))
                                           ? string.Format("{0} {1}—{2}", data.GetValue<string>("usercode"),
                                                           data.GetValue<string>("fullname"), data["assist"])
                                           : string.Format("{0} {1}", data.GetValue<string>("usercode"),
                                                           data.GetValue<string>("fullname")));
                // Copies the currency name into the field bound to the 币种 column.
                data["keyid_cid"] = data["moneytypename"];
                list.Add(data);
            }

            if (grid != null)
            {
                string th = grid.Name;
                e.AddDetailField(th, "摘要", "explain", true);
                e.AddDetailField(th, "科目名称", "fullname", true);
                e.AddDetailField(th, "币种", "keyid_cid", true);
                e.AddDetailField(th, "原币", "balanceprice", true);
                e.AddDetailField(th, "借方", "lendprice", true);
                e.AddDetailField(th, "贷方", "loanprice", true);
                e.AddDetailField(th, "备注", "comment", true);

                var h = new HashObject();
                // The detail list is keyed by the grid name, which matches the table name passed
                // to AddDetailField.
                h.Add(th, list);
                e.DetailDataList = h;
            }
        }
    }
}
