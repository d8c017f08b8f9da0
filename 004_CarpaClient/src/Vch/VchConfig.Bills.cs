// Written after VchConfig (which names these classes by bill type; GoodsBillAction.GetBill and MoneyBillAction.GetBill
// build them by that name with the form and the service, and VchUtils_OperateBill.GetBillAction opens the goods or money
// bill page by their base) and GoodsBill_24/MoneyBill_253, the two that stand: each bill that has nothing of its own is
// its base with its type; the orders (VchConfig.VchType 采购订单, 销售订单, 加盟商配货订单) on OrderBillBase.
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    public class GoodsBill_7 : OrderBillBase
    {
        public GoodsBill_7(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_34 : GoodsBillBase
    {
        public GoodsBill_34(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_6 : GoodsBillBase
    {
        public GoodsBill_6(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_260 : GoodsBillBase
    {
        public GoodsBill_260(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_8 : OrderBillBase
    {
        public GoodsBill_8(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_11 : GoodsBillBase
    {
        public GoodsBill_11(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_45 : GoodsBillBase
    {
        public GoodsBill_45(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_12 : GoodsBillBase
    {
        public GoodsBill_12(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_100 : GoodsBillBase
    {
        public GoodsBill_100(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_17 : GoodsBillBase
    {
        public GoodsBill_17(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_21 : GoodsBillBase
    {
        public GoodsBill_21(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_150 : GoodsBillBase
    {
        public GoodsBill_150(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_14 : GoodsBillBase
    {
        public GoodsBill_14(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_9 : GoodsBillBase
    {
        public GoodsBill_9(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_16 : GoodsBillBase
    {
        public GoodsBill_16(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_126 : GoodsBillBase
    {
        public GoodsBill_126(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_139 : GoodsBillBase
    {
        public GoodsBill_139(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_57 : GoodsBillBase
    {
        public GoodsBill_57(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_70 : GoodsBillBase
    {
        public GoodsBill_70(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_211 : GoodsBillBase
    {
        public GoodsBill_211(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_212 : GoodsBillBase
    {
        public GoodsBill_212(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_218 : GoodsBillBase
    {
        public GoodsBill_218(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_230 : GoodsBillBase
    {
        public GoodsBill_230(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_221 : OrderBillBase
    {
        public GoodsBill_221(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_222 : GoodsBillBase
    {
        public GoodsBill_222(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_223 : GoodsBillBase
    {
        public GoodsBill_223(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_224 : GoodsBillBase
    {
        public GoodsBill_224(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_232 : GoodsBillBase
    {
        public GoodsBill_232(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_234 : GoodsBillBase
    {
        public GoodsBill_234(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_251 : GoodsBillBase
    {
        public GoodsBill_251(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class GoodsBill_252 : GoodsBillBase
    {
        public GoodsBill_252(GoodsBillForm InBillForm, GoodsBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_125 : MoneyBillBase
    {
        public MoneyBill_125(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_35 : MoneyBillBase
    {
        public MoneyBill_35(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_36 : MoneyBillBase
    {
        public MoneyBill_36(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_93 : MoneyBillBase
    {
        public MoneyBill_93(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_77 : MoneyBillBase
    {
        public MoneyBill_77(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_66 : MoneyBillBase
    {
        public MoneyBill_66(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_116 : MoneyBillBase
    {
        public MoneyBill_116(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_115 : MoneyBillBase
    {
        public MoneyBill_115(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_128 : MoneyBillBase
    {
        public MoneyBill_128(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_129 : MoneyBillBase
    {
        public MoneyBill_129(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_78 : MoneyBillBase
    {
        public MoneyBill_78(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_84 : MoneyBillBase
    {
        public MoneyBill_84(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }

    public class MoneyBill_85 : MoneyBillBase
    {
        public MoneyBill_85(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService) : base(InBillForm, InBillService) { }
    }
}
