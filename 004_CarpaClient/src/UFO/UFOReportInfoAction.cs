/*
 * Saves edited report details. doOK collects the form data, adds the share flag from its drop-down
 * under "isshare" and passes the result to the service's Save. Only a positive result from the
 * callback shows the success message, and Form.DoOk runs from that message's callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.UFO.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.UFO
{
    public class UFOReportInfoAction : PageAction<UFOReportInfoForm, UFOReportInfoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存按扭事件
        /// </summary>
        public void doOK(object sender, EventArgs e)
        {
            IHashObject values = Form.SaveData();
            values["isshare"] = Form.drpIsShare.Value;
            
            Service.Save(values, delegate(int i)
            {
                // A zero or negative result shows nothing and leaves the form as it is.
                if (i > 0)
                {
                    MessageBox.Show("修改成功！", delegate
                    {
                        Form.DoOk();
                    });
                }
            });
        }

        #region Ctor
        public UFOReportInfoAction(UFOReportInfoForm form)
            : base(form)
        {
        }

        public UFOReportInfoAction()
        {
        }
        #endregion

        protected override UFOReportInfoForm CreateForm()
        {
            return GamlReader.LoadForm<UFOReportInfoForm>("UFO/UFOReportInfo.gaml");
        }
    }
}
