/*
 * Validates the UFO bill query date range, then opens UFOPageAction as an MDI window with this
 * page's parameters plus the query input, and closes the input with Ok. When that page is closed,
 * UFOPageAction's Timer, reached through the type rather than an instance, is stopped.
 */
using System;
using CarpaServer.UFO.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System;
using System.Collections.Generic;
using CarpaClient.UFO;
using CarpaClient.Plug;

namespace CarpaClient.UFO
{
    /// <summary>
    /// UFOBillQueryInput输入Action
    /// </summary>
    public class UFOBillQueryInputAction :
         ReportBasePager<UFOBillQueryInputForm, UFOBillQueryInputServiceProxy>
    {
        #region Action生命周期

        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion        

        internal void doConfirm(object sender, EventArgs e)
        {
            //确定并查询
            IHashObject data = Form.SaveData(false, true);

            // The empty checks come first, so the date comparison below only runs when both dates
            // were filled in.
            UIUtils.CheckError(data.GetValue<string>("begindate") == "", "请选择开始时间！");

            UIUtils.CheckError(data.GetValue<string>("enddate") == "", "请选择结束时间！");

            // Equal dates pass; only an end earlier than the begin date fails.
            UIUtils.CheckError(data.GetValue<DateTime>("enddate") < data.GetValue<DateTime>("begindate"), "结束时间不能小于开始时间，请确认！");
            IHashObject queryData = Form.SaveData(false, true);

            if (UserConfig.saveinput)
                //保存设置
                schemeEvent.DefaultSchemeRegClick(true);

            PageAction uFOPageAction = ObjectFactory.Create<PageAction>(typeof(UFOPageAction), new object[0]);
            // Page parameters are copied first and query data second, so a query key replaces the
            // same key from the page parameters.
            PageParams.CopyTo(uFOPageAction.PageParams);
            queryData.CopyTo(uFOPageAction.PageParams);
            uFOPageAction.ExecuteMDI();
            uFOPageAction.Form.Closed += (sender1, e1) =>
             {
                 UFOPageAction.Timer.Stop();
             };
            Form.DoOk();

        }

        #region 构造函数及 相关方法
        public UFOBillQueryInputAction(UFOBillQueryInputForm form)
            : base(form)
        {
        }

        public UFOBillQueryInputAction()
            : base()
        {
        }

        protected override UFOBillQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<UFOBillQueryInputForm>("UFO/UFOBillQueryInput.gaml");
        }
        #endregion
    }
}
