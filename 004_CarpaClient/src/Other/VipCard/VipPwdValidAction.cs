/*
 * Checks a VIP card password on the server and records the outcome for the page that opened it.
 * DoOK sends the card id from PageParams and the typed password to CheckPwd, stores the boolean
 * result in resultObj under "checkpwd", and on a mismatch clears and refocuses the password box
 * and reports an error.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Data;
using System.Json;
using System.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Carpa.Silverlight;

namespace CarpaClient.Other.VipCard
{
    public class VipPwdValidAction : PageAction<VipPwdValidForm, VipPwdValidServiceProxy>
    {

        /// <summary>
        /// Public so the caller can read "checkpwd"; Initialize sets it to false before any
        /// attempt.
        /// </summary>
        public IHashObject resultObj = new HashObject();

        public VipPwdValidAction(VipPwdValidForm form) : base(form)
        {

        }

        public VipPwdValidAction()
        {

        }
        protected override VipPwdValidForm CreateForm()
        {
            return GamlReader.LoadForm<VipPwdValidForm>("Other/VipCard/VipPwdValid.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            resultObj["checkpwd"] = false;

        }
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject obj = new HashObject();
            // A missing "cardid" parameter is sent as 0.
            obj["cardid"] = PageParams.GetValue<int>("cardid",0);
            obj["savepass"] = Form.NewPwd.Text;
            resultObj["checkpwd"] = Service.CheckPwd(obj);
           
            if (resultObj.GetValue<bool>("checkpwd", false) == false)
            {
                Form.NewPwd.Text = "";
                Form.NewPwd.Focus();
                UIUtils.CheckError(true, "密码错误，请重新录入！");
            }
        

        }

   


        internal void DoCancle(object sender, EventArgs e)
        {

        }
    }
}
