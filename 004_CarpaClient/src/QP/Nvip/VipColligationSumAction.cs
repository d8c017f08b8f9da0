/*
 * Paged member summary report whose print and export permissions come from fixed Limit flags.
 * doConfirm opens a modal date-range dialog. After that dialog's OK, it either refreshes this
 * page's grid with the returned parameters or opens a new instance of this report with them.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// PageAction: QP.Nvip.VipColligationSumAction
    /// </summary>
    public class VipColligationSumAction : ReportBasePager<VipColligationSumForm, VipColligationSumServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //导出
        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_NIVP_SUM_EXPORT;
        }

        //打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_NIVP_SUM_PRINT;
        }

        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            var dateSelectAction = ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            // notre is set to 1 going into the dialog, and the branch below reads it back from the
            // dialog's returned parameters.
            dateSelectAction.PageParams["notre"] = "1";
            dateSelectAction.ExecuteModal();
            dateSelectAction.Form.Ok += (objectOk, eOk) =>
            {
                IHashObject queryParams = dateSelectAction.Form.PageParams;
                // A returned notre of 1 reloads this grid in place. Any other value opens the
                // report in a new MDI page, and this form is passed along.
                if (queryParams.GetValue<int>("notre") == 1)
                {
                    GridPagerRefresh.doGridPagerRefresh(queryParams, null, null, this.Form.grid);
                }
                else
                {
                    new ActionFormEvent().doExecuteMDI(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(VipColligationSumAction)), queryParams, this.Form);
                }
            };
        }
        #region Contructor
        public VipColligationSumAction(VipColligationSumForm form)
            : base(form)
        {
        }

        public VipColligationSumAction()
        {
        }
        #endregion
        protected override VipColligationSumForm CreateForm()
        {
            return GamlReader.LoadForm<VipColligationSumForm>("QP/Nvip/VipColligationSum.gaml");
        }
    }
}
