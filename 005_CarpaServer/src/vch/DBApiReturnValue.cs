namespace CarpaServer.Vch
{
    /// <summary>
    /// 生成凭证的存储过程（Gp_AutoCreate_Voucher，过账时的凭证生成同此）的返回值。
    /// 各值与过账时的凭证提示相同（PassVch_Helper、PassVchBatch_Helper 的 -210 至 -223）。
    /// </summary>
    public enum DBApiReturnValue
    {
        Success = 0,                        //成功
        AutoCreateVoucherError = -210,      //不存在默认模板
        VoucherSaveError = -211,            //凭证写入出错
        AutoFindKindError = -212,           //单据往来科目获取失败
        AutoTypeMisMatchBillTypeError = -213, //模板中会计科目外币核算与单据币种不符
        AmtAllZero = -214,                  //模板对应单据金额全部为0
        AssTypeNotFound = -216,             //辅助核算获取失败
        SaveVouNotAllowed = -217,           //凭证不符合保存规则
        NoSpecCateVchKindFound = -218,      //凭证字不存在
        VouLineWithNoDiget = -219,          //凭证分录没有摘要
        NoSpecVouTypeFound = -220,          //模板不存在
        VouCashNotFound = -221,             //要求录入现金流量
        RelSubjectsCannotFound = -222,      //凭证科目不全
        LimitAddVou = -223,                 //试用版凭证数量限制
    }
}
