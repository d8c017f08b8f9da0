namespace SelneFen
{
    /// <summary>
    /// The serial number states that the serial entry page (SerialStartAction, PageParams "state")
    /// shows through Serials.getstate: Repair is 25, 维修库存中 (in the repair stock).
    /// </summary>
    public static class SearchState
    {
        public const int Repair = 25;
    }
}
