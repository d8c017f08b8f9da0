/*
 * Client-side proxy for a page service at a fixed .ajax path. Each method packs its arguments into
 * a HashObject, with the key and value arrays listed in matching order, and hands it to the
 * inherited Invoke together with the service method name and a success callback.
 */
namespace DocumentViewer.Web.Proxy
{
  
  public class MainServiceProxy
      : Carpa.Net.PageServiceProxy
  {
	
    public MainServiceProxy()
      : base("DocumentViewerWeb/DocumentViewer.Web.MainService.ajax")
    {
    }

    public void SaveTest(
      string xaml,
      Carpa.Net.WebServiceSucceedEventHandler onSuccess
    )
    {
      this.Invoke("SaveTest", 
        new Carpa.Collections.HashObject(
          new string[] { "xaml"},
          new object[] {xaml }
      ), 
        onSuccess, null);
    }

    public void SaveImageTest(
      string xaml,
      Carpa.Collections.IHashObject images,
      Carpa.Net.WebServiceSucceedEventHandler onSuccess
    )
    {
      this.Invoke("SaveImageTest", 
        new Carpa.Collections.HashObject(
          new string[] { "xaml","images"},
          new object[] {xaml , images}
      ), 
        onSuccess, null);
    }

    public void SaveImageByHashtableTest(
      string xaml,
      Carpa.Collections.IHashObject images,
      Carpa.Net.WebServiceSucceedEventHandler onSuccess
    )
    {
      // Sends the same two named values as SaveImageTest; only the service method name string
      // differs.
      this.Invoke("SaveImageByHashtableTest", 
        new Carpa.Collections.HashObject(
          new string[] { "xaml","images"},
          new object[] {xaml , images}
      ), 
        onSuccess, null);
    }
  }
}
