// Written after its caller, IniGuideInfoAction.DoLoading, which sets its period grid's ConfigID from it; the code stands in GridConfigType.
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The grid configuration ids of the function pages, by their grids.
    /// </summary>
    public static class FunctionConfig
    {
        public enum FunctionGrid
        {
            /// <summary>初始化向导的会计期间表格</summary>
            InitGuide = GridConfigType.InitGuide,
        }
    }
}
