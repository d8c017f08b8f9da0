/*
 * Declares the contract a bill implements: a boolean filter check, a hash-object parameter source,
 * a save step reporting through a callback, and a clear step.
 */
using System.Collections.Generic;
using System.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Collections;

namespace CarpaClient.PromoForBill
{
    public interface IPromoForBill
    {
        /// <summary>
        /// 查询条件过滤
        /// </summary>
        bool PromoCheckFilter();
        IHashObject PromoInParams();
        /// <summary>
        /// No value is returned; success is reported by invoking onSuccess with an IList.
        /// </summary>
        void SaveBeforePromoteData(WebServiceSucceedEventHandler<IList> onSuccess);
        void PromoClear();
    }
}
