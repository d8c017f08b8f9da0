/*
 * Typed row of a save result's virtualstocktable, filled by SaveResult.FromHash. billqty and vqty
 * are decimals; the other fields are strings.
 */
using CarpaServer.Common;
namespace CarpaClient.Vch
{
    public class VirtualStockDetail : ObjectHashMapper
    {
        public string ptypeid;
        public string ktypeid;
        public string producedate;
        public string validdate;
        public string itemname;
        public string goodsnumber;
        public string cargofullname;
        public decimal billqty;
        public decimal vqty;
    }
}
