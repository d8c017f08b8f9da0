/*
 * Drives a query-input form for commission data. On confirm it either completes the form so the
 * opener reads the values, or passes the entered criteria to the commission query page in a new
 * MDI window and closes itself. Initialize shows two optional panels from system-wide flags.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.AdvancedCommission.Proxy;
using CarpaClient.AdvancedCommission;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using System.Data;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// 当前页面的操作类。
    /// 根据业务需要编写自定义的方法。
    /// </summary>
    public class CommissionQueryInputAction
        : ReportBasePager<CommissionQueryInputForm, CommissionQueryInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;

            Form.voucherPanel.IsVisible = SysData.isuseacsystem;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // Saving the input as the default scheme comes before the branch, so it happens in
            // both paths.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            // When the opener set notre to 1, the form only completes with Ok and no query page is
            // opened from here.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                IHashObject paras = Form.SaveData();
                // etypeid is blanked before the criteria are handed on, so the query page gets an
                // empty etypeid whatever this form held.
                paras["etypeid"] = "";
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionQueryAction));
                action.PageParams = paras;
                action.ExecuteMDI();
                Form.Close();
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form"></param>
        public CommissionQueryInputAction(CommissionQueryInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 无参数的构造函数。
        /// 自动初始化窗口对象。
        /// </summary>
        public CommissionQueryInputAction()
        {
        }
        #endregion
        #region 初始化界面
        /// <summary>
        /// 必须实现的抽象方法。
        /// 通过标记实例化的过程来创建界面对象。
        /// </summary>
        /// <returns></returns>
        protected override CommissionQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionQueryInputForm>("AdvancedCommission/CommissionQueryInput.gaml");
        }


        #endregion
    }
}
