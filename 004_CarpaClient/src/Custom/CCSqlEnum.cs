/*
 * Holds a field descriptor struct and the TBasicType codes. Every TBasicType member has an
 * explicit number, so reordering the members keeps stored values stable, and btAll (16) sits past
 * the last archive code.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Custom
{
    /// <summary>
    /// A mutable value type, so assignment copies all eleven fields, and a default instance holds
    /// zeros and null strings.
    /// </summary>
    public struct FDSFField
    {
        public int GroupID;
        public int FieldDataType;
        public int Length;
        public int Digit;
        public int NumberType;
        public int BasicType;
        public int FieldsList;
        public int BasicTypeOther;
        public string ColumnName;
        public string UseClassName;
        public string ShowName;
    };

    public enum TBasicType
    {
        btNo = 0,			/* "0=不与基础档案核对" */
        btAtype = 1,		/* "1=科目档案"*/
        btPtype = 2,		/* "2=货品档案" */
        btBtype = 3,		/* "3=往来户档案" */
        btEtype = 4,		/* "4=部门档案" */
        btKtype = 5,		/* "5=仓库档案" */
        btDtype = 6,		/* "6=地区档案" */
        btRtype = 7,		/* "7=区域档案" */
        btVchType = 8,		/* "8=单据类型档案" */
        btMtype = 9,
        btZtype = 10,
        btNType = 11,
        btCtype = 12,		/* "12=职员档案" */
        btFtype = 13,		/* "13=结算方式档案" */
        btFMtype = 14,		/* "14=项目档案" */
        btStype = 15,		/* "15=名细类型"  */
        btAll = 16,
    };
}
