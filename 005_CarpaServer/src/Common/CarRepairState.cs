/*
 * Car repair registration states, numbered 1 to 4 in workflow order: registered, repairing, repair
 * settlement, settlement.
 */
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
    /// <summary>
    /// 车辆维修登记单状态枚举
    /// </summary>
    [WebType]
    public enum CarRepairState
    {
        Booker = 1,     //登记
        InRepair = 2,   //维修
        RepairBalance = 3,  //维修结算
        Balance = 4,   //结算
    }
}
