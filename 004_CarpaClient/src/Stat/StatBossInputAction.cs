/*
 * Collects the date range, and the stype choice when it is enabled, for the boss-message report,
 * then passes the form data on to a StatBossListAction page. Initialize sets the defaults after
 * the base setup. doConfirm may first register the default scheme, then reads the form and calls
 * ActionFormEvent.doExecuteMdiClose with a new list action, the data and this form.
 */
namespace CarpaClient.Stat
{
    using System;
    using CarpaServer.Stat.Proxy;

    /// <summary>
    /// 老板消息 输入页面 Action。
    /// </summary>
    public class StatBossInputAction : ReportBasePager<StatBossInputForm, StatBossInputServiceProxy>
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The defaults span SysData.MothFirstDay to SysData.CruDate, and the stype panel is
            // visible only when SysData.IfSType is set.
            this.Form.startdate.Value = SysData.MothFirstDay;
            this.Form.enddate.Value = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }


        #region 功能事件


        /// <summary>
        /// 确定。
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        public void doConfirm(object sender, EventArgs e)
        {
            // The default scheme is registered only when UserConfig.saveinput is on, and this
            // happens before the form data is read.
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            Carpa.Collections.IHashObject data = this.Form.SaveData();
            new ActionFormEvent().doExecuteMdiClose(Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.QP.Stat.StatBossListAction)), data, this.Form);
        }

        #endregion


        #region 构造函数


        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="form">窗体</param>
        public StatBossInputAction(StatBossInputForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public StatBossInputAction()
        {
        }


        #endregion


        #region 加载


        /// <summary>
        /// 重载CreateForm。
        /// </summary>
        protected override StatBossInputForm CreateForm()
        {
            // Builds the form from the Stat/StatBossInput.gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StatBossInputForm>("Stat/StatBossInput.gaml");
        }


        #endregion
    }
}
