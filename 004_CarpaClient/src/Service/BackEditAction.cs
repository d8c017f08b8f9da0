/*
 * Backs an edit dialog for per-operation-type settings (days, maxdays, inrate, outrate, comment).
 * doOk validates the values and then either closes the dialog directly or saves through the
 * service first. doTypeIdChange fills the fields from the stored settings of the chosen operation
 * type. Both handlers read "isbtype" from the form data; when it is 1, saving skips the service
 * call and operation-type changes are ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;


using CarpaServer.Service;
using CarpaServer.Service.Proxy;
using CarpaClient.Selector;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Service
{
	 public class BackEditAction : PageAction<BackEditForm,BackEditServiceProxy>
	{
		public BackEditAction(BackEditForm form) : base(form)
		{
		}

		public BackEditAction()
		{
		}

		protected override BackEditForm CreateForm()
		{
			return GamlReader.LoadForm<BackEditForm>("Service/BackEdit.gaml");
		}
		
		 public override void Initialize()
		{
			
			base.Initialize ();
			
		}

		/// <summary>
        /// 保存数据
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            // Each required field is checked for an empty string through UIUtils.CheckError before
            // any numeric value is read.
            IHashObject saveData = Form.SaveData();
            //校验
			UIUtils.CheckError(string.IsNullOrEmpty(saveData.GetValue<string>("opid")), "业务类型不能为空,请选择!");
			UIUtils.CheckError(string.IsNullOrEmpty(saveData.GetValue<string>("days")), "换货周期不能为空,请输入!");
			UIUtils.CheckError(string.IsNullOrEmpty(saveData.GetValue<string>("maxdays")), "最长可换货天数不能为空,请输入!");
			UIUtils.CheckError(string.IsNullOrEmpty(saveData.GetValue<string>("inrate")), "周期内换货率不能为空,请输入!");
			UIUtils.CheckError(string.IsNullOrEmpty(saveData.GetValue<string>("outrate")), "周期外换货率不能为空,请输入!");

			// days must not exceed maxdays. For example, days 30 with maxdays 15 shows the message
			// with a callback that focuses backMaxDays; days equal to maxdays passes.
			int days = saveData.GetValue<int>("days");
			int maxdays = saveData.GetValue<int>("maxdays");

            if (days > maxdays)
            {
                MessageBox.Show("最长可换货天数必须大于等于换货周期,请确认!", () =>
                {
                    Form.backMaxDays.Focus();
                }
                );

            }
            else
            {
                if (saveData.GetValue<int>("isbtype", 0) == 1) //修改时保存不用验证是否已存在
                {
                    Form.DoOk();
                }
                else
                {
                    // The dialog closes only when the service returns 0; -1 and any other result
                    // leave it open with a message.
                    Service.SaveData(saveData, (ret) =>
                        {
                            if (ret == 0)  //保存成功
                            {
                                Form.DoOk();
                            }
                            else if (ret == -1) //记录已存在
                            {
                                MessageBox.Show("你所选择的业务类型已存在，无法重复添加");
                            }
                            else //保存失败
                            {
                                MessageBox.Show("操作失败");
                            }
                            
                        });
                }
            }
                    
        }

        internal void doTypeIdChange(object sender, EventArgs e)
        {
            IHashObject saveData = Form.SaveData();
            if (saveData.GetValue<int>("isbtype", 0) == 1)  //这种情况下(编辑方式打开)该事件不发挥作用
            {
                return;
            }
            // With no operation type chosen nothing is loaded. The value is cast straight to int,
            // so OpTypeID must hold a boxed int, and bctypeid is always sent as an empty string.
            if (Form.OpTypeID.Value == null) 
                return;
            int optypeid = (int)Form.OpTypeID.Value;
            string bctypeid = "";
            Service.GetGoodsSetting(optypeid, bctypeid, (data) =>
            {
                // A non-empty result fills the form from its values. A null or empty result resets
                // the fields: backDays and backMaxDays to 1, both rates to 0, and empty hdSubNo
                // and comment.
                if (data != null && data.Count > 0)
                {
                    Form.hdSubNo.Value = data.GetValue<int>("subno");
                    Form.backDays.Value = data.GetValue<int>("days");
                    Form.backMaxDays.Value = data.GetValue<int>("maxdays");
                    Form.backInRate.Value = data.GetValue<int>("inrate");
                    Form.backOutRate.Value = data.GetValue<int>("outrate");
                    Form.Comment.Value = data.GetValue<string>("comment");
                }
                else
                {
                    Form.hdSubNo.Value = "";
                    Form.backDays.Value = 1;
                    Form.backMaxDays.Value = 1;
                    Form.backInRate.Value = 0;
                    Form.backOutRate.Value = 0;
                    Form.Comment.Value = "";
                }
            }
                );
        }
		
	}
	
}
