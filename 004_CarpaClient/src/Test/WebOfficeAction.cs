/*
 * Page action that loads its form from a GAML file, gives Form.wb a width of 900, a site-relative
 * page address and closing on Esc, and has a handler that creates an ActiveX object in the browser
 * and calls Init on it.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Test;
using CarpaClient.Utils;
using System.Windows.Browser;
using CarpaServer.Test.Proxy;
namespace CarpaClient.Test {
    public class WebOfficeAction:PageAction<WebOfficeForm,WebOfficeServiceProxy> {        

        public override void Initialize()  {
            base.Initialize();
            Form.wb.Width = 900;                        
            Form.wb.Url = "~/Test/WebOffice.aspx";     
            Form.wb.IsCloseInEsc = true;
        }
        public void test(object sender,EventArgs e) {
            
            // The object is built through the host page's window, so this handler works only where
            // the browser provides ActiveXObject.
            ScriptObject obj = HtmlPage.Window.CreateInstance("ActiveXObject", "WebOfficeAX.WebOffice");
          
            obj.Invoke("Init","test","test","test");
            
        }
        public WebOfficeAction(WebOfficeForm form)
            : base(form)
        { }
        public WebOfficeAction()
        { }
        protected override WebOfficeForm CreateForm() {
            return GamlReader.LoadForm<WebOfficeForm>("Test/WebOffice.gaml");
        }       
    }
}
