/*
 * Backs a small form that asks for a number of days. When OK is pressed, DoOK converts the form's
 * Days value to an int, passing 0 as the fallback, and stores it under "day" in resultObj.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using Carpa.Net;

namespace CarpaClient.Other.VipCard
{
    public class VipQueryCondDaysAction : PageAction<VipQueryCondDaysForm, CarpaServer.Other.VipCard.Proxy.VipQueryCondDaysServiceProxy>
    {
        /// <summary>
        /// Public so the caller can read it. Only DoOK writes to it, and only under "day", so it
        /// stays empty if the form is cancelled.
        /// </summary>
        public IHashObject resultObj = new HashObject();

        /// <summary>
        /// 有参构造函数
        /// </summary>
        public VipQueryCondDaysAction(VipQueryCondDaysForm form):base(form)
        {
        }

        /// <summary>
        /// Empty构造函数
        /// </summary>
        public VipQueryCondDaysAction()
        {
        }

        protected override VipQueryCondDaysForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipQueryCondDaysForm>("Other/VipCard/VipQueryCondDays.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoOK(object sender, EventArgs e)
        {
            resultObj["day"] = CarpaClient.FormatData.StringToInt32(Form.Days.Value.ToString(),0);
        }

        internal void DoCancle(object sender, EventArgs e)
        {
        }
    }
}
