namespace CarpaClient.Report
{
    /// <summary>
    /// The base information kinds that the base information pages are opened for, by the code
    /// that the menu passes as PageParams["mode"] (P goods, B units, E employees, K warehouses,
    /// D departments, R areas, A1-A5 accounts, ...).
    /// </summary>
    public static class ModeType
    {
        public const string A = "A";
        public const string A1 = "A1";
        public const string A2 = "A2";
        public const string A3 = "A3";
        public const string A4 = "A4";
        public const string A5 = "A5";
        public const string B = "B";
        public const string C = "C";
        public const string D = "D";
        public const string E = "E";
        public const string F = "F";
        public const string FD = "FD";
        public const string FDC = "FDC";
        public const string FDU = "FDU";
        public const string FM = "FM";
        public const string K = "K";
        public const string KW = "KW";
        public const string LX = "LX";
        public const string M = "M";
        public const string P = "P";
        public const string PP = "PP";
        public const string R = "R";
        public const string S = "S";
        public const string SELF = "SELF";
        public const string SL = "SL";
        public const string XJ = "XJ";
        public const string Z = "Z";
        public const string ZC = "ZC";
    }
}
