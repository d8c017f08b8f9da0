/*
 * Declares an empty bill model and a bill class whose constructor only passes the bill page and
 * that model on to BaseBill, so all behaviour comes from the base classes.
 */
using CarpaServer.Other.VipCard.Proxy;
using CarpaClient.Bill;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other.VipCard
{
    public class VipCardIntegrationChangePtypesMode : BillModel
    {
        public VipCardIntegrationChangePtypesMode()
        {
        }
    }

    public class VipCardIntegrationChangePtypes : BaseBill
    {
        /// <summary>
        /// Needs the matching model type, so this bill can only be built with a
        /// VipCardIntegrationChangePtypesMode.
        /// </summary>
        public VipCardIntegrationChangePtypes(IBillBasePage<GoodsBasePageAction> billBase, VipCardIntegrationChangePtypesMode t)
            : base(billBase, t)
        {
        }
    }

}
