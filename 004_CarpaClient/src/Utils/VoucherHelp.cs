/*
 * Helpers for opening accounting vouchers and walking a batch print list. FixedCallFormVoucher and
 * CallVoucherBusiness resolve a voucher code from a fixed asset or a business bill and hand it to
 * CallFormVoucher, which checks the voucher exists and opens HHVoucher. BatchPrintVoucher opens
 * one voucher of a print batch, and NextPrint advances the shared data object to the next list
 * entry and calls it again. GetFFullNameArrow and IsDisVoucher are standalone lookups.
 */
namespace CarpaClient.Utils
{
    using System;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using CarpaServer.AC.Proxy;
    using CarpaServer.Common.Proxy;
    using Carpa.Collections;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.AC;
    using System.Collections.Generic;
    using System.Collections;
    using CarpaServer.Report.Proxy;
    
    
    public class VoucherHelp
    {
        
        /// <summary>
        /// Builds a path of cached ffullname values by trimming 5 characters per level while the id
        /// is longer than 10; a 20-character id yields grandparent-&gt;parent-&gt;self from lengths
        /// 10, 15 and 20, and an id of 10 or fewer characters yields only its own name.
        /// </summary>
        public static string GetFFullNameArrow(string ftypeid)
        {
            if ((ftypeid == ""))
            {
                return "";
            }

            string arrow = "->";

            string ffullname = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", ftypeid, "ffullname").ToString();
            string FTypeId = ftypeid;
            int indexOf = FTypeId.Length;

            while ((indexOf > 10))
            {
                FTypeId = FTypeId.Substring(0, (FTypeId.Length - 5));
                ffullname = (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", FTypeId, "ffullname").ToString() + (arrow + ffullname));
                indexOf = FTypeId.Length;
            }

            return ffullname;
        }
        
        public static void FixedCallFormVoucher(int FixedID, int FixedVchtype, bool ShowMdI = false, int NoCashPrepare = 0, int NoSourceBill = 0)
        {
            // Checks view right 1409 before any service call.
            CarpaClient.Common.LimitUtils.Limit(1409, CarpaServer.Common.Proxy.OperatorLimit.View, 1);
            FixedAssetsServiceProxy fixedAssetsServiceProxy = new FixedAssetsServiceProxy();

            // This lookup returns its result directly, unlike the callback-based existence check
            // in CallFormVoucher.
            int FVchcode = fixedAssetsServiceProxy.GetFromVchcode(FixedID, FixedVchtype);

            VoucherHelp.CallFormVoucher(FVchcode, CarpaServer.Common.Proxy.BillOpenState.Modify, 0, ShowMdI, NoCashPrepare, NoSourceBill);
        }
        
        public static void CallFormVoucher(int vchcode, CarpaServer.Common.Proxy.BillOpenState openState, int autoPrint = 0, bool ShowMdI = true, int NoCashPrepare = 0, int NoSourceBill = 0)
        {
            VoucherBillServiceProxy proxy = new VoucherBillServiceProxy();

            // The existence check is asynchronous; CheckError gets the missing-voucher condition
            // inside the callback before the form is built and shown there.
            proxy.IsHasBill(vchcode, delegate(bool isHas)
            {
                UIUtils.CheckError((isHas == false), "该凭证不存在或已被删除！");

                HHVoucher formVoucher = new HHVoucher();
                formVoucher.PageParams["bosstate"] = openState;
                formVoucher.PageParams["vchcode"] = vchcode;
                formVoucher.PageParams["NoCashPrepare"] = NoCashPrepare;
                formVoucher.PageParams["NoSourceBill"] = NoSourceBill;
                // MDI shows the voucher as a child page; otherwise it opens modally.
                if (ShowMdI)
                {
                    PageManager.ShowMDIForm(formVoucher);
                }
                else
                {
                    formVoucher.PageParams["NoSourceBill"] = NoSourceBill;
                    formVoucher.ShowModal();
                }
            });
        }
        
        public static void CallVoucherBusiness(int vchtype, int vchcode)
        {
            CarpaClient.Common.LimitUtils.Limit(1409, CarpaServer.Common.Proxy.OperatorLimit.View, 1);
            VoucherBillServiceProxy proxy = new VoucherBillServiceProxy();

            // The fixed-asset condition goes to CheckError before the voucher lookup.
            UIUtils.CheckError(proxy.IsFixed(vchtype, vchcode), "固定资产生成的业务凭证无法调阅会计凭证！");

            proxy.IsHasVoucher(vchtype, vchcode, delegate(System.Collections.IList lists)
            {
                UIUtils.CheckError(((lists == null) 
                            || (lists.Count < 1)), "该凭证不存在或已被删除！");

                // Only the first returned entry is used; its vchcode opens in Modify state as an
                // MDI page.
                Carpa.Collections.IHashObject result = ((Carpa.Collections.IHashObject)(lists[0]));

                int pid = result.GetValue<int>("vchcode", 0);

                VoucherHelp.CallFormVoucher(pid, CarpaServer.Common.Proxy.BillOpenState.Modify, 0, true, 0, 0);
            });
        }
        
        public static void BatchPrintVoucher(IHashObject data, BillOpenState state)
        {
            // data carries the current vchcode plus batch state: PrintList, printIndex,
            // continueprint and formtitle.
            int vchcode = data.GetValue<int>("vchcode");
            VoucherBillServiceProxy proxy = new VoucherBillServiceProxy();

            // Uses the synchronous IsHasBill; a missing voucher is reported and then skipped by
            // moving to the next entry from the message callback.
            if (proxy.IsHasBill(vchcode) == false)
            {
                GraspMessageBox.Show("该凭证不存在或已被删除！",
                                    delegate
                                    {
                                        VoucherHelp.NextPrint(data, state);
                                    });
                return;
            }

            HHVoucher formVoucher = new HHVoucher();
            formVoucher.PageParams["bosstate"] = state;
            formVoucher.PageParams["vchcode"] = vchcode;
            formVoucher.PageParams["continueprint"] = data.GetValue<bool>("continueprint", false);
            formVoucher.BathPrintList = data.GetValue<System.Collections.IList>("PrintList", null);
            formVoucher.PageParams["printIndex"] = data.GetValue<int>("printIndex", 0);
            formVoucher.PageParams["formtitle"] = data.GetValue<string>("formtitle", string.Empty).Trim();
            PageManager.ShowMDIForm(formVoucher);
        }
        
        public static void NextPrint(IHashObject data, BillOpenState state)
        {
            // Without printIndex there is no position in a list, so nothing further is printed.
            if ((data.ContainsKey("printIndex") == false))
            {
                return;
            }

            int printIndex = data.GetValue<int>("printIndex");

            System.Collections.IList voucherList = data.GetValue<System.Collections.IList>("PrintList");

            // Copies the next entry's keys over data, so keys it holds such as vchcode replace the
            // current ones, then sets printIndex afterwards so the copy cannot overwrite it; with
            // 3 entries, index 0 moves to 1, index 1 to 2, and index 2 stops.
            if ((printIndex < (voucherList.Count - 1)))
            {
                ((Carpa.Collections.IHashObject)(voucherList[(printIndex + 1)])).CopyTo(data);
                data["printIndex"] = (printIndex + 1);
                VoucherHelp.BatchPrintVoucher(data, state);
            }
        }
        
        public static bool IsDisVoucher(int vchtype)
        {
            // Returns false whenever finance is off and for the listed vchtypes; every other type
            // gives true.
            if ((CarpaClient.SysData.FINANCE == false))
            {
                return false;
            }

            System.Collections.Generic.IList<int> vchTypeList = new System.Collections.Generic.List<int>() { 50, 100, 101, 147, 184, 17 };

            if (vchTypeList.Contains(vchtype))
            {
                return false;
            }

            return true;
        }
    }
}
