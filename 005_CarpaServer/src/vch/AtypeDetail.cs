using System;

namespace CarpaServer.Vch
{
    [Serializable]
    public class AtypeDetail : CarpaServer.Common.ObjectHashMapper
    {
        /// <summary>
        /// nid        atypeid         afullname       total        ntotalmoney
        /// vipcardid  viptotal        vipcardcode
        /// </summary>

        #region n...
        /// <summary>
        /// 账户代码
        /// </summary>
        public int nid;
        public string atypeid;
        public string afullname;
        public decimal total;
        public decimal ntotalmoney;
        #endregion
        //会员卡
        public string vipcardid ;
        public decimal viptotal ;
        public string vipcardcode;
        public string comment;//结算账户 备注
    }

}
