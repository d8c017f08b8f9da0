/*
 * Client proxy for the OrderAlarmService ajax path. BuyOrderAlerm and SaleOrderAlerm each come in
 * two forms. One hands an IList to a callback. The other returns the IList straight from Invoke.
 * Both forms send the single int under the key "day".
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PersonalHomePage.Proxy {
    public class OrderAlarmServiceProxy : PageServiceProxy {
        public OrderAlarmServiceProxy()
            : base("CarpaServer/CarpaServer.PersonalHomePage.OrderAlarmService.ajax") { }
        /// <summary>
        /// Callback form: the result list is delivered to onSuccess, and this method itself returns
        /// nothing.
        /// </summary>
        public void BuyOrderAlerm(int day,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("BuyOrderAlerm", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "day"
                    },new object []{
                        day
                    }), onSuccess);
        }

        /// <summary>
        /// Return form: the same remote name and arguments as the callback overload, but the IList
        /// from Invoke is returned directly to the caller.
        /// </summary>
        public System.Collections.IList BuyOrderAlerm(int day) {
            return Invoke<System.Collections.IList>("BuyOrderAlerm", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "day"
                    },new object []{
                        day
                    }));
        }

        /// <summary>
        /// Callback form for the sale side. It differs from BuyOrderAlerm only in the remote name
        /// "SaleOrderAlerm".
        /// </summary>
        public void SaleOrderAlerm(int day,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("SaleOrderAlerm", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "day"
                    },new object []{
                        day
                    }), onSuccess);
        }

        /// <summary>
        /// Return form of SaleOrderAlerm. The list from Invoke is returned as is.
        /// </summary>
        public System.Collections.IList SaleOrderAlerm(int day) {
            return Invoke<System.Collections.IList>("SaleOrderAlerm", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "day"
                    },new object []{
                        day
                    }));
        }
    }
}
