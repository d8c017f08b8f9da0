/*
 * Wraps calls to BillCenter_PHService. Each method packs its arguments into a HashObject keyed by
 * the parameter names and passes that, the remote method name and the onSuccess callback to the
 * inherited Invoke, with null as the fourth argument. Most methods deliver their typed result to
 * the callback and return nothing. DeleteBill also has an overload that returns the IHashObject
 * from Invoke directly.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
    public class BillCenter_PHServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The base string is built from "CarpaServer/", the namespace-qualified service name and
        /// ".ajax".
        /// </summary>
        public BillCenter_PHServiceProxy()
            : base("CarpaServer/CarpaServer.BillCenter.BillCenter_PHService.ajax")
        {
        }

        public void SearchDraft(string iVchcode, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("SearchDraft", 
                               new HashObject("iVchcode" , iVchcode), 
                               onSuccess, 
                               null);
        }

        public void DeleteBill(IHashObject RowData, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("DeleteBill", 
                                     new HashObject("RowData" , RowData), 
                                     onSuccess, 
                                     null);
        }

        /// <summary>
        /// Uses the same remote method name and argument key as the callback overload above, but
        /// gives the result back as this method's return value.
        /// </summary>
        public IHashObject DeleteBill(IHashObject RowData) 
        {
            return this.Invoke<IHashObject>("DeleteBill", 
                                     new HashObject("RowData" , RowData)); 
        }

        /// <summary>
        /// Sends three named values. NewValue is a plain string, and this class does no conversion
        /// to the column's type.
        /// </summary>
        public void ModifyInfo(IHashObject RowData, string ColumnName, string NewValue, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("ModifyInfo", 
                               new HashObject("RowData" , RowData,
                    "ColumnName" , ColumnName,
                    "NewValue" , NewValue), 
                               onSuccess, 
                               null);
        }

        /// <summary>
        /// The whole IList goes under the single key "data". An empty list is passed on unchanged.
        /// </summary>
        public void CopyBill(IList data, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("CopyBill", 
                                     new HashObject("data" , data), 
                                     onSuccess, 
                                     null);
        }

        /// <summary>
        /// The keys keep the parameters' own capitalisation, "VchCode" and "Vchtypeno". Renaming a
        /// parameter does not change its key string.
        /// </summary>
        public void ConvertBill(string VchCode, Int32 Vchtypeno, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("ConvertBill", 
                               new HashObject("VchCode" , VchCode,
                    "Vchtypeno" , Vchtypeno), 
                               onSuccess, 
                               null);
        }

        public void RedWord(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("RedWord", 
                                     new HashObject("data" , data), 
                                     onSuccess, 
                                     null);
        }



    }
}
