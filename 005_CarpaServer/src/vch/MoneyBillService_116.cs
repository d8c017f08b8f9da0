/*
 * Builds the field descriptors a 往来收入单 voucher page uses for its head and its detail grid. The
 * constructor only passes its arguments to MoneyBillServiceBase. InitializeHead and InitializeGrid
 * each fill a HashObjectList with one HashObject per field and store it in _Service.Context, under
 * InfoHeadField and InfoGridField respectively. Only the BCtype head field varies at run time,
 * through AppUtils.UserInfo.IsJmOperator. The other head fields name BCtype as their parent
 * control.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Web.Services;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
	/// <summary>
	/// 往来收入单
    /// </summary>
	public class MoneyBillService_116 : MoneyBillServiceBase
    {
        public MoneyBillService_116(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        /// <summary>
        /// Each call replaces whatever list is stored under InfoHeadField. Fields go into the list
        /// in this order: BCtype, Etype, Dtype, Btype.
        /// </summary>
        protected override void InitializeHead()
        {
            //加载可录入表头字段

            IHashObjectList listHeadField = new HashObjectList();

            //机构
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "BCtype";
                hashField["datafield"] = "bctypeid";
                hashField["displayfield"] = "bcfullname";
                hashField["label"] = "机　　构：";
                // The tag is a pipe-separated list of KEY=VALUE pairs. CLEARCONTROL names other
                // head fields by their "name" values, so renaming Etype, Dtype or Btype means
                // editing this list too. For example, with IsJmOperator false the tag reads
                // SELECTTYPE=31|CLEARCONTROL=Etype,Dtype,Btype.
                hashField["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype";
                if (!AppUtils.UserInfo.IsJmOperator)
                    hashField["sqlforwhere"] = " And selfhelp=0 ";
                hashField["mustinput"] = "1";
                // True only when both conditions hold: the user IsJmOperator, and
                // GetJmBill_BranchDataFeild returns exactly "bctypeid" for this voucher type.
                // Convert.ToInt32 needs _VchType to be a numeric string, or it throws
                // FormatException.
                hashField["isreadonly"] = AppUtils.UserInfo.IsJmOperator
                    && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == hashField["datafield"].ToString();
                listHeadField.Add(hashField);
            }
            //经手人
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Etype";
                hashField["datafield"] = "etypeid";
                hashField["displayfield"] = "efullname";
                hashField["label"] = "经手　人：";
                // PARENTCONTROL refers to the BCtype field by its name, with ISMUSTPARENT=1. Dtype
                // and Btype use the same pairing.
                hashField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                hashField["mustinput"] = "1";
                listHeadField.Add(hashField);
            }
            //部门
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Dtype";
                hashField["datafield"] = "dtypeid";
                hashField["displayfield"] = "dfullname";
                hashField["label"] = "部　　门：";
                hashField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                hashField["mustinput"] = "0";
                listHeadField.Add(hashField);
            }
            //往来单位
            {
                IHashObject hashField = new HashObject();
                hashField["name"] = "Btype";
                hashField["datafield"] = "btypeid";
                hashField["displayfield"] = "bfullname";
                hashField["label"] = "往来单位：";
                hashField["tag"] = "SELECTTYPE=46|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
                // Each entry pairs a parentcontrolid value with a selecttype. A specific id comes
                // first and a "default" entry second, and neither selecttype equals the SELECTTYPE
                // in the tag above.
                IList fatherChildSel = new List<IHashObject>();
                fatherChildSel.Add(new HashObject(
                    new string[] { "parentcontrolid", "selecttype" },
                    new object[] { "00004", "32" }
                    ));
                fatherChildSel.Add(new HashObject(
                    new string[] { "parentcontrolid", "selecttype" },
                    new object[] { "default", "14" }
                    ));
                hashField["changesetbyparentcontrolid"] = fatherChildSel; ;
                hashField["mustinput"] = "1";
                listHeadField.Add(hashField);
            }
            this._Service.Context["InfoHeadField"] = listHeadField;
        }

        /// <summary>
        /// Column descriptors share the string keys type, datafield, label, tag, visible, readonly
        /// and mustinput. Width is an int and is set only on the first two columns, so total and
        /// comment carry no width key.
        /// </summary>
        protected override void InitializeGrid()
        {
            //加载可录入表体字段
            IHashObjectList listDetailField = new HashObjectList();


            //（收入科目编码）
            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "0";
                hashField["datafield"] = "usercode";
                hashField["label"] = "收入科目编号";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "1";	//必输
                hashField["width"] = 100;	//宽度
                listDetailField.Add(hashField);
            }
            //（往来收入科目）
            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "0";
                hashField["datafield"] = "fullname";
                hashField["label"] = "记录往来收入的科目名称";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "1";	//必输
                hashField["width"] = 120;	//宽度
                listDetailField.Add(hashField);
            }

            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "2";
                hashField["datafield"] = "total";
                hashField["label"] = "增加金额";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "0";
                listDetailField.Add(hashField);
            }

            {
                IHashObject hashField = new HashObject();
                hashField["type"] = "1";
                hashField["datafield"] = "comment";
                hashField["label"] = "备注";
                hashField["tag"] = "";
                hashField["visible"] = "1";	//1可见，0不可见
                hashField["readonly"] = "0";	//1只读，0可读写
                hashField["mustinput"] = "0";
                listDetailField.Add(hashField);
            }

            // Replaces any earlier grid list, in the same way the head list is stored under
            // InfoHeadField.
            this._Service.Context["InfoGridField"] = listDetailField;
        }
    }
}
