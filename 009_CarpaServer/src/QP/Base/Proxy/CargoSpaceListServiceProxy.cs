/*
 * Offers one call, DelData, which wraps obj under the key "obj" and hands the Int32 result only to
 * onSuccess, since it has no returning form.
 */
namespace CarpaServer.QP.Base.Proxy {
	public class CargoSpaceListServiceProxy : Carpa.Net.PageServiceProxy {
        public CargoSpaceListServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.CargoSpaceListService.ajax") { }
        public void DelData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess) { base.Invoke<System.Int32>("DelData", new Carpa.Collections.HashObject(new System.String[]{"obj"}, new System.Object[]{ obj }), onSuccess, null); }
    }
}
