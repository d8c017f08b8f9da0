/*
 * Proxy for the CommissionQueryService endpoint under AdvancedCommission. Every method builds a
 * HashObject whose keys repeat its parameter names and passes it, with the method name string, to
 * the inherited Invoke. Only AutoFinishTemplate and GetIsMonthEnd have returning overloads, and
 * the rest deliver results through onSuccess. Pass, NoPass and Delete use the non-generic handler,
 * so no reply value reaches the caller.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.AdvancedCommission;
using System.Collections;

namespace CarpaServer.AdvancedCommission.Proxy
{
	public class CommissionQueryServiceProxy : PageServiceProxy
	{
		public CommissionQueryServiceProxy()
			: base("CarpaServer/CarpaServer.AdvancedCommission.CommissionQueryService.ajax")
		{
		}

		/// <summary>
		/// The reply arrives as an untyped IList, so callers cast its items themselves; billType
		/// travels as an int under its own key.
		/// </summary>
		public void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess)
		{
            Invoke<IList>("GetStypeID", new HashObject(new string[2] { "billids", "billType" }, new object[2] { billids, billType }), onSuccess);
        }

        public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("AutoFinishTemplate", new HashObject(new string[1]{"data"}, new object[1]{data}), onSuccess);
        }

        public IList AutoFinishTemplate(IHashObject data)
        {
            return Invoke<IList>("AutoFinishTemplate", new HashObject(new string[1]{"data"}, new object[1]{data}));
        }

        /// <summary>
        /// Both maps go as separate keys in one payload, so the server receives row and atidObject
        /// nested side by side.
        /// </summary>
        public void doVoucher(IHashObject row, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("doVoucher", new HashObject(new string[2]{"row","atidObject"}, new object[2]{row,atidObject}), onSuccess);
        }

        public void Pass(string billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Pass", new HashObject(new string[1]{"billNumberId"}, new object[1]{billNumberId}), onSuccess);
        }

        public void NoPass(string billNumberId, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("NoPass", new HashObject(new string[1]{"billNumberId"}, new object[1]{billNumberId}), onSuccess);
        }

        /// <summary>
        /// Of the three value-less calls, only Delete needs a second id, commissionschemeid,
        /// alongside billNumberId.
        /// </summary>
        public void Delete(string billNumberId, string commissionschemeid, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Delete", new HashObject(new string[2]{"billNumberId","commissionschemeid"}, new object[2]{billNumberId,commissionschemeid}), onSuccess);
        }

        /// <summary>
        /// Audit and RevAudit send the same single-key payload; the method name string alone
        /// selects which server operation runs.
        /// </summary>
        public void Audit(string billNumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("Audit", new HashObject(new string[1]{"billNumberId"}, new object[1]{billNumberId}), onSuccess);
        }

        public void RevAudit(string billNumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("RevAudit", new HashObject(new string[1]{"billNumberId"}, new object[1]{billNumberId}), onSuccess);
        }

        /// <summary>
        /// The bool reply goes to onSuccess here, while the overload below returns it to the caller
        /// instead.
        /// </summary>
        public void GetIsMonthEnd(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("GetIsMonthEnd", new HashObject(new string[1]{"obj"}, new object[1]{obj}), onSuccess);
        }

        public bool GetIsMonthEnd(IHashObject obj)
        {
            return Invoke<bool>("GetIsMonthEnd", new HashObject(new string[1]{"obj"}, new object[1]{obj}));
        }

    }
}
