/*
 * Drives a dialog for editing a bill's header fields and sending the change to the server.
 * Initialize decides which controls are editable from limits, page parameters and server context.
 * doConfirm gathers the form data, fills defaults and checks the department. When the date is
 * editable, it first asks the service whether the date is allowed, then hands off to updateBill.
 * updateBill sends the update and turns the numeric result into a message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public class BillIndexAuditXgAction : PageAction<BillIndexAuditXgForm, BillIndexAuditXgServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 录制单据日期是否允许修改	
            Form.billdate.IsReadOnly = !Limit.LIMIT_UPDATE_BILLDATE;
            //预订单日期不能修改

            if (PageParams.GetValue<string>("billtype") == "310")
            {
                // This runs after the limit check, so type "310" overrides it.
                Form.billdate.IsReadOnly = true;
            }

            // A non-empty "havevoucher" map locks the date and code. Moneydata then stays editable
            // only for bills dated before begindate, and only when the month-modify limit allows
            // it.
            IHashObject hasOj = PageParams.GetValue<IHashObject>("havevoucher");
            if (hasOj != null)
            {
                if (hasOj.Count > 0)
                {
                        // 加载按钮显示时间：都不能修改
                        Form.billdate.IsEnabled = false;
                        Form.billcode.IsEnabled = false;

                        // An empty begindate leaves nothing to compare against, so Moneydata is
                        // simply disabled.
                        if (string.IsNullOrEmpty(ServerContext["begindate"].ToString()))
                        {
                            Form.Moneydata.IsEnabled = false;
                        }
                        else
                        {

                            if (PageParams.GetValue<DateTime>("billdate") < Convert.ToDateTime(ServerContext["begindate"]))
                            {
                                Form.Moneydata.IsEnabled = Limit.LIMIT_BILLCENTER_MONTHMODIFYDAY;
                            }
                            else
                            {

                                Form.Moneydata.IsEnabled = false;
                            }
                        }

                }

            }
            //如果单据类型是预订单，单据日期不允许修改。


            if (ServerContext["billtype"].ToString() == "310")
            {
                // Disabling the date here also makes doConfirm skip the server-side date check.
                Form.billdate.IsEnabled = false;  //单据日期不允许修改。

            }


        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);

            data["billnumberid"] = Form.billnumberid.Value.ToString();            //需要的id
            data["billdate"] = DateUtils.DateToStr(data["billdate"]);
            data["stypeid"] = PageParams.GetValue<string>("stypeid");

            //小额报销单据传参
            data["billtype"] = PageParams["billtype"].ToString();

            // Days defaults to 9999 when the field is hidden or left empty.
            if (Form.showDay.IsVisible)
            {
                if (data["days"] == null || data["days"].ToString()=="")
                {
                    data["days"] = 9999;
                }
            }
            else
            {
                data["days"] = 9999;
            }
            // 验证部门信息是否为空
            //部门信息是：0隐藏 1可以切换 基础数据预制部门信息灰化不能切换

            if (Form.hidDepartment.Value.ToString() == "1")
            {
                if (Form.dtypeFullName.Text == "")
                    UIUtils.CheckError(true, "部门信息不能为空，请确认！");
            }
            // Types "11" and "34" carry a month-modify flag: user "00001" always gets 1, and
            // others get the boolean limit converted by Convert.ToInt32, so 1 or 0. Every other
            // type sends 0.
            if (PageParams.GetValue<string>("billtype") == "11" || PageParams.GetValue<string>("billtype") == "34")
                data["monthmodifyday"] = UserInfo.UserID == "00001" ? 1 : Convert.ToInt32(Limit.LIMIT_BILLCENTER_MONTHMODIFYDAY);       
            else
                data["monthmodifyday"] = 0;
            //日期可修改
            if (Form.billdate.IsEnabled)
            {
                // The check answers through a callback, so updateBill runs only after the service
                // replies true.
                Service.CheckBillDateWhenSTypeIndependentOpen(data.GetValue<string>("stypeid",""), data.GetValue<DateTime>("billdate"), (r) =>
                {
                    if (!r)
                    {
                        UIUtils.CheckError(true, "单据日期不能小于分支机构本期开始时间，请调整单据日期！");
                    }
                    else
                    {
                        updateBill(data);
                    }
                });
            }
            else
            {

                updateBill(data);


            }
        }


        #region 更新单据方法





        private void updateBill(IHashObject data)
        {
            // The two lists line up entry by entry; for example, code -4 is fifth and sits beside
            // the duplicate bill number message. The full-width commas inside the messages are not
            // the ASCII separator.
            string codes = "0,-1,-2,-3,-4,-5,-6,-7,-8";
            string names = "单据修改成功,本张单据不存在,本张单据已做过月结存，不允许修改,输入的新日期小于月结存日期，不允许修改,单据编号重复，不允许修改,红冲单据，不允许修改,您没有修改红冲单据的权限，修改单据失败,录单日期必须和当期日期一致,已进行费用分摊的单据不能修改单据日期";
            Service.ShowWaiting(Form, "请稍候...");
            Service.UpdateBillIndexInfo(data, r =>
                       {
                          
                           // Zero means success; any other code goes to the alert together with
                           // both lists.
                           if (r == 0)
                           {
                               // 给出成功提示
                               new MessageBoxDelegate().doMessageBoxDelegateOk("单据修改成功！", Form);
                           }
                           else
                           {

                               new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, Form, true, false);
                              
                           }
                       });
        }

        #endregion
        public BillIndexAuditXgAction(BillIndexAuditXgForm form)
            : base(form)
		{
          	
		}
		
		public BillIndexAuditXgAction()
			: base()
		{
		
		}

        /// <summary>
        /// Builds the form from its GAML layout when none is passed to the constructor.
        /// </summary>
        protected override BillIndexAuditXgForm CreateForm()
		{
              return GamlReader.LoadForm<BillIndexAuditXgForm>("Vch/BillIndexAuditXg.gaml"); //加载界面
        }        
	} 
}
