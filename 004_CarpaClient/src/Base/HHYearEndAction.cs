/*
 * Drives the year-end close dialog on the client. Initialize sets up the form from system flags,
 * and OnYearEndOk starts a chain that runs through DesignatedData, BackUpDataBase, SysReBuild and
 * ShowMessage. Each step calls the next from inside a confirmation or service callback, so the
 * order is fixed: save the multi-year setting, check business documents without vouchers, warn
 * about a dated close, back up the database, handle member project expiry, then run the one-year
 * or multi-year build on the server. ShowMessage turns the server result into an error, a
 * profit-and-loss carry-forward path for code 28, or a success message that closes the form.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using CarpaServer.AC.Proxy;
using CarpaClient.Finance;
using Galbenia.Windows.Common;
using SelneFen.Base;

namespace CarpaClient.Base
{
    /// <summary>
    /// Page action that pairs HHYearEndForm with HHYearEndServiceProxy. Controls are reached
    /// through Form and server calls through Service, and several calls take a callback that
    /// carries the flow on to the next step.
    /// </summary>
    public class HHYearEndAction : PageAction<HHYearEndForm, HHYearEndServiceProxy>
    {
        #region Fields
		/// <summary>
		/// Holds the backup file name, which BackUpDataBase sets just before it starts a backup.
		/// ShowMessage passes it as "selectfile" to CreatSelectAccountAction, and that path is
		/// reached only after a backup returned 0. It stays empty until a backup is started.
		/// </summary>
		private string dbBackUpName = string.Empty;
        #endregion

        #region Constructors
        public HHYearEndAction(HHYearEndForm form) : base(form) { }

        public HHYearEndAction() { }
        #endregion

        #region Methods
        protected override HHYearEndForm CreateForm()
        {
            // Builds the form from the Base/HHYearEnd.gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<HHYearEndForm>("Base/HHYearEnd.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
			//创建年结存名称
			this.Form.YearName.Text = string.Format("{0}", DateTime.Now.Year) + "年";

            // Ctrl+Space closes the form through FormKeyPress.
            Form.KeyDown += new System.Windows.Input.KeyEventHandler(this.FormKeyPress);

            // MutiYearBill "1" selects multi-year mode, and any other value selects single-year.
            // The two radio buttons are kept as opposites, and OnChangeRB is called directly so
            // the visible panel matches the loaded setting from the start.
            this.Form.ccRMutiYear.IsChecked = SysData.MutiYearBill == "1" ? true : false;
            this.Form.ccRNoMutiYear.IsChecked = !this.Form.ccRMutiYear.IsChecked;
            OnChangeRB(null, null);

            //财务一体化
            if (SysData.FINANCE)
            {
                // With finance integration the gain-choice groups are hidden and the "not allot"
                // options are checked. Because rbMoney and rbMoney1 are unchecked, SysReBuild then
                // always sends checkgain 1.
                Form.Flabel6.IsVisible = true;
                this.Form.DFlabel8.IsVisible = true;

                this.Form.rbNotAllot.IsChecked = true;
                this.Form.rbMoney.IsChecked = false;

                this.Form.rbNotAllot1.IsChecked = true;
                this.Form.rbMoney1.IsChecked = false;

                this.Form.RgChooseGain.IsVisible = false;
                this.Form.RgChooseGain1.IsVisible = false;
            }
            else
            {
                // Without finance integration the money option is preselected, so checkgain is 0
                // unless the user changes it. The two balance panels are also resized to fit the
                // visible choice groups.
                this.Form.rbMoney.IsChecked = true;
                this.Form.RgChooseGain.IsVisible = true;

                this.Form.rbMoney1.IsChecked = true;
                this.Form.RgChooseGain1.IsVisible = true;

                this.Form.balancePanel.Height = 165;
                this.Form.DbalancePanel.Height = 210;
            }

            //财务一体化或 Product_Trade 为 2 时不提供指定日期年结存功能
            if (SysData.FINANCE || SysData.Product_Trade == 2)
            {
                // Hiding and unchecking CbChkDate here means DesignatedData never shows the
                // dated-close warning, and SysReBuild never sends an end date in this
                // configuration.
                this.Form.CbChkDate.IsVisible = false;
                this.Form.CbChkDate.IsChecked = false;
                this.Form.ccEndDate.IsVisible = this.Form.CbChkDate.IsVisible;
            }
            else
            {
                this.Form.CbChkDate.IsVisible = true;
                this.Form.ccEndDate.IsVisible = this.Form.CbChkDate.IsVisible;
                // The date box stays disabled until DoCbChkDateChange enables it. Its text is
                // prefilled in the short date format, and that same text is later sent as
                // balancedate and szenddate.
                this.Form.ccEndDate.IsEnabled = false;
                this.Form.ccEndDate.Text = DateTime.Now.ToShortDateString();
            }
		}


     


		internal void OnChangeRB(object sender, EventArgs e)
		{
			// Shows the single-year panel or the multi-year panel according to the radio buttons.
			// Exactly one panel is visible as long as the two radios stay opposite.
			Form.OneYear.IsVisible = this.Form.ccRNoMutiYear.IsChecked;
            Form.MoneYear.IsVisible = this.Form.ccRMutiYear.IsChecked;
		}

		internal void FormLoad(object sender, EventArgs e)
		{
			// Writes an operation log entry for the year-end function when the form loads.
			CarpaClient.Common.BusinessComm.WriteLog("年结存", "执行", string.Empty, 0);
		}

		internal void OnYearEndOk(object sender, EventArgs e)
		{
			// The year-end name is checked only in multi-year mode, and single-year mode ignores
			// an empty name.
			UIUtils.CheckError(this.Form.ccRMutiYear.IsChecked && this.Form.YearName.Text == string.Empty, "请录入年结存名称！");

			string sMutiYearBill = this.Form.ccRNoMutiYear.IsChecked ? "0" : "1";
            // The mode is saved as MutiYearBill ("0" single, "1" multi) before the confirmation.
            // It is therefore stored even if the user then cancels.
            Service.UpSysData("MutiYearBill", sMutiYearBill);

            GraspMessageBox.Confirm("请再次确认<<年结存>>", onOk =>
	            {
	                if (!onOk)
	                {
	                    return;
	                }
	                IHashObject val = new HashObject();
	                // Asks the server for the whole year whether business documents still lack
	                // vouchers. When true, a second confirmation is needed, but both the
	                // "continue" path and the no-lack path end in DesignatedData.
	                val["fullyear"] = 1;
	                if (Service.CheckMonthVchToVou(val))
	                {
	                    GraspMessageBox.Confirm("还有部分业务单据没有生成凭证，是否继续？", onOk1 =>
	                        {
	                            if (!onOk1)
	                            {
	                                return;
	                            }
	                            this.DesignatedData();
	                        });
	                }
	                else
	                {
	                    this.DesignatedData();
	                }
	            });
		}



		private void DesignatedData()
		{
			// Only a close to a chosen date needs this extra confirmation, which warns that
			// accounts will be opened automatically. Declining ends the flow with nothing changed
			// on the server beyond the saved mode.
			if (this.Form.CbChkDate.IsChecked)
			{
				GraspMessageBox.Confirm("指定日期年结存时系统将自动开账，是否继续年结存？", onOk =>
	              {
	                  if (onOk)
	                  {
	                      this.BackUpDataBase();
	                  }	                  
	              });
			}
			else
			{
				this.BackUpDataBase();
			}
		}



		private void BackUpDataBase()
		{
			// When CreatSelectAccount is unchecked, the backup is optional and "Cancel" goes
			// straight to SysReBuild. When it is checked, the backup always runs, because its file
			// name is handed to the query account set step in ShowMessage.
			if (!this.Form.CreatSelectAccount.IsChecked)
			{
				GraspMessageBox.Confirm("在做年结存之前，系统提醒您做好数据备份工作！\n选择“确定”系统将自动备份数据，“取消”将忽略此步。", onOk =>
	            {
	                if (onOk)
	                {
	                    // A backup is refused when the web server and the database server are
	                    // separate machines.
	                    UIUtils.CheckError(this.Service.IsWebHostSepre(), "WEB服务器跟数据库服务器分离,不能创建备份文件！");
	                    //保存据库名称
	                    this.dbBackUpName = "DB" + UserInfo.AccountName + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".bak";
	                    UIUtils.CheckError(this.Service.IsFileExsit(this.dbBackUpName), "服务器上存在同名的备份文件,\n请对原备份文件更名或删除该备份文件！");
	                    //备份
	                    this.Service.BackupDataBase(this.dbBackUpName, iResult =>
						                                                    {
						                                                        if (iResult == 0)
						                                                        {
						                                                            this.SysReBuild();
						                                                        }
						                                                        else
						                                                        {
						                                                            UIUtils.Confirm("自动备份不成功，请确定退出自动备份！");
						                                                        }
						                                                    }
	                                               
	                        );
	                }
	                else
	                {
	                    this.SysReBuild();
	                }
	            }
	                                   
						);				
			}
			else
			{
				// Same backup steps as the optional branch, but without a choice to skip them.
				UIUtils.CheckError(this.Service.IsWebHostSepre(), "WEB服务器跟数据库服务器分离,不能创建备份文件！");
				//保存据库名称
				this.dbBackUpName = "DB" + UserInfo.AccountName + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".bak";
				UIUtils.CheckError(this.Service.IsFileExsit(this.dbBackUpName), "服务器上存在同名的备份文件,\n请对原备份文件更名或删除该备份文件！");
				//备份
				this.Service.BackupDataBase(this.dbBackUpName, iResult =>
					                                                {
					                                                    if (iResult == 0)
					                                                    {
					                                                        this.SysReBuild();
					                                                    }
					                                                    else
					                                                    {
					                                                        UIUtils.Confirm("自动备份不成功，请确定退出自动备份！");
					                                                    }
					                                                }
                        );
			}
		}

		private void SysReBuild()
		{
            // Both buttons stay disabled until ShowMessage runs in the server callback or an
            // earlier step stops the close, so the close cannot be started twice.
            this.Form.YearEndOk.IsEnabled = false;
            this.Form.SysCancel.IsEnabled = false;

            // Describes the close to the member project expiry step. balanceparam1 is NoMutiYear
            // or MutiYear, and balanceparam2 and balancedate are filled only for a single-year
            // close to a chosen date; otherwise they stay empty strings.
            IHashObject val2 = new HashObject();
            val2["dealoperid"] = UserInfo.UserID;

            val2["balancetype"] = "Year";
            val2["balanceparam1"] = string.Empty;
            val2["balanceparam2"] = string.Empty;
            val2["balancedate"] = string.Empty;

            if (this.Form.ccRNoMutiYear.IsChecked)
            {
                val2["balanceparam1"] = "NoMutiYear";
                if (this.Form.CbChkDate.IsChecked)
                {
                    val2["balanceparam2"] = "CheckDate";
                    val2["balancedate"] = this.Form.ccEndDate.Text;
                }
            }
            else
            {
                val2["balanceparam1"] = "MutiYear";
            }
            //作废会员项目失效
            IHashObject res_val2 = Service.DealVipProjExpir(val2);
            int ires_val2 = res_val2.GetValue<int>("iret", 0);
            if (ires_val2 != 0)
            {
                string sret_val2 = res_val2.GetValue<string>("retmsg", string.Empty);
                this.Form.YearEndOk.IsEnabled = true;
                this.Form.SysCancel.IsEnabled = true;
                UIUtils.CheckError(true, sret_val2);
            }

            // A positive retvchcode125 is passed to UpdateVchCountNumber together with the
            // machine's MAC address. Under finance integration the close then stops, because the
            // expiry step produced new vouchers that must be handled first.
            int nretvchcode125 = res_val2.GetValue<int>("retvchcode125", 0);
            if (nretvchcode125 > 0)
            {
                Service.UpdateVchCountNumber(nretvchcode125, AppUtilsClient.MacAddress, true);
                if (SysData.FINANCE)
                {
                    this.Form.YearEndOk.IsEnabled = true;
                    this.Form.SysCancel.IsEnabled = true;
                    UIUtils.CheckError(true, "会员项目失效处理新产生了凭证，处理完账务后再结存！");
                }
            }

            IHashObject val = new HashObject();

			if (this.Form.ccRNoMutiYear.IsChecked)
			{
                // Single-year options are sent as follows: the draft box as 1 or -1, and four
                // combo boxes as their selected indexes. checkgain is 0 when rbMoney is checked
                // and 1 otherwise.
                val["bakdly"] = this.Form.Draft_Box.IsChecked ? 1 : -1;
                val["stopptype"] = this.Form.PtypeOperation.SelectedIndex;
                val["promodly"] = this.Form.PromoBill_Box.SelectedIndex;
                val["aqprice"] = this.Form.AQPriceBill_Box.SelectedIndex;
                val["applygoods"] = this.Form.ApplyGoods_Box.SelectedIndex;

                val["checkgain"] = this.Form.rbMoney.IsChecked ? 0 : 1;

				if (this.Form.CbChkDate.IsChecked)
				{
					val["szenddate"] = this.Form.ccEndDate.Text;

					// A dated close uses OneYearBuildToEndDate with szenddate taken from the date
					// box text. The plain close uses OneYearBuild, and both pass the server's
					// "result" to ShowMessage.
					this.Service.OneYearBuildToEndDate(val, objects =>
					                                            {
					                                                int iresult = objects.GetValue<int>("result");
                                                                    ShowMessage(iresult);
					                                            }

                                                               );
				}
				else
				{
					this.Service.OneYearBuild(val, objects =>
					                                   {
					                                       int iresult = objects.GetValue<int>("result");
                                                            ShowMessage(iresult);
					                                   }

                                                      );
				}

			}
			else
			{
				// Multi-year mode sends only the year-end name and checkgain, which is taken from
				// rbMoney1 rather than rbMoney.
				val["yearName"] = this.Form.YearName.Text;

				val["checkgain"] = this.Form.rbMoney1.IsChecked ? 0 : 1;

                this.Service.MoneYearBuild(val, action =>
				                                    {
				                                        int iresult = action.GetValue<int>("result");
				                                        this.ShowMessage(iresult);
				                                    }

                                              );
			}
			
				        // Queues a home page refresh on the form's dispatcher once the build
				        // request has been issued.
				        this.Form.Dispatcher.BeginInvoke(() =>                                              
					                                              {
                                                                      TradeversionManager.RefreshHomePage();
                                                                  }
                                             );

		}

        private void ShowMessage(int nRet)
        {
            // Re-enabled first, so every outcome below leaves the buttons usable.
            this.Form.YearEndOk.IsEnabled = true;
            this.Form.SysCancel.IsEnabled = true;

            if (nRet < 0)
            {
                // Each listed negative code gets its own message. Any other negative value falls
                // through to the generic "try again later" failure on the last check.
                UIUtils.CheckError(nRet == -25, "本年没有产生过账单据，不能以多年账方式做年结存！");
                UIUtils.CheckError(nRet == -26, "录入的年结存名称已经存在，请重新录入！");
                UIUtils.CheckError(nRet == -27, "系统还有未记账凭证，不能年结存！");

                UIUtils.CheckError(nRet == -111, "有实物库存单据在审核中或待审核，不能年结存！");
                UIUtils.CheckError(nRet == -112, "当前有未验收或未上下传的加盟店相关单据，不能年结存！");
                UIUtils.CheckError(nRet == -113, "当前有未上传的加盟店相关单据，不能年结存！");
                UIUtils.CheckError(nRet == -114, "当前有未下传的加盟店相关单据，不能年结存，请联系加盟店下传或使用指定日期年结存！");
                UIUtils.CheckError(nRet == -115, "当前有未验收的加盟店相关单据，不能年结存！");

                UIUtils.CheckError(nRet == -140, "年结存后，管理了严格序列号的商品期初库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -141, "年结存后，管理了严格序列号的商品期初实物库存数量为负数，不能年结存，请重新调整数量！");

                UIUtils.CheckError(nRet == -142, "商品中有存在成本算法为非移加权，指定日期年结存不成功！");

                UIUtils.CheckError(nRet == -143, "年结存后，管理了严格序列号的商品期初库存序列号数量不足，不能年结存，请重新调整序列号数量！");
                UIUtils.CheckError(nRet == -144, "年结存后，管理了严格序列号的商品期初实物库存序列号数量不足，不能年结存，请重新调整序列号数量！");

                UIUtils.CheckError(nRet == -145, "年结存后，期初借进借出库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -146, "年结存后，期初委托受托库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -147, "年结存后，期初委外库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -148, "年结存后，期初口味库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -149, "年结存后，期初实物口味库存数量为负数，不能年结存，请重新调整数量！");
                UIUtils.CheckError(nRet == -150, "生产费用单和它分配的单据不在同一年内，不能年结存，请重新选择结存日期！");
                UIUtils.CheckError(true, "年结存失败，请稍后重试！");
                
            }
            // Code 28 means the profit-and-loss accounts still have a balance. The user may have
            // them carried forward, and the build is then repeated inside this callback.
            if (nRet == 28)
            {
                GraspMessageBox.Confirm("损益类科目余额不为0，是否自动结转损益并继续年结存？", onOK =>
                    {
                        if (!onOK)
                        {
                            return;
                        }
                        // The carry-forward needs a GeneralUse limit, and without it the close
                        // stops with a message.
                        if (!CarpaClient.Common.LimitUtils.Limit(1412, OperatorLimit.GeneralUse, 1))
                        {
                            UIUtils.CheckError(true, "无结转损益权限，不能结转损益！");
                        }
                        IHashObject val = new HashObject();
                        val["operatorid"] = UserInfo.UserID;
                        val["period"] = 12;
                        val["retmsg"] = "";
                        // TradproLacc carries forward for period 12. A negative result reports
                        // @retmsg; otherwise @retmsg holds the new voucher code, which is parsed
                        // as an integer.
                        IHashObject retval = Service.TradproLacc(val);
                        int nResult = retval.GetValue<int>("result", 0);
                        UIUtils.CheckError(nResult < 0, retval.GetValue<string>("@retmsg",""));
                        int vchcode = Convert.ToInt32(retval.GetValue<string>("@retmsg"));
                        // When this system setting is on, the voucher is first audited with
                        // operation "A", which needs a further limit. Posting with operation "C"
                        // follows in every case.
                        if (SysCon.GetSysCon(74))
                        {
                            string power = string.Empty;
                            if (!CarpaClient.Common.LimitUtils.GetPower(1411, OperatorLimit.GeneralUse, ref power))
                            {
                                UIUtils.CheckError(true, "您没有凭证审核权限，请手工审核并记账！");
                            }
                            IHashObject VchDocAudValue = new HashObject();
                            VchDocAudValue["operatetype"] = "A";
                            VchDocAudValue["vchcode"] = vchcode;
                            VchDocAudValue["operatorid"] = UserInfo.UserID;
                            // The login date is reformatted as yyyy-MM-dd for the voucher
                            // operation.
                            VchDocAudValue["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                            VchDocAudValue["retmsg"] = "";
                            VoucherBillServiceProxy proxy = new VoucherBillServiceProxy();
                            IHashObject resultvalue = proxy.OperateDocument(VchDocAudValue);
                            nResult = resultvalue.GetValue<int>("result", 0);
                            if (nResult < 0)
                            {
                                UIUtils.CheckError(true, "审核失败，原因：" + resultvalue.GetValue<string>("@retmsg", ""));
                            }

                        }
                        IHashObject VchDocCancelValue = new HashObject();
                        VchDocCancelValue["operatetype"] = "C";
                        VchDocCancelValue["vchcode"] = vchcode;
                        VchDocCancelValue["operatorid"] = UserInfo.UserID;
                        VchDocCancelValue["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                        VchDocCancelValue["retmsg"] = "";
                        VoucherBillServiceProxy proxyCancel = new VoucherBillServiceProxy();
                        IHashObject resultcancel = proxyCancel.OperateDocument(VchDocCancelValue);
                        nResult = resultcancel.GetValue<int>("result", 0);
                        if (nResult < 0)
                        {
                            UIUtils.CheckError(true, "记账失败，原因：" + resultcancel.GetValue<string>("@retmsg", ""));
                        }
                        IHashObject re1 = new HashObject();
                        if (this.Form.ccRNoMutiYear.IsChecked)
                        {
                            // The build is repeated synchronously, and retval is reused as the
                            // parameter bag. It therefore carries the keys TradproLacc returned
                            // plus the same mode options that SysReBuild sent.
                            retval["bakdly"] = this.Form.Draft_Box.IsChecked ? 1 : -1;
                            retval["stopptype"] = this.Form.PtypeOperation.SelectedIndex;
                            retval["promodly"] = this.Form.PromoBill_Box.SelectedIndex;
                            retval["aqprice"] = this.Form.AQPriceBill_Box.SelectedIndex;
                            retval["applygoods"] = this.Form.ApplyGoods_Box.SelectedIndex;

                            retval["checkgain"] = this.Form.rbMoney.IsChecked ? 0 : 1;

                            re1 = this.Service.OneYearBuild(retval);
                        }
                        else
                        {
                            retval["yearName"] = this.Form.YearName.Text;
                            retval["checkgain"] = this.Form.rbMoney1.IsChecked ? 0 : 1;

                            re1 = this.Service.MoneYearBuild(retval);
                        }
                        // Any negative result here gives only the generic failure message, without
                        // the specific codes handled above.
                        UIUtils.CheckError(re1.GetValue<int>("result") < 0, "年结存失败，请稍后重试！");
                        // The message asks for accounting periods only under finance integration
                        // in multi-year mode, which is also the only case where SetPeriod does
                        // more than return.
                        string sMsgTemp = SysData.FINANCE && this.Form.ccRMutiYear.IsChecked
                                                  ? "年结存已正确完成，请设置本年会计期间！"
                                                  : "年结存已正确完成， 确认退出！";
                        GraspMessageBox.Show(sMsgTemp, "提示", true,
                                             () =>
                                             {
                                                 // On confirming, the server is told that
                                                 // initialization is over. Period setup runs next for
                                                 // multi-year mode, and then the form closes.
                                                 Service.SetInitOver();
                                                 if (this.Form.ccRMutiYear.IsChecked)
                                                 {
                                                     this.SetPeriod();
                                                 }
                                                 Form.Close();
                                             }
                            );
                    });
                return;
            }


            // A single-year close with CreatSelectAccount opens the query account set form with
            // the backup file and whether another account set can be activated. The success
            // message waits until that form closes.
            if (this.Form.ccRNoMutiYear.IsChecked && this.Form.CreatSelectAccount.IsChecked)
            {
                bool? activeResult = Service.CanActive(false).GetValue<bool>("canactive", false);
                var action = new CreatSelectAccountAction();
                action.ExecuteModal();
                action.PageParams["selectfile"] = dbBackUpName;
                action.PageParams["canactive"] = activeResult;
                action.Form.Closed += (sender1, e1) =>
                                      {
                                          // activeMsg is empty when the account set was created
                                          // and needs no manual activation. Otherwise it adds a
                                          // note about the creation failure or the activation
                                          // limit to the success text.
                                          string activeMsg = !action.PageResult ? "创建查询帐套失败，" :
                                                             action.HasActiveMsg ? "激活账套数超限，请手动激活，" : string.Empty;
                                          string sMsgTemp = SysData.FINANCE && this.Form.ccRMutiYear.IsChecked
                                                                ? "年结存已正确完成，" + activeMsg + "请设置本年会计期间！"
                                                                : "年结存已正确完成，" + activeMsg + " 确认退出！";
                                          GraspMessageBox.Show(sMsgTemp, "提示", true,
                                                               () =>
                                                               {
                                                                   Service.SetInitOver();
                                                                   if (this.Form.ccRMutiYear.IsChecked)
                                                                   {
                                                                       this.SetPeriod();
                                                                   }
                                                                   Form.Close();
                                                               }
                                                               );
                                      };
                return;
            }

            {

                // Default success path, used when no query account set is requested or in
                // multi-year mode.
                string sMsgTemp = SysData.FINANCE && this.Form.ccRMutiYear.IsChecked
                                      ? "年结存已正确完成，请设置本年会计期间！"
                                      : "年结存已正确完成， 确认退出！";
                GraspMessageBox.Show(sMsgTemp, "提示", true,
                                     () =>
                                     {
                                         Service.SetInitOver();
                                         if (this.Form.ccRMutiYear.IsChecked)
                                         {
                                             this.SetPeriod();
                                         }
                                         Form.Close();
                                     }
                    );
            }
        }

        private void CheckReBuildData()
        {
            //年结存前【如果有业务草稿未处理】------------该方法在年结存中不执行
            Service.CheckRetailSaleBill("A", bCanSale =>
            {
                UIUtils.CheckError(bCanSale, "业务草稿中有未过账的零售结存后的销售单或销售退货单，请过账后，再进行年结存操作！");
            });

            Service.CheckRetailSaleBill("B", bCanSale =>
            {
                UIUtils.CheckError(bCanSale, "还有操作员没有交班，请交班后再进行年结存操作！");
            });

            Service.CheckRetailSaleBill("C", bCanSale =>
            {
                UIUtils.CheckError(bCanSale, "还有未做零售结存的单据，请结存后再进行年结存操作！");
            });

            Service.CheckRetailSaleBill("D", bCanSale =>
            {
                UIUtils.CheckError(bCanSale, "还有未做到货验收的配送单或者配送退货单，请做到货验收后再进行年结存操作！");
            });

            Service.CheckRetailSaleBill("E", bCanSale =>
            {
                UIUtils.CheckError(bCanSale, "还有未验收的加盟店单据，请做验收后再进行年结存操作！");
            });
        }

        internal void FormKeyPress(object sender, System.Windows.Input.KeyEventArgs e)
        {
            var key = System.Windows.Input.Keyboard.Modifiers;
            // Closes only when Control is the sole modifier held, so Ctrl+Shift+Space does not
            // close the form.
            if (key == System.Windows.Input.ModifierKeys.Control && e.Key == System.Windows.Input.Key.Space)
            {
                Form.Close();
            }
        }

		internal void DoClose(object sender, EventArgs e)
		{
			// Handler for the cancel button, which just closes the form.
			Form.Close();
		}

        internal void SetPeriod()
        {
            // Without finance integration there are no accounting periods to set, so this returns
            // at once.
            if (!SysData.FINANCE)
            {
                return;
            }

            // Browse permission is checked before period configuration opens modally with YearOver
            // set to 1.
            UIUtils.CheckError(!LimitUtils.Limit(1402, OperatorLimit.Browse, 1));
            FPeriodConfigAction action = new FPeriodConfigAction();
            action.PageParams["YearOver"] = 1;
            action.ExecuteModal();
        }
        #endregion

        internal void DoCbChkDateChange(object sender, EventArgs e)
        {
            // The date text is kept while the box is disabled, but SysReBuild reads it only while
            // CbChkDate is checked.
            this.Form.ccEndDate.IsEnabled = this.Form.CbChkDate.IsChecked;
        }
    }
}
