using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Vch;
using CarpaServer.Service;
using CarpaServer.AC;
using CarpaServer.Vch.NewVch.Models;
using CarpaServer.Vch.NewVch.Utils;
using CarpaServer.Vch.NewVch;

namespace CarpaServer.Vch.NewVch.Models
{
    /// <summary>
    /// Empty base type shared by the bill models.
    /// </summary>
    public class BaseModel
    {
    }
    /// <summary>
    /// 销售类单据传递数据模型
    /// </summary>
    public class SaleBillBaseModel : BaseModel
    {
        /// <summary>
        /// 保存草稿或记账标志,默认为保存草稿
        /// 之所以此值为int,因为javascript传递为int
        /// </summary>
        public int flag = 0;

        /// <summary>
        /// 单据类型
        /// </summary>
        public int billtype = 0;

        /// <summary>
        /// 单据ID
        /// </summary>
        public int billnumberid = 0;

        /// <summary>
        /// 单据编码
        /// </summary>
        public string billcode;

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime billdate;

        /// <summary>
        /// 供应商品牌
        /// </summary>
        public string stypeid;

        /// <summary>
        /// 往来单位
        /// </summary>
        public string dealbtypeid;

        /// <summary>
        /// 收货/送货单位占位符
        /// </summary>
        public string btypeid;

        /// <summary>
        /// 职员
        /// </summary>
        public string etypeid;

        /// <summary>
        /// 部门
        /// </summary>
        public string dtypeid;

        /// <summary>
        /// 放入仓
        /// </summary>
        public string StockInID { get; set; }

        /// <summary>
        /// 领用仓
        /// </summary>
        public string StockOutID { get; set; }

        /// <summary>
        /// 仓
        /// </summary>
        public string ktypeid3;

        /// <summary>
        /// 币别
        /// </summary>
        public string CurrencyName { get; set; }

        /// <summary>
        /// 币别ID
        /// </summary>
        public int cid = 0;

        /// <summary>
        /// 币别ID
        /// </summary>
        public int CurrencyID {
            get {
                return cid;
            }
        }

        /// <summary>
        /// 外币金额合计(含税)
        /// </summary>
        public decimal ntaxtotalmoney = 0;

        /// <summary>
        /// 外币金额合计(不含税)
        /// </summary>
        public decimal ntotalmoney = 0;

        /// <summary>
        /// 外币实际收取款
        /// </summary>
        public decimal ntotalinmoney = 0;

        /// <summary>
        /// 是否多账户
        /// 
        /// 不是多账户则为client端传的0
        /// </summary>
        public int IsMultipleAccounts { get; set; }

        /// <summary>
        /// 账户ID
        /// </summary>
        public System.Collections.Generic.IList<FinancialAccounts> financialAccountList;

        /// <summary>
        /// 账户名称
        /// </summary>
        public string acaccountname = string.Empty;

        /// <summary>
        /// 账户ID
        /// </summary>
        public string acaccountid = string.Empty;

        /// <summary>
        /// 摘要
        /// </summary>
        public string explain = string.Empty;

        /// <summary>
        /// 摘要
        /// </summary>
        public string Explain { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string comment = string.Empty;

        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vipcardno;

        /// <summary>
        /// 会员折扣率
        /// </summary>
        public decimal vipcardkl = 0;

        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string vipcardid;

        /// <summary>
        /// 会员应收额
        /// </summary>
        public decimal viptotal = 0;

        /// <summary>
        /// 卡类型
        /// </summary>
        public string vipcardcode;

        /// <summary>
        /// 制单人
        /// </summary>
        public string Checker {
            get {
                return UserInfo.UserID;
            }
        }

        /// <summary>
        /// 是否记账的标志
        /// </summary>
        public PostingAccountsCommon.SaveDraftOrPostingAccounts SaveDraftOrPostingAccountsFlag {
            get {
                return (PostingAccountsCommon.SaveDraftOrPostingAccounts)flag;
            }
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public BillType BillType {
            get {
                return (BillType)billtype;
            }
        }

        /// <summary>
        /// 单据ID
        /// </summary>
        public int BillNumberID {
            get {
                return billnumberid;
            }
        }

        /// <summary>
        /// 单据编码
        /// </summary>
        public string BillCode {
            get {
                return billcode;
            }
        }

        /// <summary>
        /// 单据日期
        /// </summary>
        public DateTime BillDate {
            get {
                return billdate;
            }
        }

        /// <summary>
        /// 供应商品牌
        /// </summary>
        public string StypeID {
            get {
                return stypeid;
            }
        }

        /// <summary>
        /// 往来单位
        /// </summary>
        public string DealBtypeID {
            get {
                return dealbtypeid;
            }
        }

        /// <summary>
        /// 收货/送货单位占位符
        /// </summary>
        public string BtypeID {
            get {
                return btypeid;
            }
        }

        /// <summary>
        /// 职员
        /// </summary>
        public string EmployeeID {
            get {
                return etypeid;
            }
        }

        /// <summary>
        /// 部门
        /// </summary>
        public string DepartmentID {
            get {
                return dtypeid;
            }
        }

        /// <summary>
        /// 仓
        /// </summary>
        public string StockWxID {
            get {
                return ktypeid3;
            }
        }

        /// <summary>
        /// 外币金额合计(含税)
        /// </summary>
        public decimal OriginalCurrencyTaxTotal {
            get {
                return ntaxtotalmoney;
            }
        }

        /// <summary>
        /// 外币金额合计(不含税)
        /// </summary>
        public decimal OriginalCurrencyTotal {
            get {
                return ntotalmoney;
            }
        }

        /// <summary>
        /// 外币实际收取款
        /// </summary>
        public decimal OriginalCurrencyPaidMoney {
            get {
                return ntotalinmoney;
            }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AcAccountName {
            get {
                return acaccountname;
            }
        }

        /// <summary>
        /// 账户ID
        /// </summary>
        public string AcAccountID {
            get {
                return acaccountid;
            }
        }
    }
}
