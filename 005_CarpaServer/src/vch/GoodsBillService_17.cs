/*
 * Builds the header field definitions for this voucher type's bill and stores them in the page
 * service context under "InfoHeadField". Each field is a HashObject of name, bound data field,
 * display field, label, tag string and mandatory flag, added to the list in display order. BCtype
 * is the parent: its tag names the controls to clear, and the other four fields name it through
 * PARENTCONTROL with ISMUSTPARENT=1. The select type, the extra filter and BCtype's read-only
 * state depend on AppUtils.UserInfo.IsJmOperator.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace CarpaServer.vch
{
    public class GoodsBillService_17 : GoodsBillServiceBase
    {
        public GoodsBillService_17(PageService pgService, string strVchType) : base(pgService, strVchType) { }

        protected override void InitializeHead() 
        {
            IHashObjectList cols = new HashObjectList();

            IHashObject dbColumn = new HashObject();
            dbColumn["name"] = "BCtype";
            dbColumn["datafield"] = "bctypeid";
            dbColumn["displayfield"] = "bcfullname";
            dbColumn["label"] = "机　　构：";
            // CLEARCONTROL names all four fields below that declare BCtype as parent, so a new
            // child field needs adding here too.
            dbColumn["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Ktype2,Etype,Dtype";
            if (!AppUtils.UserInfo.IsJmOperator)
                dbColumn["sqlforwhere"] = " And selfhelp=0 ";
            dbColumn["mustinput"] = "1";
            // True only for a Jm operator whose configured branch data field for this voucher type
            // is "bctypeid"; _VchType must convert to an integer.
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
            // Dtype is the only optional header field; the others use "1".
            dbColumn["mustinput"] = "0";
            cols.Add(dbColumn);

            dbColumn = new HashObject();
            dbColumn["name"] = "Ktype";
            dbColumn["datafield"] = "ktypeid";
            dbColumn["displayfield"] = "kfullname";
            dbColumn["label"] = "调入仓库：";
            dbColumn["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            dbColumn["mustinput"] = "1";
            cols.Add(dbColumn);

            dbColumn = new HashObject();
            dbColumn["name"] = "Ktype2";
            dbColumn["datafield"] = "ktypeid2";
            dbColumn["displayfield"] = "kfullname2";
            dbColumn["label"] = "调出仓库：";
            dbColumn["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            dbColumn["mustinput"] = "1";
            cols.Add(dbColumn);

            // Assigning replaces any earlier list under this key, so the whole list is built
            // before it is stored.
            _Service.Context["InfoHeadField"] = cols;
        }
    }
}
