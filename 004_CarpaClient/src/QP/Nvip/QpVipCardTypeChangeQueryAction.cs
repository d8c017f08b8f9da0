/*
 * Shows a paged report of card type changes, taking its start and end dates from page parameters
 * when it opens and from a modal input page when it refreshes. The refresh handler opens
 * QpVipCardTypeChangeQueryInputAction with "notre" set to 1. On Ok it copies the returned dates
 * into the form and reloads the grid with the same parameters. Export and print rights come from
 * two Limit flags.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;



namespace CarpaClient.QP.Nvip
{
    public class QpVipCardTypeChangeQueryAction : ReportBasePager<QpVipCardTypeChangeQueryForm,QpVipCardTypeChangeQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both "startdate" and "enddate" page parameters have ToString called on them, so the
            // caller must supply both keys with values.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
        }
        public override bool ExportLimit()
        {

            return  Limit.LIMIT_QP_NIVP_CHANGE_TYPE_EXPORT;
        }

        public override bool PrintLimit()
        {

            return Limit.LIMIT_QP_NIVP_CHANGE_TYPE_PRINT;
        }
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject paramsHashObject = new HashObject();
            paramsHashObject["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(QpVipCardTypeChangeQueryInputAction));
            action.PageParams = paramsHashObject;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject extendParams = action.Form.SaveData();

                this.Form.startdate.Text = extendParams["startdate"].ToString();
                this.Form.enddate.Text = extendParams["enddate"].ToString();

                // The whole hash saved by the input form, not only the two dates, becomes the
                // grid's query parameters.
                GridPagerRefresh.doGridPagerRefresh(extendParams, null, null, this.Form.grid);
            };

        }

        public QpVipCardTypeChangeQueryAction(QpVipCardTypeChangeQueryForm form)
            : base(form)
        {
        }

        public QpVipCardTypeChangeQueryAction()
        {
        }

        protected override QpVipCardTypeChangeQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<QpVipCardTypeChangeQueryForm>("QP/Nvip/QpVipCardTypeChangeQuery.gaml");
        }
    }
}
