/*
 * Holds a bill model whose grid summary rows are a list of distEntity, given at construction and
 * readable or replaceable through GridSum.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.XiWa;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill.DistBill
{
    public class DistBillModel
    : BillModel
    {
        List<distEntity> GridSumData;

        public DistBillModel(List<distEntity> data)
        {
            this.GridSumData = data;
        }
        /// <summary>
        /// Returns and stores the list reference as it is; no copy is made.
        /// </summary>
        public List<distEntity> GridSum
        {
            get
            {
                return this.GridSumData;
            }
            set
            {
                GridSumData = value;
            }
        }
    }

}
