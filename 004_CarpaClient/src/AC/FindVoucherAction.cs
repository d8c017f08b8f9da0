/*
 * Collects a voucher period, a voucher group and a voucher number, and asks the service for the
 * matching bill data once all three are filled. The reply arrives in a callback. The callback tags
 * the result with display flags and with the query conditions used, then stores it in
 * ReturnDataSource. Last, the dialog closes with OK, so a caller listening to the form's Ok event
 * can read the loaded bill from ReturnDataSource.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.AC
{
    [CommonAttribute.ExtendMapAttribute]
    public class FindVoucherAction : PageAction<FindVoucherForm,FindVoucherServiceProxy>
    {
        /// <summary>
        /// Null until a lookup succeeds; it is set only inside the service callback, right before
        /// the form closes with OK.
        /// </summary>
        private IHashObject returnDataSource;

        public IHashObject ReturnDataSource
        {
            get { return returnDataSource; }
            set { returnDataSource = value; }
        }

        public FindVoucherAction(FindVoucherForm form) : base(form) { }
        public FindVoucherAction() { }

        public override void Initialize()
        {
            base.Initialize();
            // A caller may preset the period; without an fperiod parameter the form keeps the
            // period it loaded with.
            if (PageParams.ContainsKey("fperiod"))
            {
                Form.Period.Value = PageParams.GetValue<int>("fperiod", 1);
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data.GetValue<string>("voucherperiod","") == "" || data.GetValue<string>("vouchergroup", "") == "" || data["voucherid"] == null)
            {
                MessageBox.Show("请填写定位条件！");
            }
            else
            {
                Service.GetBillDataSource(data.GetValue<int>("voucherperiod"), data.GetValue<int>("vouchergroup"), data.GetValue<int>("voucherid"),
                    PageParams.GetValue<string>("stypeid", ""), delegate(IHashObject result)
                  {
                      result["showsourcebill"] = 1;//显示原始单据按钮
                      result["isquerymodify"] = 0;//修改为非查询修改
                      IHashObject data2 = new HashObject();
                      data2["vgid"] = data.GetValue<int>("vouchergroup");//查询条件凭证组
                      data2["stypeid"] = PageParams.GetValue<string>("stypeid", "");//查询条件子目
                      data2["flowno"] = data.GetValue<int>("voucherid");//查询条件凭证号
                      data2["fperiod"] = data.GetValue<int>("voucherperiod");//查询条件期间
                      result["querysimpleconditions"] = data2;//简单查询条件
                      // Assigned before DoOk so Ok handlers already see the result; e.g. period 3,
                      // group 1, number 15 give vgid 1, flowno 15, fperiod 3.
                      ReturnDataSource = result;
                      Form.DoOk();
                  });
            }
        }

        protected override FindVoucherForm CreateForm()
        {
            return GamlReader.LoadForm<FindVoucherForm>("AC/FindVoucher.gaml");
        }
    }
}
