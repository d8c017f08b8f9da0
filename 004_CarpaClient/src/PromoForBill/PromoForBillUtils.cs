/*
 * Declares the contract a bill form implements for promotion handling, a generic result callback,
 * and a generic interface that exposes a selected row. In IPromoBill, SaveBeforePromoteData is
 * asynchronous and reports back an IList through its callback, while the other members run
 * synchronously.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using System.Windows.Controls;

namespace CarpaClient.PromoForBill
{
    #region 中间弹框回调
    public delegate void PromoSelectedFormActionHander<T>(T result);
    #endregion

    public interface IPromoBill
    {
        /// <summary>
        /// 促销判断至少有一行商品有商品
        /// </summary>
        /// <returns></returns>
        bool PromoCheckFilter();
        /// <summary>
        /// 促销需要传买单据主表里面的数据
        /// </summary>
        /// <returns></returns>
        IHashObject PromoInParams();

        /// <summary>
        /// 促销前需要保存数据
        /// </summary>
        /// <param name="onSuccess">方法回调</param>
        void SaveBeforePromoteData(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess); 
        /// <summary>
        /// 促销清除，需进行此方法
        /// </summary>
        void PromoClear();
        /// <summary>
        /// 取消促销，需进行此方法
        /// </summary>
        void PromoRollBack();
    }

    public interface IPromoReturn<T>
    {
        /// <summary>
        /// SelectedRowData is read-write, so the same object can both receive and hand back the
        /// chosen row.
        /// </summary>
        T SelectedRowData { get; set;}
    }

    

}
