/*
 * Edits the header of an existing bill. doConfirm gathers the form values, adds the bill id, the
 * formatted date and the bill type from PageParams, and sends them to UpdateBillIndexInfo while a
 * wait indicator shows. The integer the service returns chooses the reply: 0 gives a success box,
 * and any other code goes to ShowAlertMessage with the parallel code and message lists. Initialize
 * makes the bill date read-only unless the user holds the date-update limit.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 单据修改-输入页所对应的事件.
    /// </summary>
    public class FactIndexAuditXgAction : PageAction<FactIndexAuditXgForm, CarpaServer.Stock.Proxy.FactIndexAuditXgServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.billdate.IsReadOnly = !Limit.LIMIT_UPDATE_BILLDATE;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject def = Form.SaveData(false,true);

            def["billnumberid"] = Form.billnumberid.Value.ToString();
            // The date is turned into its string form before sending, replacing the value SaveData
            // put in.
            def["billdate"] = DateUtils.DateToStr(def["billdate"]);
            def["billtype"] = PageParams["billtype"].ToString();
             

            // When hidDepartment is "1" the department is required, so an empty dtypeFullName is
            // reported as an error.
            if (Form.hidDepartment.Value.ToString() == "1")
            {
                if (Form.dtypeFullName.Text == "") UIUtils.CheckError(true, "部门信息不能为空，请确认！");
            }

            // For bill types "11" and "34", monthmodifyday comes from the
            // LIMIT_BILLCENTER_MONTHMODIFYDAY limit, except that user "00001" gets 1. Every other
            // type sends 0.
            if (PageParams.GetValue<string>("billtype") == "11" || PageParams.GetValue<string>("billtype") == "34")
                def["monthmodifyday"] = UserInfo.UserID == "00001" ? 1 : Convert.ToInt32(Limit.LIMIT_BILLCENTER_MONTHMODIFYDAY);
            else
                def["monthmodifyday"] = 0;

            // codes and names are comma lists in the same order, nine entries each. For example,
            // -4 pairs with the fifth message, the duplicate bill number one.
            var codes = "0,-1,-2,-3,-4,-5,-6,-7,-8";
            var names = "单据修改成功,本张单据不存在,本张单据已做过月结存，不允许修改,输入的新日期小于月结存日期，不允许修改,单据编号重复，不允许修改,红冲单据，不允许修改,您没有修改红冲单据的权限，修改单据失败,录单日期必须和当期日期一致,已进行费用分摊的单据不能修改单据日期";
            Service.ShowWaiting(Form, "请稍候...");
            Service.UpdateBillIndexInfo(
            def, new WebServiceSucceedEventHandler<int>(delegate(int r)
            {
                if (r == 0)
                    new MessageBoxDelegate().doMessageBoxDelegateOk("单据修改成功！",Form);
                else
                    new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0,Form,true,false);
            }));
        }

		public FactIndexAuditXgAction(FactIndexAuditXgForm form)
			: base(form)
		{
		}

		public FactIndexAuditXgAction()
		{
		}

		protected override FactIndexAuditXgForm CreateForm()
		{
			return GamlReader.LoadForm<FactIndexAuditXgForm>("Stock/FactIndexAuditXg.gaml");
		}
	}
}
