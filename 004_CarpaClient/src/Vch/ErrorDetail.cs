/*
 * Typed row of a save result's errortable, filled by SaveResult.FromHash. serial starts as an
 * empty string rather than null.
 */
using CarpaServer.Common;
namespace CarpaClient.Vch
{
    public class ErrorDetail:ObjectHashMapper
    {
        public string ptypeid;
        public string ktypeid;

        public string serial = "";
    }
}
