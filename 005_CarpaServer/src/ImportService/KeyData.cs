/*
 * Supplies fixed string keys: KeyData names the fields of an imported bill row, and ConfigKeyData
 * names the import configuration entries. Each property returns a constant literal that often
 * differs from its name; for example, ProductIDKey gives "ptypeid" and StockIDKey gives "ktypeid".
 * Callers should look values up through these properties.
 */
using System.Web;

namespace CarpaServer.ImportService
{
    /// <summary>
    /// The keys are properties, not constants, so they cannot serve as case labels or attribute
    /// arguments; compare them with if tests instead.
    /// </summary>
    public static class KeyData
    {
        #region 表头字段键
        /// <summary>
        /// Code and name keys keep PascalCase text such as "ProductUserCode", while id keys use
        /// short lower-case text such as "ptypeid". Keep the text exactly as returned when reading
        /// or writing rows.
        /// </summary>
        public static string ProductUserCodeKey//商品编号
        {
            get
            {
                return "ProductUserCode";
            }
        }

        public static string ProductFullNameKey//商品名称
        {
            get
            {
                return "ProductFullName";
            }
        }

        public static string ProductIDKey//商品ID
        {
            get
            {
                return "ptypeid";
            }
        }

        public static string FreeItemValueFullNameKey//自由值名称(实值名称)
        {
            get
            {
                return "FreeItemValueFullName";
            }
        }

        public static string FreeItemValueIDKey//自由值ID(实值ID)
        {
            get
            {
                return "itemid";
            }
        }

        public static string FreeItemIsCombinedKey//组合装标志
        {
            get
            {
                return "iscombined";
            }
        }

        /// <summary>
        /// GooodsNumberKey, spelled as it stands, returns "goodsnumber".
        /// </summary>
        public static string GooodsNumberKey//串号
        {
            get
            {
                return "goodsnumber";
            }
        }

        public static string StockUserCodeKey//仓库编号
        {
            get
            {
                return "StockUserCode";
            }
        }

        public static string StockFullNameKey//仓库名称
        {
            get
            {
                return "StockFullName";
            }
        }

        public static string StockIDKey//仓库ID
        {
            get
            {
                return "ktypeid";
            }
        }

        public static string CargoUserCodeKey//库位编号
        {
            get
            {
                return "CargoUserCode";
            }
        }

        public static string CargoFullNameKey//库位名称
        {
            get
            {
                return "CargoFullName";
            }
        }

        public static string CargoIDKey//库位ID
        {
            get
            {
                return "cargoid";
            }
        }

        public static string StypeUserCodeKey//部门编号
        {
            get
            {
                return "StypeUserCode";
            }
        }

        public static string StypeFullNameKey//部门名称
        {
            get
            {
                return "StypeFullName";
            }
        }

        public static string StypeIDKey//部门ID
        {
            get
            {
                return "stypeid";
            }
        }

        public static string BtypeUserCodeKey//业务往来单位编号
        {
            get
            {
                return "BtypeUserCode";
            }
        }

        public static string BtypeFullNameKey//业务往来单位名称
        {
            get
            {
                return "BtypeFullName";
            }
        }

        public static string BtypeIDKey//业务往来单位ID
        {
            get
            {
                return "btypeid";
            }
        }

        /// <summary>
        /// FloatUnitKey gives "nqty" and BaseUnitKey gives "qty"; they are separate fields.
        /// </summary>
        public static string FloatUnitKey//浮动单位数量
        {
            get
            {
                return "nqty";
            }
        }

        public static string BaseUnitKey//基本单位数量
        {
            get
            {
                return "qty";
            }
        }

        /// <summary>
        /// Price, CostPrice and Comment are keys too, even though they lack the Key suffix.
        /// </summary>
        public static string Price//单价
        {
            get
            {
                return "price";
            }
        }

        public static string CostPrice//成本价
        {
            get
            {
                return "costprice";
            }
        }

        public static string Comment//表体备注
        {
            get
            {
                return "comment";
            }
        }

        #endregion
    }

    /// <summary>
    /// Every string key here is its property name in lower case; for example, IsCargoEnabled gives
    /// "iscargoenabled".
    /// </summary>
    public static class ConfigKeyData
    {
        #region 初期修正单中数量校验配置  
        public static string IfQtyCheckNeed  // 负库存设置项
        {
            get
            {
                return "ifqtycheckneed";
            }
        }

        public static string IfCargoCheckNeed//负库存(多库位)配置项
        {
            get
            {
                return "ifcargocheckneed";
            }
        }

        /// <summary>
        /// Returns the key text "userid", not the id of any user.
        /// </summary>
        public static string UserID //当前用户ID
        {
            get
            {
                return "userid";
            }
        }

        public static string IsFreeItemEnable //是否启用自由值
        {
            get
            {
                return "isfreeitemenable";
            }
        }

        public static string IsGoodsNumberEnabled//是否启用串号
        {
            get
            {
                return "isgoodsnumberenabled";
            }
        }

        public static string IsMutliUnitEnabled//是否启用多计量单位
        {
            get
            {
                return "ismutliunitenabled";
            }
        }

        public static string IsCargoEnabled//是否启用库位
        {
            get
            {
                return "iscargoenabled";
            }
        }

        public static string HasFloatUnit//是否单位组中是否包含浮动单位
        {
            get
            {
                return "hasfloatunit";
            }
        }

        public static string Costing//是否需要更新期初
        {
            get
            {
                return "costing";
            }
        }

        public static string AllowNegativeStock//是否启用负库存提醒
        {
            get
            {
                return "allownegativestock";
            }
        }

        public static string BtypeAll//账单类型or明细类型
        {
            get
            {
                return "btypeall";
            }
        }

        public static string BtypeType//往来单位类型
        {
            get
            {
                return "btypetype";
            }
        }
        #endregion
        /// <summary>
        /// Always returns CheckFlag.Code, whatever configuration is loaded.
        /// </summary>
        public static CheckFlag GetCheckFlag
        {
            get
            {
                return CheckFlag.Code;
            }
        }
    }
}
