/*
 * Page action for a move-message dialog. Its move button sends ExecuteMove to the service proxy,
 * and when the call reports back it shows a success message and closes the form only after that
 * message is dismissed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.NewOA;
using CarpaServer.NewOA.Proxy;
using CarpaClient.QP;
using CarpaClient;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using NewOA = CarpaServer.NewOA;

namespace CarpaClient.NewOA
{
    public class BBS_ColMessageMoveAction : PageAction<BBS_ColMessageMoveForm, BBS_ColMessageMoveServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoBtnMoveClick(object sender, EventArgs e)
        {
            // The close sits inside both callbacks, so the form stays open until the server call
            // has returned and the user has acknowledged the message.
            Service.ExecuteMove(500, delegate
            {
                MessageBox.Show("搬移成功！", delegate
                {
                    Form.Close();
                });
            });
        }

        public BBS_ColMessageMoveAction(BBS_ColMessageMoveForm form)
            : base(form)
        {
        }

        public BBS_ColMessageMoveAction()
        {
        }

        protected override BBS_ColMessageMoveForm CreateForm()
        {
            // The form layout comes from the gaml file at this path.
            return GamlReader.LoadForm<BBS_ColMessageMoveForm>("NewOA/BBS_ColMessageMove.gaml");
        }
    }
}
