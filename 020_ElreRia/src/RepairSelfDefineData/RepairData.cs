/*
 * Copies custom column captions from layout text in customFieldData into the CustomerCaption
 * column of CustomBillDetailColumnsDefines and CustomBillColumnsDefines. ProcessData first runs
 * one query that tags each layout row with a key made of bill type, an optional _I or _O
 * direction, and the config kind. It fills ht with up to 50 regex-matched fragments per key, each
 * placed by the number after costom. It then reads each target table, rebuilds the key from the
 * row, pulls the caption from the fragment at CustomerOrder - 1, and writes the rows back. ht must
 * be filled before either table pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace RepairSelfDefineData
{
    public class RepairData
    {
        #region Params

        private string sqlconnstr = string.Empty;

        /// <summary>
        /// Creates and fills #temp only if it does not already exist, then joins customFieldData to
        /// it on the text before the first underscore. SUBSTRING from position 0 with length
        /// CHARINDEX('_') yields that prefix, e.g. 'abc_0' gives 'abc'. An elementid containing In
        /// or Out gets _I or _O appended to the bill type, so the second column reads like
        /// '11_I_grid' or '184_form'.
        /// </summary>
        private readonly string constsql = @"
if not exists(select * from tempdb..sysobjects where id=object_id('tempdb..#temp'))
begin

create table #temp
(
elementid varchar(max),
billtype int
)

insert into #temp values
('b2948cb5_0',184),--  报价单
('a298cb82_0', 305 ),--零售单
('cfbae016_0', 300 ),--销售订单
('9ad635a4_0', 11 ),--销售出库单
('a228ed92_0', 45 ),--销售退货单
('92809677_0', 160 ),--销售换货单
('57adac8e_0', 139 ),--赠送单
('d0e9515a_0', 140 ),--委托代销发货
('10043f11_0', 142 ),--委托代销退货
('6922cd98_0', 141 ),--委托代销结算
('6d2d8d7b_0', 143 ),--委托代销调价

('d06ca2df_0',204  ),--请购单
('b395c8f7_0',185  ),--询价单
('4c8adf83_0',301  ),--采购订单
('418a2c94_0',34  ),--采购入库单
('31387693_0',6  ),--采购退货单
('10f6e5be_0',161  ),--采购换货单
('19640635_0',126  ),--获赠单
('d10361de_0',144  ),--受托代销收货
('fde6f8d_0',  146 ),--受托代销退货
('6921319c_0', 145 ),--受托代销结算
('867e4f27_0', 147 ),--受托代销调价

('33acb4b_0',17   ),--同价调拨
('a9a13fb1_0', 21 ),--变价调拨
('ca992cab_0', 187 ),--分支机构调拨出库
('2be24241_0', 188 ),--分支机构调拨入库
('8476cd62_0',201  ),--其他入库
('a7894dfe_0', 202 ),--其他出库
('af3d91af_0', 203 ),--序列号调整单
('a7f58d48_0', 9 ),--报损
('e77c9f75_0',14  ),--报益
('94e2effc_0',306  ),--库存盘点单 
('fc2dfedc_0',87  ),--借出
('a191824d_0', 71 ),--借进
('1c4acfaf_0', 88 ),--借出还回
('bf61b011_0', 72 ),--借进还出
('247772aa_0',16  ),--生产拆装

('f28cb96b_0',162  ),--销售发票
('bffdbc5d_0', 163 ),--采购发票
('5f3b215b_0',116  ),--应收增加
('5b066a_0', 115   ),--应收减少
('8ae3174a_0', 128 ),--应付增加
('36ae05a0_0', 129 ),--应付减少
('14a9d3d3_0',4  ),--收款单
('f80b7ff5_0', 189 ),--预收款单
('6dbdd196_0', 66 ),--付款单
('bb2489d2_0', 190 ),--预付款单
('8f943706_0', 148 ),--返利核算执行
('b4bffbed_0',150  ),--获利核算执行
('ebd1617d_0',149  ),--价保执行
('4eda04f_0', 151  ),--获得价保执行

('b5df9c2e_0',36  ),--费用单
('fc45a3e_0', 158  ),--现金费用
('665d3f8a_0',77  ),--转款单
('6b76ef3d_0',93  ),--其他收入
('ee5b06d1_0',5  ),--待摊费用发生
('5f3145c7_0',10  ),--待摊费用摊销
('4d98d578_0',206  ),--销售费用分摊单
('52912d4d_0',205  ),--采购费用分摊单
('8b6f1d93_0', 84 ),--固定资产购买
('2d5ed18f_0', 85 ),--固定资产变卖
('8608783_0', 78  ),--固定资产折旧
('aac9913a_0',159  ),--业务凭证
('5e371b7_0', 57  ),--成本调价

('a296b880_0',183  ),--会员积分兑换
('36c3e4b2_0',165  ),--维修接件单
('506fca8b_0',166  ),--维修单
('9e03b013_0',167  ),--维修取件
('7173613c_0',168  ),--整机更换
('386bb26c_0',169  ),--送修单
('be359833_0',170  ),--送修返还单
('6663dba_0',171   ),--报修单
('c854a50e_0',172  ),--上门维修单
('d5069d00_0', 173 ),--维修品调入单
('a09c71a0_0',174  ),--维修品调出单
('65bb2889_0',175  )--维修品调拨单

end


select cc.content,cc.billtype+'_'+configKind,configKind  from (
select content,
case when CHARINDEX('In',a.elementid)>0 then CONVERT(varchar(max),  b.billtype)+'_I' 
when CHARINDEX('Out',a.elementid)>0 then CONVERT(varchar(max),  b.billtype)+'_O'
else  CONVERT(varchar(max),  b.billtype) end   as billtype,
configKind
from customFieldData a 
left join #temp b 
on SUBSTRING(a.elementid,0,CHARINDEX('_',a.elementid)) =SUBSTRING(b.elementid,0,CHARINDEX('_',b.elementid)) 

) cc

";

        /// <summary>
        /// Maps each key to a 50-slot array where slot n-1 holds the fragment for costomN. It is
        /// never cleared, so entries from an earlier call remain.
        /// </summary>
        private Dictionary<string, string[]> ht = new Dictionary<string, string[]>();

        #endregion Params

        #region Constructors

        public RepairData(string sqlconnstr)
        {
            this.sqlconnstr = sqlconnstr;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns true only if both tables were read and written without an exception. Any throw,
        /// including a bad index or a malformed fragment, is caught and returns false. The first
        /// table may already be updated when the second pass fails.
        /// </summary>
        public bool ProcessData()
        {
            try
            {
                using (SqlConnection sqlcon = new SqlConnection(sqlconnstr))
                {
                    DataTable dtcustomcontent = new DataTable();

                    // The adapter opens and closes the connection itself around Fill.
                    SqlDataAdapter adapter = new SqlDataAdapter(constsql, sqlcon);
                    adapter.Fill(dtcustomcontent);

                    foreach (DataRow dr in dtcustomcontent.Rows)
                    {
                        //获取字符串
                        string[] lstconfig = new string[50];

                        //grid 情况下 grid排序
                        if (dr["configKind"].ToString() == "grid")
                        {
                            // Matches from a quote through "costom", its digits and everything up
                            // to the next closing brace, e.g. "costom3":{"Caption":"Qty".
                            string matchpattern = "\\\"costom[\\d]{1,10}[^\\}]*";

                            foreach (Match ma in Regex.Matches(dr[0].ToString(), matchpattern))
                            {
                                // Cuts the match before the ":{ marker and skips the 7 characters
                                // of "costom, so "costom3 gives 3. A match without that marker
                                // makes IndexOf return -1, and Substring throws.
                                int index = int.Parse(ma.ToString().Substring(0, ma.ToString().IndexOf(@""":{")).Substring(7));

                                // costom0 is dropped. An index above 50 overflows the array and
                                // ends the whole run with false. A repeated index keeps the last
                                // match.
                                if (index > 0)
                                {
                                    lstconfig[index - 1] = ma.ToString();
                                }
                            }

                        }
                        //其他情况
                        else
                        {
                            // Matches fragments shaped like "Name":"costom5"," up to the next
                            // closing brace.
                            string matchpattern = "\\\"Name\\\":\\\"costom\\d{1,10}\\\",\\\"[^\\}]*";

                            foreach (Match ma in Regex.Matches(dr[0].ToString(), matchpattern))
                            {
                                // Skips the 14 characters of "Name":"costom. This requires
                                // ","Label" to follow the name directly, or Substring throws.
                                int index = int.Parse(ma.ToString().Substring(0, ma.ToString().IndexOf(@""",""Label""")).Substring(14));

                                if (index > 0)
                                {
                                    lstconfig[index - 1] = ma.ToString();
                                }
                            }
                        }

                        // A later row with the same key replaces the earlier array.
                        ht[dr[1].ToString().Trim()] = lstconfig;
                    }
                }

                //更新表
                using (SqlConnection sqlcon = new SqlConnection(sqlconnstr))
                {
                    SqlDataAdapter adapter = new SqlDataAdapter("select * from CustomBillDetailColumnsDefines ", sqlcon);
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);

                    // The parameters take their values from the same-named columns of each
                    // modified row when adapter.Update runs.
                    SqlCommand cmd = new SqlCommand("update  CustomBillDetailColumnsDefines set CustomerCaption=@CustomerCaption where BillType=@BillType and InOrOut=@InOrOut and CustomerOrder=@CustomerOrder", sqlcon);
                    cmd.Parameters.Add("@CustomerCaption", SqlDbType.NVarChar, 50, "CustomerCaption");
                    cmd.Parameters.Add("@BillType", SqlDbType.Int, 8, "BillType");
                    cmd.Parameters.Add("@InOrOut", SqlDbType.NVarChar, 50, "InOrOut");
                    cmd.Parameters.Add("@CustomerOrder", SqlDbType.NVarChar, 50, "CustomerOrder");

                    adapter.UpdateCommand = cmd;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string htsrt = dr["BillType"].ToString();

                        // A DBNull InOrOut prints as empty, so such rows get no direction suffix.
                        if (dr["InOrOut"] != null && !string.IsNullOrEmpty(dr["InOrOut"].ToString().Trim()))
                        {
                            htsrt = htsrt + "_" + dr["InOrOut"].ToString();
                        }

                        // Only entries whose config kind was grid are used for detail columns.
                        htsrt += "_grid";

                        // The cast requires CustomerOrder to hold an int. An order of 0 gives -1,
                        // which throws once the key is found.
                        int p = (int)dr["CustomerOrder"] - 1;
                        string test = string.Empty;

                        // Rows with no key, no fragment or no Caption still get an empty caption
                        // below, overwriting any earlier value.
                        if (ht.ContainsKey(htsrt) && ht[htsrt][p] != null && ht[htsrt][p].ToString().IndexOf("Caption") >= 0)
                        {
                            // Skips Caption":" (10 characters) and keeps text up to the next
                            // quote, e.g. Caption":"Qty" gives Qty.
                            test = ht[htsrt][p].ToString().Substring(ht[htsrt][p].ToString().IndexOf(@"Caption") + 10);
                            test = test.Substring(0, test.IndexOf(@""""));
                        }

                        dr["CustomerCaption"] = test;
                    }

                    // Sends the changed rows through UpdateCommand.
                    adapter.Update(ds);
                }

                //更新表
                using (SqlConnection sqlcon = new SqlConnection(sqlconnstr))
                {
                    SqlDataAdapter adapter = new SqlDataAdapter("select * from CustomBillColumnsDefines ", sqlcon);

                    DataSet ds = new DataSet();
                    adapter.Fill(ds);

                    SqlCommand cmd = new SqlCommand("update  CustomBillColumnsDefines set CustomerCaption=@CustomerCaption where BillType=@BillType  and CustomerOrder=@CustomerOrder ", sqlcon);
                    cmd.Parameters.Add("@CustomerCaption", SqlDbType.NVarChar, 50, "CustomerCaption");
                    cmd.Parameters.Add("@BillType", SqlDbType.Int, 8, "BillType");
                    cmd.Parameters.Add("@CustomerOrder", SqlDbType.Int, 8, "CustomerOrder");

                    adapter.UpdateCommand = cmd;

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string htsrt = dr["BillType"].ToString();

                        // Header columns read the form entries, and no direction is added here.
                        htsrt += "_form";

                        int p = (int)dr["CustomerOrder"] - 1;
                        string test = string.Empty;

                        // Same lookup as the detail pass, but keyed on Label.
                        if (ht.ContainsKey(htsrt) && ht[htsrt][p] != null && ht[htsrt][p].ToString().IndexOf("Label") >= 0)
                        {
                            // Skips Label":" (8 characters) and keeps text up to the next quote.
                            test = ht[htsrt][p].ToString().Substring(ht[htsrt][p].ToString().IndexOf(@"Label") + 8);
                            test = test.Substring(0, test.IndexOf(@""""));
                        }

                        dr["CustomerCaption"] = test;
                    }

                    adapter.Update(ds);
                }
                return true;
            }
            catch
            {
                // The exception is discarded, so the caller sees only false.
                return false;
            }
        }
        #endregion Methods
    }
}
