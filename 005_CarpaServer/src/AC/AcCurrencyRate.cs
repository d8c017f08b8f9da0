/*
 * Declares one contract for converting a nullable money amount by a nullable rate into a nullable
 * result.
 */
namespace CarpaServer.AC
{
    /// <summary>
    /// 货币汇率计算
    /// </summary>
    public interface AcCurrencyRate
    {
        decimal? GetMoney(decimal? money, decimal? rate);
    }
}
