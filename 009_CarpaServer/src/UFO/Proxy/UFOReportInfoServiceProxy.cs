/*
 * Client proxy for the UFOReportInfoService ajax path, with one call, Save, that sends the data
 * map under key "data".
 */
namespace CarpaServer.UFO.Proxy    
{    
    public class UFOReportInfoServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public UFOReportInfoServiceProxy(): base("CarpaServer/CarpaServer.UFO.UFOReportInfoService.ajax") {}

            /// <summary>
            /// The handler is typed for an int result.
            /// </summary>
            public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
            {            base.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }            

            }    
}    
