/*
 * Client proxy for the CustomUtilService path. GetCustomList fetches a hash object by bill type,
 * and GetBaseData fetches one by a type id and a type string. LoadCustomData and
 * LoadCustomDataAutoDraft send the same bill type and six id strings; they differ only in whether
 * the bill is picked by an int number id or by a billguid string. Every call except GetBaseData
 * has a callback overload and an overload that returns the hash directly.
 */
namespace CarpaServer.Proxy {
    

    public class CustomUtilServiceProxy:Carpa.Net.PageServiceProxy {
        public CustomUtilServiceProxy()
            : base("CarpaServer/CarpaServer.CustomUtilService.ajax") {
        }

		
		
        
        /// <summary>
        /// The BillType value goes into the request as it is, boxed into the object array, without
        /// being turned into a number or string here.
        /// </summary>
        public void GetCustomList(CarpaServer.Common.Proxy.BillType billType,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetCustomList",new Carpa.Collections.HashObject(new[] {"billType"},new object[] {billType}),onSuccess,null);
        }
        
        public Carpa.Collections.IHashObject GetCustomList(CarpaServer.Common.Proxy.BillType billType) {
            return base.Invoke<Carpa.Collections.IHashObject>("GetCustomList",new Carpa.Collections.HashObject(new[] {"billType"},new object[] {billType}));
        }

		
		
        
        public void GetBaseData(string typeId,string type,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetBaseData",new Carpa.Collections.HashObject(new[] {"typeId","type"},new object[] {typeId,type}),onSuccess,null);
        }

		
		
        
        /// <summary>
        /// Keys and values list the eight arguments in the same order. The key "billNubmerId" is
        /// spelled the same way as the parameter, and any added argument must go in at the same
        /// position in both arrays.
        /// </summary>
        public void LoadCustomData(CarpaServer.Common.Proxy.BillType billType,int billNubmerId,string stypeid,string dbtypeid,string btypeid,string etypeid,string dtypeid,string stockid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("LoadCustomData",new Carpa.Collections.HashObject(new[] {"billType","billNubmerId","stypeid","dbtypeid","btypeid","etypeid","dtypeid","stockid"},new object[] {billType,billNubmerId,stypeid,dbtypeid,btypeid,etypeid,dtypeid,stockid}),onSuccess,null);
        }
        
        public Carpa.Collections.IHashObject LoadCustomData(CarpaServer.Common.Proxy.BillType billType,int billNubmerId,string stypeid,string dbtypeid,string btypeid,string etypeid,string dtypeid,string stockid) {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadCustomData",new Carpa.Collections.HashObject(new[] {"billType","billNubmerId","stypeid","dbtypeid","btypeid","etypeid","dtypeid","stockid"},new object[] {billType,billNubmerId,stypeid,dbtypeid,btypeid,etypeid,dtypeid,stockid}));
        }

		
		
        
        /// <summary>
        /// Has the same shape as LoadCustomData, with billguid in the second slot of both arrays in
        /// place of billNubmerId.
        /// </summary>
        public void LoadCustomDataAutoDraft(CarpaServer.Common.Proxy.BillType billType,string billguid,string stypeid,string dbtypeid,string btypeid,string etypeid,string dtypeid,string stockid,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("LoadCustomDataAutoDraft",new Carpa.Collections.HashObject(new[] {"billType","billguid","stypeid","dbtypeid","btypeid","etypeid","dtypeid","stockid"},new object[] {billType,billguid,stypeid,dbtypeid,btypeid,etypeid,dtypeid,stockid}),onSuccess,null);
        }
        
        /// <summary>
        /// Returns the hash directly, so its request must stay identical to the one built by the
        /// callback overload above.
        /// </summary>
        public Carpa.Collections.IHashObject LoadCustomDataAutoDraft(CarpaServer.Common.Proxy.BillType billType,string billguid,string stypeid,string dbtypeid,string btypeid,string etypeid,string dtypeid,string stockid) {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadCustomDataAutoDraft",new Carpa.Collections.HashObject(new[] {"billType","billguid","stypeid","dbtypeid","btypeid","etypeid","dtypeid","stockid"},new object[] {billType,billguid,stypeid,dbtypeid,btypeid,etypeid,dtypeid,stockid}));
        }
    }
}
