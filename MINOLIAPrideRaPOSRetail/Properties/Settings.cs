using System.Configuration;

namespace MINOLIA.PrideRa.POSRetail.Properties
{
    /// <summary>
    /// The printers the till prints to, kept per user so the printer screen can save them.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string InvoicePrinter
        {
            get { return (string)this["InvoicePrinter"]; }
            set { this["InvoicePrinter"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BarcodePrinter
        {
            get { return (string)this["BarcodePrinter"]; }
            set { this["BarcodePrinter"] = value; }
        }
    }
}
