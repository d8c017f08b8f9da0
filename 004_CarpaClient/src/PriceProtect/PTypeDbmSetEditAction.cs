/*
 * Page action that saves a user-entered code for a product. On confirm it reads the form, adds the
 * btypeid page parameter, and sends both to SaveUserCode while a wait indicator shows; the
 * server's reply list then decides whether to report a duplicate, close the form, or show a
 * message.
 */
using Galbenia.Windows.Controls;
using System.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.PriceProtect
{
    /// <summary>
    /// 录入用户代码
    /// </summary>
    public class PTypeDbmSetEditAction : PageAction<PTypeDbmSetEditForm, CarpaServer.PriceProtect.Proxy.PTypeDbmSetEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// 保存用户代码
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            var queryParmas = Form.SaveData();
			// btypeid comes from the page parameters set by the opener, not from the form.
			queryParmas["btypeid"] = PageParams.GetValue<string>("btypeid");
            Service.ShowWaiting(Form, "请稍候...");
            Service.SaveUserCode(queryParmas,delegate(IList result)
            {
                // The reply list holds a status code in slot 0 and message text or the clashing
                // product in slot 1. A code of 0 closes the form, -1 reports a duplicate, and any
                // other code shows slot 1.
                var msgint = System.Convert.ToInt32(result[0]);
                if (msgint == -1)//录入的自定义编号重复
                {
                    UIUtils.CheckError(true, Form.cusercode.Value + "与商品" + result[1] + "自定义编号重复！请确认后录入！");
                }
                else if (msgint == 0) Form.DoOk();
                else MessageBox.Show(result[1] + "");
            });
        }


		public PTypeDbmSetEditAction(PTypeDbmSetEditForm form) : base(form)
		{
		}

		public PTypeDbmSetEditAction() { }

		#region 其他方法
		/// <summary>
		/// 创建表单对象
		/// </summary>
		/// <returns>表单对象</returns>
		protected override PTypeDbmSetEditForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<PTypeDbmSetEditForm>("PriceProtect/PTypeDbmSetEdit.gaml");
		}
		
		#endregion
	}
}
