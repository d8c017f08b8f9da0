/*
 * Login-required page service whose initialization passes 0 for the notre page parameter through
 * CheckSetValue.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
  [NeedLogin()]
  public class PerformanceDistributionCXInputService:PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      //传入参数，0表示财务订单没有没有被销售订单关联的财务订单，1表示存在销售订单没有关联的财务订单
      base.PageParams.CheckSetValue("notre", 0);
    }
  }
}
