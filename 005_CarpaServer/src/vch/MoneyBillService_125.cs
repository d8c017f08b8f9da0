/*
 * Handles a money voucher whose detail rows carry separate debit and credit amounts, with head and
 * grid layouts given to the page as lists of hash objects in the service context. LoadBillDetail
 * reads the stored rows, splits each single total into jtotal or dtotal by usedtype and undoes the
 * sign applied at save. SaveCheckBillDetail validates each row's btypeid. SaveBillDetail deletes
 * the voucher's BakDly rows and reinserts them through FZInsertBakDly with a usedtype and a signed
 * total. GetAtypeMoenyDir supplies the sign in both directions, so load and save stay inverse of
 * each other.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;


namespace CarpaServer.vch
{
    public class MoneyBillService_125 : MoneyBillServiceBase
    {
        public MoneyBillService_125(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
            // Adds btypeid to the grid fields with an empty default, so LoadBillDetail copies it
            // into each detail and the save methods can read it back.
            _GridFields.Add(new HashObject(new string[]{"datafield","defaultvalue"},
                new object[]{"btypeid",""}));
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for example
        /// a'b becomes a''b. Null is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override void InitializeHead()
        {
            IHashObjectList dataSource = new HashObjectList();
            IHashObject item;

            item = new HashObject();
            item["name"] = "BCtype";                                     //控件名
            item["datafield"] = "bctypeid";                              //关联数据字段
            item["displayfield"] = "bcfullname";                   //关联标识字段
            item["label"] = "机　　构：";                                //标签名
            // The SELECTTYPE value depends on IsJmOperator. CLEARCONTROL lists Etype and Dtype,
            // the two controls below that name BCtype as their parent. When IsJmOperator is false,
            // the selfhelp=0 condition is also added.
            item["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype";                                          //控件标记
            if (!AppUtils.UserInfo.IsJmOperator)
                item["sqlforwhere"] = " And selfhelp=0 ";
               
            item["mustinput"] = "1";                                     //是否必须录入
            // Read-only only when IsJmOperator is true and the branch field configured for this
            // voucher type is bctypeid; _VchType must convert to an int.
            item["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(System.Convert.ToInt32(_VchType)) == item["datafield"].ToString();    //是否只读
            dataSource.Add(item);

            item = new HashObject();
            item["name"] = "Etype";                                      //控件名
            item["datafield"] = "etypeid";                               //关联数据字段
            item["displayfield"] = "efullname";                        //关联标识字段
            item["label"] = "经手　人：";                                //标签名
            // ISMUSTPARENT=1 makes a BCtype choice a prerequisite for this control.
            item["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            item["mustinput"] = "1";                                     //是否必须录入
            dataSource.Add(item);

            item = new HashObject();
            item["name"] = "Dtype";                                      //控件名
            item["datafield"] = "dtypeid";                               //关联数据字段
            item["displayfield"] = "dfullname";                        //关联标识字段
            item["label"] = "部　　门：";                                //标签名
            item["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            item["mustinput"] = "0";                                     //是否必须录入
            dataSource.Add(item);

            // The head layout reaches the page through the InfoHeadField key; InitializeGrid does
            // the same with InfoGridField.
            _Service.Context["InfoHeadField"] = dataSource;
        }

        protected override void InitializeGrid()
        {
            IHashObjectList dataSource = new HashObjectList();
            IHashObject item;

            item = new HashObject();
            item["type"] = "1";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "comment";                                   //关联数据字段
            item["label"] = "摘要";                                          //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "1";                                           //是否显示
            item["readonly"] = "0";                                          //是否只读
            item["mustinput"] = "0";                                         //是否必须录入
            item["maxlength"] = 200;                                         //输入的最大字符数
            dataSource.Add(item);

            item = new HashObject();
            item["type"] = "1";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "firstfullname";                              //关联数据字段
            item["label"] = "总账科目";                                      //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "1";                                           //是否显示
            // Read-only because the value comes from the firstfullname subquery in LoadBillDetail,
            // not from user input.
            item["readonly"] = "1";                                          //是否只读
            item["mustinput"] = "0";                                         //是否必须录入
            dataSource.Add(item);

            item = new HashObject();
            // fullname is the only required grid column; on load it may hold the account name
            // joined to a btype name.
            item["type"] = "3";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "fullname";                                    //关联数据字段
            item["label"] = "明细科目";                                      //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "1";                                           //是否显示
            item["readonly"] = "0";                                          //是否只读
            item["mustinput"] = "1";                                         //是否必须录入
            dataSource.Add(item);

            item = new HashObject();
            item["type"] = "2";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "jtotal";                                     //关联数据字段
            item["label"] = "借方金额";                                          //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "1";                                           //是否显示
            item["readonly"] = "0";                                          //是否只读
            item["mustinput"] = "0";                                         //是否必须录入
            dataSource.Add(item);

            item = new HashObject();
            item["type"] = "2";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "dtotal";                                     //关联数据字段
            item["label"] = "贷方金额";                                          //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "1";                                           //是否显示
            item["readonly"] = "0";                                          //是否只读
            item["mustinput"] = "0";                                         //是否必须录入
            dataSource.Add(item);

            // Hidden column with no label that keeps each row's btypeid in the grid data for the
            // save checks.
            item = new HashObject();
            item["type"] = "1";                                              //   1:ComboBox,2:Edit,3:DataLookupCombo
            item["datafield"] = "btypeid";                               //关联数据字段
            item["label"] = "";                                          //标签名
            item["tag"] = "";                                                //取消控件私有东西
            item["visible"] = "0";                                           //是否显示
            item["readonly"] = "0";                                          //是否只读
            item["mustinput"] = "0";                                         //是否必须录入
            dataSource.Add(item);

            _Service.Context["InfoGridField"] = dataSource;
        }
        /// <summary>
        /// Returns 0 after filling Bill["details"], -1 when the query throws, and -2 when the
        /// voucher has no detail rows.
        /// </summary>
        public override int LoadBillDetail(int VchCode, IHashObject Bill)
        {
            string strDetailTable = "";
            int iAtypeMoneyDir = 1;
            // Draft values 2 and 4 read from dlya, where a redword value of T negates every
            // amount. All other drafts read from bakdly and never negate.
            if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
            {
                strDetailTable = "dlya";
                if (Bill["redword"].ToString().ToUpper() == "T")
                    iAtypeMoneyDir = -1;
            }
            else
                strDetailTable = "bakdly";

            string sql = "";
            sql += "select b.*, ";
            // usedtype decides the column: 1 puts total into jtotal, 2 puts it into dtotal, and
            // the other column is null.
            sql += "jtotal = case b.usedtype when 1 then b.total else null end ,";
            sql += "dtotal = case b.usedtype when 2 then b.total else null end ,";

            sql += "a.typeid,a.usercode,";
            // For the four listed atypeid values, the name becomes the account name, then ' — ',
            // then the related btype's name. SaveCheckBillDetail later splits on '—' to recover
            // that second part.
            sql += "fullname=case atypeid ";
            sql += "when '0000100005' then a.fullname+' — '+(select fullname from btype c where c.typeid=b.btypeid)";
            sql += "when '0000200001' then a.fullname+' — '+(select fullname from btype c where c.typeid=b.btypeid)";
            sql += "when '0000200888' then a.fullname+' — '+(select fullname from btype c where c.typeid=b.btypeid)";
            sql += "when '0000100888' then a.fullname+' — '+(select fullname from btype c where c.typeid=b.btypeid)";
            sql += "else a.fullname end";
            // firstfullname is the name of the account in the same branch whose typeid equals the
            // first five characters of atypeid.
            sql += ",(select fullname from atype where branchid=b.branchid And typeid=left(b.atypeid,5)) as firstfullname ";

            sql += "from " + strDetailTable + " b left join atype a on a.branchid=b.branchid And a.typeid=b.atypeid ";
            sql += "where vchcode= " + VchCode.ToString() + " ";
            // Ordering by dlyorder keeps the rows in their saved sequence.
            sql += "Order by dlyorder";
            IHashObjectList details;
            try
            {
                details = _dbHelper.Select(sql);
            }
            catch
            {
                return -1;
            }
            if (details.Count == 0)
                return -2;

            IHashObjectList detailList = new HashObjectList();
            IHashObject detail;

            foreach (IHashObject row in details)
            {
                detail = new HashObject();
                string datafield = "";
                // Only keys listed in _GridFields are copied, and a column missing from the result
                // becomes null.
                foreach (IHashObject fieldDescript in _GridFields)
                {
                    datafield = fieldDescript.GetValue<string>("datafield");
                    detail[datafield] = row.ContainsKey(datafield) ? row[datafield] : null;
                }
                // Undoes the stored sign. Suppose save stored -100 for a debit of 100 on an
                // atypeid beginning 00002. Here jtotal becomes -100 × -1 = 100, multiplied by -1
                // again for a redword dlya bill.
                if (row.GetValue<int>("usedtype") == 1)
                    detail["jtotal"] = detail.GetValue<decimal>("jtotal", 0) * GetAtypeMoenyDir(detail.GetValue<string>("typeid", ""), row.GetValue<int>("usedtype", 0)) * iAtypeMoneyDir;
                else
                    detail["dtotal"] = detail.GetValue<decimal>("dtotal", 0) * GetAtypeMoenyDir(detail.GetValue<string>("typeid", ""), row.GetValue<int>("usedtype", 0)) * iAtypeMoneyDir;
                detailList.Add(detail);
            }
            Bill["details"] = detailList;
            return 0;
        }
        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            // The base checks run first; this override adds per-row btypeid checks.
            base.SaveCheckBillDetail(Bill);

            System.Collections.IList list = Bill["details"] as System.Collections.IList;
            // i counts every row, checked or not, so messages number rows by position starting at
            // 1.
            int i = 1;
            foreach (HashObject item in list)
            {
                if (item.ContainsKey("btypeid") && !string.IsNullOrEmpty(item.GetValue<string>("btypeid", "")))
                {
                    string fullname = item.GetValue<string>("fullname");
                    // The text after the '—' in fullname names the row in the messages, so a row
                    // with a btypeid is expected to carry a fullname containing that dash.
                    string atypename = fullname.Split('—')[1];
                    string btypeid = item.GetValue<string>("btypeid");
                    string sql = string.Format("select * from btype where typeid='{0}'", SqlText(btypeid));
                    IHashObject dr = _dbHelper.SelectFirstRow(sql);
                    // The btype must exist, must not be deleted and must have sonnum 0.
                    VchServiceUtils.CheckError(dr == null || dr.Count == 0, string.Format("第{0}行,{1}不存在！", i.ToString(), atypename));
                    VchServiceUtils.CheckError(dr.GetValue<int>("deleted") != 0, string.Format("第{0}行,{1}已被删除！", i.ToString(), atypename));
                    VchServiceUtils.CheckError(dr.GetValue<int>("sonnum") != 0, string.Format("第{0}行,{1}不是末级，选择无效！", i.ToString(), atypename));
                    // The btypeid must also be among those FN_GetPowerRangeBList returns for the
                    // current user.
                    sql = string.Format("select 1 from FN_GetPowerRangeBList('{0}','%','1,2,3,4,6,7') where typeid='{1}'", SqlText(AppUtils.UserInfo.UserID), SqlText(btypeid));
                    dr = _dbHelper.SelectFirstRow(sql);
                    VchServiceUtils.CheckError(dr == null || dr.Count == 0, string.Format("第{0}行,{1}不在当前操作员权限范围内！", i.ToString(), atypename));
                }
                i++;
            }
        }

        public override void SaveBillDetail(IHashObject Bill)
        {
            string strSql = "";
            int iVchCode = Bill.GetValue<int>("vchcode");
            try
            {
                // All BakDly rows for this vchcode are removed first, so the loop below writes the
                // complete detail set again.
                strSql = "Delete BakDly Where Vchcode=" + iVchCode.ToString();
                _dbHelper.ExecuteNonQuerySQL(strSql);
            }
            catch (Exception e)
            {
                VchServiceUtils.CheckSystemExceptionError(true, e, "清除原单据明细信息错误！");
            }

            System.Collections.IList list = Bill["details"] as System.Collections.IList;
            decimal dTotal = 0;
            int Usedtype = 1;
            foreach (HashObject item in list)
            {
                // Rows without a typeid are skipped and not written.
                if (string.IsNullOrEmpty(item.GetValue<string>("typeid")))
                    continue;
                try
                {
                    dTotal = 0;
                    Usedtype = 0;
                    // Exactly one of jtotal and dtotal must be non-zero. jtotal 50 with dtotal 20,
                    // or both 0, leave Usedtype at 0.
                    if (item.GetValue<decimal>("jtotal", 0) != 0 && item.GetValue<decimal>("dtotal", 0) == 0)
                    {
                        dTotal = item.GetValue<decimal>("jtotal", 0);
                        Usedtype = 1;
                    }
                    if (item.GetValue<decimal>("jtotal", 0) == 0 && item.GetValue<decimal>("dtotal", 0) != 0)
                    {
                        dTotal = item.GetValue<decimal>("dtotal", 0);
                        Usedtype = 2;
                    }


                    // Applies the sign before saving. A debit of 100 on an atypeid beginning 00002
                    // is stored as -100, while one beginning 00001 is stored as 100.
                    dTotal = dTotal * GetAtypeMoenyDir(item.GetValue<string>("typeid"), Usedtype);                
                    // Catches both a zero amount and the Usedtype 0 case left by the checks above.
                    if (dTotal == 0 || Usedtype == 0)
                    {
                        VchServiceUtils.CheckError(true, "第{0}行，单据明细借贷方金额错误！", item["__rowIndex"].ToString());
                    }

                    // One parameter set is built per row. Fields this voucher does not use are
                    // sent as empty strings or zeros, while branch, etypeid, department, date and
                    // vchtype come from the bill head.
                    _dbHelper.AddParameter("vchcode", iVchCode);
                    _dbHelper.AddParameter("atypeid", item.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("branchid", Bill.GetValue<string>("bctypeid"));
                    _dbHelper.AddParameter("btypeid", string.IsNullOrEmpty(item.GetValue<string>("btypeid")) ? "" : item.GetValue<string>("btypeid"));
                    _dbHelper.AddParameter("etypeid", string.IsNullOrEmpty(Bill.GetValue<string>("etypeid")) ? "" : Bill.GetValue<string>("etypeid"));
                    _dbHelper.AddParameter("ktypeid", "");
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", dTotal);
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", string.IsNullOrEmpty(item.GetValue<string>("comment")) ? "" : item.GetValue<string>("comment"));
                    _dbHelper.AddParameter("date", Bill.GetValue<string>("date", ""));
                    _dbHelper.AddParameter("usedtype", Usedtype);
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype", ""));
                    _dbHelper.AddParameter("unit", 1);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid", ""));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);
                    _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");
                }
                catch (Exception e)
                {
                    // The reported row number is __rowIndex plus one.
                    VchServiceUtils.CheckSystemExceptionError(true, e, "第{0}行，单据明细信息保存错误！", System.Convert.ToInt32(item["__rowIndex"]) + 1);
                }
                SaveBillDetail_Atype(Bill);
            }
        }
        /// <summary>
        /// Returns a sign factor from the first five characters of AtypeId, which must therefore be
        /// at least five long. Prefixes 00002, 00005 and 00003 give -1 for a debit (UsedType 1) and
        /// 1 for a credit (2). Other prefixes give the reverse, and any other UsedType gives 1.
        /// Since the factor is ±1, applying it twice restores the amount, which LoadBillDetail
        /// relies on.
        /// </summary>
        public virtual int GetAtypeMoenyDir(string AtypeId, int UsedType)
        {
            if (UsedType == 1) //借方
            {
                if (AtypeId.Substring(0, 5) == "00002"
                    || AtypeId.Substring(0, 5) == "00005"
                    || AtypeId.Substring(0, 5) == "00003")
                    return -1;
                else
                    return 1;
            }
            else if (UsedType == 2) //贷方
            {
                if (AtypeId.Substring(0, 5) == "00002"
                    || AtypeId.Substring(0, 5) == "00005"
                    || AtypeId.Substring(0, 5) == "00003")
                    return 1;
                else
                    return -1;
            }
            else
                return 1;
        }
    }
    
}
