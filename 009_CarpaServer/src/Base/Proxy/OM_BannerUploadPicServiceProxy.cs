/*
 * Sends fileInfo under the key "fileInfo" to UploadImg on the OM_BannerUploadPicService ajax path,
 * in handler and returning forms.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class OM_BannerUploadPicServiceProxy : PageServiceProxy
	{
		public OM_BannerUploadPicServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_BannerUploadPicService.ajax")
		{}
		public void UploadImg(IHashObject fileInfo, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke("UploadImg", new HashObject(new string[]{"fileInfo"}, new object[]{fileInfo}), onSuccess);
			
		}
		public bool UploadImg(IHashObject fileInfo)
		{
			// Returns the bool produced by Invoke<bool> rather than passing it to a handler.
			return Invoke<bool>("UploadImg", new HashObject(new string[]{"fileInfo"}, new object[]{fileInfo}));
			
		}
	}
}
