/*
 * Creates a draft assembly or disassembly document from the record in Form.nid. doConfirm checks
 * the quantity, reads the form, adds ntype from the zz radio button and calls the service
 * AutoCaoGao asynchronously. The callback reads a result array: code 0 shows the draft details and
 * closes the form, and any other code is shown as an error message.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using System;

namespace CarpaClient.Stock
{
	/// <summary>
	/// 生成初稿
	/// </summary>
	public class ProduceModelDraftAction : PageAction<ProduceModelDraftForm, ProduceModelDraftServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// 确定
		/// </summary>
		public void doConfirm(object sender, EventArgs e)
		{
            // CheckError is called with true for any quantity of zero or below, including negative
            // values.
            if (Convert.ToDecimal(Form.qty.Value) <= 0) UIUtils.CheckError(true, "生成数量不能为0！");
            IHashObject obj = Form.SaveData();
            obj["ntype"] = Form.zz.IsChecked ? "1" : "2";     //辨别组装还是拆卸{1组装，2拆卸}
            // The heading is picked by the same zz check as ntype, so the message names the
            // document type that was requested.
            string hint = Form.zz.IsChecked ? "生成如下组装单草稿\n\n" : "生成如下拆装单草稿\n\n";
            Service.ShowWaiting(Form, "请稍候...");
            Service.AutoCaoGao(Form.nid.Value.ToString(), Convert.ToDecimal(obj["qty"]), obj["ktypeid"].ToString(), obj["ktypeid1"].ToString(), obj["ntype"].ToString(), result =>
            {
                // result[0] is the status code. On 0, result[1] holds the draft details, which are
                // shown under the heading, and the form closes only after the message box is
                // dismissed.
                if (Convert.ToInt32(result[0]) == 0)
                {
                    MessageBox.Show(string.Format("{0}{1}", hint, result[1]), () =>
                    {
                        Form.Close();
                    });
                }
                else
                {
                    // The code list and the message list are comma lists paired by position: -1
                    // maps to the first message and -6 to the last.
                    new ShowAlertMessage(Convert.ToInt32(result[0]), "-1,-2,-3,-4,-5,-6", "数量大于了99999999999999，请确认,获取单据编号失败,写单据索引表失败,获取版本号失败,试用版单据超过了上限,单据明细信息不完整").doShowMessage();
                }
            });
		}

		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="form"></param>
		public ProduceModelDraftAction(ProduceModelDraftForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 构造
		/// </summary>
		public ProduceModelDraftAction()
		{
		}

		/// <summary>
		/// 创建界面
		/// </summary>
		/// <returns></returns>
		protected override ProduceModelDraftForm CreateForm()
		{
			return GamlReader.LoadForm<ProduceModelDraftForm>("Stock/ProduceModelDraft.gaml");
		}
	}

}
