/*
 * Client-side proxy for the system configuration service. Every public method forwards one named
 * operation to the inherited Invoke, with its arguments packed into a HashObject and aimed at the
 * service path fixed in the constructor. Most operations come in pairs: one overload returns the
 * typed result directly, and one returns nothing and hands the result to an onSuccess handler.
 * Some exist in only one of these forms. Operations without parameters still send an empty
 * HashObject, and each parameter is keyed by a literal string that matches its C# parameter name.
 * The class declares no fields, so, as far as this code goes, its methods share no state and need
 * no call order.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Adds nothing to PageServiceProxy but the service path and thin wrappers, so any rule about
    /// what these operations do lives behind the remote names they send.
    /// </summary>
    public class SystemConfigServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 实例化对象。
        /// </summary>
        public SystemConfigServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SystemConfigService.ajax")
        {
        }

        #region 系统基础设置
        /// <summary>
        /// 是否存在序列号相应的数据
        /// </summary>
        public void isExistsSerial(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // This is the callback form. It returns nothing itself, and the int result is passed
            // to onSuccess, so follow-up logic has to sit inside the handler.
            base.Invoke<int>("isExistsSerial", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在序列号相应的数据
        /// </summary>
        public int isExistsSerial()
        {
            // This is the returning form of the same operation. The int comes back as this
            // method's return value instead of through a handler, and the empty HashObject is
            // built the same way.
            return base.Invoke<int>("isExistsSerial", new HashObject());
        }

        /// <summary>
        /// 是否存在序列号相应的数据
        /// </summary>
        public void isExistsPtypeSerial(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // This is a separate operation from isExistsSerial even though the summaries match.
            // The literal "isExistsPtypeSerial" alone decides which remote check runs.
            base.Invoke<int>("isExistsPtypeSerial", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在序列号相应的数据
        /// </summary>
        public int isExistsPtypeSerial()
        {
            // This returns the raw int. The proxy gives no meaning to zero or nonzero, so callers
            // compare the value themselves.
            return base.Invoke<int>("isExistsPtypeSerial", new HashObject());
        }

        /// <summary>
        /// 是否存在入库单号相应的数据
        /// </summary>
        public void IsEntrycodeMore(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The result is typed int, not bool, like the other exists checks above, and it is
            // handed to onSuccess unchanged.
            base.Invoke<int>("IsEntrycodeMore", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在入库单号相应的数据
        /// </summary>
        public int IsEntrycodeMore()
        {
            return base.Invoke<int>("IsEntrycodeMore", new HashObject());
        }

        /// <summary>
        /// 是否存在启用多币种
        /// </summary>
        public void isExistsMoreAcCurrency( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // An empty HashObject is sent rather than null, so every call carries a parameter
            // collection even when the operation takes no arguments.
            base.Invoke<int>("isExistsMoreAcCurrency", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在启用多币种
        /// </summary>
        public int isExistsMoreAcCurrency()
        {
            return base.Invoke<int>("isExistsMoreAcCurrency", new HashObject());
        }

        /// <summary>
        /// 是否存在启用辅单位计算方式
        /// </summary>
        public void isExistsMorePTypeUnitsExt( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Same no-argument, int-result shape as its neighbors. Only the operation string tells
            // this call apart from isExistsMoreAcCurrency.
            base.Invoke<int>("isExistsMorePTypeUnitsExt", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在启用辅单位计算方式
        /// </summary>
        public int isExistsMorePTypeUnitsExt()
        {
            return base.Invoke<int>("isExistsMorePTypeUnitsExt", new HashObject());
        }

        /// <summary>
        /// This undocumented pair follows the same pattern: it sends "isExistsCargoType" with no
        /// arguments and yields an int through the handler.
        /// </summary>
        public void isExistsCargoType(WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("isExistsCargoType", new HashObject(), onSuccess);
        }

        public int isExistsCargoType()
        {
            // This is the returning counterpart: the int result is passed straight back to the
            // caller.
            return base.Invoke<int>("isExistsCargoType", new HashObject());
        }

        /// <summary>
        /// 是否存在自定义资料
        /// </summary>
        public void isExistsMorePTypeSelfData( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Same shape as the other exists checks: no arguments, int result delivered to
            // onSuccess.
            base.Invoke<int>("isExistsMorePTypeSelfData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在自定义资料
        /// </summary>
        public int isExistsMorePTypeSelfData()
        {
            return base.Invoke<int>("isExistsMorePTypeSelfData", new HashObject());
        }

        /// <summary>
        /// 是否存在组装单
        /// </summary>
        public void isExistsMoreCombination( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Again, only the operation string distinguishes this check from the ones above. The
            // argument collection is empty.
            base.Invoke<int>("isExistsMoreCombination", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 是否存在组装单
        /// </summary>
        public int isExistsMoreCombination()
        {
            return base.Invoke<int>("isExistsMoreCombination", new HashObject());
        }

        /// <summary>
        /// 检查是否有库存，销售记录
        /// </summary>
        public void CheckPriceItem( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Despite its name, this check reports through an int, the same result shape as the
            // isExists operations above.
            base.Invoke<int>("CheckPriceItem", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 检查是否有库存，销售记录
        /// </summary>
        public int CheckPriceItem()
        {
            return base.Invoke<int>("CheckPriceItem", new HashObject());
        }

        /// <summary>
        /// 检查SYS_STYPE是否有销售价目记录
        /// </summary>
        public void GetStypeInitialled( WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Unlike the checks above, this operation's result is typed bool, so the handler
            // receives true or false, not a count.
            base.Invoke<bool>("GetStypeInitialled", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 检查SYS_STYPE是否有销售价目记录
        /// </summary>
        public bool GetStypeInitialled()
        {
            return base.Invoke<bool>("GetStypeInitialled", new HashObject());
        }

        /// <summary>
        /// 会计期间的修改更新
        /// </summary>
        public void UpdateAccountsPeroid(int value, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The int is boxed into the HashObject under the key "value". That literal key, not
            // the C# parameter name, is what gets paired with the argument.
            base.Invoke<bool>("UpdateAccountsPeroid", new HashObject(new string[] { "value" }, new object[] { value }), onSuccess);
        }

        /// <summary>
        /// 会计期间的修改更新
        /// </summary>
        public bool UpdateAccountsPeroid(int value)
        {
            // This is the returning form: the same "value" entry is sent, and the bool result is
            // returned directly.
            return base.Invoke<bool>("UpdateAccountsPeroid", new HashObject(new string[] { "value" }, new object[] { value }));
        }

        /// <summary>
        /// 更新系统开关状态(data: order, stats)
        /// </summary>
        public int Update(IHashObject data)
        {
            // Only a returning form exists for Update. The whole data object is forwarded under
            // "data" without any of its entries being read or checked here.
            return base.Invoke<int>("Update", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// 系统评测信息
        /// </summary>
        public void IsNotExistsAppraisalInfo( WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Only the callback form exists for this operation. Its bool result goes to onSuccess,
            // and there is no overload that returns it.
            base.Invoke<bool>("IsNotExistsAppraisalInfo", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 系统评测信息 删除系统评测信息
        /// </summary>
        public void DeleteAppraisalBill( WebServiceSucceedEventHandler onSuccess)
        {
            // This uses the untyped Invoke with the non-generic handler, so onSuccess receives no
            // typed result from the deletion.
            base.Invoke("DeleteAppraisalBill", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 系统评测信息 删除系统评测信息
        /// </summary>
        public void DeleteAppraisalBill()
        {
            // This untyped form returns nothing, so the caller learns nothing about what was
            // removed from the return value.
            base.Invoke("DeleteAppraisalBill", new HashObject());
        }

        /// <summary>
        /// 选择序列号记录后再，清除其他单据中存在序列号初始化信息的记录
        /// </summary>
        public void ClearSerialInitInfo( WebServiceSucceedEventHandler<int> onSuccess)
        {
            // This clearing operation does yield an int, unlike ClearSerialRelation below, which
            // goes through the untyped Invoke.
            base.Invoke<int>("ClearSerialInitInfo", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 选择序列号记录后再，清除其他单据中存在序列号初始化信息的记录
        /// </summary>
        public int ClearSerialInitInfo()
        {
            // This is the returning form: the int from the clear operation is handed back as the
            // method's result.
            return base.Invoke<int>("ClearSerialInitInfo", new HashObject());
        }

        /// <summary>
        /// 清除BIZ_SERIAL_STYPE表中有且只有一条记录，而BIZ_SERIAL表无此序列号记录的记录
        /// </summary>
        public void ClearSerialRelation( WebServiceSucceedEventHandler onSuccess)
        {
            // This is untyped, so onSuccess gets no value back from the relation cleanup.
            base.Invoke("ClearSerialRelation", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 清除BIZ_SERIAL_STYPE表中有且只有一条记录，而BIZ_SERIAL表无此序列号记录的记录
        /// </summary>
        public void ClearSerialRelation()
        {
            // Same operation without a handler; nothing is returned to the caller.
            base.Invoke("ClearSerialRelation", new HashObject());
        }

        /// <summary>
        /// 还原费用单中的标准费用
        /// </summary>
        public void ClearCostPrice( WebServiceSucceedEventHandler onSuccess)
        {
            // This is untyped and takes no arguments, so the restore applies to whatever the
            // service selects. The client narrows nothing.
            base.Invoke("ClearCostPrice", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 还原费用单中的标准费用
        /// </summary>
        public void ClearCostPrice()
        {
            // This is the handler-less form of the same restore, with no return value.
            base.Invoke("ClearCostPrice", new HashObject());
        }

        /// <summary>
        /// 针对商品资料出库成本的独立开关
        /// </summary>
        public void StypeIndependentOpenConfig(int ischeck, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The flag is sent as an int under the key "ischeck". No range check happens here, so
            // any value reaches the service.
            base.Invoke<int>("StypeIndependentOpenConfig", new HashObject(new string[] { "ischeck" }, new object[] { ischeck }), onSuccess);
        }

        /// <summary>
        /// 针对商品资料出库成本的独立开关
        /// </summary>
        public int StypeIndependentOpenConfig(int ischeck)
        {
            // This is the returning form: the same "ischeck" entry is sent, and the int result is
            // returned directly.
            return base.Invoke<int>("StypeIndependentOpenConfig", new HashObject(new string[] { "ischeck" }, new object[] { ischeck }));
        }

        public void ChangeIndependentOutPrice(WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The result is a string passed to the handler. Nothing in this proxy parses or
            // validates it.
            base.Invoke<string>("ChangeIndependentOutPrice", new HashObject(), onSuccess);
        }

        public string ChangeIndependentOutPrice()
        {
            // This is the returning form of ChangeIndependentOutPrice; the string is handed back
            // unchanged.
            return base.Invoke<string>("ChangeIndependentOutPrice", new HashObject());
        }

        /// <summary>
        /// 页面加载完成或者权限发生变化后执行；当权限中都去掉“单据上显示商品规格属性”的勾时将商品单据上的FSpec字段置为空值
        /// </summary>
        public void ClearPtypeUseGoodsNum( WebServiceSucceedEventHandler onSuccess)
        {
            // The proxy does not enforce the timing described in the summary. It sends the
            // operation whenever it is called.
            base.Invoke("ClearPtypeUseGoodsNum", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 页面加载完成或者权限发生变化后执行；当权限中都去掉“单据上显示商品规格属性”的勾时将商品单据上的FSpec字段置为空值
        /// </summary>
        public void ClearPtypeUseGoodsNum()
        {
            base.Invoke("ClearPtypeUseGoodsNum", new HashObject());
        }

        /// <summary>
        /// 有借进借出的情况下，把原先的期初数据删除
        /// </summary>
        public void ClearInitLendSerial( WebServiceSucceedEventHandler onSuccess)
        {
            // This is untyped and has no arguments, so the handler gets no indication of how much
            // initial data was removed.
            base.Invoke("ClearInitLendSerial", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 有借进借出的情况下，把原先的期初数据删除
        /// </summary>
        public void ClearInitLendSerial()
        {
            base.Invoke("ClearInitLendSerial", new HashObject());
        }

        /// <summary>
        /// This undocumented pair forwards a caller-built IHashObject under the key "obj" rather
        /// than "data". Copying a neighbor's key would send the argument under a different name.
        /// </summary>
        public void ChangeCostAlgorithm(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ChangeCostAlgorithm", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// This is the handler-less form: the same "obj" entry is sent, and nothing is returned.
        /// </summary>
        public void ChangeCostAlgorithm(IHashObject obj)
        {
            base.Invoke("ChangeCostAlgorithm", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public void GetAccountStypeIsUse(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool-result callback shape with no arguments.
            base.Invoke<bool>("GetAccountStypeIsUse", new HashObject(), onSuccess);
        }

        public bool GetAccountStypeIsUse()
        {
            return base.Invoke<bool>("GetAccountStypeIsUse", new HashObject());
        }

        public void GetAssetsCardsCount(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The count arrives as an int through onSuccess; the proxy does no counting of its
            // own.
            base.Invoke<int>("GetAssetsCardsCount", new HashObject(), onSuccess);
        }

        public int GetAssetsCardsCount()
        {
            // This is the returning form: the asset card count comes straight back to the caller.
            return base.Invoke<int>("GetAssetsCardsCount", new HashObject());
        }

        /// <summary>
        /// 查询CheckLimit的值
        /// </summary>
        /// <param name="flag">1、表示查询FSeting表，否则查询FBill</param>
        public void GetCancelCheckLimit(int flag, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Only the callback form exists. The flag is forwarded without checking, so values
            // other than 1 also reach the service.
            base.Invoke<int>("GetCancelCheckLimit", new HashObject(new string[] { "flag" }, new object[] { flag }), onSuccess);
        }

        /// <summary>
        /// 根据连接字符判断账套是否中标
        /// </summary>
        /// <param name="database">类型：IN,数据库连接字符串</param>
        public void GetPosOrWeCheck(string database, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The database string is forwarded as it is. A null or empty value is not rejected
            // here.
            base.Invoke<bool>("GetPosOrWeCheck", new HashObject(new string[] { "database" }, new object[] { database }), onSuccess);
        }
        
        /// <summary>
        /// 根据连接字符判断账套是否中标
        /// </summary>
        /// <param name="database">类型：IN,数据库连接字符串</param>
        public bool GetPosOrWeCheck(string database)
        {
            // This is the returning form: the same "database" entry is sent, and the bool comes
            // back directly.
            return base.Invoke<bool>("GetPosOrWeCheck", new HashObject(new string[] { "database" }, new object[] { database }));
        }

        public void GetIsEnabledPos(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // GetIsEnabledPos, GetPosEnable and GetPosIsStart are three distinct operations. The
            // first two yield bool and the last yields an int, so they are not interchangeable.
            base.Invoke<bool>("GetIsEnabledPos", new HashObject(), onSuccess);
        }

        public bool GetIsEnabledPos()
        {
            return base.Invoke<bool>("GetIsEnabledPos", new HashObject());
        }

        public void GetGoodsStocksData(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // GetGoodsStocksData and GetGoodsStocksTotal share the same bool, no-argument shape,
            // so only the operation string tells them apart.
            base.Invoke<bool>("GetGoodsStocksData", new HashObject(), onSuccess);
        }

        public bool GetGoodsStocksData()
        {
            return base.Invoke<bool>("GetGoodsStocksData", new HashObject());
        }

        public void GetGoodsStocksTotal(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool result through the handler, with an empty argument collection.
            base.Invoke<bool>("GetGoodsStocksTotal", new HashObject(), onSuccess);
        }

        public bool GetGoodsStocksTotal()
        {
            return base.Invoke<bool>("GetGoodsStocksTotal", new HashObject());
        }
        /// <summary>
        /// 判断锁定库存是否存在数据
        /// </summary>
        public void checkGoodsStocksLockQty(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The operation string starts with a lowercase letter and is sent exactly as spelled.
            base.Invoke<bool>("checkGoodsStocksLockQty", new HashObject(), onSuccess);
        }
        /// <summary>
        /// 判断锁定库存是否存在数据
        /// </summary>
        public bool checkGoodsStocksLockQty()
        {
            // This is the returning form of the same lock-quantity check; the bool is returned
            // directly.
            return base.Invoke<bool>("checkGoodsStocksLockQty",new HashObject());
        }

        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            // Save exists only with a handler, and that handler is non-generic, so no saved result
            // is handed back.
            base.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveDigitConfiguration(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            // Unlike Save, SaveDigitConfiguration has both forms, and neither returns a value.
            base.Invoke("SaveDigitConfiguration", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveDigitConfiguration(IHashObject data)
        {
            base.Invoke("SaveDigitConfiguration", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>
        /// 修改数位时检验的返回判断
        /// </summary>
        public void CheckIsChangeDigit(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // This returns a whole IHashObject rather than a flag, so the handler reads its
            // entries itself. Which keys it holds is set by the service.
            base.Invoke<IHashObject>("CheckIsChangeDigit", new HashObject(), onSuccess);
        }

        public IHashObject CheckIsChangeDigit()
        {
            // This is the returning form: the same IHashObject comes back to the caller directly.
            return base.Invoke<IHashObject>("CheckIsChangeDigit", new HashObject());
        }

        public void CheckRegeditKey(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool result through onSuccess, with no arguments sent.
            base.Invoke<bool>("CheckRegeditKey", new HashObject(), onSuccess);
        }

        public bool CheckRegeditKey()
        {
            return base.Invoke<bool>("CheckRegeditKey", new HashObject());
        }

        public void GetMngcargospacOrFreeitemCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool-result callback shape; the returning overload follows directly
            // below.
            base.Invoke<bool>("GetMngcargospacOrFreeitemCheck", new HashObject(), onSuccess);
        }
        public bool GetMngcargospacOrFreeitemCheck()
        {
            return base.Invoke<bool>("GetMngcargospacOrFreeitemCheck", new HashObject());
        }

        /// <summary>
        /// 场景：当入库单中使用的出入库类型中设置了入库时使用入库单号或者出库时使用出库单号时，保存出库量或入库量大于０的的入库单
        /// <para>当入库单使用的出入库类型中设置有入库使用入库单号或者出库使用出库单号时，保存时检查序列号（DSP_SERIALSTYPE），只有在序列号入库成功时，才会执行入库：</para>
        /// <para>如果选择的序列号入库时间的单号没有保存成功，则提示：“序列号相关业务保存失败！(XL00098)”</para>
        /// <para>如果选择的序列号是被其他单据使用的单号，则提示：“序列号已被使用，不能保存此单据(XL00102)”</para>
        /// </summary>
        public void GetifuseentrycodeextCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Only a bool reaches the caller. The messages listed in the summary are not produced
            // anywhere in this proxy.
            base.Invoke<bool>("GetifuseentrycodeextCheck", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 场景：当入库单中使用的出入库类型中设置了入库时使用入库单号或者出库时使用出库单号时，保存出库量或入库量大于０的的入库单
        /// <para>当入库单使用的出入库类型中设置有入库使用入库单号或者出库使用出库单号时，保存时检查序列号（DSP_SERIALSTYPE），只有在序列号入库成功时，才会执行入库：</para>
        /// <para>如果选择的序列号入库时间的单号没有保存成功，则提示：“序列号相关业务保存失败！(XL00098)”</para>
        /// <para>如果选择的序列号是被其他单据使用的单号，则提示：“序列号已被使用，不能保存此单据(XL00102)”</para>
        /// </summary>
        public bool GetifuseentrycodeextCheck()
        {
            return base.Invoke<bool>("GetifuseentrycodeextCheck", new HashObject());
        }

        public void GetPosEnable(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is a different operation from GetIsEnabledPos despite the similar name; both
            // yield bool.
            base.Invoke<bool>("GetPosEnable", new HashObject(), onSuccess);
        }

        public bool GetPosEnable()
        {
            return base.Invoke<bool>("GetPosEnable", new HashObject());
        }

        public void UpdatePtype(WebServiceSucceedEventHandler onSuccess)
        {
            // Only the callback form exists, and it is untyped, so no value reaches onSuccess.
            base.Invoke("UpdatePtype", new HashObject(), onSuccess);
        }

        public void GetPosIsStart(WebServiceSucceedEventHandler<int> onSuccess)
        {
            // This reads an int rather than a bool, unlike the other POS checks.
            base.Invoke<int>("GetPosIsStart", new HashObject(), onSuccess);
        }

        public int GetPosIsStart()
        {
            return base.Invoke<int>("GetPosIsStart", new HashObject());
        }

        public void UpdatePosIsStart(WebServiceSucceedEventHandler onSuccess)
        {
            // The update sends no arguments, so the client chooses no value for it. Whatever is
            // written is decided remotely.
            base.Invoke("UpdatePosIsStart", new HashObject(), onSuccess);
        }

        public void UpdatePosIsStart()
        {
            base.Invoke("UpdatePosIsStart", new HashObject());
        }

        public void AssetsChangeCheck(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // This is callback only, and the result is an untyped IList. The service decides the
            // element types, and the handler has to cast them.
            base.Invoke<IList>("AssetsChangeCheck", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 获取系统设置中指定商品出库时方式相关联的商品
        /// </summary>
        /// <param name="onSuccess">回调返回相关联的商品数量</param>
        public void StypeSaleralation(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The result is typed IList, the same as AssetsChangeCheck, so any count has to be
            // taken from the list by the caller.
            base.Invoke<IList>("StypeSaleralation", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 固定资产初始化修改时判断是否有固定资产初始化单存在
        /// </summary>
        public void ifAssetsInit(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool result through the handler, with an empty argument collection.
            base.Invoke<bool>("ifAssetsInit", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 固定资产初始化修改时判断是否有固定资产初始化单存在
        /// </summary>
        public bool ifAssetsInit()
        {
            // This is the returning form of the same check; the bool is returned directly.
            return base.Invoke<bool>("ifAssetsInit", new HashObject());
        }

        public void isStypeInit(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool-result callback shape, paired with the returning overload below.
            base.Invoke<bool>("isStypeInit", new HashObject(), onSuccess);
        }

        public bool isStypeInit()
        {
            return base.Invoke<bool>("isStypeInit", new HashObject());
        }


        public void isStypePeriodIdentical(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is callback only with a bool result. There is no returning overload for
            // isStypePeriodIdentical.
            base.Invoke<bool>("isStypePeriodIdentical", new HashObject(), onSuccess);
        }

        public void deleteInitData(int flag, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The flag is sent under the key "flag" without a range check, and the bool result
            // goes to onSuccess.
            base.Invoke<bool>("deleteInitData", new HashObject(new string[] { "flag" }, new object[] { flag }), onSuccess);
        }

        /// <summary>
        /// 固定资产初始化1时更新系统参数字段为4，FStypeInitialIzed为3
        /// </summary>
        /// <param name="type">0、商品初始化单的更新；1、固定资产初始化的更新</param>
        public void UpdateSysDataAssets(int type, WebServiceSucceedEventHandler onSuccess)
        {
            // The type value is forwarded unchanged. Values other than the two in the summary are
            // not filtered here.
            base.Invoke("UpdateSysDataAssets", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess);
        }

        /// <summary>
        /// 固定资产初始化1时更新系统参数字段为4，FStypeInitialIzed为3
        /// </summary>
        /// <param name="type">0、商品初始化单的更新；1、固定资产初始化的更新</param>
        public void UpdateSysDataAssets(int type)
        {
            // This is the handler-less form of the same update, with no return value.
            base.Invoke("UpdateSysDataAssets", new HashObject(new string[] { "type" }, new object[] { type }));
        }

        /// <summary>
        /// 固定资产初始化1时 判断是否存在固定资产初始化单
        /// </summary>
        public void IsExistsGDZCInit(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is callback only with a bool result; no returning overload exists.
            base.Invoke<bool>("IsExistsGDZCInit", new HashObject(), onSuccess);
        }

        public void IsExistsAtypeId(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is undocumented and callback only, with a bool result and no arguments.
            base.Invoke<bool>("IsExistsAtypeId", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 切换到按照物理仓统计的时候将数据清除
        /// </summary>
        public void DeletePhysicalsStockData(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Even though this operation deletes data, it reports back a bool, which the proxy
            // passes on without interpreting.
            base.Invoke<bool>("DeletePhysicalsStockData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 批量效期作废。  
        /// </summary>
        public void InvaildAllBuyIndateData( WebServiceSucceedEventHandler onSuccess)
        {
            // This is untyped and has no arguments, so the client cannot limit which records the
            // service invalidates.
            base.Invoke("InvaildAllBuyIndateData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 批量效期作废。  
        /// </summary>
        public void InvaildAllBuyIndateData()
        {
            base.Invoke("InvaildAllBuyIndateData", new HashObject());
        }

        /// <summary>
        /// This is untyped, so onSuccess receives no value. The operation string is sent exactly as
        /// spelled.
        /// </summary>
        public void AccountingTypaCancel( WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("AccountingTypaCancel", new HashObject(), onSuccess);
        }

        public void AccountingTypaCancel()
        {
            // This is the handler-less form; nothing is returned.
            base.Invoke("AccountingTypaCancel", new HashObject());
        }

        /// <summary>
        /// 判断根据type类型到菜单中查找是否存在
        /// </summary>
        public void GetJudgeUseLanvatoTypeBillData(int type, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The type value becomes the single "type" entry, and the int result is handed to
            // onSuccess unchanged.
            base.Invoke<int>("GetJudgeUseLanvatoTypeBillData", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess);
        }

        /// <summary>
        /// 判断根据type类型到菜单中查找是否存在
        /// </summary>
        public int GetJudgeUseLanvatoTypeBillData(int type)
        {
            return base.Invoke<int>("GetJudgeUseLanvatoTypeBillData", new HashObject(new string[] { "type" }, new object[] { type }));
        }

        public void IsExistsDeliveryBill(bool check, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The bool travels under the key "check", and the result is an IList rather than a
            // bool despite the IsExists name.
            base.Invoke<IList>("IsExistsDeliveryBill", new HashObject(new string[] { "check" }, 
                new object[] { check }), onSuccess);
        }

        public IList IsExistsDeliveryBill(bool check)
        {
            // This is the returning form: the same "check" entry is sent, and the IList is
            // returned directly.
            return base.Invoke<IList>("IsExistsDeliveryBill", new HashObject(new string[] { "check" },
                new object[] { check }));
        }

        /// <summary>
        /// 判断若“初始化应收应付表”中有数据则不可清除应付相关数据
        /// </summary>
        public void paymenforbillCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This has the bool result through the handler, with no arguments; the returning form
            // follows.
            base.Invoke<bool>("paymenforbillCheck", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 判断若“初始化应收应付表”中有数据则不可清除应付相关数据
        /// </summary>
        public bool paymenforbillCheck()
        {
            // This is the returning form of the same check; the bool comes back to the caller
            // directly.
            return base.Invoke<bool>("paymenforbillCheck", new HashObject());
        }

        /// <summary>
        /// 判断帐套中不存在期初记录，则不可清除
        /// </summary>
        public void paymentforptypeCheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is a separate operation from paymenforbillCheck, whose name differs by only a
            // few letters. Keep the literal exactly as written.
            base.Invoke<bool>("paymentforptypeCheck", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 判断帐套中不存在期初记录，则不可清除
        /// </summary>
        public bool paymentforptypeCheck()
        {
            // This is the returning form of paymentforptypeCheck; the bool is returned directly.
            return base.Invoke<bool>("paymentforptypeCheck", new HashObject());
        }

        #endregion 系统基础设置
    }
}
