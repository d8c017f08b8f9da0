/*
 * EtypeDetail is one serializable staff row: item id, code and name, an allocation date starting
 * at DateTime.MaxValue, and hour and money amounts starting at zero.
 */
using System;

namespace CarpaServer.Vch
{
    [Serializable]
    public class EtypeDetail : CarpaServer.Common.ObjectHashMapper
    {
        public string repairitemsid;
        public string typeid;
        public string fullname;
        #region 时间控件不能赋空值
        public DateTime allocatedate = DateTime.MaxValue;
        #endregion
        public decimal checkhour = 0;
        public decimal total = 0;
        public decimal allocatehour = 0;
        public decimal costtotal = 0;
    }

}
