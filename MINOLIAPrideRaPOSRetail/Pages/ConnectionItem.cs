namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// One appSettings entry on the settings page.
    /// </summary>
    public class ConnectionItem
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
