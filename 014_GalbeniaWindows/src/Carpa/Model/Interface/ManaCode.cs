namespace Carpa.Model.Interface
{
    /// <summary>
    /// How a product's stock locations are managed (a row's kwmancode): Must (1) is a product
    /// whose bill rows must name their location by hand.
    /// </summary>
    public enum ManaCode
    {
        Must = 1,
    }
}
