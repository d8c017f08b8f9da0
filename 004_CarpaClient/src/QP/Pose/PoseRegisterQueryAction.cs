/*
 * Query dialog for the POS register report. The branch panel is shown only when SysData.IfSType is
 * set. On confirm it either closes with Ok for a re-query (notre = 1) or passes the saved form
 * data to PoseRegisterMainAction.
 */
#region

using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Pose.Proxy;

#endregion

namespace CarpaClient.QP.Pose
{
    public class PoseRegisterQueryAction : PageAction<PoseRegisterQueryForm, PoseRegisterQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hoData = Form.SaveData();
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                // The report opens in the MDI area with the form data through doExecuteMdiClose,
                // which also receives this form.
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PoseRegisterMainAction)), hoData, Form);
            }
        }

        public PoseRegisterQueryAction(PoseRegisterQueryForm form)
            : base(form)
        {
        }

        public PoseRegisterQueryAction() { }

        #region Base Members

        protected override PoseRegisterQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PoseRegisterQueryForm>("QP/Pose/PoseRegisterQuery.gaml");
        }

        #endregion
    }
}
