/*
 * Prepares an input form and, on confirm, turns its fields into a hash model. That model either
 * closes the form with OK or is passed on to BuyRequestStateQueryAction. Initialize runs the base
 * setup first and then fills both date ranges from SysData, so they start from the first day of
 * the month through the current date.
 */
using System;
using CarpaClient.Plug;
using CarpaServer.Buy.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 仕入依頼状況入力のアクション
    /// </summary>
    public class BuyRequestStateInputAction : ReportBasePager<BuyRequestStateInputForm, BuyRequestStateInputServiceProxy>
    {
        /// <summary>
        /// 既定の初期化処理を行います。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = SysData.MothFirstDay;//エディットボックスStartDateは初期日付をセット
            Form.enddate.Text = SysData.CruDate;//エディットボックスEndDateは当日をセット
            Form.requeststartdate.Text = SysData.MothFirstDay;//エディットボックスRequestStartDateは初期日付をセット
            Form.requestenddate.Text = SysData.CruDate;//エディットボックスRequestEndDateは当日をセット
            // The panel is shown only when SysData.IfSType is true.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 確認ボタン処理機能
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // The input model is collected before any branch. When UserConfig.saveinput is on, the
            // current inputs are also registered as the default scheme, whichever branch follows.
            IHashObject inputmodel = Form.SaveData(false, true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // A "notre" page parameter of 1 just closes the form with OK and opens no query page.
            // Any other value goes on to the query.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            // The query action is created by type through ObjectFactory and handed to
            // ActionFormEvent.doExecuteMdiClose together with the collected input model and this
            // form.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyRequestStateQueryAction)), inputmodel, Form);
        }
        /// <summary>
        /// 初期化
        /// </summary>
        public BuyRequestStateInputAction(BuyRequestStateInputForm form)
            : base(form)
        {
        }
        public BuyRequestStateInputAction()
            : base()
        { }

        protected override BuyRequestStateInputForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestStateInputForm>("Buy/BuyRequestStateInput.gaml");
        }
    }
}
