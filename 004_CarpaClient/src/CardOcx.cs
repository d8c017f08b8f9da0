// Stands in for the member-card reader's control: the ActiveX control of the browser page (the
// plug-in offered on the Vip/VipCardOcxDown page) through which the client read, wrote and set up
// member cards. The reader is a device that no machine here has, and no browser hosts the client:
// CreateInstance finds no reader and answers null, which every caller takes as "no card device",
// so no card is read, written or set up.
using System;
using System.Collections.Generic;

namespace CarpaClient
{
    /// <summary>
    /// The member-card reader.
    /// </summary>
    public class CardOcx
    {
        CardOcx()
        {
        }

        /// <summary>
        /// The reader, or null when there is none (as here).
        /// </summary>
        public static CardOcx CreateInstance()
        {
            return null;
        }

        /// <summary>The card number on the card in the reader.</summary>
        public string ReadCard()
        {
            throw new InvalidOperationException("没有读卡器");
        }

        /// <summary>Writes a card number to the card in the reader.</summary>
        public void WriteCard(string cardNo)
        {
            throw new InvalidOperationException("没有读卡器");
        }

        /// <summary>Writes the card numbers to the cards put on the reader one after another.</summary>
        public void WriteListToCard(List<string> cardNoList, int mode)
        {
            throw new InvalidOperationException("没有读卡器");
        }

        /// <summary>
        /// Shows the reader's setup at the current mode; answers the reader's reply, whose second
        /// ';'-separated part is "name=mode" with the mode chosen (kept as CardOnlyRead).
        /// </summary>
        public string SetCard(int currentMode)
        {
            throw new InvalidOperationException("没有读卡器");
        }
    }
}
