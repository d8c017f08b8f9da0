/*
 * Fills this page's grid from a modal query dialog. doInput opens PosSaleSerialQueryAction with
 * "notre" set to 1. When that dialog raises Ok, its saved field data is passed to GridPagerRefresh
 * for this form's grid. The page layout itself is loaded from a GAML file.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.QP.Pose
{
    public class PosSaleSerialMainAction : PageAction<PosSaleSerialMainForm, CarpaServer.QP.Pose.Proxy.PosSaleSerialMainServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }
       
        public void doInput(object sender, System.EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PosSaleSerialQueryAction));
            var pms = new HashObject();
            // In the other input actions shown here, a "notre" value of 1 makes confirm close the
            // dialog through DoOk instead of opening a report window.
            pms["notre"] = 1;
            action.PageParams = pms;
            action.ExecuteModal();
            // The handler reads the dialog's fields only when Ok fires, so the refresh uses what
            // the user confirmed.
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(data, null, null, this.Form.grid);
            };
        }

       
        public PosSaleSerialMainAction(PosSaleSerialMainForm form)
            : base(form)
        {
        }

        public PosSaleSerialMainAction()
        {
        }
        protected override PosSaleSerialMainForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleSerialMainForm>("QP/Pose/PosSaleSerialMain.gaml");
        }

    }
}
