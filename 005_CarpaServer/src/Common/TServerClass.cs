/*
 * Declares three plain data holders with public get/set auto-properties and no logic of their own,
 * so calling code fills and reads all the values; none of them validates, links to or depends on
 * the others.
 */
using System;
using System.Data.SqlClient;
using Carpa;
using System.Web;
using System.Xml.Serialization;
using System.Windows;
using System.Net.NetworkInformation;
using System.Web.Services.Protocols;

using System.Web.Services.Description;
using System.Net.Mail;

using System.Runtime.Serialization;//序列化
using Microsoft.Win32;
namespace CarpaServer.Common
{
    /// <summary>
    /// Every member is an auto-property, so a new instance starts with null strings, false flags
    /// and zero numbers until callers set them.
    /// </summary>
    public class TFieldAttr
    {
        public string faName { get; set; }
        public string faUserName { get; set; }
        public string faDisName { get; set; }
        /// <summary>
        /// Kept as a string rather than a number, so any numeric use needs parsing by the caller.
        /// </summary>
        public string nColWidth { get; set; }
        public bool faFix { get; set; }
        public bool faHide { get; set; }
        public int faTeam { get; set; }
        public decimal faOrderCalcIni { get; set; }
        public decimal faOrderCalcEnd { get; set; }
    }

    /// <summary>
    /// Each price property defaults to 0 on a new instance, so an unset price cannot be told apart
    /// from a real zero.
    /// </summary>
    public class TProductPrice
    {
        public String szTypeID { get; set; }//商品ID
        public String szUserCode { get; set; }//商品UserCode
        public String szFullName { get; set; }//商品名称
        public decimal dCostPrice { get; set; }//成本价
        public decimal dPrePrice1 { get; set; }//预设价
        public decimal dPrePrice2 { get; set; }//预设价
        public decimal dPrePrice3 { get; set; }//预设价
        public decimal dPrePrice4 { get; set; }//预设价
        public decimal dPrePrice5 { get; set; }//预设价
        public decimal dPreprice6 { get; set; }//预设价
        public decimal dRecPrice { get; set; }//零售价
        public decimal dDisRecPrice { get; set; }//折扣零售价
        public decimal dBuyPrice { get; set; }//进货价
        public decimal dSalePrice { get; set; }//出货价
        public decimal dBuyDiscount { get; set; }//进货折扣
        public decimal dSaleDiscount { get; set; }//出货折扣
    }
    /// <summary>
    /// One instance holds a quantity for a single colour and size pair; ColorID and SizeID default
    /// to 0 when unset.
    /// </summary>
    public class TMXTZDDetail
    {
        public int ColorID { get; set; }//颜色ID
        public string ColorName { get; set; }//颜色名称
        public int SizeID { get; set; }//尺码ID
        public decimal DetailQty { get; set; }//尺码数量
    }
}
