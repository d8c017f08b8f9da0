/*
 * Collects the criteria for a query page. On confirm it can first save the current input as the
 * default scheme, then reads the form into a row and tidies the serial filter. It then opens
 * WxBxQueryBaseAction with that row and closes this input form.
 */
using System;


using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Repair.Proxy;
using SelneFen.Repair;

namespace CarpaClient.Repair
{
    public class WxBxInputAction : ReportBasePager<WxBxInputForm, WxBxInputServiceProxy>
    {
        #region 初始化开始
        public override void Initialize()
        {
            base.Initialize();
            // Limits which characters the serial field accepts to the application-wide serial
            // filter set.
            this.Form.serial.FilterChars = AppUtils.GetSerialFilterChars();
        }
        #endregion

        #region 事件

        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            //保存默认方案
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            var row = this.Form.SaveData();

            // A missing or null serial becomes an empty string, so the ToString call below always
            // has a value to work on.
            if (!row.ContainsKey("serial") || row["serial"] == null)
            {
                row["serial"] = "";
            }

            // Wraps each percent sign in brackets, the form SQL Server LIKE patterns read as a
            // literal percent; for example "A%1" becomes "A[%]1".
            row["serial"] = row["serial"].ToString().Replace("%", "[%]");
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(WxBxQueryBaseAction)), row, this.Form);

        }
        #endregion

        #region 构造函数
        public WxBxInputAction(WxBxInputForm form)
            : base(form)
        {

        }
        public WxBxInputAction()
        {

        }
        protected override WxBxInputForm CreateForm()
        {
            return GamlReader.LoadForm<WxBxInputForm>("Repair/WxBxInput.gaml");
        }
        #endregion
    }
}
