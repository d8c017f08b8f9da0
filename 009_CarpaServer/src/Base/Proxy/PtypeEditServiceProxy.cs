/*
 * Forwards calls to the remote PtypeEditService operations. Each public method packs its arguments
 * into a HashObject whose name array and value list are matched by position, then calls the
 * inherited Invoke with an operation name. Most operations come in two forms: one takes a
 * WebServiceSucceedEventHandler and passes the reply to it, and the other returns the reply
 * directly. The class declares no fields, so calls share no state here and need no order. The only
 * logic beyond forwarding is delImg, which reduces DelImg's reply to a bool.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// The endpoint path is fixed in the parameterless constructor's base call, so every instance
    /// targets the same ajax service. The class offers no way to point an instance at a different
    /// one.
    /// </summary>
    public class PtypeEditServiceProxy : PageServiceProxy {
    
        /// <summary>
        /// create instance of PtypeEditServiceProxy
        /// </summary>
        public PtypeEditServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeEditService.ajax") {
        }
        
        /// <summary>
        /// Callback form: it returns nothing itself and passes the reply, read as IHashObject, to
        /// onSuccess. The whole data object travels under the single key "data". Its inner fields
        /// are neither checked nor reshaped here.
        /// </summary>
        public void ToUpperORLowerPage(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(new string[] { "data" }, data), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject ToUpperORLowerPage(IHashObject data) {
            // This sends the same request as the callback form above, but the reply becomes this
            // method's return value instead of going to a handler. The same pairing holds for
            // every two-form operation below.
            return Invoke<IHashObject>("ToUpperORLowerPage", new HashObject(new string[] { "data" }, data));
        }
        
        public void GetPtypeDataList(string ptypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The type argument given to Invoke sets the type the reply is read as. Both overloads
            // of an operation use the same type, so changing one without the other would make the
            // two forms disagree.
            Invoke<IList>("GetPtypeDataList", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetPtypeDataList(string ptypeid) {
            return Invoke<IList>("GetPtypeDataList", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        public void GetCustomField(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetCustomField", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject GetCustomField(string ptypeid) {
            return Invoke<IHashObject>("GetCustomField", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        public void GetStockList(string ptypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetStockList", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetStockList(string ptypeid) {
            return Invoke<IList>("GetStockList", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// GetBaseAttachFiles_Copy and GetImgList_Copy are operations separate from
        /// GetBaseAttachFiles and GetImgList, because the name string is all that picks the
        /// operation. GetBaseAttachFiles_Copy also takes a plain pid string, while
        /// GetBaseAttachFiles takes a _params hash.
        /// </summary>
        public void GetBaseAttachFiles_Copy(string pid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetBaseAttachFiles_Copy", new HashObject(new string[] { "pid" }, pid), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetBaseAttachFiles_Copy(string pid) {
            return Invoke<IList>("GetBaseAttachFiles_Copy", new HashObject(new string[] { "pid" }, pid));
        }
        
        public void GetImgList_Copy(string ptypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetImgList_Copy", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetImgList_Copy(string ptypeid) {
            return Invoke<IList>("GetImgList_Copy", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// There are no arguments, but an empty HashObject is still passed, so Invoke receives a
        /// parameter object and never null. The same holds for every other parameterless call in
        /// the class.
        /// </summary>
        public void GetCustomName(WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetCustomName", new HashObject(), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetCustomName() {
            return Invoke<IList>("GetCustomName", new HashObject());
        }
        
        public void checkLanvatoTypeIdIsUsed(string lanvatotypeid, string typeid, WebServiceSucceedEventHandler<string> onSuccess) {
            // Two values are sent as "lanvatotypeid" then "typeid". Swapping the order of either
            // list sends each id under the other's name without any compile-time error.
            Invoke<string>("checkLanvatoTypeIdIsUsed", new HashObject(new string[] { "lanvatotypeid", "typeid" }, lanvatotypeid, typeid), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string checkLanvatoTypeIdIsUsed(string lanvatotypeid, string typeid) {
            // This is the returning twin of the call above, with the same two keys in the same
            // order. If the server renames a parameter, both overloads must change together.
            return Invoke<string>("checkLanvatoTypeIdIsUsed", new HashObject(new string[] { "lanvatotypeid", "typeid" }, lanvatotypeid, typeid));
        }
        
        /// <summary>
        /// Both ptypeid and units go out as strings. Nothing parses units here, so the server
        /// receives exactly the text the caller holds.
        /// </summary>
        public void SetedEntryCodeIsReadOnly(string ptypeid, string units, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("SetedEntryCodeIsReadOnly", new HashObject(new string[] { "ptypeid", "units" }, ptypeid, units), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool SetedEntryCodeIsReadOnly(string ptypeid, string units) {
            return Invoke<bool>("SetedEntryCodeIsReadOnly", new HashObject(new string[] { "ptypeid", "units" }, ptypeid, units));
        }
        
        /// <summary>
        /// This uses the non-generic Invoke and handler, so the caller gets no result value.
        /// CleaerMultiEntryCodeInfo exists only in this callback form.
        /// </summary>
        public void CleaerMultiEntryCodeInfo(string ptypeid, WebServiceSucceedEventHandler onSuccess) {
            Invoke("CleaerMultiEntryCodeInfo", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        public void GetDeletedandstopbuyById(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("GetDeletedandstopbuyById", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject GetDeletedandstopbuyById(string ptypeid) {
            return Invoke<IHashObject>("GetDeletedandstopbuyById", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// getPriceNameSet exists only as a callback. GetPriceColumn near the end of the class is a
        /// different operation that returns its list directly.
        /// </summary>
        public void getPriceNameSet(WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("getPriceNameSet", new HashObject(), onSuccess);
        }
        
        /// <summary>
        /// The key here is "pdata", unlike the "data" and "obj" keys used elsewhere. Each key is
        /// fixed per operation, and a key used by one operation cannot stand in for another's.
        /// </summary>
        public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, pdata), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject getBase(IHashObject pdata) {
            return Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, pdata));
        }
        
        /// <summary>
        /// GetInisflag, IsIPrecise and IsPrecise take an stypeid rather than a ptypeid. The key
        /// string matches that parameter name exactly.
        /// </summary>
        public void GetInisflag(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("GetInisflag", new HashObject(new string[] { "stypeid" }, stypeid), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool GetInisflag(string stypeid) {
            return Invoke<bool>("GetInisflag", new HashObject(new string[] { "stypeid" }, stypeid));
        }
        
        public void GetImgList(string ptypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetImgList", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetImgList(string ptypeid) {
            return Invoke<IList>("GetImgList", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// DelTemp has no result in either form. The returning overload below is void as well, so
        /// the two differ only in whether a handler is passed.
        /// </summary>
        public void DelTemp(string ptypeid, WebServiceSucceedEventHandler onSuccess) {
            Invoke("DelTemp", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        public void DelTemp(string ptypeid) {
            Invoke("DelTemp", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// Three values go under three keys in this order. defalutUnitsid is a hash object rather
        /// than a single id and is sent as-is. Neither overload yields a value.
        /// </summary>
        public void CheckEntrycode(string ptypeid, string defaultPtypeentrycode, IHashObject defalutUnitsid, WebServiceSucceedEventHandler onSuccess) {
            Invoke("CheckEntrycode", new HashObject(new string[] { "ptypeid", "defaultPtypeentrycode", "defalutUnitsid" }, ptypeid, defaultPtypeentrycode, defalutUnitsid), onSuccess);
        }
        
        public void CheckEntrycode(string ptypeid, string defaultPtypeentrycode, IHashObject defalutUnitsid) {
            Invoke("CheckEntrycode", new HashObject(new string[] { "ptypeid", "defaultPtypeentrycode", "defalutUnitsid" }, ptypeid, defaultPtypeentrycode, defalutUnitsid));
        }
        
        /// <summary>
        /// unitsidNew and unitsidOld are ints, so they go out as numbers. Example: calling with
        /// (id, 3, 5) sends unitsidNew 3 and unitsidOld 5; swapping the two arguments swaps which
        /// value the server reads as new and which as old.
        /// </summary>
        public void UpdateEntrycodeUnits(string ptypeid, int unitsidNew, int unitsidOld, WebServiceSucceedEventHandler onSuccess) {
            Invoke("UpdateEntrycodeUnits", new HashObject(new string[] { "ptypeid", "unitsidNew", "unitsidOld" }, ptypeid, unitsidNew, unitsidOld), onSuccess);
        }
        
        public void UpdateEntrycodeUnits(string ptypeid, int unitsidNew, int unitsidOld) {
            Invoke("UpdateEntrycodeUnits", new HashObject(new string[] { "ptypeid", "unitsidNew", "unitsidOld" }, ptypeid, unitsidNew, unitsidOld));
        }
        
        /// <summary>
        /// DelNotExistUnitEntrycode exists only in this callback form and returns no value.
        /// </summary>
        public void DelNotExistUnitEntrycode(string ptypeid, WebServiceSucceedEventHandler onSuccess) {
            Invoke("DelNotExistUnitEntrycode", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <summary>
        /// SaveUnit exists only as a callback and reports no value. SavePtype, further down, reads
        /// a bool instead.
        /// </summary>
        public void SaveUnit(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            Invoke("SaveUnit", new HashObject(new string[] { "data" }, data), onSuccess);
        }
        
        /// <summary>
        /// No product id or other argument is sent. The reply therefore cannot vary by anything the
        /// caller passes.
        /// </summary>
        public void CheckCanSerial(WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("CheckCanSerial", new HashObject(), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool CheckCanSerial() {
            return Invoke<bool>("CheckCanSerial", new HashObject());
        }
        
        /// <summary>
        /// ExistsFullName, SyncPtypeInfo, ExistsEntryCode and ExistsUserCode each send one hash
        /// under "obj" and read a string back. The meaning of that string is set by the server and
        /// is not interpreted here.
        /// </summary>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("ExistsFullName", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string ExistsFullName(IHashObject obj) {
            return Invoke<string>("ExistsFullName", new HashObject(new string[] { "obj" }, obj));
        }
        
        public void SyncPtypeInfo(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("SyncPtypeInfo", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string SyncPtypeInfo(IHashObject obj) {
            return Invoke<string>("SyncPtypeInfo", new HashObject(new string[] { "obj" }, obj));
        }
        
        public void ExistsEntryCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("ExistsEntryCode", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string ExistsEntryCode(IHashObject obj) {
            return Invoke<string>("ExistsEntryCode", new HashObject(new string[] { "obj" }, obj));
        }
        
        /// <summary>
        /// AddCategory and AddPtype exist only as callbacks. The bool from the reply reaches
        /// onSuccess unchanged.
        /// </summary>
        public void AddCategory(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("AddCategory", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        public void AddPtype(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("AddPtype", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <summary>
        /// flag is a string, not a bool. Whatever text the caller passes goes to the server under
        /// "flag" untouched.
        /// </summary>
        public void FillMultibarcode(string ptypeid, string flag, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("FillMultibarcode", new HashObject(new string[] { "ptypeid", "flag" }, ptypeid, flag), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject FillMultibarcode(string ptypeid, string flag) {
            return Invoke<IHashObject>("FillMultibarcode", new HashObject(new string[] { "ptypeid", "flag" }, ptypeid, flag));
        }
        
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("ExistsUserCode", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string ExistsUserCode(IHashObject obj) {
            return Invoke<string>("ExistsUserCode", new HashObject(new string[] { "obj" }, obj));
        }
        
        /// <summary>
        /// ExistsUnitsid, IsUsedUnitsid and DelUnitsidEntyrcode all use the non-generic Invoke.
        /// Neither overload of any of them hands a value back to the caller.
        /// </summary>
        public void ExistsUnitsid(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
            Invoke("ExistsUnitsid", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        public void ExistsUnitsid(IHashObject obj) {
            Invoke("ExistsUnitsid", new HashObject(new string[] { "obj" }, obj));
        }
        
        public void IsUsedUnitsid(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
            Invoke("IsUsedUnitsid", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        public void IsUsedUnitsid(IHashObject obj) {
            Invoke("IsUsedUnitsid", new HashObject(new string[] { "obj" }, obj));
        }
        
        public void DelUnitsidEntyrcode(IHashObject obj, WebServiceSucceedEventHandler onSuccess) {
            Invoke("DelUnitsidEntyrcode", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        public void DelUnitsidEntyrcode(IHashObject obj) {
            Invoke("DelUnitsidEntyrcode", new HashObject(new string[] { "obj" }, obj));
        }
        
        /// <summary>
        /// The reply is read as an int. unitid is a string here, while UpdateEntrycodeUnits takes
        /// unit ids as ints, so a caller holding an int must convert it before calling.
        /// </summary>
        public void IsUsedUnitsidByTables(string unitid, string ptypeid, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("IsUsedUnitsidByTables", new HashObject(new string[] { "unitid", "ptypeid" }, unitid, ptypeid), onSuccess);
        }
        
        /// <returns>object of int</returns>
        public int IsUsedUnitsidByTables(string unitid, string ptypeid) {
            return Invoke<int>("IsUsedUnitsidByTables", new HashObject(new string[] { "unitid", "ptypeid" }, unitid, ptypeid));
        }
        
        /// <summary>
        /// SavePtype exists only as a callback, reading a bool from the reply.
        /// </summary>
        public void SavePtype(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("SavePtype", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <summary>
        /// Five strings are keyed in parameter order. If "pid" were moved to the front of the names
        /// without moving pid in the values, customitemid would arrive under "pid" and each other
        /// value would shift one key along.
        /// </summary>
        public void UpdateCustomItem(string customitemid, string customitemfrom, string customitemname, string customitemrefid, string pid, WebServiceSucceedEventHandler onSuccess) {
            Invoke("UpdateCustomItem", new HashObject(new string[] { "customitemid", "customitemfrom", "customitemname", "customitemrefid", "pid" }, customitemid, customitemfrom, customitemname, customitemrefid, pid), onSuccess);
        }
        
        /// <summary>
        /// This passes on the raw delete reply. delImg below wraps this same call, so any change to
        /// the reply's "re" field affects both methods.
        /// </summary>
        public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("DelImg", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <summary>
        /// The edit page's delete of one picture: DelImg, answering whether the server deleted it ("re" 0).
        /// </summary>
        public void delImg(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            // Example replies: a null reply gives false, and a reply without "re" falls back to -1
            // and gives false. A reply with "re" of 0 gives true, and any other value, such as 1,
            // gives false. delImg has no returning form. It differs from DelImg only by letter
            // case, so picking the wrong one yields the raw hash instead of the bool.
            DelImg(obj, result => onSuccess(result != null && result.GetValue<int>("re", -1) == 0));
        }
        
        /// <summary>
        /// checkSerial is a different operation from CheckCanSerial. It sends a hash under "obj"
        /// and reads a hash back, while CheckCanSerial sends nothing and reads a bool.
        /// </summary>
        public void checkSerial(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("checkSerial", new HashObject(new string[] { "obj" }, obj), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject checkSerial(IHashObject obj) {
            return Invoke<IHashObject>("checkSerial", new HashObject(new string[] { "obj" }, obj));
        }
        
        public void CheckIsPass(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("CheckIsPass", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool CheckIsPass(string ptypeid) {
            return Invoke<bool>("CheckIsPass", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// The combination checks are three separate server operations. Each sends only ptypeid and
        /// reads a bool, and none calls another here, so a caller who needs several answers must
        /// make each call.
        /// </summary>
        public void CheckPTypeCanBeSetCombined(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("CheckPTypeCanBeSetCombined", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool CheckPTypeCanBeSetCombined(string ptypeid) {
            return Invoke<bool>("CheckPTypeCanBeSetCombined", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        public void CheckPTypeHasUsedByCombinationTemplate(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("CheckPTypeHasUsedByCombinationTemplate", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool CheckPTypeHasUsedByCombinationTemplate(string ptypeid) {
            return Invoke<bool>("CheckPTypeHasUsedByCombinationTemplate", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        public void CheckCombinePTypeHasTemplate(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("CheckCombinePTypeHasTemplate", new HashObject(new string[] { "ptypeid" }, ptypeid), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool CheckCombinePTypeHasTemplate(string ptypeid) {
            return Invoke<bool>("CheckCombinePTypeHasTemplate", new HashObject(new string[] { "ptypeid" }, ptypeid));
        }
        
        /// <summary>
        /// The whole stockList travels as a single value under "stockList". An IList is not an
        /// object[], so it is not spread across several keys.
        /// </summary>
        public void DefaultStockIsStop(IList stockList, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("DefaultStockIsStop", new HashObject(new string[] { "stockList" }, stockList), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string DefaultStockIsStop(IList stockList) {
            return Invoke<string>("DefaultStockIsStop", new HashObject(new string[] { "stockList" }, stockList));
        }
        
        /// <summary>
        /// This takes one string rather than a list. The key "V3Stock" keeps the parameter's
        /// capitals exactly.
        /// </summary>
        public void V3DefaultStockIsStop(string V3Stock, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("V3DefaultStockIsStop", new HashObject(new string[] { "V3Stock" }, V3Stock), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string V3DefaultStockIsStop(string V3Stock) {
            return Invoke<string>("V3DefaultStockIsStop", new HashObject(new string[] { "V3Stock" }, V3Stock));
        }
        
        /// <summary>
        /// IsIPrecise and IsPrecise take identical arguments and differ on this side only in the
        /// name string. Sending the wrong string would call the other operation with no
        /// compile-time error.
        /// </summary>
        public void IsIPrecise(string stypeid, string editText, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("IsIPrecise", new HashObject(new string[] { "stypeid", "editText" }, stypeid, editText), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject IsIPrecise(string stypeid, string editText) {
            return Invoke<IHashObject>("IsIPrecise", new HashObject(new string[] { "stypeid", "editText" }, stypeid, editText));
        }
        
        public void IsPrecise(string stypeid, string editText, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("IsPrecise", new HashObject(new string[] { "stypeid", "editText" }, stypeid, editText), onSuccess);
        }
        
        /// <returns>object of IHashObject</returns>
        public IHashObject IsPrecise(string stypeid, string editText) {
            return Invoke<IHashObject>("IsPrecise", new HashObject(new string[] { "stypeid", "editText" }, stypeid, editText));
        }
        
        public void GetInitStockData(WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetInitStockData", new HashObject(), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList GetInitStockData() {
            return Invoke<IList>("GetInitStockData", new HashObject());
        }
        
        /// <summary>
        /// The stock is identified by its full name under "kFullname", not by an id. Whatever name
        /// text the caller holds is used as the lookup value.
        /// </summary>
        public void isStop(string kFullname, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("isStop", new HashObject(new string[] { "kFullname" }, kFullname), onSuccess);
        }
        
        /// <returns>object of bool</returns>
        public bool isStop(string kFullname) {
            return Invoke<bool>("isStop", new HashObject(new string[] { "kFullname" }, kFullname));
        }
        
        /// <summary>
        /// entrycodes is a single string. Nothing here splits, joins or validates it, so any
        /// formatting of several codes is left to the caller.
        /// </summary>
        public void CheckCodeRepeat(string typeid, string entrycodes, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("CheckCodeRepeat", new HashObject(new string[] { "typeid", "entrycodes" }, typeid, entrycodes), onSuccess);
        }
        
        /// <returns>object of string</returns>
        public string CheckCodeRepeat(string typeid, string entrycodes) {
            return Invoke<string>("CheckCodeRepeat", new HashObject(new string[] { "typeid", "entrycodes" }, typeid, entrycodes));
        }
        
        public void InitInventoryType(WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("InitInventoryType", new HashObject(), onSuccess);
        }
        
        /// <returns>object of IList</returns>
        public IList InitInventoryType() {
            return Invoke<IList>("InitInventoryType", new HashObject());
        }
        
        /// <summary>
        /// The key "_params" includes the leading underscore. The whole hash is sent as one value.
        /// </summary>
        public void GetBaseAttachFiles(IHashObject _params, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetBaseAttachFiles", new HashObject(new string[] { "_params" }, _params), onSuccess);
        }
        
        /// <summary>
        /// UpLoadSaveData exists only as a callback and reads a list back. fileInfo is sent as one
        /// hash under "fileInfo".
        /// </summary>
        public void UpLoadSaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("UpLoadSaveData", new HashObject(new string[] { "fileInfo" }, fileInfo), onSuccess);
        }
        
        /// <summary>
        /// The reply is read as an int. This operation exists only in callback form.
        /// </summary>
        public void DeleteRowData(IHashObject row, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("DeleteRowData", new HashObject(new string[] { "row" }, row), onSuccess);
        }
        
        /// <summary>
        /// No argument is sent, so nothing identifying an attachment goes out from this method.
        /// </summary>
        public void DelAttachFile(WebServiceSucceedEventHandler onSuccess) {
            Invoke("DelAttachFile", new HashObject(), onSuccess);
        }
        
        public void DelAttachFile() {
            Invoke("DelAttachFile", new HashObject());
        }

        /// <summary>
        /// From here to the end of the class, only returning forms exist. Values are given as an
        /// explicit object array, still matched by position to the names.
        /// </summary>
        public IHashObject GetBigPcode(string parID, string type) {
            return Invoke<IHashObject>("GetBigPcode", new HashObject(new string[] { "parID", "type" }, new object[] { parID, type }));
        }

        /// <summary>
        /// This call is GetBigPcode plus ktypeid as a third key. The three names and the three
        /// values must stay in matching positions.
        /// </summary>
        public IHashObject GetSlBigPcode(string parID, string type, string ktypeid) {
            return Invoke<IHashObject>("GetSlBigPcode", new HashObject(new string[] { "parID", "type", "ktypeid" }, new object[] { parID, type, ktypeid }));
        }

        /// <summary>
        /// isIncrease is sent as an int, not a bool, and the call reads no result.
        /// </summary>
        public void DoIncreaseNumberChange(int isIncrease) {
            Invoke("DoIncreaseNumberChange", new HashObject(new string[] { "isIncrease" }, new object[] { isIncrease }));
        }

        /// <summary>
        /// Whether the brand (pptypeid) stands in the brand information.
        /// </summary>
        public bool CheckPPTypeExist(string pptypeid) {
            return Invoke<bool>("CheckPPTypeExist", new HashObject(new string[] { "pptypeid" }, new object[] { pptypeid }));
        }

        /// <summary>
        /// The brand's record (ppsonnum: how many brands it holds).
        /// </summary>
        public IHashObject GetPPtypeInfo(string pptypeid) {
            return Invoke<IHashObject>("GetPPtypeInfo", new HashObject(new string[] { "pptypeid" }, new object[] { pptypeid }));
        }

        /// <summary>
        /// The product's record (costmode: its cost method; the opening stock page reads it).
        /// </summary>
        public IHashObject GetPtypeInfo(string ptypeid) {
            return Invoke<IHashObject>("GetPtypeInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        /// <summary>
        /// The price types shown as price columns (prtypeid, prdisname).
        /// </summary>
        public IList GetPriceColumn() {
            // An empty HashObject is sent, and the rows of the returned list are not checked here.
            return Invoke<IList>("GetPriceColumn", new HashObject());
        }
    }
}
