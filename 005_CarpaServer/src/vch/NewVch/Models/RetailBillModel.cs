/*
 * Holds retail bill data: delivery, remark, warehouse and settlement fields on top of the sale
 * bill base. Alongside it are a matching detail model, two static marker values, and an empty base
 * class for detail models.
 */
using System;
using System.Collections.Generic;

using CarpaServer.Vch.NewVch.Utils;

namespace CarpaServer.Vch.NewVch.Models
{   
    public class RetailBillModel : SaleBillBaseModel
    {
        public decimal AlertDay;
        public string comment;
        /// <summary>
        /// Read-only view of the public comment field.
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }
        }
        public decimal? retail;//折扣比例

        /// <summary>
        /// Reads retail.Value, so it throws InvalidOperationException while retail is null.
        /// </summary>
        public decimal RetailChange
        { 
            get
            {
                return retail.Value;  
            }
        }//折扣比例

        public string WayBillCode = string.Empty;
        public string Number = string.Empty;
        public string PackWay = string.Empty;
        public string TransportCompany = string.Empty;
        public IList<SaleBillsDetailModel> Details;//单据明细数组
        public string explain = string.Empty;//备注
        public string Explain { get { return explain; } }//备注
        public string ktypeid;//本张单据的仓库ID 
        public string AcAccountName = string.Empty;//结算账户名
        public string AcAccountID = string.Empty;//结算账户ID

        public RetailBillModel()
        {
            // ktypeid3 is not declared here, so it comes from SaleBillBaseModel; it starts as an
            // empty string instead of null.
            ktypeid3 = string.Empty;
        }
    }

    public class RetailBillDetailModel : SaleBillDetailBaseModel
    {        
        public RetailBillDetailModel()
        {
            // ktypeid2 comes from SaleBillDetailBaseModel and starts as an empty string.
            ktypeid2 = string.Empty;
        }
    }
}

namespace CarpaServer.Vch.NewVch.Models
{
    //使用这个类给一些参数赋极值表示不保存到数据库
    public static class DefaultNumberValue
    {
        public static readonly decimal PI = -7.1415926535897932384626m;//违反金额标准的默认数据，有的时候赋极值，写入表的时候不写入
        public static readonly DateTime MiniDateTime = new DateTime(1900, 1, 1);
    }
}


namespace CarpaServer.Vch.NewVch.Models
{
    /// <summary>
    /// 规划定义明细参数的基类
    /// </summary>
    public class DetailBaseModel
    {
    }
}
