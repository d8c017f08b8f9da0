/*
 * Client proxy with two asynchronous calls: FindAllPoint sends no arguments and reads an
 * IHashObject reply, while PoinsSave sends the points string through the untyped Invoke.
 */
namespace CarpaServer.Test.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class MyTestServiceProxy : PageServiceProxy
    {

        public MyTestServiceProxy()
            : base("CarpaServer/CarpaServer.Test.MyTestService.ajax")
        {
        }
        
        public void FindAllPoint( WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("FindAllPoint", new HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// The points value goes out as one string under the key points.
        /// </summary>
        public void PoinsSave( string points ,WebServiceSucceedEventHandler onSuccess )
        {
            this.Invoke("PoinsSave", new HashObject(new string[] { "points" }, new object[] { points }), onSuccess, null);
        }
    }
}
