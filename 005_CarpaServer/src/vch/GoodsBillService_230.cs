/*
 * Sets up and saves one type of goods bill. InitializeHead publishes the header field list in the
 * service context under InfoHeadField. InitializeBill runs the base setup and then restricts cost
 * fields when the user fails a permission check. SaveBillDetail copies every BakDly row of the
 * bill named by oldvchcode, together with its BakDlyDetail rows, onto the new vchcode. The amount
 * check and the account-detail save are overridden with empty bodies.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.vch
{
    public class GoodsBillService_230 : GoodsBillServiceBase
    {
        public GoodsBillService_230(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }
        #region 初始化单据
        protected override void InitializeHead()
        {
            // Each entry describes one header control: the control name, the bound id column, the
            // column shown to the user, the label, and whether input is required ("1") or optional
            // ("0").
            IHashObjectList InfoHead = new HashObjectList();
            IHashObject oItem = new HashObject();
            oItem["name"] = "Etype";
            oItem["datafield"] = "etypeid";
            oItem["displayfield"] = "efullname";
            oItem["label"] = "经手　人：";
            oItem["mustinput"] = "1";
            InfoHead.Add(oItem);

            oItem = new HashObject();
            oItem["name"] = "Dtype";
            oItem["datafield"] = "dtypeid";
            oItem["displayfield"] = "dfullname";
            oItem["label"] = "部　　门：";
            oItem["mustinput"] = "0";
            InfoHead.Add(oItem);

            oItem = new HashObject();
            oItem["name"] = "Ktype2";
            oItem["datafield"] = "ktypeid2";
            oItem["displayfield"] = "kfullname2";
            oItem["label"] = "发货仓库：";
            oItem["mustinput"] = "1";
            InfoHead.Add(oItem);

            oItem = new HashObject();
            oItem["name"] = "BCtype";
            oItem["datafield"] = "bctypeid";
            oItem["displayfield"] = "bcfullname";
            oItem["label"] = "收货机构：";
            // The CLEARCONTROL part empties the Ktype control whenever this selection changes, so
            // the receiving warehouse is picked again for the new organisation.
            oItem["tag"] = "SELECTTYPE=15|CLEARCONTROL=Ktype";
            oItem["mustinput"] = "1";
            InfoHead.Add(oItem);

            oItem = new HashObject();
            oItem["name"] = "Ktype";
            oItem["datafield"] = "ktypeid";
            oItem["displayfield"] = "kfullname";
            oItem["label"] = "收货仓库：";
            // Ktype takes BCtype as its parent and requires it, so it can only be filled once
            // BCtype has a value.
            oItem["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            oItem["mustinput"] = "1";
            InfoHead.Add(oItem);

            _Service.Context["InfoHeadField"] = InfoHead;
        }
        #endregion
        #region 根据状态动态更改默认值
        public override void InitializeBill()
        {
            base.InitializeBill();
            // The base defaults are applied first. When the user fails this permission check,
            // CanCostPrice is set to false and SetCostField adjusts the cost fields from that
            // context.
            if (!AppUtils.UserInfo.CheckLimit("0608", "161"))
            {
                _Service.Context["CanCostPrice"] = false;
                VchServiceUtils_Limit.SetCostField(_Service.Context);
            }
        } 
        #endregion
        #region 金额检查
        /// <summary>
        /// The empty body means no amount check runs from this override.
        /// </summary>
        public override void SaveCheckBillDetail(Galbenia.Web.Script.IHashObject Bill)
        {
        }
        #endregion

        #region 自己修订代码
        public override void SaveBillDetail(IHashObject Bill)
        {
            // i becomes the PHRows value of each copied row, so the copies are numbered 1, 2, 3 in
            // the order the select returns them.
            int i = 1;
            Int64 vchcode = Convert.ToInt64(Bill.GetValue<String>("vchcode"));
            string strSQL = string.Format("Select * From BakDly Where vchcode='{0}'", Bill.GetValue<Int32>("oldvchcode"));
            IHashObjectList data = _dbHelper.Select(strSQL);
            foreach (IHashObject hash in data)
            {
                strSQL = "Insert into BakDly(";
                string values = "";
                string[] keyss = new string[hash.Keys.Count];
                hash.Keys.CopyTo(keyss, 0);
                foreach (string key in keyss)
                {
                    // These three columns are not copied from the old row. vchcode and phrows get
                    // new values appended after the loop, and dlyorder for the new row is read
                    // back after the insert.
                    if (key.ToLower() == "vchcode" || key.ToLower() == "dlyorder" || key.ToLower() == "phrows")
                        continue;
                    else
                    {
                        // The brackets make the Convert and Date columns be read as column names
                        // rather than SQL keywords.
                        if (key.ToLower() == "convert" || key.ToLower() == "date") strSQL += "[" + key + "],";
                        else strSQL += key + ",";
                        // Values are turned into SQL literals by type: null stays null, strings
                        // are quoted with single quotes doubled, booleans become 1 or 0, dates
                        // are quoted in ISO form, and anything else uses its ToString text.
                        if (hash[key] == null) values += "null,";
                        else if (hash[key].GetType() == typeof(string))
                            values += "'" + hash[key].ToString().Replace("'", "''") + "',";
                        else if (hash[key].GetType() == typeof(Boolean))
                            values += (hash.GetValue<Boolean>(key) ? "1" : "0") + ",";
                        else if (hash[key].GetType() == typeof(DateTime))
                            values += "'" + ((DateTime)hash[key]).ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "',";
                        else
                            values += hash[key].ToString() + ",";
                    }
                }
                values += vchcode.ToString() + "," + i.ToString() + ")";
                // Example: columns "a,b," with values "'x',1," build "Insert into
                // BakDly(a,b,vchcode,phrows) values('x',1,<vchcode>,1)".
                strSQL += "vchcode,phrows) values(" + values;
                _dbHelper.ExecuteNonQuerySQL(strSQL);
                // The largest DlyOrder under the new vchcode is taken as the order of the row just
                // inserted. This relies on the insert coming first.
                strSQL = string.Format("Select Max(DlyOrder) as dlyorder From BakDly Where vchcode={0}", vchcode);
                Int32 entityorder = Convert.ToInt32(_dbHelper.ExecuteScalerSQL(strSQL).ToString());

                strSQL = "Insert Into BakDlyDetail (Vchcode,PHRows,DlyOrder,ColorID,SizeID,Qty,JoinCostTotal,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal,salemoney) ";
                strSQL += "Select " + vchcode.ToString() + " as vchcode," + i.ToString() + " as PHRows,"
                        + entityorder.ToString() + " as DlyOrder,ColorID,SizeID,Qty,JoinCostTotal,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal,salemoney ";
                // Detail rows are chosen by the old row's dlyorder alone. They are re-keyed to the
                // new vchcode, the current PHRows and the new DlyOrder.
                strSQL += "From BakDlyDetail Where DlyOrder=" + hash.GetValue<String>("dlyorder");
                _dbHelper.ExecuteNonQuerySQL(strSQL);

                i++;
            }
        }
        #endregion

        public override void SaveBillDetail_Atype(IHashObject Bill, IHashObject objSetValue)
        {
        }
    }
}
