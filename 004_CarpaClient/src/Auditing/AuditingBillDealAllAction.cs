/*
 * Drives the batch audit dialog for one voucher. doCheckIn opens the stock in/out dialog and, when
 * it is confirmed, stores its return value and grid rows. doCheckIn also enables and presets the
 * audit controls. doAudit then uses those stored values. It splits the rows into zero-check and
 * non-zero lists for the service, submits the audit, shows the outcome and closes the form. Both
 * fields are shared state between the two steps, so the result of doAudit depends on whether and
 * how doCheckIn completed first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.vch;

namespace CarpaClient.Auditing
{
	/// <summary>
	/// 单据批量审核事件处理
	/// </summary>
	public class AuditingBillDealAllAction : Galbenia.Windows.Controls.PageAction<AuditingBillDealAllForm, CarpaServer.Auditing.Proxy.AuditingBillDealAllServiceProxy>
	{
		#region Fields
		/// <summary>
		/// Starts at -1 and is overwritten with the check-in dialog's return value each time its OK
		/// fires. doAudit passes it to the server and runs DeleteUniqueCheck only when its absolute
		/// value is 1.
		/// </summary>
		int _iPtypeCheckResult = -1;//单据出入库成功标志

        //表格数据
        IList gridData = null;
		#endregion
		
        #region Constructors
		public AuditingBillDealAllAction(AuditingBillDealAllForm form) : base(form)
		{
		}

		public AuditingBillDealAllAction()
		{
		}
        #endregion

        #region Public Methods
		/// <summary>
		/// 初始化窗体
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion	
		
		#region Protected Methods
		/// <summary>
		/// 创建窗体
		/// </summary>
		/// <returns></returns>
		protected override AuditingBillDealAllForm CreateForm()
		{
			return GamlReader.LoadForm<AuditingBillDealAllForm>("Auditing/AuditingBillDealAll.gaml");
		}
        #endregion	
		
		#region Internal Methods
		/// <summary>
		/// 批量审核操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doAudit(object sender, EventArgs e)
		{
			// The form's data is copied onto a clone of PageParams, so one object carries both the
			// page inputs and the user's audit choices.
			IHashObject data = PageParams.Clone();
			Form.SaveData().CopyTo(data);
			// 删除出入库数为0的表格
            base.Service.DeleteChecknumForZero(GetChecknumZero(this.gridData), data);

			// Only rows where both diffnum and checknum are non-zero go with the audit request.
			base.Service.BillAuditingDeal(data,GetDiffnumZero(this.gridData),_iPtypeCheckResult,
				delegate(IHashObject result) 
				{
					
					if (result["type"].ToString() == "ok")
					{
						// 增加审核操作完成提示
						string waitMsg = string.Empty;

						// The message depends only on the ifaudit value sent. "1" reports passed,
						// and any other value reports not passed.
						if (data["ifaudit"].ToString() == "1")
							waitMsg = "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核通过！";
						else
							waitMsg = "审核操作：单据审核完成！" + "\n\n" + "审核结果：审核未通过！";

						// After the user closes the message, the unique-check record is removed
						// when the stored result is 1 or -1, with isorder true when billindextype
						// is 0. A stored 0 skips that step. DoOk then runs in either case.
						MessageBox.Show(waitMsg,
							delegate()
							{
								// 解除提交标志
								if (Math.Abs(this._iPtypeCheckResult) == 1)
									DeleteUniqueCheck(Form.SaveData().GetValue<int>("vchcode", 0), data.GetValue<int>("billindextype") != 0 ? false : true);

								Form.DoOk();
							});
					}
					else
					{
						// A non-ok result shows the server's message and leaves the form open.
						MessageBox.Show(result["message"].ToString());
					}
				});
		}

		/// <summary>
		/// 出库操作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doCheckIn(object sender, EventArgs e)
		{
			IHashObject data;
			// The check-in page's inputs are built from this form's data and this page's
			// PageParams.
			data = Form.SaveData();

			if (data != null)
			{
				PTypeCheckInAndOutAction page = new PTypeCheckInAndOutAction();
				HashObject inputValue = new HashObject();

				// 操作员
				inputValue.Add("inputnoname", data.GetValue<string>("operateusername"));

				// 单据的VchCode
				inputValue.Add("VchCode", data.GetValue<int>("vchcode", 0));

				// 订单出库，采购订货入库not(订单：1,触发器：0)= 1
				inputValue.Add("IsOrder", data.GetValue<int>("billindextype") != 0 ? false : true);

				// 单据类型
				inputValue.Add("VchType", data.GetValue<string>("billtype"));

                //仓库权限的单据
                string strbilltype = data.GetValue<string>("billtype", "0");
                string strbranchid2 = string.Empty;
                // Bill types 222, 234, 212 and 218 take the warehouse from branchid2. Every other
                // type, including the "0" default for a missing billtype, takes branchid. Either
                // value falls back to an empty string.
                switch (strbilltype)
                {
                    case "222"://申调单
                        strbranchid2 = PageParams.GetValue<string>("branchid2", "");
                        break;
                    case "234":
                        strbranchid2 = PageParams.GetValue<string>("branchid2", "");
                        break;
                    case "212"://总部配货入
                        strbranchid2 = PageParams.GetValue<string>("branchid2", "");
                        break;
                    case "218"://库存调整
                        strbranchid2 = PageParams.GetValue<string>("branchid2", "");
                        break;
                    default:
                        strbranchid2 = PageParams.GetValue<string>("branchid", "");
                        break;
                 }
                inputValue.Add("branchid", strbranchid2);

				page.PageParams = inputValue;

				page.ExecuteModal();

				page.Form.Ok +=
					delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
					{
						// The return value is stored before the switch, so even a value not listed
						// below replaces the stored result.
						int iReturnValue = page.ReturnValue;
                        this._iPtypeCheckResult = iReturnValue;
						switch (iReturnValue)
						{
							// Success enables OK and the audit choice, preselects pass, and keeps
							// the dialog's left grid rows for doAudit's filters.
							case 1://出入库成功
								Form.btnOk.IsEnabled = true;
                                Form.rbtnIFaudit.IsEnabled = true;
                                //审核通过
                                this.Form.rbtnIFaudit.SelectedIndex = 0;
								this.gridData = page.Form.gridLeft.SaveData();

								break;
							// Failure enables OK but forces "not passed". It does not touch the
							// audit choice's enabled state or gridData.
							case -1://出入库不成功
								Form.btnOk.IsEnabled = true;
								//强制审核未通过
								this.Form.rbtnIFaudit.SelectedIndex = 1;
								break;
							// This case is handled the same way as success: both controls are
							// enabled, pass is preselected and the grid rows are kept.
							case 0://非强制审核不能出入库的情况
								Form.btnOk.IsEnabled = true;
                                Form.rbtnIFaudit.IsEnabled = true;
								this.Form.rbtnIFaudit.SelectedIndex = 0;
								this.gridData = page.Form.gridLeft.SaveData();
								break;
						}

					};
			}
		}

		/// <summary>
		/// (交货)数量
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doOverBack(object sender, EventArgs e)
		{
			// Opens the delivery-detail dialog with only the voucher code. Nothing is read back
			// from it.
			BackDetailAction page = new BackDetailAction();
			IHashObject data;
			data = Form.SaveData();

			if (data != null)
			{
				HashObject inputValue = new HashObject();

				// 单据的VchCode
				inputValue.Add("vchcode", data.GetValue<int>("vchcode", 0));


				page.PageParams = inputValue;

				page.ExecuteModal();				
			}
		}

        /// <summary>
        /// 删除出入库实时控制表信息
        /// </summary>
        /// <param name="vchcode">单据vchcode</param>
        private void DeleteUniqueCheck(int vchcode,bool isorder)
        {
            // Any exception from the call is caught and ignored, so the audit-completion callback
            // still reaches DoOk. No result callback is passed.
            try
            {
                base.Service.DeleteUniqueCheck(vchcode, isorder, null);
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// 提取出库数和入库数都不为0的记录
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        private IList GetDiffnumZero(IList data)
        {
            // A row is kept only if diffnum and checknum are both non-zero. A row with diffnum 2
            // and checknum 3 is kept. A row with diffnum 0 and checknum 3 is dropped.
            if (data != null)
            {
                IList result = new ArrayList();

                foreach (IHashObject resultObj in data)
                {
                    if((resultObj.GetValue<double>("diffnum")!=0)&&(resultObj.GetValue<double>("checknum")!=0))
                        result.Add(resultObj);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 提取出库数和入库数都为0的记录
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        private IList GetChecknumZero(IList data)
        {
            // Only checknum is tested here. A row with checknum 3 and diffnum 0 lands in neither
            // this list nor GetDiffnumZero's.
            if(data!=null)
            {
                IList result=new ArrayList();

                foreach(IHashObject resultObj in data)
                {
                    if (resultObj.GetValue<double>("checknum")==0)
                        result.Add(resultObj);
                }
                return result;
            }
            return null;
        }
		#endregion
		
	}
}
