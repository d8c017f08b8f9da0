/*
 * Saves a whitelist of up to ten user names from the form's text boxes. Blank entries are dropped,
 * and the rest are packed under consecutive numeric keys. If at least one name was entered, the
 * list is sent to the service and the form closes.
 */
using CarpaServer.WeiXinPublic.Proxy;
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


namespace CarpaClient.WeiXinPublic
{
    public class WxCardWhiteListSetAction : PageAction<WxCardWhiteListSetForm, WxCardWhiteListSetServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // Each box is trimmed, so text made only of spaces counts as empty and is skipped.
            string[] arrayWhiteList = { 
                                      Form.white.Text.Trim(), 
                                      Form.white1.Text.Trim(),
                                      Form.white2.Text.Trim(),
                                      Form.white3.Text.Trim(),
                                      Form.white4.Text.Trim(),
                                      Form.white5.Text.Trim(),
                                      Form.white6.Text.Trim(),
                                      Form.white7.Text.Trim(),
                                      Form.white8.Text.Trim(),
                                      Form.white9.Text.Trim(),};
            IHashObject hash = new HashObject();
            foreach (string str in arrayWhiteList)
            {
                if (!string.IsNullOrEmpty(str))
                    hash.Add(hash.Count.ToString(), str);
            }

            // The service is called only after this check shows that at least one name was kept.
            UIUtils.CheckError(hash.Count == 0,"未输入任何用户名，请检查!");

            Service.SetWhiteList(hash);
            Form.Close();
        }

        public WxCardWhiteListSetAction(WxCardWhiteListSetForm form)
            : base(form)
        { }

        public WxCardWhiteListSetAction()
        { }

        protected override WxCardWhiteListSetForm CreateForm()
        {
            // The page layout comes from a gaml file loaded at runtime, not from compiled markup.
            return GamlReader.LoadForm<WxCardWhiteListSetForm>("WeiXinPublic/WxCardWhiteListSet.gaml");
        }
    }


}
