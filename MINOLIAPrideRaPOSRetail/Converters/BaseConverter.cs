using System;
using System.Windows.Markup;

namespace MINOLIA.PrideRa.POSRetail.Converters
{
    /// <summary>
    /// Lets a converter be written inline in XAML as a markup extension.
    /// </summary>
    public abstract class BaseConverter : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
