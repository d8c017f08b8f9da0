/*
 * Client proxy for the ExplainTextDialogService ajax path, exposing UploadText, which sends two
 * strings.
 */
namespace CarpaServer.Vch.Proxy    
{    
    public class ExplainTextDialogServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public ExplainTextDialogServiceProxy(): base("CarpaServer/CarpaServer.Vch.ExplainTextDialogService.ajax") {}

            /// <summary>
            /// txt and title go under keys of the same names, in that order. The handler expects a
            /// string result.
            /// </summary>
            public void UploadText(string txt, string title, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
            {            base.Invoke<string>("UploadText", new Carpa.Collections.HashObject(new string[] { "txt", "title" }, new object[] { txt, title }), onSuccess); }            

            }    
}    
