/*
 * Proxy that sends POS voucher checks and a conversion request to the PoseBalanceToBillService
 * path. The three checks each send one posvchid string under the key "posvchid" and come in
 * callback and blocking pairs. ReturnPosToSaleBill sends a whole bill object and gets an
 * IHashObject back. The class holds no fields, so the caller decides in which order the checks and
 * the conversion run.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.QP.Pose.Proxy{

    public class PoseBalanceToBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PoseBalanceToBillServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PoseBalanceToBillService.ajax")
        {
        }
        /// <summary>
        /// The callback form hands the bool to onSuccess and passes null as the last Invoke
        /// argument. The blocking overload below returns the same bool.
        /// </summary>
        public void CheckBaseInfoIsWrong(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("CheckBaseInfoIsWrong",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}), onSuccess, null);
        }
        public bool CheckBaseInfoIsWrong(string posvchid)
        {
            return this.Invoke<bool>("CheckBaseInfoIsWrong",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}));
        }

        public void CheckVipIsWrong(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("CheckVipIsWrong",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}), onSuccess, null);
        }
        public bool CheckVipIsWrong(string posvchid)
        {
            return this.Invoke<bool>("CheckVipIsWrong",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}));
        }

        /// <summary>
        /// Unlike the two bool checks, this one yields an int, with the same single posvchid key.
        /// </summary>
        public void CheckPassDate(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("CheckPassDate",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}), onSuccess, null);
        }
        public int CheckPassDate(string posvchid)
        {
            return this.Invoke<int>("CheckPassDate",new Carpa.Collections.HashObject(new string[]{"posvchid"}, new object[]{posvchid}));
        }

        /// <summary>
        /// The bill object travels as the single value under the key "bill". The result is an
        /// IHashObject, given to onSuccess here or returned by the overload below.
        /// </summary>
        public void ReturnPosToSaleBill(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject > onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("ReturnPosToSaleBill",new Carpa.Collections.HashObject(new string[]{"bill"}, new object[]{bill}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject ReturnPosToSaleBill(Carpa.Collections.IHashObject bill)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("ReturnPosToSaleBill",new Carpa.Collections.HashObject(new string[]{"bill"}, new object[]{bill}));
        }


    }}
