using System.Resources;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Utils
{
    /// <summary>
    /// [WebType] exposes this enum to the web script side, so renaming a member changes what the
    /// client sees.
    /// </summary>
    [WebType]
    public enum BtypeTypeEnum
    { 
        Btype=1,
        Dealbtype=2
    }

    /// <summary>
    /// 获取配置数据的回调方法。
    /// </summary>
    /// <returns>返回配置数据。</returns>
    public delegate IHashObject GetConfigData();

    /// <summary>
    /// 获取用户数据的回调方法。
    /// 将用户主键(UserID)作为参数，由回调方法获取用户数据(通常为一个自定义的结构(Struct)对象)，并返回。
    /// </summary>
    /// <typeparam name="T">指定对象的类型。通常是一个自定义的结构(Struct)类型。</typeparam>
    /// <param name="userID">用户主键。</param>
    /// <returns>返回以用户主键获取用户数据(通常为一个自定义的结构(Struct)对象)。如果未找到返回null或default(T)。</returns>
    public delegate T GetUserData<T>(string userID);

    /// <summary>
    /// 购物车中表格名称
    /// </summary>
    [WebType]
    public enum CargoNameList
    {
        /// <summary>
        /// [WebType] enum; members run 0, 1 and 2 and name the cargo column for single, inbound and
        /// outbound grids.
        /// </summary>
        CargoId,
        InCargoId,
        OutCargoId
    }
    /// <summary>
    /// 登陆方式标识（正常登陆和关联登陆）
    /// </summary>
    [WebType]
    public enum LoginModeEnum
    { 
        /// <summary>
        /// Implicit values: GeneralLogin is 0 and AssociateLogin is 1.
        /// </summary>
        GeneralLogin,
        AssociateLogin
    }
    /// <summary>
    /// 价格类型
    /// </summary>
    [WebType]
    public enum SalePriceTypeList
    {
        /// <summary>
        /// Values 1 to 10 map to sale price numbers; there is no member for 0, so a zero value
        /// matches no name.
        /// </summary>
        presaleprice1 = 1,       // 销售单价1
        presaleprice2 = 2,       // 销售单价2
        presaleprice3 = 3,       // 销售单价3
        presaleprice4 = 4,       // 销售单价4
        presaleprice5 = 5,       // 销售单价5
        presaleprice6 = 6,       // 销售单价6
        presaleprice7 = 7,       // 销售单价7
        presaleprice8 = 8,       // 销售单价8
        presaleprice9 = 9,       // 销售单价9
        presaleprice10 = 10,       // 销售单价10
        /// <summary>
        /// Retail, highest and lowest price follow the sale prices at 11 to 13.
        /// </summary>
        retailprice = 11,        // 零售价
        topsaleprice = 12,       // 最高售价
        lowsaleprice = 13       // 最低售价
    }

    /// <summary>
    /// 取几个表格类型
    /// </summary>
    [WebType]
    public enum GridNameList
    {
        /// <summary>
        /// Grid, GridIn and GridOut map by position to CargoId, InCargoId and OutCargoId.
        /// </summary>
        Grid,
        GridIn,
        GridOut
    }
}
