using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SkyHhTax page.
    /// </summary>
    public class SkyHhTaxServiceProxy : PageServiceProxy
    {
        public SkyHhTaxServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SkyHhTaxService.ajax")
        {
        }

        /// <summary>
        /// The detail rows of the bill (vchcode) that the tax file is written from.
        /// </summary>
        public System.Collections.IList SkyHhTaxLoadDly(int vchcode)
        {
            return Invoke<System.Collections.IList>("SkyHhTaxLoadDly", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// The tax file's head data of the bill's customer (btypeid).
        /// </summary>
        public Carpa.Collections.IHashObject SkyHhTaxGetHead(string btypeid)
        {
            return Invoke<Carpa.Collections.IHashObject>("SkyHhTaxGetHead", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }));
        }

        /// <summary>
        /// The head of the bill (hashobj: Mode, VchCode, BTypeID, Result, Resultpname): btypeid,
        /// etypeid, number, ...
        /// </summary>
        public Carpa.Collections.IHashObject SkyHhTaxGetHeadGlass(Carpa.Collections.IHashObject hashobj)
        {
            return Invoke<Carpa.Collections.IHashObject>("SkyHhTaxGetHeadGlass", new Carpa.Collections.HashObject(new string[] { "hashobj" }, new object[] { hashobj }));
        }

        /// <summary>
        /// The figure that Mode asks for of the bill (hashobj as SkyHhTaxGetHeadGlass), in its
        /// Result and Resultpname.
        /// </summary>
        public Carpa.Collections.IHashObject SkyHhTaxGetHeadReturnGlass(Carpa.Collections.IHashObject hashobj)
        {
            return Invoke<Carpa.Collections.IHashObject>("SkyHhTaxGetHeadReturnGlass", new Carpa.Collections.HashObject(new string[] { "hashobj" }, new object[] { hashobj }));
        }

        /// <summary>
        /// The goods data of one detail row (its unit ucode and goods ptypeid).
        /// </summary>
        public Carpa.Collections.IHashObject SkyHhTaxGetRow(int ucode, string ptypeid)
        {
            return Invoke<Carpa.Collections.IHashObject>("SkyHhTaxGetRow", new Carpa.Collections.HashObject(new string[] { "ucode", "ptypeid" }, new object[] { ucode, ptypeid }));
        }
    }
}
