namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Right codes of the opening-data menus (CreateMenu's TInit*/TfrmIni* pages), checked with
    /// LimitUtils.Limit(code, OperatorLimit.LimitPlat): the same codes as OperatorLimit's members
    /// of the same names.
    /// </summary>
    public static class LimitType
    {
        public enum srtyconst
        {
            UNITREKIINITFDI = OperatorLimit.UNITREKIINITFDI,
            UNITREKIINITZI = OperatorLimit.UNITREKIINITZI,
            UNITREKIINITYEI = OperatorLimit.UNITREKIINITYEI,
            UNITREKIINITBS = OperatorLimit.UNITREKIINITBS,
            UNITREKIINITBORINI = OperatorLimit.UNITREKIINITBORINI,
            UNITREKIINITLENDINI = OperatorLimit.UNITREKIINITLENDINI,
            UNITREKIINITWTYPE1 = OperatorLimit.UNITREKIINITWTYPE1,
            UNITREKIINITWTYPE5 = OperatorLimit.UNITREKIINITWTYPE5,
            UNITREKIINITWTYPE9 = OperatorLimit.UNITREKIINITWTYPE9,
            UNITREKIINIRECSTOCK = OperatorLimit.UNITREKIINIRECSTOCK,
            UNITREKIINIGOODSSTOCK = OperatorLimit.UNITREKIINIGOODSSTOCK,
        }
    }
}
