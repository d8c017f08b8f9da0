/*
 * Builds four header field definitions for this voucher type's bill and stores the list in the
 * page service context under "InfoHeadField". Each field is a HashObject of name, bound data
 * field, display field, label, tag and mandatory flag, added in display order. BCtype is the
 * parent: its tag lists the controls to clear, and Etype, Dtype and Ktype name it through
 * PARENTCONTROL with ISMUSTPARENT=1. IsJmOperator selects the select type and filter and can make
 * BCtype read-only.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace CarpaServer.vch
{
    public class GoodsBillService_9 : GoodsBillServiceBase
    {
        public GoodsBillService_9(PageService pgService, string strVchType) : base(pgService, strVchType) { }


        protected override void InitializeHead() 
        {
            IHashObjectList cols = new HashObjectList();

            IHashObject dbColumn = new HashObject();
            dbColumn["name"] = "BCtype";
            dbColumn["datafield"] = "bctypeid";
            dbColumn["displayfield"] = "bcfullname";
            dbColumn["label"] = "机　　构：";
            
            // CLEARCONTROL lists the three child fields below, one warehouse field only.
            dbColumn["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Etype,Dtype";
            if(!AppUtils.UserInfo.IsJmOperator)
                dbColumn["sqlforwhere"]  = " And selfhelp=0 ";
            dbColumn["mustinput"] = "1";
            // Read-only only when a Jm operator's configured branch field for this voucher type
            // equals "bctypeid".
            dbColumn["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == dbColumn["datafield"].ToString();
            cols.Add(dbColumn);

            dbColumn = new HashObject();
            dbColumn["name"] = "Etype";
            dbColumn["datafield"] = "etypeid";
            dbColumn["displayfield"] = "efullname";
            dbColumn["label"] = "经手　人：";
            dbColumn["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            dbColumn["mustinput"] = "1";
            cols.Add(dbColumn);

            dbColumn = new HashObject();
            dbColumn["name"] = "Dtype";
            dbColumn["datafield"] = "dtypeid";
            dbColumn["displayfield"] = "dfullname";
            dbColumn["label"] = "部　　门：";
            dbColumn["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // The department is optional here.
            dbColumn["mustinput"] = "0";
            cols.Add(dbColumn);

            dbColumn = new HashObject();
            dbColumn["name"] = "Ktype";
            dbColumn["datafield"] = "ktypeid";
            dbColumn["displayfield"] = "kfullname";
            dbColumn["label"] = "仓　　库：";
            dbColumn["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            dbColumn["mustinput"] = "1";
            cols.Add(dbColumn);

            // Overwrites any earlier list stored under the same key.
            _Service.Context["InfoHeadField"] = cols;
        }
    }
}
