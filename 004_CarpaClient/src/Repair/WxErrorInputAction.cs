/*
 * Collects the conditions typed into the error-input form and hands them to WxErrorAction.
 * doConfirm reads the form into a hash object and stores the input as the default scheme when
 * UserConfig.saveinput is set. It then runs the target page with those values through
 * ActionFormEvent, which also receives this form.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Repair.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Repair
{
    public class WxErrorInputAction : ReportBasePager<WxErrorInputForm, WxErrorInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
         
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject ho = new HashObject();
            PageAction a = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Repair.WxErrorAction));
            ho = Form.SaveData();  
            // The scheme is registered before the target page is opened.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
              
            
            new ActionFormEvent().doExecuteMdiClose(a, ho, Form);

        }
        public WxErrorInputAction(WxErrorInputForm form)
            : base(form)
        { }

        public WxErrorInputAction()
        { }

        protected override WxErrorInputForm CreateForm()
        {
            return GamlReader.LoadForm<WxErrorInputForm>("Repair/WxErrorInput.gaml");
        }
    }
}
