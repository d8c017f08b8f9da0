/*
 * Backs the input form for the vip card count report. Initialize sets the date range from
 * SysData.MothFirstDay to SysData.CruDate. doConfirm gathers the inputs and may store them as the
 * default scheme. It then either closes with DoOk or opens VipCardNumAction with the gathered
 * values.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.QP.QPSelector;
using CarpaClient.QP.Base;

namespace CarpaClient.QP.Nvip
{
    public class VipCardNumInputAction : ReportBasePager<VipCardNumInputForm, VipCardNumInputServiceProxy>
    {
        #region Event



        public VipCardNumInputAction(VipCardNumInputForm form) : base(form)
        {
        }

        public VipCardNumInputAction()
        {
        }

        #endregion

        #region override function
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;


        }





        #endregion

        #region doEvent

        public void doConfirm(object sender, EventArgs e)
        {
            // The values are collected first, so both branches below work with the same input.
            var param = Form.SaveData();

            if (UserConfig.saveinput)
            {
                // This runs only when UserConfig.saveinput is set and happens before either
                // branch.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A notre value of 1 hands control back to the caller through DoOk instead of starting
            // the report.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(VipCardNumAction)), param, Form);

        }

        #endregion

        protected override VipCardNumInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardNumInputForm>("QP/Nvip/VipCardNumInput.gaml");
        }
    }
}
