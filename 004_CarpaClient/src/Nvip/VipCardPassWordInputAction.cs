/*
 * Asks for a VIP card password and checks it against the one the caller passed as "pword". A match
 * sets checkOk and closes with OK; a mismatch shows an error and leaves the form open for another
 * try.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// VipCardPassWordInputAction操作实现
    /// </summary>
    public class VipCardPassWordInputAction : PageAction<VipCardPassWordInputForm, VipCardPassWordInputServiceProxy>
    {
        string PWord;
        public bool checkOk { get; set; }

        public VipCardPassWordInputAction(VipCardPassWordInputForm form) : base(form)
        {
        }

        public VipCardPassWordInputAction()
        {
        }

        protected override VipCardPassWordInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardPassWordInputForm>("Nvip/VipCardPassWordInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // A missing pword becomes an empty string. checkOk is reset on every initialisation so
            // an earlier result is not carried over.
            PWord = PageParams.GetValue<string>("pword", "");
            checkOk = false;
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            // The typed text is trimmed, then compared exactly, including case.
            checkOk = PWord == Form.PWord.Text.Trim();
            if (checkOk)
            {
                Form.DoOk();
            }
            else
            {
                MessageBox.Show("密码错误，请确认后重试！");
            }
        }
    }
}
