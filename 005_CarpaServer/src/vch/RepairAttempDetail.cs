/*
 * RepairAttempDetail extends Detail with its own id, a stop time starting at DateTime.MaxValue, a
 * stop reason, a repairprocess stage, an EtypeDetail list starting null, and actual hours.
 */
using System;
using System.Collections.Generic;

namespace CarpaServer.Vch
{
    [Serializable]
    public class RepairAttempDetail:Detail
    {
        public int id = 0;

        public DateTime stoptime = DateTime.MaxValue;
        public string stopreason = String.Empty;
        public int repairprocess = 0;

        //派工专用
        private IList<EtypeDetail> details_Etype;
        public IList<EtypeDetail> Details_Etype
        {
            get { return this.details_Etype; }
            set { this.details_Etype = value; }
        }

        //实际工时
        public decimal checkhour = 0;
    }
}
