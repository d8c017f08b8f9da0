// Written after DiyStructName beside it and its one user, CarpaClient.Test.DiyUi.DiySystem (the product list of the DIY quote page).
namespace CarpaClient.Test
{
    /// <summary>
    /// One product of the DIY quote page's product list: its id, full name, picture address and
    /// retail price ("-" when it has none).
    /// </summary>
    public class DiyClass
    {
        public string TypeId { get; set; }

        public string FullName { get; set; }

        public string ImgURL { get; set; }

        public string RetailPrice { get; set; }
    }
}
