/*
 * Reuses the money bill behaviour of MoneyBillService_84 but replaces its header with a branch,
 * handler and department selector, and empties the menu fields.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.vch
{
    public class MoneyBillService_78 : MoneyBillService_84
    {
        public MoneyBillService_78(PageService pgService , String strVchType)
            : base(pgService , strVchType)
        {
            
        }
        protected override void InitializeHead()
        {
            IHashObjectList FieldList = new HashObjectList();
            IHashObject Field = new HashObject();
            Field["name"] = "BCtype";
            Field["datafield"] = "bctypeid";
            Field["displayfield"] = "bcfullname";
            Field["label"] = "机　　构：";
            // Changing the branch clears Etype, Dtype and Bank, and the Etype and Dtype fields
            // below take BCtype as their parent.
            Field["tag"] = "SELECTTYPE=15|CLEARCONTROL=Etype,Dtype,Bank";
            //2016-09-27 自提点的所属机构只允许机构本身录入，不允许权限人员选择，如售达方“000”
            //selfhelp 字段=1  属于自提点，其他不属于自提点
            if (!AppUtils.UserInfo.IsJmOperator)
                Field["sqlforwhere"] = " And selfhelp=0 ";
            Field["mustinput"] = "1";
            // The field is read-only only for a Jm operator when the configured branch data field
            // for this vch type is "bctypeid", so that operator's own branch stays fixed.
            Field["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == Field["datafield"].ToString();
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Etype";
            Field["datafield"] = "etypeid";
            Field["displayfield"] = "efullname";
            Field["label"] = "经手　人："; ;
            // PARENTCONTROL=BCtype with ISMUSTPARENT=1 ties the handler list to the chosen branch.
            Field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            Field["mustinput"] = "1";
            FieldList.Add(Field);

            Field = new HashObject();
            Field["name"] = "Dtype";
            Field["datafield"] = "dtypeid";
            Field["displayfield"] = "dfullname";
            Field["label"] = "部　　门：";
            Field["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            Field["mustinput"] = "0";
            FieldList.Add(Field);

            _Service.Context["InfoHeadField"] = FieldList;
        }
        protected override void InitializeMenu()
        {
            // The value is set to null rather than left to the base class, so this bill type
            // carries no menu field list.
            _Service.Context["InfoMenuField"] = null;
        }
    }
}
