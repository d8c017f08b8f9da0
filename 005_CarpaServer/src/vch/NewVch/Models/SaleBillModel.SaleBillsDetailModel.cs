/*
 * The sale bill detail row; its constructor starts the inherited ktypeid2 as empty.
 */
namespace CarpaServer.Vch.NewVch.Models
{
    public class SaleBillsDetailModel : SaleBillDetailBaseModel
    {
        public SaleBillsDetailModel()
        {
            ktypeid2 = string.Empty;
        }
    }
}
