using System.Configuration;

namespace MINOLIA.PrideRa.POSFB.Properties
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
        public string KitchenPrinter
        {
            get { return (string)this["KitchenPrinter"]; }
            set { this["KitchenPrinter"] = value; }
        }
    }
}
