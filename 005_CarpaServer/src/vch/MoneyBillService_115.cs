/*
 * Builds the header and detail-grid field definitions for one bill type and stores them in the
 * page service context under "InfoHeadField" and "InfoGridField". Each field is a HashObject of
 * string keys such as datafield, label, tag and mustinput. In the header, the institution control
 * BCtype comes first and the other three controls name it as their parent. Changing BCtype clears
 * those three controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using CarpaServer.vch;

namespace CarpaServer.vch
{
    /// <summary>
    /// 基金核算115 机构支出单 专用的后台对象
    /// </summary>
    public class MoneyBillService_115 : MoneyBillServiceBase
    {
        /// <summary>
        /// Adds nothing to the base constructor; the setup for this bill type lives in the two
        /// overrides.
        /// </summary>
        public MoneyBillService_115(Galbenia.Web.Ajax.PageService pgService, string strVchType) : base(pgService, strVchType)
        { }

        /// <summary>
        /// 定制表头字段
        /// </summary>
        protected override void InitializeHead()
        {
            // 头定义
            IHashObjectList arrhead = new HashObjectList();

            // BType控件
            IHashObject _btypectoltemp = new HashObject();
            _btypectoltemp["name"] = "BCtype";
            _btypectoltemp["datafield"] = "bctypeid";
            _btypectoltemp["displayfield"] = "bcfullname";
            _btypectoltemp["label"] = "机　　构：";
            // Tag is a list of key=value pairs separated by pipes. CLEARCONTROL names the other
            // three header controls by their "name" values, so renaming any of them must also
            // update this list.
            _btypectoltemp["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype";//31 选择基金核算机构，如果是基金账户，只允许选择自己
            if (!AppUtils.UserInfo.IsJmOperator)
                _btypectoltemp["sqlforwhere"] = " And selfhelp=0 ";//允许选公司结算的机构
            _btypectoltemp["mustinput"] = "1";
            // Unlike the string flags, this is a bool. It is true only for a Jm operator whose
            // configured branch field for this bill type equals "bctypeid". Convert.ToInt32 throws
            // if _VchType is not numeric.
            _btypectoltemp["isreadonly"] = (AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == _btypectoltemp["datafield"].ToString());
            arrhead.Add(_btypectoltemp);

            // 经手人 控件
            IHashObject _etypectoltemp = new HashObject();
            _etypectoltemp["name"] = "Etype";
            _etypectoltemp["datafield"] = "etypeid";
            _etypectoltemp["displayfield"] = "efullname";
            _etypectoltemp["label"] = "经手　人：";
            // Ties the handler to BCtype by its name, so it depends on the institution chosen
            // first.
            _etypectoltemp["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            _etypectoltemp["mustinput"] = "1";
            arrhead.Add(_etypectoltemp);

            // 部门 控件
            IHashObject _dtypectoltemp = new HashObject();
            _dtypectoltemp["name"] = "Dtype";
            _dtypectoltemp["datafield"] = "dtypeid";
            _dtypectoltemp["displayfield"] = "dfullname";
            _dtypectoltemp["label"] = "部　　门：";
            _dtypectoltemp["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Department is the only optional header field; the other three use "1".
            _dtypectoltemp["mustinput"] = "0";
            arrhead.Add(_dtypectoltemp);

            // BType2控件
            IHashObject _btype2ctoltemp = new HashObject();
            _btype2ctoltemp["name"] = "Btype";
            _btype2ctoltemp["datafield"] = "btypeid";
            _btype2ctoltemp["displayfield"] = "bfullname";
            _btype2ctoltemp["label"] = "往来单位：";
            _btype2ctoltemp["tag"] = "SELECTTYPE=46|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Each entry pairs a parentcontrolid value with the selecttype to use: one entry for
            // "00004" and one keyed "default".
            IList changesetbyparentcontrolid = new System.Collections.Generic.List<IHashObject>();
            changesetbyparentcontrolid.Add(new HashObject(
                new string[] { "parentcontrolid", "selecttype" },
                new object[] { "00004", "32" }));//32 选择银行账户
            changesetbyparentcontrolid.Add(new HashObject(
                new string[] { "parentcontrolid", "selecttype" },
                new object[] { "default", "14" }));//14 指定往来单位（请控制选择银行账户编号）
            _btype2ctoltemp["changesetbyparentcontrolid"] = changesetbyparentcontrolid;
            _btype2ctoltemp["mustinput"] = "1";
            arrhead.Add(_btype2ctoltemp);

            // Replaces any earlier header definition stored under this key.
            _Service.Context["InfoHeadField"] = arrhead;
        }

        /// <summary>
        /// 定制表身字段
        /// </summary>
        protected override void InitializeGrid()
        {
            //表身定义:
            IHashObjectList arrgrid = new HashObjectList();

            IHashObject gridtemp = new HashObject();
            // Type codes used here are "0" for the code and name columns, "2" for the amount and
            // "1" for the comment.
            gridtemp["type"] = "0";
            gridtemp["datafield"] = "usercode";
            gridtemp["label"] = "费用项目编号";
            gridtemp["tag"] = "";
            gridtemp["visible"] = "1";
            gridtemp["readonly"] = "0";
            gridtemp["mustinput"] = "1";
            gridtemp["width"] = 100;
            arrgrid.Add(gridtemp);

            // A new HashObject is needed before each column. Refilling the previous one would
            // overwrite the column already added to the list.
            gridtemp = new HashObject();
            gridtemp["type"] = "0";
            gridtemp["datafield"] = "fullname";
            gridtemp["label"] = "费用项目名称";
            gridtemp["tag"] = "";
            gridtemp["visible"] = "1";
            gridtemp["readonly"] = "0";
            gridtemp["mustinput"] = "1";
            gridtemp["width"] = 100;
            arrgrid.Add(gridtemp);

            gridtemp = new HashObject();
            // The amount column sets no width, unlike the two code/name columns, which use 100.
            gridtemp["type"] = "2";
            gridtemp["datafield"] = "total";
            gridtemp["label"] = "金额";
            gridtemp["tag"] = "";
            gridtemp["visible"] = "1";
            gridtemp["readonly"] = "0";
            gridtemp["mustinput"] = "0";
            arrgrid.Add(gridtemp);

            gridtemp = new HashObject();
            gridtemp["type"] = "1";
            gridtemp["datafield"] = "comment";
            gridtemp["label"] = "备注";
            gridtemp["tag"] = "";
            gridtemp["visible"] = "1";
            gridtemp["readonly"] = "0";
            gridtemp["mustinput"] = "0";
            arrgrid.Add(gridtemp);
            // Columns appear in the order they were added: code, name, amount, comment.
            _Service.Context["InfoGridField"] = arrgrid;
        }
    }
}
