/*
 * Shows the change history of fixed asset cards and opens the related source bills or vouchers.
 * doRefreshPage gets criteria from FixedassetscardInputAction, packs the six assetsstate flags
 * into one list and refreshes the pager. doShowBill, which row double-click also calls, sends the
 * selected row's billtype either to a dedicated read-only page or to ShowBillTraveler after a
 * permission check. doShowVoucher picks a voucher viewer according to SysData.isuseacsystem and
 * SysData.NewVoucherShow.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.Account.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Account
{
    public class FixedassetscardHistoryAction : ReportBasePager<FixedassetscardHistoryForm, FixedassetscardHistoryServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_FIXED_HISTORY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_FIXED_HISTORY_PRINT;
        }

        public void doRefreshPage(object sender, EventArgs e)
        {
            PageAction ac = ObjectFactory.Create<PageAction>(typeof(FixedassetscardInputAction));
            ac.PageParams["inputtype"] = "history";
            ac.PageParams["note"] = "1";
            ac.ExecuteModal();
            ac.Form.Ok += (sender1, e1) => 
            {
                ac.Form.SaveData().CopyTo(this.PageParams);
                // The list is cleared first so that repeated refreshes do not add to the previous
                // list.
                this.PageParams["assetsstate"] = string.Empty;
                // The loop covers flags assetsstate0 to assetsstate5 inclusive. Example: with
                // flags 1 and 3 set, the result is "1,3," and it keeps the trailing comma.
                for (int i = 0; i <= 5; i++)
                {
                    this.PageParams["assetsstate"] += this.PageParams.GetValue<bool>("assetsstate" + i) ? i.ToString() + ",": "";
                }
                Form.grid.Pager.Refresh(PageParams);
            };
        }

        /// <summary>
        /// 单据调阅
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            // A missing or empty selection does nothing.
            if (ho == null || ho.Count == 0)
                return;
            // Rows with billtype 0 have no source bill and are refused with a message.
            UIUtils.CheckError(ho.GetValue<int>("billtype") == 0, "初始化操作，无原始单据！");
            try
            {
                PageAction ac = null;
                // billtype is compared as a string. Each of "-2", "-1" and "-3" opens its own page
                // read-only by billnumberid and returns before the permission check.
                if (ho.GetValue<string>("billtype") == "-2")
                {
                    ac = ObjectFactory.Create<PageAction>(typeof(FixedDepartmentChangeAction));
                    ac.PageParams["id"] = ho.GetValue<string>("billnumberid");
                    ac.PageParams["isreadonly"] = "1";
                    ac.ExecuteModal();
                    return;
                }
                else if (ho.GetValue<string>("billtype") == "-1")
                {
                    ac = ObjectFactory.Create<PageAction>(typeof(ProvisionForImpairmentAction));
                    ac.PageParams["id"] = ho.GetValue<string>("billnumberid");
                    ac.PageParams["isreadonly"] = "1";
                    ac.ExecuteModal();
                    return;
                }
                else if (ho.GetValue<string>("billtype") == "-3")
                {
                    ac = ObjectFactory.Create<PageAction>(typeof(FixedAssetsDepreciationChangeAction));
                    ac.PageParams["id"] = ho.GetValue<string>("billnumberid");
                    ac.PageParams["isreadonly"] = "1";
                    ac.ExecuteModal();
                    return;
                }
                else if (!AppUtils.GetLoadBillLimit(ho.GetValue<int>("billtype")))
                {
                    MessageBox.Show("你没有此单据的调阅权限！");
                    return;
                }
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
            }
            catch 
            {
                // Any exception raised while opening a bill ends in the "original bill no longer
                // exists" message.
                UIUtils.CheckError(true, "原始单据已不存在！");
            }
        }
        public void doShowVoucher(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            if (ho == null || ho.Count == 0)
                return;
            if (ho.GetValue<string>("billtype") == "0")
            {
                MessageBox.Show("初始化操作，无凭证！");
            }
            else if (SysData.isuseacsystem && ho.GetValue<string>("isvoucher") == "否")
            {
                MessageBox.Show("该单据未生成凭证！");
            }
            else
            {
                if (SysData.isuseacsystem)
                {
                    // Both viewers receive the same five parameters keyed on voucherid. Only the
                    // older VoucherBillAction is sized to 980 by 600.
                    if (SysData.NewVoucherShow)
                    {
                        SpecialtyUIVoucherBill pc = new SpecialtyUIVoucherBill();
                        pc.PageParams.Add("billnumberid", ho["voucherid"]);
                        pc.PageParams.Add("showsourcebill", "1");
                        pc.PageParams.Add("isquerymodify", "-1");
                        pc.PageParams.Add("isreadonly", 1);
                        pc.PageParams.Add("queryauditatype", 1);
                        pc.ShowModal();
                    }
                    else
                    {
                        PageAction pc = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.VoucherBillAction));
                        pc.PageParams.Add("billnumberid", ho["voucherid"]);
                        pc.PageParams.Add("showsourcebill", "1");
                        pc.PageParams.Add("isquerymodify", "-1");
                        pc.PageParams.Add("isreadonly", 1);
                        pc.PageParams.Add("queryauditatype", 1);
                        pc.Form.Width = 980;
                        pc.Form.Height = 600;
                        pc.ExecuteModal();
                    }
                }
                // This check is the opposite of the one above, so exactly one branch runs.
                if (!SysData.isuseacsystem)
                {
                    // && binds tighter than ||. The method returns when billtype is empty, or when
                    // voucherid and billnumberid are both empty.
                    if (String.IsNullOrEmpty(ho.GetValue<string>("voucherid")) && String.IsNullOrEmpty(ho.GetValue<string>("billnumberid")) || String.IsNullOrEmpty(ho.GetValue<string>("billtype")))
                        return;
                    UIUtils.CheckError(ho.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");
                    UIUtils.CheckError(ho.GetValue<string>("billtype") == "-2", "非总账下固定资产卡片部门转移没有凭证");
                    UIUtils.CheckError(ho.GetValue<string>("billtype") == "-3", "非总账下固定资产卡片折旧方式变更没有凭证");
                    HashObject ho1 = new HashObject();
                    // billtype "-1" sends voucherid with the fixed billType 159. Any other type
                    // sends its own billnumberid and billtype.
                    if (ho.GetValue<string>("billtype") == "-1")
                    {
                        ho1.Add("billnumberid", ho["voucherid"]);
                        ho1.Add("billType", 159);
                    }
                    else 
                    {
                        ho1.Add("billnumberid", ho["billnumberid"]);
                        ho1.Add("billType", ho["billtype"]);
                    }
                    AccountCredence Acount = new AccountCredence() { PageParams = ho1 };
                    Acount.ShowModal();
                }
            }
        }
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click gives the same result as the show-bill button.
            doShowBill(null, null);
        }
        #endregion

        #region constructor
        public FixedassetscardHistoryAction(FixedassetscardHistoryForm form) : base(form) { }
        public FixedassetscardHistoryAction() { }
        protected override FixedassetscardHistoryForm CreateForm()
        {
            return GamlReader.LoadForm<FixedassetscardHistoryForm>("Account/FixedassetscardHistory.gaml");
        }
        #endregion
    }
}
