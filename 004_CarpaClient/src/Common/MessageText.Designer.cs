#pragma warning disable 1591

namespace CarpaClient.Common {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MessageText {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MessageText() {
        }
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CarpaClient.Common.MessageText", typeof(MessageText).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DATAM_0 {
            get {
                return ResourceManager.GetString("DATAM_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 品牌 的本地化字符串。
        /// </summary>
        internal static string DATAM_F1 {
            get {
                return ResourceManager.GetString("DATAM_F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据整单折扣金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F10 {
            get {
                return ResourceManager.GetString("DATAM_F10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 拨出网点 的本地化字符串。
        /// </summary>
        internal static string DATAM_F100 {
            get {
                return ResourceManager.GetString("DATAM_F100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 拨入网点 的本地化字符串。
        /// </summary>
        internal static string DATAM_F101 {
            get {
                return ResourceManager.GetString("DATAM_F101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 计划号 的本地化字符串。
        /// </summary>
        internal static string DATAM_F102 {
            get {
                return ResourceManager.GetString("DATAM_F102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 注释 的本地化字符串。
        /// </summary>
        internal static string DATAM_F103 {
            get {
                return ResourceManager.GetString("DATAM_F103", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 初始数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F105 {
            get {
                return ResourceManager.GetString("DATAM_F105", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 收到数 的本地化字符串。
        /// </summary>
        internal static string DATAM_F106 {
            get {
                return ResourceManager.GetString("DATAM_F106", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分拣数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F107 {
            get {
                return ResourceManager.GetString("DATAM_F107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 验货数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F108 {
            get {
                return ResourceManager.GetString("DATAM_F108", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 包装数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F109 {
            get {
                return ResourceManager.GetString("DATAM_F109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 商品单位金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F11 {
            get {
                return ResourceManager.GetString("DATAM_F11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 装箱数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F110 {
            get {
                return ResourceManager.GetString("DATAM_F110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 装车数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F111 {
            get {
                return ResourceManager.GetString("DATAM_F111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发货数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F112 {
            get {
                return ResourceManager.GetString("DATAM_F112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 收货数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F113 {
            get {
                return ResourceManager.GetString("DATAM_F113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 到店数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F114 {
            get {
                return ResourceManager.GetString("DATAM_F114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 配送数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F115 {
            get {
                return ResourceManager.GetString("DATAM_F115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已销售数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F116 {
            get {
                return ResourceManager.GetString("DATAM_F116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 已退货数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F117 {
            get {
                return ResourceManager.GetString("DATAM_F117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 残次商品数 的本地化字符串。
        /// </summary>
        internal static string DATAM_F118 {
            get {
                return ResourceManager.GetString("DATAM_F118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 促销价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F119 {
            get {
                return ResourceManager.GetString("DATAM_F119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 类型 的本地化字符串。
        /// </summary>
        internal static string DATAM_F12 {
            get {
                return ResourceManager.GetString("DATAM_F12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据浮动折扣 的本地化字符串。
        /// </summary>
        internal static string DATAM_F120 {
            get {
                return ResourceManager.GetString("DATAM_F120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 浮动折扣金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F121 {
            get {
                return ResourceManager.GetString("DATAM_F121", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 前性质 的本地化字符串。
        /// </summary>
        internal static string DATAM_F122 {
            get {
                return ResourceManager.GetString("DATAM_F122", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 后性质 的本地化字符串。
        /// </summary>
        internal static string DATAM_F123 {
            get {
                return ResourceManager.GetString("DATAM_F123", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 代销扣率金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F124 {
            get {
                return ResourceManager.GetString("DATAM_F124", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据零售价金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F125 {
            get {
                return ResourceManager.GetString("DATAM_F125", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 外币零售价金额 的本地化字符串。
        /// </summary>
        internal static string DATAM_F126 {
            get {
                return ResourceManager.GetString("DATAM_F126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 唯一编码 的本地化字符串。
        /// </summary>
        internal static string DATAM_F127 {
            get {
                return ResourceManager.GetString("DATAM_F127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 老吊牌价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F128 {
            get {
                return ResourceManager.GetString("DATAM_F128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 吊牌价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F129 {
            get {
                return ResourceManager.GetString("DATAM_F129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 供应商 的本地化字符串。
        /// </summary>
        internal static string DATAM_F13 {
            get {
                return ResourceManager.GetString("DATAM_F13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 定额价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F130 {
            get {
                return ResourceManager.GetString("DATAM_F130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 采购价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F131 {
            get {
                return ResourceManager.GetString("DATAM_F131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 成本价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F132 {
            get {
                return ResourceManager.GetString("DATAM_F132", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 含税成本价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F133 {
            get {
                return ResourceManager.GetString("DATAM_F133", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 内部成本价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F134 {
            get {
                return ResourceManager.GetString("DATAM_F134", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 含税内部成本价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F135 {
            get {
                return ResourceManager.GetString("DATAM_F135", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 商品负责人 的本地化字符串。
        /// </summary>
        internal static string DATAM_F138 {
            get {
                return ResourceManager.GetString("DATAM_F138", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 采购商品负责人 的本地化字符串。
        /// </summary>
        internal static string DATAM_F139 {
            get {
                return ResourceManager.GetString("DATAM_F139", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 客户 的本地化字符串。
        /// </summary>
        internal static string DATAM_F14 {
            get {
                return ResourceManager.GetString("DATAM_F14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 当地币种 的本地化字符串。
        /// </summary>
        internal static string DATAM_F15 {
            get {
                return ResourceManager.GetString("DATAM_F15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据长数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F150 {
            get {
                return ResourceManager.GetString("DATAM_F150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据门店计价长数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F151 {
            get {
                return ResourceManager.GetString("DATAM_F151", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据配码 的本地化字符串。
        /// </summary>
        internal static string DATAM_F152 {
            get {
                return ResourceManager.GetString("DATAM_F152", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据颜色图片 的本地化字符串。
        /// </summary>
        internal static string DATAM_F153 {
            get {
                return ResourceManager.GetString("DATAM_F153", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据配码商品 的本地化字符串。
        /// </summary>
        internal static string DATAM_F155 {
            get {
                return ResourceManager.GetString("DATAM_F155", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 来源单据 的本地化字符串。
        /// </summary>
        internal static string DATAM_F156 {
            get {
                return ResourceManager.GetString("DATAM_F156", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 标签打印数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F157 {
            get {
                return ResourceManager.GetString("DATAM_F157", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 分拣所属排次 的本地化字符串。
        /// </summary>
        internal static string DATAM_F158 {
            get {
                return ResourceManager.GetString("DATAM_F158", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 经营方式 的本地化字符串。
        /// </summary>
        internal static string DATAM_F16 {
            get {
                return ResourceManager.GetString("DATAM_F16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 长数量 的本地化字符串。
        /// </summary>
        internal static string DATAM_F2 {
            get {
                return ResourceManager.GetString("DATAM_F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 发票类型 的本地化字符串。
        /// </summary>
        internal static string DATAM_F210 {
            get {
                return ResourceManager.GetString("DATAM_F210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 标准运价 的本地化字符串。
        /// </summary>
        internal static string DATAM_F3 {
            get {
                return ResourceManager.GetString("DATAM_F3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 运输里程 的本地化字符串。
        /// </summary>
        internal static string DATAM_F4 {
            get {
                return ResourceManager.GetString("DATAM_F4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 经营方式切换日期 的本地化字符串。
        /// </summary>
        internal static string DATAM_F5 {
            get {
                return ResourceManager.GetString("DATAM_F5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据供应商扣率一 的本地化字符串。
        /// </summary>
        internal static string DATAM_F6 {
            get {
                return ResourceManager.GetString("DATAM_F6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 单据供应商扣率二 的本地化字符串。
        /// </summary>
        internal static string DATAM_F7 {
            get {
                return ResourceManager.GetString("DATAM_F7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 结算日 的本地化字符串。
        /// </summary>
        internal static string DATAM_F8 {
            get {
                return ResourceManager.GetString("DATAM_F8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 目标货品编码 的本地化字符串。
        /// </summary>
        internal static string DATAM_F9 {
            get {
                return ResourceManager.GetString("DATAM_F9", resourceCulture);
            }
        }
    }
}
