/*
 * Turns a product attribute's Guid into display output for WPF bindings. The converter parameter
 * chooses two things: whether the Guid is looked up in the session's color list or its measurement
 * list, and whether the result is label text or a Visibility. Each conversion reads AppSession's
 * shared lists at that moment, so the output reflects whatever those lists hold then, and
 * conversion runs in one direction only.
 */
using System;
using System.Linq;
using System.Windows.Data;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using System.Windows;

namespace MINOLIA.PrideRa.POSRetail.Converters
{
    public class ProductDetailConverter : BaseConverter, IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
          System.Globalization.CultureInfo culture)
        {
            // The bound value must render as a Guid string: Guid.Parse throws FormatException
            // otherwise, and a null value throws before parsing starts.
            Guid AttributeID = Guid.Parse(value.ToString());
            switch (parameter.ToString())
            {
                case "Color":
                    // Each case counts matches first and falls back to null when there are none;
                    // when two or more entries share the UniqueID, Single throws
                    // InvalidOperationException.
                    ProductColor color_c = AppSession.ColorList.Where(color => color.UniqueID == AttributeID).ToList().Count <= 0 ? null :
                                           AppSession.ColorList.Where(color => color.UniqueID == AttributeID).ToList().Select(a => a).Single();
                    // A color that is not found still produces a label, "Color :  - ", rather than
                    // empty text.
                    return "Color : " + (color_c == null ? " - " : color_c.ColorName);
                case "Size":
                    ProductMeasurement size_s = AppSession.MeasurementList.Where(size => size.UniqueID == AttributeID).ToList().Count <= 0 ? null :
                                              AppSession.MeasurementList.Where(size => size.UniqueID == AttributeID).ToList().Select(a => a).Single();
                    return "Size : " + (size_s == null ? " - " : size_s.MeasurementName);
                case "vColor":
                    ProductColor color_vc = AppSession.ColorList.Where(color => color.UniqueID == AttributeID).ToList().Count <= 0
                                            ? null : AppSession.ColorList.Where(color => color.UniqueID == AttributeID).ToList().Select(a => a).Single();
                    // The v-prefixed cases repeat the same lookup only to choose visibility, so an
                    // unknown color ID gives Collapsed and hides the row.
                    return color_vc == null ? Visibility.Collapsed : Visibility.Visible;
                case "vSize":
                    ProductMeasurement size_vs = AppSession.MeasurementList.Where(size => size.UniqueID == AttributeID).ToList().Count <= 0
                                                 ? null : AppSession.MeasurementList.Where(size => size.UniqueID == AttributeID).ToList().Select(a => a).Single();
                    return size_vs == null ? Visibility.Collapsed : Visibility.Visible;
                default:
                    // An unrecognized parameter yields an empty string.
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Converting back is unsupported, so a two-way binding through this converter throws
            // when it writes back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
