using Carpa.Net;

namespace CarpaServer.SMS.Proxy
{
    /// <summary>
    /// The page service of the client's SMSTemplateSet page.
    /// </summary>
    public class SMSTemplateSetServiceProxy : PageServiceProxy
    {
        public SMSTemplateSetServiceProxy()
            : base("CarpaServer/CarpaServer.SMS.SMSTemplateSetService.ajax")
        {
        }

        public System.Collections.IList LoadSMSTemplateSet()
        {
            return base.Invoke<System.Collections.IList>("LoadSMSTemplateSet", new Carpa.Collections.HashObject());
        }

        public void SaveSMSTemplate(int isset, string arg1, int id)
        {
            base.Invoke("SaveSMSTemplate", new Carpa.Collections.HashObject(new string[] { "isset", "arg1", "id" }, new object[] { isset, arg1, id }));
        }
    }
}
