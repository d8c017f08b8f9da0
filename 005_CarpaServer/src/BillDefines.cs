namespace CarpaServer
{
    /// <summary>
    /// 单据类型的另一组名称（期初导入用）
    /// </summary>
    public static class BillDefines
    {
        public static class BillType
        {
            /// <summary>
            /// 价保执行单（149）：期初价保单的导入按它查职员与单位，获得价保执行单（151）查对方单位与部门，
            /// 同返利核算（148）与获利核算（150）的导入
            /// </summary>
            public const int OCHPriceProtectBill = (int)CarpaServer.Common.BillType.PRICEPROTECT_VCHTYPE;
        }
    }
}
