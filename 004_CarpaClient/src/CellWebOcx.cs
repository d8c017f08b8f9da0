// Stands in for the CellWeb control: the ActiveX spreadsheet control of the browser page in which
// the custom and financial statements were shown and designed. It is a host component that no
// machine here has (no browser hosts the client): the check finds no control, so those statement
// menus open nothing, as when the control is not installed.
namespace CarpaClient
{
    /// <summary>
    /// The CellWeb spreadsheet control of the custom statements.
    /// </summary>
    public static class CellWebOcx
    {
        /// <summary>
        /// Whether the CellWeb control is there to show a statement; false here.
        /// </summary>
        public static bool CheckCellWeb()
        {
            return false;
        }
    }
}
