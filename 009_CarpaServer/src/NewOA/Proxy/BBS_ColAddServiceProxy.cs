/*
 * Proxy that derives from OAUtilsClientServiceProxy rather than PageServiceProxy. Its one call,
 * Add, forwards six string arguments to the BBS_ColAddService endpoint and returns the result as
 * an IHashObject.
 */
namespace CarpaServer.NewOA.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    public class BBS_ColAddServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColAddServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColAddService.ajax")
        {
        }

        public void Add(
    string chvParentID,
    string chvName,
    string chvDescription,
    string chvFontColor,
    string chvImgFileName,
    string szRightString,
    WebServiceSucceedEventHandler<IHashObject> onSuccess
    )
        {
            // Each key matches its parameter name and sits at the same position as its value.
            // Reordering only one of the two arrays would pair values with the wrong keys.
            base.Invoke<IHashObject>
            (
            "Add",
            new HashObject(
                new string[] { "chvParentID", "chvName", "chvDescription", "chvFontColor", "chvImgFileName", "szRightString" },
                new object[] { chvParentID, chvName, chvDescription, chvFontColor, chvImgFileName, szRightString }
            ),
            onSuccess
            );
        }
    }
}
