/*
 * Runs the bill-auditing page. It keeps a list of bills waiting for audit (grid1), their audit
 * history (grid4), the audit reason box and an embedded bill view in step, and sends audit
 * decisions to the service. Once both grids have bound data, the first row is selected and its
 * details load, and a DispatcherTimer reloads those details every 300 seconds unless the service
 * is busy. Auditing and reverse auditing finish in asynchronous service callbacks, which may send
 * instant messages when the messaging switches allow and then refresh the list. Opening the detail
 * tab fetches the bill's attachment guid and loads its form by URL, and a double-click opens the
 * bill editable or read-only depending on its audit state and the user's limits.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.IM;
using CarpaServer.Common.Proxy;
using System.Windows.Threading;
using CarpaClient.Vch;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.QP.Vch;
using System.ComponentModel;
using SelneFen.Vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Auditing
{
    /// <summary>
    /// The field row holds the row last shown in the detail tab and openBill the URL record used to
    /// load it. setRun and DoUpFile both rely on these two fields.
    /// </summary>
    public class AuditingBillPlateAction : PageAction<AuditingBillPlateForm, AuditingBillPlateServiceProxy>
    {
        public AuditingBillPlateAction(AuditingBillPlateForm form)
            : base(form)
        {
        }

        public AuditingBillPlateAction()
        {
        }

        /// <summary>
        /// Builds the page from its gaml layout rather than from code.
        /// </summary>
        protected override AuditingBillPlateForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillPlateForm>("Auditing/AuditingBillPlate.gaml");
        }

        public override void Initialize()
        {
            // Base initialisation must run first so that Form and its grids exist before handlers
            // are attached and sizes are set.
            base.Initialize();
            // Each handler detaches itself after its first call, so the one-time start logic runs
            // only on the first binding of each grid.
            this.Form.grid1.AfterDataBind += new EventHandler(grid1_AfterDataBind);
            this.Form.grid4.BeforeDataBind += new EventHandler(grid4_BeforeDataBind);

            // Only the interval and handler are set here. The timer does not run until StartTimer
            // sees that both grids have loaded.
            timer.Interval = TimeSpan.FromSeconds(300);
            timer.Tick += new EventHandler(DoTimer);

            // The grids are sized from the host window. Example for a 1280×900 host that is not
            // V3, with grid4 200 high: grid1 gets width 1228 and height 900-200-308=392, and grid4
            // gets width 800. A size is applied only when the result is positive; otherwise the
            // gaml size stays.
            Size clientSize = UIUtils.ApplicationHostSize;
            this.Form.grid1.Width = clientSize.Width - 52;
            if (AppUtilsClient.produceName != "V3")
            {
                if (clientSize.Width - 480 > 0) this.Form.grid4.Width = clientSize.Width - 480;
                if (clientSize.Height - this.Form.grid4.Height - 308 > 0) this.Form.grid1.Height = clientSize.Height - this.Form.grid4.Height - 308;
            }
            else
            {
                // The V3 branch uses the same formula with smaller reserved margins.
                if (clientSize.Width - 472 > 0) this.Form.grid4.Width = clientSize.Width - 472;
                if (clientSize.Height - this.Form.grid4.Height - 295 > 0) this.Form.grid1.Height = clientSize.Height - this.Form.grid4.Height - 295;
            }


            // The JieSuan button starts hidden, and setJieSuan keeps it hidden for every selected
            // bill.
            this.Form.JieSuan.IsVisible = false;
        }

        /// <summary>
        /// Fires once, before grid4 binds its first data. It marks grid4 as ready and then tries to
        /// start the timer.
        /// </summary>
        void grid4_BeforeDataBind(object sender, EventArgs e)
        {
            isGrid4Loaded = true;
            StartTimer(sender, e);
            this.Form.grid4.BeforeDataBind -= new EventHandler(grid4_BeforeDataBind);
        }

        /// <summary>
        /// Fires once, after grid1 binds its first data. It marks grid1 as ready and then tries to
        /// start the timer.
        /// </summary>
        void grid1_AfterDataBind(object sender, EventArgs e)
        {
            isGrid1Loaded = true;
            StartTimer(sender, e);
            this.Form.grid1.AfterDataBind -= new EventHandler(grid1_AfterDataBind);
        }

        /// <summary>
        /// Whichever grid finishes second gets past this guard. Binding order does not matter, so
        /// the first-row load and timer start happen once.
        /// </summary>
        private void StartTimer(object sender, EventArgs e)
        {
            if (!isGrid1Loaded || !isGrid4Loaded) return;

            // DataSource is treated as an ICollection, so an empty list skips the initial detail
            // load but the timer still starts.
            if (this.Form.grid1.DataSource != null && ((ICollection)this.Form.grid1.DataSource).Count > 0)
            {
                // Row 0 is selected first because doFormLoaded reads SelectedRowData.
                this.Form.grid1.SetSelectedRowIndex(0, false);
                doFormLoaded(sender, e);
            }

            timer.Start();
        }

        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher thread, so DoTimer can update form
        /// controls directly.
        /// </summary>
        private DispatcherTimer timer = new DispatcherTimer();
        private bool isGrid1Loaded = false;
        private bool isGrid4Loaded = false;

        /// <summary>
        /// 首页定时器触发执行的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoTimer(object sender, EventArgs e)
        {
            // A tick is skipped while a service request is in progress, so periodic reloads do not
            // overlap a pending call.
            if (this.Service.IsBusy) return;
            doFormLoaded(sender, e);
        }

        /// <summary>
        /// Set by onSelected and read later by DoUpFile, so the upload always refers to the bill
        /// last opened in the detail tab.
        /// </summary>
        private IHashObject row;
        /// <summary>
        /// Set by setRun. The Ok handler in DoUpFile reuses its url to reload the bill view.
        /// </summary>
        private IHashObject openBill;
        /// <summary>
        /// Reloads the reason text and grid4 history for the selected grid1 row, or clears both
        /// when no row is selected.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            IHashObject rd = this.Form.grid1.SelectedRowData;
            if (rd != null)
            {
                this.Form.tb2.IsVisible = true;

                // The bill type string is mapped to an index type: 300, 301 and 313 give 0; 204
                // gives 3; 87, 71, 88 and 72 give 1; anything else gives 2. The lines below then
                // override the result, for example 311 gives 4 and 418 gives 7.
                int billIndexType = AppUtilsClient.ListContains("300,301,313", rd["billtype"].ToString()) ? 0 : rd["billtype"].ToString() == "204" ? 3 : AppUtilsClient.ListContains("87,71,88,72", rd["billtype"].ToString()) ? 1 : 2;
                if (rd["billtype"].ToString() == "311") billIndexType = 4;
                if (rd["billtype"].ToString() == "404" || rd["billtype"].ToString() == "405") billIndexType = 5;//财务单据审核状态
                if (AppUtilsClient.ListContains("418,419,420", rd["billtype"].ToString()))//财务单据个性化增加客商余额变动记录
                {
                    billIndexType = 7;
                }
                // A synchronous call whose returned reason depends on bill id, index type and the
                // row's auditingstep.
                this.Form.AuditReasion.Text = this.Service.GetauditReason((int)rd["billnumberid"], billIndexType, Convert.ToInt32(rd["auditingstep"]));

                // This local row is separate from the field of the same name. It only carries the
                // grid4 query, and the callback returns focus to grid1 once grid4 has refreshed.
                IHashObject row = new HashObject();
                row["billnumberid"] = rd["billnumberid"];
                row["billindextype"] = billIndexType;
                this.Form.grid4.Pager.Refresh(row, () => { this.Form.grid1.Focus(); });
            }
            else
            {
                this.Form.tb2.IsVisible = false;

                // With no selection, -1 is sent as both id and index type so grid4 still reloads.
                // The bill view is cleared with an empty URL.
                IHashObject rw = new HashObject();
                rw["billnumberid"] = "-1";
                rw["billindextype"] = "-1";
                this.Form.AuditReasion.Text = "";
                this.Form.bill.Refresh("", null);
                this.Form.grid4.Pager.Refresh(rw);
            }

            // Both branches reset the explanation text and select rad1, so each newly shown bill
            // starts from the same default decision.
            this.Form.auditexplain.Text = "";
            this.Form.rad1.IsChecked = true;//恢复审核说明和审核按钮状态
        }

        /// <summary>
        /// The argument is not used; every call hides the button.
        /// </summary>
        private void setJieSuan(string billType)
        {
            {
                this.Form.JieSuan.IsVisible = false;
            }
        }

        /// <summary>
        /// 数据录入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            // Opens the data-entry action modally.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillPlateInputAction));
            action.ExecuteModal();
            // When its Ok fires, the saved data with ifaudit "0" becomes the new grid1 query.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                data["ifaudit"] = "0";
                this.Form.grid1.Pager.Refresh(data);
            };
        }

        /// <summary>
        /// 审核处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAudited(object sender, EventArgs e)
        {
            //如果焦点在单据控件上面，单据可能没有保存，最好触发一个事件
            onSelected(this.Form.tbControl, e);

            // Without a selected row there is nothing to audit.
            IHashObject row = this.Form.grid1.SelectedRowData;
            if (row == null) return;
            // The request is built from the page parameters plus the bill id and the decision ("1"
            // when rad1 is checked, otherwise "0"). It also carries the explanation, index type,
            // autopass true and the bill type as an int.
            IHashObject data = this.PageParams.Clone();
            data["billnumberid"] = row["billnumberid"];
            data["ifaudit"] = this.Form.rad1.IsChecked ? "1" : "0";
            data["auditexplain"] = this.Form.auditexplain.Text;
            data["billindextype"] = row["billindextype"];
            data["autopass"] = true;
            data["billtype"]  = row.GetValue<int>("billtype");

            // Taken before the call so that the SMS later sent after a successful posting carries
            // exactly the audit request fields.
            IHashObject smsdata = data.Clone();

            this.Service.BillAuditingDeal(data,
                result =>
                {
                    // Only a "type" of "ok" continues; any other result just shows the server's
                    // message.
                    if (result["type"].ToString() == "ok")
                    {
                        // Sent right after the result arrives, before grid1 is refreshed and the
                        // explanation cleared, because SendMessage reads rad1, auditexplain and
                        // the row's values.
                        this.SendMessage(row);

                        // The confirmation text is built from both the request and the server
                        // result.
                        string message = AuditBill.doAfterAuditingMessage(data, result);

                        MessageBox.Show(message,
                            () =>
                            {
                                //审核租赁中心计划任务--审核
                                int billNumberId = data.GetValue<int>("billnumberid");
                                int billType = row.GetValue<int>("billtype");
                                // Bill type 301 has one extra step: SetOrderQty is called for it
                                // before the pass step.
                                if (billType == 301)
                                {
                                    Service.SetOrderQty(billNumberId);
                                }

                                // AuditingPass is called whether or not billAudit is true. Its
                                // result message, and the SMS on success, are shown only when
                                // billAudit is true, while the list refresh and explanation reset
                                // always run.
                                bool flag = result.GetValue<bool>("billAudit");
                                Service.AuditingPass(result.GetValue<bool>("billAudit"), billNumberId, billType,
                                       v =>
                                       {
                                           if (flag)
                                           {
                                               string msgs = string.Empty;
                                               if (v.GetValue<string>("type") == "ok")
                                               {
                                                   // On success the message shows the returned bill
                                                   // code on a new line, and the SMS request is sent
                                                   // with the cloned data.
                                                   msgs = string.Concat("过账成功", Environment.NewLine, v.GetValue<string>("returnbillcode"));
                                                   Service.SendSMS(smsdata);
                                               }
                                               else
                                               {
                                                   msgs = v.GetValue<string>("message");
                                               }
                                               MessageBox.Show(msgs);
                                           }

                                           this.Form.grid1.Pager.RefreshPage();
                                           this.Form.auditexplain.Text = "";
                                       });
                            });
                    }
                    else
                    {
                        MessageBox.Show(result["message"].ToString());
                    }
                });
        }

        /// <summary>
        /// 消息发送
        /// </summary>
        /// <param name="row"></param>
        private void SendMessage(IHashObject row)
        {
            // Messages go out only when all four switches allow it: IM enabled, auditing messages
            // enabled in user settings, the online-info limit granted and a non-null IM helper.
            if (MainAction.iMOnOff && UserConfig.isAuditingMessage && Limit.LIMIT_ONLINE_INFO && MainAction.iMNoSockUtils != null)
            {
                // A passed decision and a rejection take different messaging paths; rad1 is the
                // decision the user just submitted.
                if (this.Form.rad1.IsChecked)
                {
                    //判断当前单据是否会签单据，是：无弹出对话框，不是：会签单据且是最后一级审核或非会签单据
                    Service.GetBillAudited(Convert.ToInt32(row["billnumberid"]), row["billindextype"].ToString(),
                    result =>
                    {
                        // True sends the "passed" notice to the bill's checker. Otherwise the
                        // next-step auditors are notified, unless audtype marks a countersign
                        // audit.
                        if (result)
                        {
                            SendAuditMessage(row);
                        }
                        else
                        {
                            if (row["audtype"].ToString() != "会签审核")
                            {
                                SendMultMessage(row);
                            }

                        }
                    });
                }
                else
                {
                    // For a rejection, the server returns the bill's checker id and full name, and
                    // the notice goes to that user. It includes the explanation trimmed by
                    // AppUtils.Left to 100.
                    Service.GetBillAuditingChecke(Convert.ToInt32(row["billnumberid"]), row["billindextype"].ToString(),
                        rs =>
                        {
                            MainAction.iMNoSockUtils.SendMessage("单据审核不通过", string.Format("单据编号为{0}的{1}审核不通过，请确认！\n审核说明：{2}。", row["billcode"], BillTypeExt.CheckBillInfo((BillType)Convert.ToInt32(row["billtype"]), BillInfoType.BillTypeName), AppUtils.Left(this.Form.auditexplain.Text, 100)), "10", "", row["billtype"].ToString(), UserInfo.UserID, UserInfo.UserName, rs["checke"].ToString(), rs["fullname"].ToString(), MessageTypeNoSocket.AuditingMessage, DateTime.Now, "", "", Convert.ToInt32(row["billnumberid"]));
                        });
                }
            }
        }

        /// <summary>
        /// 单据审核
        /// </summary>
        private void SendAuditMessage(IHashObject row)
        {
            // Looks up the bill's checker first, then sends that user the "passed" notice with the
            // bill code and type name.
            Service.GetBillAuditingChecke(Convert.ToInt32(row["billnumberid"]), row["billindextype"].ToString(),
                rs =>
                {
                    MainAction.iMNoSockUtils.SendMessage("单据审核通过", string.Format("单据编号为{0}的{1}已审核通过，请确认！", row["billcode"], BillTypeExt.CheckBillInfo((BillType)Convert.ToInt32(row["billtype"]), BillInfoType.BillTypeName)), "10", "", row["billtype"].ToString(), UserInfo.UserID, UserInfo.UserName, rs["checke"].ToString(), rs["fullname"].ToString(), MessageTypeNoSocket.AuditingMessage, DateTime.Now, "", "", Convert.ToInt32(row["billnumberid"]));
                });
        }

        /// <summary>
        /// 多级单据审核
        /// </summary>
        private void SendMultMessage(IHashObject row)
        {
            // Asks for the recipients of the next audit step, using the row's current
            // auditingstep.
            Service.GetBillAuditingEtype(Convert.ToInt32(row["auditingstep"]), Convert.ToInt32(row["billnumberid"]), row["billindextype"].ToString(),
               listDatas =>
               {
                   // No message is sent when the recipient list is empty.
                   if (listDatas.Count > 0) MainAction.iMNoSockUtils.SendMultMessage(listDatas, "你有新的待审核单据", string.Format("你有一张单据编号为{0}的{1}需要审核，请确认！", row["billcode"], BillTypeExt.CheckBillInfo((BillType)Convert.ToInt32(row["billtype"]), BillInfoType.BillTypeName)), "10", "", row["billtype"].ToString(), MessageTypeNoSocket.AuditingMessage, Convert.ToInt32(row["billnumberid"]));
               });
        }

        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReverseAudit(object sender, EventArgs e)
        {
            // Without a selected row nothing happens. Otherwise the user must confirm before
            // ReverseAudit is sent.
            IHashObject row = this.Form.grid1.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk("反审核后，单据退回到原始草稿状态，且审核历史不保留，是否继续？", () =>
            {
                new CarpaServer.Common.Proxy.SelectDraftBillServiceProxy().ReverseAudit(row, result =>
                {
                    // A non-ok result ends silently, without a message.
                    if (result["type"].ToString() != "ok") return;
                    MessageBox.Show("反审核成功！", () =>
                    {
                        this.Form.auditexplain.Text = "";
                        // The list is reloaded first. After that the checker is notified under the
                        // same four switches used by SendMessage.
                        this.Form.grid1.Pager.Refresh();
                        if (MainAction.iMOnOff && UserConfig.isAuditingMessage && Limit.LIMIT_ONLINE_INFO && MainAction.iMNoSockUtils != null)
                        {

                            Service.GetBillAuditingChecke(Convert.ToInt32(row["billnumberid"]), row["billindextype"].ToString(),
                                rs =>
                                {
                                    MainAction.iMNoSockUtils.SendMessage("单据反审核", string.Format("单据编号为{0}的{1}被反审核，请确认!", row["billcode"], BillTypeExt.CheckBillInfo((BillType)Convert.ToInt32(row["billtype"]), BillInfoType.BillTypeName)), "10", "", row["billtype"].ToString(), UserInfo.UserID, UserInfo.UserName, rs["checke"].ToString(), rs["fullname"].ToString(), MessageTypeNoSocket.AuditingMessage, DateTime.Now, "", "", Convert.ToInt32(row["billnumberid"]));
                                });
                        }
                    });
                });
            });
        }

        /// <summary>
        /// Forwards to the balance button of the embedded bill form. Only bill types 4 and 66 do
        /// anything.
        /// </summary>
        public void doShowBalance(object sender, EventArgs e)
        {
            IHashObject iHash = this.Form.grid1.SelectedRowData;
            if (iHash["billtype"].ToString() == "4")
            {
                (this.Form.bill.ChildForm as GatherBillForm).btnBalanceProcess.DoClick();
            }
            else if (iHash["billtype"].ToString() == "66")
            {
                (this.Form.bill.ChildForm as PayBillForm).btnBalanceProcess.DoClick();
            }
        }
        
        /// <summary>
        /// The grid names Grid, GridIn and GridOut are passed as one comma-separated list.
        /// </summary>
        public void doSetGridExport(object sender, EventArgs e)
        {
            setAllowExport("Grid,GridIn,GridOut");
        }

        /// <summary>
        /// Each name is looked up in the embedded bill form. Names with no matching DataGrid are
        /// skipped, and found grids get export turned off.
        /// </summary>
        private void setAllowExport(string gridNames)
        {
            string[] gridNameString = gridNames.Split(',');

            foreach (string gridName in gridNameString)
            {
                DataGrid grid = this.Form.bill.ChildForm.FindControl<DataGrid>(gridName);
                if (grid != null) (grid as XWGrid).AllowExport = false;
            }
        }

        /// <summary>
        /// 暂停導航條定時器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCloseTimer(object sender, CancelEventArgs e)
        {
            // Nothing here starts the timer again, because StartTimer is called only from the two
            // grid handlers, and both detach after their first run.
            timer.Stop();
        }

        /// <summary>
        /// 控件加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void onSelected(object sender, EventArgs e)
        {
            // Reacts only when the selected tab has the caption 单据详情. The row is kept in the field
            // so DoUpFile can use the same bill.
            if ((sender as PageControl).SelectedTab.Caption == "单据详情")
            {
                row = this.Form.grid1.SelectedRowData;
                if (row == null) return;

                // Index type "0" sends 1 to the attachment lookup; every other index type sends 0.
                int isAttention = row["billindextype"].ToString() == "0" ? 1 : 0;

                Service.GetBillAttachFiles(Convert.ToInt32(row["billnumberid"]), isAttention, rs =>
                {
                    if (rs != null)
                    {
                        // When the lookup returns data, its billguid is stored on the row, so
                        // DoUpFile can reuse the bill's existing attachment guid.
                        row["billguid"] = rs["billguid"];
                    }                    
                    // The bill is loaded only after the attachment lookup returns, so the row
                    // already carries its guid.
                    this.setRun(row);
                    this.setJieSuan(row["billtype"].ToString());

                });
            }
        }

        /// <summary>
        /// 业务操作
        /// </summary>
        /// <param name="row"></param>
        private void setRun(IHashObject row)
        {
            // Resolves the form URL for the bill type and stops with an error when there is none.
            openBill = CommonUtils.doReturnVchUrl(row.GetValue<int>("billtype"));
            //判断是否存在此单据的URL
            UIUtils.CheckError(openBill["url"] == null, "没有找到单据链接地址！");


            HashObject billhao = new HashObject();
            billhao.Add("BillnumberId", row["billnumberid"]);
            billhao.Add("billtype", row["billtype"]);
            // Bill type 311 gets the id under the lowercase key billnumberid, and its upload
            // button is hidden.
            if (row.GetValue<int>("billtype") == 311)
            {
                billhao.Remove("BillnumberId");
                billhao.Add("billnumberid", row["billnumberid"]);
                this.Form.btnUpFile.IsVisible = false;
            }
            else
            {
                // Other bill types show the upload button only when the user has the upload limit.
                this.Form.btnUpFile.IsVisible = Limit.LIMIT_BILL_UPLOADFILES;
            }

            // Bill types 181 and 312 also hide the upload button, overriding the limit check
            // above.
            if (row["billtype"] != null && (row["billtype"].ToString().Equals("181") || row["billtype"].ToString().Equals("312")))
                this.Form.btnUpFile.IsVisible = false;


            // ischeck "1" and the detail model are passed on to the embedded form.
            billhao.Add("ischeck", "1");
            //单据明细子功能模块，会影响界面功能 主功能审核 明细功能模块 审核历史
            billhao.Add("billdetail", BillDetailModel.AuditingBillPlate);
            this.Form.bill.Refresh(openBill["url"].ToString(), billhao);
        }


        /// <summary>
        /// Relies on the row field set by onSelected, so the detail tab must have been opened
        /// first.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            IHashObject iHash = new HashObject();
            // The same index type test as in onSelected: "0" gives 1, everything else gives 0.
            int isTime = row["billindextype"].ToString() == "0" ? 1 : 0;

            iHash["readonly"] = 1;

            iHash["billtype"] = row["billtype"];
            iHash["billindextype"] = isTime;
            iHash["billnumberid"] = row["billnumberid"];
            // The bill's existing attachment guid is reused when present. Otherwise a new one is
            // built as timestamp_billtype_guid, with '-', ':' and spaces removed from the current
            // time text.
            if (row.ContainsKey("billguid"))
                iHash["guid"] = row["billguid"];
            else
                iHash["guid"] = string.Format("{0}_{1}_{2}", DateTime.Now.ToString().Replace("-", "").Replace(":", "").Replace(" ", ""), row["billtype"], Guid.NewGuid());

            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            // The parameters are copied in before the modal opens, so the upload page can read
            // them when it starts.
            iHash.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // After a successful upload, the embedded bill is reloaded with the URL kept by
            // setRun, so its attachments show again.
            upAction.Form.Ok += (s1, e1) =>
            {
                IHashObject data = upAction.GetUpData;
                HashObject abillhao = new HashObject();
                abillhao.Add("BillnumberId", row["billnumberid"]);
                abillhao.Add("billtype", row["billtype"]);
                abillhao.Add("billdetail", BillDetailModel.AuditingBillPlate);
                this.Form.bill.Refresh(openBill["url"].ToString(), abillhao);
            };
        }

        /// <summary>
        /// 双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBillDouble(object sender, EventArgs e)
        {
            // Chooses how to open the double-clicked bill.
            IHashObject data = this.Form.grid1.SelectedRowData;
            if (data == null) return;
            // When GetDraftEditLimit returns false, the bill opens through a traveler in audit
            // mode, and grid1 reloads after that form closes.
            if (!ClientBillUtils.GetDraftEditLimit(this.Form.grid1.SelectedRowData.GetValue<int>("billtype", 0)))
            {
                ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
                traveler.ShowBillFromPage(this.Form.grid1, 1, 0);
                traveler.AfterShowBillFormClosed += (object sender1, EventArgs e1) =>
                    {
                        this.Form.grid1.Pager.Refresh();
                    };
            }
            else
            {
                string xgtrcg = Limit.LIMIT_DRAFTREADONLY ? "1" : "0"; //修改发生变化后审核打开权限变更参数    0 有修改权限 1 无修改权限，保存按钮无法使用--审核
                // Otherwise the server returns the bill's current audit flag. The flag values are
                // listed in the existing comment below.
                Service.GetIsAuditing(data.GetValue<int>("billnumberid", 0), data.GetValue<int>("billtype"),
                    re =>
                    {
                        //re审核标记 0草稿;1审核通过;2组合的审核未通过;3单条的审核未通过;4初始化的组合审核未通过;5初始化的单条审核未通过; 
                        data["isaudit"] = re;
                        // Only states 0 and 4 can open editable. State 0 always does. State 4 does
                        // when edit rights exist and a checker is set, for the current user unless
                        // LIMIT_MYSELF_DRAFTREADONLY is set, and for any other user. Every other
                        // state opens in the modal viewer.
                        if (data["isaudit"].ToString() == "0" || data["isaudit"].ToString() == "4")
                        {
                            //待审核中的草稿单据，且没有审核过，单据可编辑打开，其他只能浏览单据
                            if (data["isaudit"].ToString() == "0")
                                this.doShowBill();
                            else if (xgtrcg == "0" && data["checke"].ToString() != "")//有无修改权限
                            {
                                if (data["checke"].ToString() != UserInfo.UserID) this.doShowBill();//不是本人
                                else if (Limit.LIMIT_MYSELF_DRAFTREADONLY) this.doShowBillNew();//本人只看
                                else this.doShowBill();
                            }
                            else if (data["checke"].ToString() == UserInfo.UserID)
                            {
                                if (Limit.LIMIT_MYSELF_DRAFTREADONLY) this.doShowBillNew();//本人只看
                                else this.doShowBill();
                            }
                            else
                            {
                                this.doShowBillNew();//单据浏览打开
                            }
                        }
                        else
                        {
                            this.doMtalShowBill();
                        }
                    });
            }
        }

        /// <summary>
        /// Opens the selected bill as an editable draft through a traveler and refreshes the list
        /// after the form closes.
        /// </summary>
        public void doShowBill()
        {
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            traveler.IfAudit = 0;
            traveler.ShowBillFromPage(this.Form.grid1, 1, 0);
            Form form = traveler.form;

            object o;

            foreach (IControl ctl in form.Controls)
            {
                // Only controls whose type is exactly XWPrintButton have print and export turned
                // off; subclasses are not matched.
                if (ctl.GetType() == typeof(XWPrintButton))
                {
                    o = (ctl as XWPrintButton).Action as ReportAction;
                    (o as ReportAction).AllowPrint = false;
                    (o as ReportAction).AllowExport = false;
                }
            }
            // ifClose is set on the opened form.
            form.FormParams["ifClose"] = true;

            // Only buy-order and sale-order forms receive the auditbillisshow flag.
            if (form is BuyOrderBillForm || form is SaleOrderBillForm)
            {
                form.PageParams["auditbillisshow"] = true;
            }

            traveler.AfterShowBillFormClosed += (object sender, EventArgs e) =>
            {
                refreshList();
            };
        }

        /// <summary>
        /// Opens the selected bill as a separate page and refreshes the list when that page closes.
        /// </summary>
        public void doShowBillNew()
        {
            IHashObject data = this.Form.grid1.SelectedRowData;
            if (data == null) return;
            // This local openBill is separate from the field, so the URL kept by setRun for the
            // detail tab is left unchanged.
            IHashObject openBill = CommonUtils.doReturnVchUrl(Convert.ToInt32(data["billtype"]));
            UIUtils.CheckError(openBill["url"] == null, "没有找到单据链接地址！");

            HashObject parameter = new HashObject();
            // The page receives BillnumberId, DraftReadOnly "0", ifaudit 0, ischeck "1" and
            // frompage 1.
            parameter.Add("BillnumberId", data["billnumberid"].ToString());
            parameter["DraftReadOnly"] = "0";
            parameter["ifaudit"] = 0;
            parameter["ischeck"] = "1";
            parameter.Add("frompage", 1);
            var form = PageManager.ShowPage(openBill["url"].ToString(), parameter);
            form.FormParams["ifClose"] = true;
            form.Closed += (object sender1, EventArgs e1) =>
            {
                refreshList();
            };
        }

        /// <summary>
        /// Opens the selected bill modally at the width and height given in its URL record. Print
        /// and export are turned off, and the list refreshes after the bill is closed.
        /// </summary>
        public void doMtalShowBill()
        {
            IHashObject data = Form.grid1.SelectedRowData;
            if (data == null) return;

            IHashObject openBill = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(openBill["url"] == null, "没有找到单据链接地址！");

            HashObject parameter = new HashObject();
            // The id is sent under both key spellings, together with showsourcebill "1".
            parameter.Add("BillnumberId", data["billnumberid"]);
            parameter.Add("billnumberid", data["billnumberid"]);
            parameter.Add("showsourcebill", "1");
            parameter["ShowAudit"] = 0;
            parameter["ifaudit"] = 0;
            parameter["ischeck"] = "1";
            parameter.Add("frompage", 1);
            // Bill type 192 is additionally opened with IsReadOnly.
            if (data.GetValue<int>("billtype") == 192) parameter.Add("IsReadOnly", 1);
            var form = PageManager.ShowModal(openBill["url"].ToString(), parameter, Convert.ToDouble(openBill["width"]), Convert.ToDouble(openBill["height"]));

            object o;
            foreach (IControl ctl in form.Controls)
            {
                if (ctl.GetType() == typeof(XWPrintButton))
                {
                    o = (ctl as XWPrintButton).Action as ReportAction;
                    (o as ReportAction).AllowPrint = false;
                    (o as ReportAction).AllowExport = false;
                }
            }
            form.FormParams["ifClose"] = true;
            form.Closed += (object sender1, EventArgs e1) =>
            {
                refreshList();
            };
        }

        /// <summary>
        /// Opens the selected bill as a page with ShowAudit 0 and ifaudit 0, then refreshes the
        /// list when it closes.
        /// </summary>
        public void doShowAuditBill()
        {
            IHashObject data = this.Form.grid1.SelectedRowData;
            if (data == null) return;
            IHashObject openBill = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(openBill["url"] == null, "没有找到单据链接地址！");

            HashObject parameter = new HashObject();
            parameter["BillnumberId"] = data["billnumberid"];
            parameter["ShowAudit"] = 0;
            parameter["ifaudit"] = 0;
            parameter["ischeck"] = "1";
            var form = PageManager.ShowPage(openBill["url"].ToString(), parameter);
            form.FormParams["ifClose"] = true;
            form.Closed += (object sender1, EventArgs e1) =>
            {
                refreshList();
            };
        }

        /// <summary>
        /// Reloads the current page of grid1.
        /// </summary>
        public void refreshList()
        {
            this.Form.grid1.Pager.RefreshPage(() =>
            {
                // If that page comes back empty, for example after its last bill was audited,
                // grid1 is refreshed again without arguments.
                if (this.Form.grid1.RecordCount == 0)
                {
                    this.Form.grid1.Pager.Refresh();
                }
            });
        }
    }
}
