namespace GraspControls.Enums
{
    /// <summary>
    /// The product selector's search (a GraspXWSelectorColumn's SearchType): by the product's
    /// key (0), by code or barcode in the base unit (10), by full name (20).
    /// </summary>
    public enum ProductPrimaryColumn
    {
        pKey = 0,
        boarCode = 10,
        pFullName = 20,
    }
}
