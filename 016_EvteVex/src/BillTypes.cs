/*
 * Shared types for bills and SKU settings. BillTypes holds key constants and the bill state enum.
 * SkuType takes the SKU type rows fetched by AppUtils.SkuType and derives the display captions and
 * show-code flags for SKU1 and SKU2. SysConfig is a field-less singleton, so each GetSysCon call
 * fetches the system parameter table through BaseInfoCache for the current login user and reads
 * one code from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using EvteVex.BaseInfo;
using EvteVex.SysUtils;

namespace EvteVex
{
    /// <summary>
    /// 与单据相关的枚举常量
    /// 包括单据状态，单据各控件之间的关系配置
    /// </summary>
    
    [Serializable]
    public sealed class BillTypes
    {
        /// <summary>
        /// 颜色编码列表[如：红.蓝.绿]
        /// </summary>
        public const string DF_ColorList = "_colorList";
        /// <summary>
        /// 尺寸编码列表[如：S.M.L.XL]
        /// </summary>
        public const string DF_SizeList = "_sizeList";
        /// <summary>
        /// 数量细节表格数据[如：商品数量在某ean下的细节数量]
        /// </summary>
        public const string DF_DetailQty = "_detailQty";

        /// <summary>
        /// 单据状态枚举
        /// </summary>
        public enum BillState
        {
            /// <summary>
            /// 可编辑的状态(草稿)
            /// </summary>
            BS_Edit,
            /// <summary>
            /// 已审核，对应订单汇总里的二级，已生成下级单据
            /// </summary>
            BS_ReadOnly,
            /// <summary>
            /// 已删除
            /// </summary>
            BS_Error
        }
    }
    /// <summary>
    /// SKU名称(SkuType)，用于不同的系统需要更换名称( 1 颜色=>展示类型，2 尺寸=>系列)
    /// </summary>
    [Serializable]
    public sealed class SkuType
    {
        #region 变量定义
        /// <summary>
        /// The initial empty list is replaced in the constructor by the list passed in.
        /// </summary>
        private IList _lstSKUType = new List<object>();
        private string _SKU1Caption = "";
        private string _SKU2Caption = "";
        private bool _SKU1ShowCode = false;
        private bool _SKU2ShowCode = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化SkuType
        /// </summary>
        /// <param name="lstSKUType">SkuType值列表</param>
        public SkuType(IList lstSKUType)
        {
            SetSkuType(lstSKUType);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置SKU名称
        /// </summary>
        /// <param name="lstSKUType">SKU名称</param>
        private void SetSkuType(IList lstSKUType)
        {
            // The caller's list is kept by reference, not copied.
            _lstSKUType = lstSKUType;
            int nIndex = -1;

            //获得SKU1的名称
            nIndex = _lstSKUType.GetListIndex("typeid", 1,0);
            // This finds the entry whose typeid is 1. When none exists, an empty HashObject stands
            // in, so the caption falls back to the literal default and showcode is false.
            IHashObject iSKUItem = nIndex >= 0 ? _lstSKUType[nIndex] as IHashObject : new HashObject();
            // An empty or missing typename keeps the default caption. A typename of 展示类型 becomes
            // the SKU1 caption.
            _SKU1Caption = string.IsNullOrEmpty(iSKUItem.GetValue<string>("typename")) ? "颜色" : iSKUItem.GetValue<string>("typename");
            _SKU1ShowCode = iSKUItem.GetValue<bool>("showcode",false);

            //获得SKU2的名称
             nIndex = _lstSKUType.GetListIndex("typeid", 2,0);
            // SKU2 follows the same steps with typeid 2 and its own default caption.
            iSKUItem = nIndex >= 0 ? _lstSKUType[nIndex] as IHashObject : new HashObject();
            _SKU2Caption = string.IsNullOrEmpty(iSKUItem.GetValue<string>("typename")) ? "尺寸" : iSKUItem.GetValue<string>("typename");
            _SKU2ShowCode = iSKUItem.GetValue<bool>("showcode", false);

        }
        #endregion
        
        #region 属性(自定义状态)
        /// <summary>
        /// SKU1 名称
        /// </summary>
        public string SKU1Caption
        {
            get
            {
                return _SKU1Caption;
            }
        }
        /// <summary>
        /// SKU2 名称
        /// </summary>
        public string SKU2Caption
        {
            get
            {
                return _SKU2Caption;
            }
        }
        /// <summary>
        /// 显示SKU1编号
        /// </summary>
        public bool SKU1ShowCode
        {
            get
            {
                return _SKU1ShowCode;
            }
        }
        /// <summary>
        /// 显示SKU2编号
        /// </summary>
        public bool SKU2ShowCode
        {
            get
            {
                return _SKU2ShowCode;
            }
        }

        /// <summary>
        /// 替换sku提示信息(如：“请选择商品名称”，“请选择颜色”，“请选择尺寸”="请选择"+ReplaceSkuMsg（SkuType.EnumSkuType.Sku1,"sku1")
        /// </summary>
        /// <param name="strReplace">根据配置信息替换信息(注意大小写)</param>
        /// <returns></returns>
        public string ReplaceSkuMsg(EnumSkuType enumSkuTYpe,string strReplace)
        {
            string strReturn = string.Empty;
            switch (enumSkuTYpe)
            { 
                case EnumSkuType.Sku1:
                    // The whole input is lowercased before the replacement, so "SKU1" also
                    // matches, but the rest of the text is lowercased too. With the default
                    // caption, "Select SKU1" becomes "select 颜色". A null strReplace throws here.
                    strReturn = strReplace.ToLower().Replace("sku1", this._SKU1Caption); 
                    break;
                case EnumSkuType.Sku2:
                    // Only "sku2" is replaced in this case, so a "sku1" in the same text stays as
                    // lowercased text.
                    strReturn = strReplace.ToLower().Replace("sku2", this._SKU2Caption);
                    break;
                default:
                    // This case is reached only by enum values outside the two members, and it
                    // returns the text unchanged and not lowercased.
                    strReturn = strReplace;
                    break;
            }

            return strReturn;
            
        }

        /// <summary>
        /// sku枚举变量
        /// </summary>
        public enum EnumSkuType
        { 
          Sku1,
          Sku2
        }
        #endregion
    }
    [Serializable]
    public sealed class SysConfig
    {
        #region 单例实现
        /// <summary>
        /// The class has no instance fields, so a single instance is enough. All data comes from
        /// BaseInfoCache on each call.
        /// </summary>
        private static SysConfig _Instance;
        private SysConfig() { }

        /// <summary>
        /// 获取系统设置实例对象
        /// </summary>
        /// <returns>系统设置实例对象</returns>
        public static SysConfig GetInstance()
        {
            // The creation is lazy and not locked. Each call that sees null makes a new instance.
            if (_Instance == null)
                _Instance = new SysConfig();
            return _Instance;
        }
        #endregion

        #region 操作方法

        /// <summary>
        /// 根据编号获取对应参数
        /// </summary>
        /// <param name="Code">参数编号</param>
        /// <returns>注释(对应参数)</returns>
        public string GetSysCon(string Code)
        {
            // The parameter table is fetched for the current account and user on every call.
            DataTable dtSyscon = BaseInfoCache.GetSysCon(AppUtils.UserInfo.AcntCode, AppUtils.UserInfo.DbConString, AppUtils.UserInfo.UserID);

            // Single quotes are doubled so that a quote inside the code stays part of the
            // DataTable filter literal. A null code becomes an empty string. For example, a'b
            // becomes code='a''b'.
            DataRow[] dr = dtSyscon.Select(string.Format(@" code='{0}' ", (Code ?? string.Empty).Replace("'", "''")));
            // No matching row gives null. If several rows match, the first one wins.
            if (dr == null || dr.Length == 0)
                return null;
            else
                return dr[0]["value"].ToString();
        }

        /// <summary>
        /// 根据编号获取对应参数
        /// </summary>
        /// <param name="Code">参数编号</param>
        /// <param name="DefaultValue">当为null时，获取默认配置</param>
        /// <returns>注释(对应参数)</returns>
        public string GetSysCon(string Code, string DefaultValue)
        {
            string result = GetSysCon(Code);
            // Only null triggers the default. An empty string from a DBNull value is returned as
            // it is.
            return result == null ? DefaultValue : result;
        }


        /// <summary>
        /// 系统的设置发生改变(以删除操作提交)
        /// </summary>
        public void SetSysConRefresh()
        {
            // Only the account code and the "syscon" key are passed, with OperType.删除 and a null
            // fourth argument.
            BaseInfoCache.SetBaseInfoChanged(AppUtils.UserInfo.AcntCode, "syscon", BaseInfoCache.OperType.删除, null);
        }
        #endregion
    }
}
