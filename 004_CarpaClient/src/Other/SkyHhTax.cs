/*
 * Exports one sales bill as a "~~"-delimited text file for tax-invoice import. ConvertToTaxWin
 * takes a bill model and its rows, filling the header through GetHeadClass and each row through
 * GetOneRowClass. ConvertToTaxDbf takes a voucher code and gathers the same data through
 * GetHeadClassDbf and SkyHhTaxLoadDly. Both paths fill the shared dictionaries dic (header) and
 * dir (current row), which GetHead and GetOneRow check and serialize with WriteOneString and
 * WriteOneTotal. The user then picks a file, which receives a marker line, a label line, the
 * header line and one line per goods row.
 */
using CarpaClient.Bill;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClientScheme;
using System.Collections;
using CarpaServer.Other.Proxy;
using CarpaServer.Common;
using Carpa;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

namespace CarpaClient.Other
{
    public class SkyHhTax : SkyHhTaxServiceProxy
    {
        /// <summary>
        /// dic holds header fields and dir holds the row being written. Both live on the instance,
        /// so keys from an earlier export stay until overwritten, and every dir key is set again
        /// for each row before GetOneRow reads it.
        /// </summary>
        Dictionary<string, object> dic = new Dictionary<string, object>();
        Dictionary<string, object> dir = new Dictionary<string, object>();

        string szValue = string.Empty;

        #region 单据接口

        /// <summary>
        /// The header and all rows are built and checked before the save dialog opens; only the
        /// dialog and the file writing sit inside the try.
        /// </summary>
        public void ConvertToTaxWin(IBillClientModel bill, IList billList)
        {
            //单据编号不为空
            UIUtils.CheckError(string.IsNullOrEmpty(bill.BillNumber), "单据编号不能为空！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.BtypeID), "购方单位不能为空！");
            int nCount = 0;
            // Only rows with a goods ID are counted. This count becomes the header's row count,
            // and the loop below skips rows without an ID in the same way.
            foreach (IHashObject r in billList)
            {
                if (r.GetValue<string>("ptypeid") != string.Empty)
                {
                    nCount++;
                }
            }
            UIUtils.CheckError(nCount == 0, "没有有效数据！");

            GetHeadClass(dic, bill, nCount);

            string szHead = string.Empty;
            GetHead(ref szHead, dic);
            // Every field written by GetHead ends with "~~", so dropping the last two characters
            // removes the separator after the final field.
            szHead = szHead.Substring(0, szHead.Length - 2);//0x0d 0x0a

            string szRow = string.Empty;

            for (int ni = 0; ni < billList.Count; ni++)
            {
                if (string.IsNullOrEmpty(((IHashObject)billList[ni]).GetValue<string>("ptypeid"))) continue;

                GetOneRowClass(dir, billList, ni);

                GetOneRow(ref szRow, dir);
                // Each row keeps its own trailing "~~" and is followed by CRLF; the cut after the
                // loop removes only the last CRLF.
                szRow += "\r\n";
            }
            szRow = szRow.Substring(0, szRow.Length - 2);//0x0d 0x0a

            string szFile = "//单据：";

            try
            {
                var sd = new SaveFileDialog();
                sd.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                sd.DefaultExt = "txt";
                var bResult = sd.ShowDialog();
                if (bResult == true)
                {

                    System.IO.Stream myStream;
                    // Open the file selected.
                    myStream = sd.OpenFile();
                    StreamWriter w = new StreamWriter(myStream);
                    // WriteLine adds its own line break after the embedded "\r\n", so an empty
                    // line follows the marker line. The label line in this path starts with "//",
                    // unlike the voucher-code path.
                    w.WriteLine("SJJK0101~~销售单据传入\r\n");
                    w.WriteLine(szFile);
                    w.WriteLine(szHead);
                    w.WriteLine(szRow);
                    w.Flush();
                    w.Close();
                }
            }
            catch
            {
                GraspMessageBox.Show("保存失败！");
            }
        }

        /// <summary>
        /// 调用存储过程
        /// </summary>
        /// <param name="vchcode"></param>
        public void ConvertToTaxDbf(int vchcode)
        {
            // Works from a stored voucher. GetHeadClassDbf fills dic, so GetHead below reads what
            // that call stored, and the rows come from SkyHhTaxLoadDly rather than from the
            // client.
            int nCount = 0;

            IHashObject queryParam = new HashObject();
            GetHeadClassDbf(queryParam, vchcode, nCount);

            string szHead = string.Empty;
            GetHead(ref szHead, dic);
            szHead = szHead.Substring(0, szHead.Length - 2);//0x0d 0x0a

            string szRow = string.Empty;

            IList resultList = new HashObjectList();
            resultList = this.SkyHhTaxLoadDly(vchcode);

            foreach (IHashObject r in resultList)
            {
                if (r.GetValue<string>("ptypeid") != string.Empty)
                {
                    // Name and specification come from the client base-info cache, keyed by goods
                    // ID; unit, quantity and amounts come from the row. Quantity and total are
                    // taken as absolute values. The tax rate becomes a fraction, so taxrate 17
                    // gives 0.17, and GetOneRow accepts only 0.17, 0.13 or 0.06.
                    dir["name"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", r.GetValue<string>("ptypeid"), "pfullname").ToString();
                    dir["gunit"] = r.GetValue<string>("uname");
                    dir["qty"] = Math.Abs(r.GetValue<decimal>("qty"));
                    dir["guige"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", r.GetValue<string>("ptypeid"), "standard").ToString();
                    dir["total"] = Math.Abs(r.GetValue<decimal>("total"));
                    dir["tax"] = r.GetValue<decimal>("taxrate") / 100;
                    dir["gclass"] = "1510";
                    // The discount total is total × (1 − discount), so a total of 200 with
                    // discount 0.25 gives 150.
                    dir["discounttotal"] = ((decimal)dir["total"] * (1 - r.GetValue<decimal>("discount")));
                    //冲单
                    if (dic["redold"].ToString() == "T")
                    {
                        // Only GetHeadClassDbf sets redold. For bills marked "T", quantity and
                        // total are negated, and the discount total is taken from the row's own
                        // discounttotal value, negated, instead of the computed one.
                        dir["qty"] = 0 - Math.Abs(r.GetValue<decimal>("qty"));
                        dir["total"] = 0 - Math.Abs(r.GetValue<decimal>("total"));
                        dir["discounttotal"] = 0 - Math.Abs(r.GetValue<decimal>("discounttotal"));
                    }
                    GetOneRow(ref szRow, dir);
                    szRow += "\r\n";
                }
            }
            szRow = szRow.Substring(0, szRow.Length - 2);//0x0d 0x0a

            string szFile = "单据：";

            try
            {
                var sd = new SaveFileDialog();
                sd.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                sd.DefaultExt = "txt";
                var bResult = sd.ShowDialog();
                if (bResult == true)
                {

                    System.IO.Stream myStream;
                    // Open the file selected.
                    myStream = sd.OpenFile();
                    StreamWriter w = new StreamWriter(myStream);
                    w.WriteLine("SJJK0101~~销售单据传入\r\n");
                    w.WriteLine(szFile);
                    w.WriteLine(szHead);
                    w.WriteLine(szRow);
                    w.Flush();
                    w.Close();
                }
            }
            catch
            {
                GraspMessageBox.Show("保存失败！");
            }
        }

        /// <summary>
        /// SkyHhTaxGetHead supplies the buyer's tax number, address and phone, and bank details by
        /// BtypeID. Bill number, buyer name, memo and salesperson come from the bill model.
        /// </summary>
        private void GetHeadClass(Dictionary<string, object> dic, IBillClientModel bill, int nCount)
        {
            IHashObject queryParam = SkyHhTaxGetHead(bill.BtypeID);

            //流水帐号
            dic["number"] = bill.BillNumber;
            // Hyphens are removed and a leading "XS" is dropped, so "XS-01-0005" becomes "010005".
            // Substring(0, 2) needs at least two characters left once the hyphens are gone.
            dic["number"] = dic["number"].ToString().Replace("-", "");
            if (dic["number"].ToString().Substring(0, 2) == "XS")
            {
                dic["number"] = dic["number"].ToString().Substring(2, dic["number"].ToString().Length - 2);
            }
            //商品种类
            dic["rowcount"] = nCount;
            //购货单位名称
            dic["name"] = bill.BfullName;
            //纳税登记号
            dic["taxno"] = queryParam.GetValue<string>("taxnumber");
            //地址电话
            dic["address"] = queryParam.GetValue<string>("area") + queryParam.GetValue<string>("telandaddress");
            //开户银行
            dic["bank"] = queryParam.GetValue<string>("bankandacount");
            //备注
            dic["memo"] = bill.MfullName;
            //销售员
            dic["check"] = bill.EfullName;
            //审核员
            dic["money"] = dic["check"];
        }

        /// <summary>
        /// 获取表头（税控公司需要）对应视图（用存储过程调用的数据）
        /// </summary>
        /// <param name="queryParam"></param>
        /// <param name="vchcode"></param>
        /// <param name="ncount"></param>
        private void GetHeadClassDbf(IHashObject queryParam, int vchcode, int ncount)
        {
            // One parameter table is reused for four calls, each selected by Mode: DN reads the
            // voucher header, BT the buyer, DS the row count, and PT the value kept as
            // Resultpname. DN must run first because BT, DS and PT send the btypeid it returns.
            // All five keys are set again before every call.
            IHashObject hashobj = new HashObject();

            hashobj["Mode"] = "DN";
            hashobj["VchCode"] = vchcode;
            hashobj["BTypeID"] = "";
            hashobj["Result"] = 0;
            hashobj["Resultpname"] = "";

            IHashObject head = SkyHhTaxGetHeadGlass(hashobj);
            string btypeid = head.GetValue<string>("btypeid");
            string etypeid = head.GetValue<string>("etypeid");
            //流水帐号
            dic["number"] = head.GetValue<string>("number").Replace("-", "");
            if (dic["number"].ToString().Substring(0, 2) == "XS")
            {
                dic["number"] = dic["number"].ToString().Substring(2, dic["number"].ToString().Length - 2);
            }
            //销售员
            dic["check"] = head.GetValue<string>("fullname");
            //审核员
            dic["money"] = dic["check"].ToString();
            //备注
            dic["memo"] = head.GetValue<string>("comment");
            //冲单标记
            dic["redold"] = head.GetValue<string>("redold");

            hashobj["Mode"] = "BT";
            hashobj["VchCode"] = vchcode;
            hashobj["BTypeID"] = btypeid;
            hashobj["Result"] = 0;
            hashobj["Resultpname"] = "";
            IHashObject buss = SkyHhTaxGetHeadGlass(hashobj);
            //购货单位名称
            dic["name"] = buss.GetValue<string>("fullname");
            //纳税登记号
            dic["taxno"] = buss.GetValue<string>("taxnumber");
            //地址电话
            dic["address"] = buss.GetValue<string>("area") + buss.GetValue<string>("telandaddress");
            //开户银行
            dic["bank"] = buss.GetValue<string>("bankandacount");

            hashobj["Mode"] = "DS";
            hashobj["VchCode"] = vchcode;
            hashobj["BTypeID"] = btypeid;
            hashobj["Result"] = 0;
            hashobj["Resultpname"] = "";
            // The DS answer's Result becomes the header row count, stored as a boxed int, which
            // GetHead's (int) unboxing cast requires.
            IHashObject billrows = SkyHhTaxGetHeadReturnGlass(hashobj);
            //商品种类
            dic["rowcount"] = billrows.GetValue<int>("Result");


            hashobj["Mode"] = "PT";
            hashobj["VchCode"] = vchcode;
            hashobj["BTypeID"] = btypeid;
            hashobj["Result"] = 0;
            hashobj["Resultpname"] = "";
            IHashObject tax = SkyHhTaxGetHeadReturnGlass(hashobj);
            //税率
            dic["Resultpname"] = tax.GetValue<string>("Resultpname");
        }

        /// <summary>
        /// Rejects a header with an empty number, tax number, address or bank, or with a zero row
        /// count. It then writes nine fields with maximum widths 20, 4, 100, 15, 100, 100, 160, 8
        /// and 8. Buyer name, memo and the two staff names may be empty.
        /// </summary>
        private void GetHead(ref string szValue, Dictionary<string, object> dic)
        {
            UIUtils.CheckError(dic["number"].ToString() == string.Empty, "单据编号不能为空！");
            UIUtils.CheckError((int)dic["rowcount"] == 0, "该单据无商品！");
            UIUtils.CheckError(dic["taxno"].ToString() == string.Empty, "购货单位的纳税登记号不能为空！");
            UIUtils.CheckError(dic["address"].ToString() == string.Empty, "购货单位的地址电话不能同时为空！");
            UIUtils.CheckError(dic["bank"].ToString() == string.Empty, "购货单位的开户银行不能为空！");

            WriteOneString(ref szValue, 20, dic["number"].ToString());
            WriteOneString(ref szValue, 4, dic["rowcount"].ToString());
            WriteOneString(ref szValue, 100, dic["name"].ToString());
            WriteOneString(ref szValue, 15, dic["taxno"].ToString());
            WriteOneString(ref szValue, 100, dic["address"].ToString());
            WriteOneString(ref szValue, 100, dic["bank"].ToString());
            WriteOneString(ref szValue, 160, dic["memo"].ToString());
            WriteOneString(ref szValue, 8, dic["check"].ToString());
            WriteOneString(ref szValue, 8, dic["money"].ToString());

            // Every double quote is stripped here, including those WriteOneString adds around
            // empty or space-containing values. Header fields therefore never carry quotes, while
            // row fields keep them.
            szValue = szValue.Replace("\"", "");
        }

        /// <summary>
        /// Widths are: name 72, unit 16, spec 16, quantity 16 with 6 decimals, total 14 with 2, tax
        /// rate 4 with 2, the fixed class code "1510", and discount total 14 with 2. The tax rate
        /// must lie within 1e-9 of 0.17, 0.13 or 0.06.
        /// </summary>
        private void GetOneRow(ref string szValue, Dictionary<string, object> dir)
        {
            UIUtils.CheckError((Math.Abs((decimal)dir["tax"] - new decimal(0.17)) > 0.000000001M && Math.Abs((decimal)dir["tax"] - new decimal(0.13)) > 0.000000001M && Math.Abs((decimal)dir["tax"] - new decimal(0.06)) > 0.000000001M), "商品的税率不合法，只能是17%、13%或6%！");

            WriteOneString(ref szValue, 72, dir["name"].ToString());
            WriteOneString(ref szValue, 16, dir["gunit"].ToString());
            WriteOneString(ref szValue, 16, dir["guige"].ToString());
            WriteOneTotal(ref szValue, 16, 6, (decimal)dir["qty"]);
            WriteOneTotal(ref szValue, 14, 2, (decimal)dir["total"]);
            WriteOneTotal(ref szValue, 4, 2, (decimal)dir["tax"]);
            WriteOneString(ref szValue, 4, "1510");
            WriteOneTotal(ref szValue, 14, 2, Convert.ToDecimal(dir["discounttotal"]));
        }

        /// <summary>
        /// SkyHhTaxGetRow looks up name, unit and spec by unit code and goods ID. Quantity, total,
        /// rate and discount come from the bill row with their signs kept, unlike the absolute
        /// values in the voucher path.
        /// </summary>
        private void GetOneRowClass(Dictionary<string, object> dir, IList billList, int nRow)
        {
            IHashObject queryParam = SkyHhTaxGetRow(((IHashObject)billList[nRow]).GetValue<int>("ucode"), ((IHashObject)billList[nRow]).GetValue<string>("ptypeid"));

            //商品名称
            dir["name"] = queryParam.GetValue<string>("pfullname");
            //商品单位
            dir["gunit"] = queryParam.GetValue<string>("uname");
            //规格
            dir["guige"] = queryParam.GetValue<string>("standard");
            //本行销售数量
            dir["qty"] = ((IHashObject)billList[nRow]).GetValue<decimal>("qty");
            //本行销售金额
            dir["total"] = ((IHashObject)billList[nRow]).GetValue<decimal>("total");
            //本行税额
            dir["tax"] = ((IHashObject)billList[nRow]).GetValue<decimal>("taxrate") / 100;
            //分类编码
            dir["gclass"] = "1510";
            //折扣金额
            dir["discounttotal"] = ((decimal)dir["total"] * (1 - ((IHashObject)billList[nRow]).GetValue<decimal>("discount")));
        }

        /// <summary>
        /// 格式化字符串（税控公司要求）
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nLen"></param>
        /// <param name="szIn"></param>
        private void WriteOneString(ref string szValue, int nLen, string szIn)
        {
            // Empty values and values containing a space are wrapped in double quotes before the
            // length limit applies, so the quotes count toward nLen. For example, "ab c" with nLen
            // 3 becomes a quote mark plus "ab", then "~~". An empty value becomes two quote marks
            // followed by "~~".
            string szRet;
            bool bSpace = false;
            for (int ni = 0; ni < szIn.Length; ni++)
            {
                if (szIn[ni] == ' ') bSpace = true;
            }
            if (szIn == string.Empty || bSpace)
            {
                szIn = "\"" + szIn + "\"";
            }
            if (szIn.Length > nLen)
            {
                szRet = szIn.Substring(0, nLen);
            }
            else
            {
                szRet = szIn;
            }
            szRet += "~~";
            szValue = szValue + szRet;
        }

        /// <summary>
        /// 格式化字符串（税控公司要求）
        /// </summary>
        /// <param name="szValue"></param>
        /// <param name="nLen"></param>
        /// <param name="nDeci"></param>
        /// <param name="dIn"></param>
        private void WriteOneTotal(ref string szValue, int nLen, int nDeci, decimal dIn)
        {
            // Formats with nDeci decimals; only 2 to 7 are mapped, and callers pass 2 and 6. The
            // text then goes through double, so trailing zeros vanish: 2.5 with 6 decimals becomes
            // "2.500000", then "2.5", and 100 with 2 decimals becomes "100". The result is cut to
            // nLen characters and followed by "~~".
            string szRet;
            string szFormat = string.Empty;
            switch (nDeci)
            {
                case 2:
                    szFormat = "{0:F2}";
                    break;
                case 3:
                    szFormat = "{0:F3}";
                    break;
                case 4:
                    szFormat = "{0:F4}";
                    break;
                case 5:
                    szFormat = "{0:F5}";
                    break;
                case 6:
                    szFormat = "{0:F6}";
                    break;
                case 7:
                    szFormat = "{0:F7}";
                    break;
            }
            szRet = string.Format(szFormat, dIn);
            szRet = Convert.ToDouble(szRet).ToString();

            if (szRet == string.Empty)
            {
                szRet = "0";
            }
            if (szRet.Length > nLen)
            {
                szRet = szRet.Substring(0, nLen);
            }

            szRet += "~~";
            szValue = szValue + szRet;
        } 
        #endregion
    }
}
