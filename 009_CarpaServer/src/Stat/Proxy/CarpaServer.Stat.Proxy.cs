namespace CarpaServer.Stat.Proxy {
  /// <summary>
  /// Provides access to the staff commission product detail service.
  /// </summary>
  public class StaffCommissionPtypeDetailServiceProxy: Carpa.Net.PageServiceProxy {
    #region Constructors
    /// <summary>Create a new instance of the StaffCommissionPtypeDetailServiceProxy class.</summary>
    public StaffCommissionPtypeDetailServiceProxy()
      : base("CarpaServer/CarpaServer.Stat.StaffCommissionPtypeDetailService.ajax") {
    }

    #endregion //Constructors
  }
}
