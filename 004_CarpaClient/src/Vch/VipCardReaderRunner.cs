// Stands in for the member-card readers (RD, RF, RF330 and UDRR310, the types of the member
// parameters page) that the client opened, read and wrote through the browser page. They are
// devices that no machine here has, and no browser hosts the client: no reader opens, so
// IsInitSucc stays false, a read answers "wrong" (the readers' answer for a failed read, which
// every caller checks) and a write fails.
namespace CarpaClient.Vch
{
    /// <summary>
    /// The member-card reader of the type set in the member parameters (UserConfig.VipCardType).
    /// </summary>
    public class VipCardReaderRunner
    {
        /// <summary>The reader of that type; None means no reader is in use.</summary>
        public VipCardReaderRunner(EVipCardType cardType)
        {
        }

        /// <summary>Whether the last VipCardReaderInit opened the reader.</summary>
        public bool IsInitSucc { get; private set; }

        /// <summary>
        /// Opens the reader (device 0 with no prompt at the pages; 1 from the parameters page's
        /// check) and tells whether it opened; no reader opens here.
        /// </summary>
        public bool VipCardReaderInit(int mode)
        {
            IsInitSucc = false;
            return IsInitSucc;
        }

        /// <summary>The card id read from the card on the reader, or "wrong" when none is read.</summary>
        public string VipCardReaderRead()
        {
            return "wrong";
        }

        /// <summary>
        /// Writes the card id to the card on the reader (deleting a member writes none) and tells
        /// whether it was written; nothing is written here.
        /// </summary>
        public bool VipCardReaderWrite(string cardId = "")
        {
            return false;
        }
    }
}
