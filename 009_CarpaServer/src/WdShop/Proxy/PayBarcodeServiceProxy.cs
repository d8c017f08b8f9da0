/*
 * Client-side proxy for the pay barcode service endpoint. Each method packs its arguments into a
 * HashObject by position and passes it with an operation name to the inherited Invoke. GetImgList
 * and GetPreOrderStatus have both callback and blocking forms. getBarcodeAgain returns a string
 * only through its callback, and DeletePayBarcode delivers no result value. The class keeps no
 * state between calls.
 */
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class PayBarcodeServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PayBarcodeServiceProxy():base("CarpaServer/CarpaServer.WdShop.PayBarcodeService.ajax") {}
		public void getBarcodeAgain(string enCodeString,string preorderid,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			
			string methodName = "getBarcodeAgain";
			string[] parameterNames = new string[]{"enCodeString","preorderid"};
			// The names and values arrays both list enCodeString first and preorderid second.
			// Reordering only one of them sends each value under the other's key.
			object[] parameterValues = new object[]{enCodeString,preorderid};
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
        public void GetImgList(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {

            string methodName = "GetImgList";
            string[] parameterNames = new string[] { "ptypeid" };
            object[] parameterValues = new object[] { ptypeid };
            // The IList result goes to onSuccess, with null passed in the final slot.
            base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        public IList GetImgList(string ptypeid)
        {

            string methodName = "GetImgList";
            string[] parameterNames = new string[] { "ptypeid" };
            object[] parameterValues = new object[] { ptypeid };
            return base.Invoke<IList>(methodName, new HashObject(parameterNames, parameterValues));
        }
        public void GetPreOrderStatus(int billnumberid, string preorderid, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {

            string methodName = "GetPreOrderStatus";
            string[] parameterNames = new string[] { "billnumberid", "preorderid" };
            // billnumberid is boxed as an int alongside the string preorderid, and both are paired
            // by index.
            object[] parameterValues = new object[] { billnumberid, preorderid };
            base.Invoke<IHashObject>(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }

        public IHashObject GetPreOrderStatus(int billnumberid, string preorderid)
        {

            string methodName = "GetPreOrderStatus";
            string[] parameterNames = new string[] { "billnumberid", "preorderid" };
            object[] parameterValues = new object[] { billnumberid, preorderid };
            // This blocking form returns the IHashObject from Invoke as is.
            return base.Invoke<IHashObject>(methodName, new HashObject(parameterNames, parameterValues));
        }
        public void DeletePayBarcode(string payBarcodePath, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            
            string methodName = "DeletePayBarcode";
            string[] parameterNames = new string[]{"payBarcodePath"};
            object[] parameterValues = new object[]{payBarcodePath};
            // This uses the non-generic Invoke and handler, so onSuccess receives no data.
            base.Invoke(methodName, new HashObject(parameterNames, parameterValues), onSuccess, null);
        }
	}
}
