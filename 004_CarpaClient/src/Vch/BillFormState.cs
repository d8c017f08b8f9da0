using System.Collections;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据格式回顾 (written after its callers, the promotion roll-back of SaleBillAction and
    /// RetailBillAction): a handler registered under a name in the form's EventInfo.Review, called
    /// with the grid rows before a change and the rows after it (null: the form's current rows).
    /// </summary>
    public delegate void OnReview(IList oldData, IList newData);

    /// <summary>
    /// 单据事件信息 (written after the same callers): the review handlers of a bill form, by name
    /// ("FormatChange" ...).
    /// </summary>
    public class BillEventInfo
    {
        private readonly IHashObject review = new HashObject();

        public IHashObject Review
        {
            get { return review; }
        }
    }

    /// <summary>
    /// 单据数据 (written after the same callers): the state the bill form holds beside its
    /// controls; Promo is the promotion applied to the bill (rule and promotion money).
    /// </summary>
    public class BillFormData
    {
        public Bill Promo = new Bill();
    }
}
