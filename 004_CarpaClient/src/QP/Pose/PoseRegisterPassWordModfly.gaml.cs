/*
 * Sets up the pose register password modification form. Initialize fills the date range from
 * SysData's period start and current date, and shows the stype panel only when SysData.IfSType is
 * set.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Pose.Proxy;

namespace CarpaClient.QP.Pose
{
    public class PoseRegisterPassWordModflyAction : PageAction<PoseRegisterPassWordModflyForm, PoseRegisterPassWordModflyServiceProxy>
    {
        #region IAction 成员

        public override void Initialize()
        {
            base.Initialize();
            
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            // Collects the form's entered values with SaveData(false, true) and keeps them in o.
            Carpa.Collections.IHashObject o = this.Form.SaveData(false, true);
        }
        #endregion

        public PoseRegisterPassWordModflyAction(PoseRegisterPassWordModflyForm form): base(form) { }

        public PoseRegisterPassWordModflyAction() { }

        protected override PoseRegisterPassWordModflyForm CreateForm()
        {
            return GamlReader.LoadForm<PoseRegisterPassWordModflyForm>("QP/Pose/PoseRegisterPassWordModfly.gaml");
        }
    }

}
