/*
 * Lists audited bills in grid1 and shows the selected bill's detail lines in grid4. After both
 * grids bind for the first time, the first row is selected, its details load, and a
 * DispatcherTimer reloads them every five minutes until doCloseTimer stops it. doBillDouble opens
 * the selected bill as a draft or in an audit form, depending on the draft edit limit and the
 * server's audit state. Closing that form reloads grid1.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Auditing
{
	/// <summary>
	/// AuditingBillPlateAlreadyAction 的摘要说明
	/// 已审核列表
	/// </summary>
	public class AuditingBillPlateAlreadyAction : PageAction<AuditingBillPlateAlreadyForm, CarpaServer.Auditing.Proxy.AuditingBillPlateAlreadyServiceProxy>
	{
        /// <summary>
        /// Set up in Initialize but only started by StartTimer.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
        public AuditingBillPlateAlreadyAction(AuditingBillPlateAlreadyForm form)
            : base(form)
		{
		}

        public AuditingBillPlateAlreadyAction()
        {
        }

		protected override AuditingBillPlateAlreadyForm CreateForm()
		{
            return GamlReader.LoadForm<AuditingBillPlateAlreadyForm>("Auditing/AuditingBillPlateAlready.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
            Form.grid1.AfterDataBind += new EventHandler(grid1_AfterDataBind);
            Form.grid4.BeforeDataBind += new EventHandler(grid4_BeforeDataBind);
            timer.Interval = TimeSpan.FromMinutes(5);
            timer.Tick += new EventHandler(DoTimer);
            Size desiredSize = UIUtils.ApplicationHostSize;
            // Both grids take the host width less 52 pixels. grid1 gets the height left after
            // grid4 and an allowance of 288 (275 for V3), resized only when more than 20 pixels
            // remain; host 900 and grid4 300 give 900-300-288 = 312.
            Form.grid1.Width = desiredSize.Width - 52;
            Form.grid4.Width = desiredSize.Width - 52;
            if (AppUtilsClient.produceName != "V3")
            {
                if ((desiredSize.Height - Form.grid4.Height - 308) > 0)
                    Form.grid1.Height = desiredSize.Height - Form.grid4.Height - 288;
            }
            else
            {
                if ((desiredSize.Height - Form.grid4.Height - 295) > 0)
                    Form.grid1.Height = desiredSize.Height - Form.grid4.Height - 275;
            }
		}
        private bool isGrid1Loaded = false;
        /// <summary>
        /// gr1加载添加
        /// </summary>
        private void grid1_AfterDataBind(object sender, System.EventArgs e)
        {
            // Each handler sets its flag and detaches itself, so only the first bind of each grid
            // counts.
            isGrid1Loaded = true;
            StartTimer(sender, e);
            Form.grid1.AfterDataBind -= new EventHandler(grid1_AfterDataBind);
        }
        private bool isGrid4Loaded = false;
        /// <summary>
        /// gr4加载添加
        /// </summary>
        private void grid4_BeforeDataBind(object sender, System.EventArgs e)
        {
            isGrid4Loaded = true;
            StartTimer(sender, e);
            Form.grid4.BeforeDataBind -= new EventHandler(grid4_BeforeDataBind);
        }

        private void StartTimer(object sender, System.EventArgs e)
        {
            // Whichever grid binds first stops here; the second one continues.
            if (!(isGrid1Loaded && isGrid4Loaded))
            {
                return;
            }
            // With at least one bill the first row is selected and its details load at once; the
            // timer starts even when grid1 is empty.
            if (Form.grid1.DataSource != null && ((System.Collections.ICollection)Form.grid1.DataSource).Count > 0)
            {
                Form.grid1.SetSelectedRowIndex(0, false);
                doFormLoaded(sender, e);
            }
            timer.Start();
        }
        /// <summary>
        /// 定时
        /// </summary>
        private void DoTimer(object sender, System.EventArgs e)
        {
            // A tick is skipped while a service call is still running; the next try comes five
            // minutes later.
            if (Service.IsBusy)
                return;
            doFormLoaded(sender, e);
        }
        /// <summary>
        /// 加载单据主要信息
        /// </summary>
        public void doFormLoaded(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid1.SelectedRowData;
            if (data != null)
            {
                // billindextype follows billtype: 300, 301, 313 give 0; 204 gives 3; 87, 71, 88,
                // 72 give 1; else 2. Later checks override: 311 gives 4 (after first getting 2),
                // 404 and 405 give 5, 418 to 420 give 7.
                int i = 1;
                if(AppUtilsClient.ListContains("300,301,313", data["billtype"].ToString()))
                {
                    i = 0;
                }
                else if (data["billtype"].ToString() == "204")
                    i = 3;
                else
                    if (AppUtilsClient.ListContains("87,71,88,72", data["billtype"].ToString()))
                {
                    i = 1;
                }
                else
                {
                    i = 2;
                }
                if(data["billtype"].ToString()=="311")
                    i=4;
                if(data["billtype"].ToString()=="311")
                    i=4;
                if (data["billtype"].ToString() == "404" || data["billtype"].ToString() == "405")
                    i = 5;
                if(AppUtilsClient.ListContains("418,419,420", data["billtype"].ToString()))
                {
                    i = 7;
                }
                IHashObject tmpIhash = new HashObject();
                tmpIhash["billnumberid"] = data["billnumberid"];
                tmpIhash["billindextype"] = i;
                Form.grid4.Pager.Refresh(tmpIhash, () => Form.grid1.Focus());
            }
            else
            {
                // With no selected bill, grid4 is queried with -1 for both keys.
                IHashObject OhbjectHash = new HashObject();
                OhbjectHash["billnumberid"] = "-1";
                OhbjectHash["billindextype"] = "-1";
                Form.grid4.Pager.Refresh(OhbjectHash);
            }
        }
        /// <summary>
        /// 关闭时定时器停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCloseTimer(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without this stop the DispatcherTimer keeps ticking after the page closes.
            timer.Stop();
        }
        /// <summary>
        /// 双击查看单据
        /// </summary>
        internal void doBillDouble(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid1.SelectedRowData;
            if (data == null) return;
            // When GetDraftEditLimit is false the bill opens as a draft at once; otherwise the
            // server's audit state is stored on the row as isaudit and decides the form.
            if (!CarpaClient.Vch.ClientBillUtils.GetDraftEditLimit(Form.grid1.SelectedRowData.GetValue<int>("billtype")))
            {
                ShowBillTraveler bill = new ShowBillTraveler(EShowBillModel.DraftBill);
                bill.IfAudit = Convert.ToInt32(data["ifaudit"]);
                bill.ShowBillFromPage(Form.grid1, 2, 0);
                return;
            }
            string k = Limit.LIMIT_DRAFTREADONLY ? "1" : "0";
            Service.GetIsAuditing(data.GetValue<int>("billnumberid"), data.GetValue<string>("billindextype"), (int re) => {
                data["isaudit"] = re;
                doShowAuditBill(re);
            });
        }

        /// <summary>
        /// 查看表单
        /// </summary>
        public void ShowBill(Galbenia.Windows.Controls.DataGrid grid, int flag)
        {
            IHashObject data = Form.grid1.SelectedRowData;
            EShowBillModel model = EShowBillModel.DraftBill;
            // Bill type 310 or flag 1 opens in audit mode, anything else as a draft; the list
            // reloads after that form closes.
            if (data.GetValue<string>("billtype").Equals("310") || flag == 1)
            {
                model = EShowBillModel.AuditBill;
            }
            ShowBillTraveler bill = new ShowBillTraveler(model);
            bill.IfAudit = Convert.ToInt32(data["ifaudit"]);
            bill.ShowBillFromPage(grid, 2, 0);
            bill.AfterShowBillFormClosed += (sender, e) => {
            refreshList();};
        }
        /// <summary>
        ///打开单据进行审查
        /// </summary>
        public void doShowAuditBill(int isaudit)
        {
            IHashObject data = Form.grid1.SelectedRowData;
            if (data == null) return;
            // ifcheck "t" goes to the audit view; an audit state of -1 or a bill type matched by
            // the string goes to the draft view; only the rest open their own voucher form.
            if(data["ifcheck"].ToString() == "t")
            {
                ShowBill(Form.grid1, 1);
                return;
            }
            if (isaudit == -1 || "184,185,204,300,301".Contains(data.GetValue<string>("billtype")))
            {
                ShowBill(Form.grid1, 0);
                return;
            }
            IHashObject info = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(info["url"] == null, "没有找到单据链接地址！");
            HashObject obj = new HashObject();
            // The id is sent under both BillnumberId and billnumberid; ischeck is "0" only when
            // ifcheck is "f".
            obj["BillnumberId"] = data["billnumberid"];
            obj["billnumberid"] = data["billnumberid"];
            obj["ischeck"] = data["ifcheck"].ToString()=="f"?"0":"1"; //0可编辑；1不可编辑
            obj["ShowAudit"] = "1";
            obj["ifaudit"] = isaudit;
            Galbenia.Windows.Controls.Form form = PageManager.ShowModal(info["url"].ToString(), obj, Convert.ToDouble(info["width"]), Convert.ToDouble(info["height"]));
            form.FormParams["ifClose"] = true;
            form.Closed += (sender1, e1) => { refreshList(); };
        }

        private int AuditValue(IHashObject row)
        {
            // Trimmed auditedname text maps to a code: failed -1, passed 1, not required 2,
            // pending 0. A null row or unlisted text gives 2; inner spaces of the pending label
            // must match exactly.
            if (row == null) return 2;
            Dictionary<string, int> dict = new Dictionary<string, int>();
            dict.Add("审核不通过", -1);
            dict.Add("审核通过", 1);
            dict.Add("无需审核", 2);
            dict.Add("待 审 核", 0);
            int dictAudite = 2;
            if (!dict.TryGetValue(row["auditedname"].ToString().Trim(), out dictAudite))
                dictAudite = 2;
            return dictAudite;
        }

        public void refreshList()
        {
            // If the reloaded page has no records, a full Pager.Refresh follows.
            Form.grid1.Pager.RefreshPage(() =>
            {
                if (Form.grid1.RecordCount == 0)
                {
                    Form.grid1.Pager.Refresh();
                }
            });
        }
        /// <summary>
        /// 审核结果的输入
        /// </summary>
        internal void doInput(object sender, System.EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AuditingBillPlateAlreadyInputAction));
            action.ExecuteModal();
            // The dialog's data, with ifaudit set to "1", becomes grid1's whole query.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                data["ifaudit"] = "1";
                Form.grid1.Pager.Refresh(data);
            };
        }
    }
}
