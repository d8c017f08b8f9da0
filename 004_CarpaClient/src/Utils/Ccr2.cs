/*
 * Holds two types: NdxRecord, a plain mutable struct of ints, doubles, strings and one bool with
 * no behavior, and SaveEnmu, a set of save triggers. saveAndExit is declared as close, so the two
 * are one value. A switch cannot list both, and printing the value may show either name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Other;

namespace CarpaClient.Utils
{
    /// <summary>
    /// Being a struct, each assignment or argument pass copies every field, so change fields on the
    /// stored copy.
    /// </summary>
    public struct NdxRecord
    {
        public int voucherType;
        public string chargeID;
        public string auditID;
        public string cashID;
        public string etypeID;
        public string errManID;
        public string redWord;
        public string redOld;
        public int isError;

        public double dEBITTOTAL;
        public double cREDITTOTAL;

        public string uniqueID;
        public int menID;

        public string fYear;
        public int fPeriod;

        public double redOldVchcode;

        public double fromVchcode;
        public int fromVchtype;

        public int isCharged;
        public int isProfitloss;
        public bool ctlCashrun;
    }

    public enum SaveEnmu
    {
        /// <summary>
        /// 关闭
        /// </summary>
        close,
        /// <summary>
        /// 按钮保存
        /// </summary>
        button,
        /// <summary>
        /// 左右方向键
        /// </summary>
        leftOrRight,
        /// <summary>
        /// 打印
        /// </summary>
        Print,
        /// <summary>
        /// 保存后退出：关闭窗体时先保存(HHVoucher_Closing 设为 close)，保存后关闭
        /// </summary>
        saveAndExit = close
    };
}
