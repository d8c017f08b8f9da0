/*
 * The sale bill model: shipping fields, an explanation, a comment and its detail rows, on top of
 * SaleBillBaseModel. Explain and Comment are read-only views of the fields. Comment stays null
 * until it is set, while explain starts out empty.
 */
using System.Collections.Generic;

namespace CarpaServer.Vch.NewVch.Models
{
    public class SaleBillModel : SaleBillBaseModel
    {
        public string waybillcode = string.Empty;
        public string number = string.Empty;
        public string packway = string.Empty;
        public string transportcompany = string.Empty;
        public decimal alertday;
        public string explain = string.Empty;
        
        public string ktypeid;
        public string comment;
        public IList<SaleBillsDetailModel> Details;
        
        public string Explain{get{return explain;}}

        public string Comment{get{return comment;}}

        public SaleBillModel()
        {
            // Starts the inherited ktypeid3 as empty instead of null.
            ktypeid3 = string.Empty;
        }
    }
}
