/*
 * Turns a product colour or size Guid into display text or a visibility value for WPF bindings,
 * with the binding's ConverterParameter choosing the output. Each case looks the id up in the
 * in-memory AppSession colour or measurement list. "Color" and "Size" return a labelled name,
 * "vColor" and "vSize" return Visible or Collapsed, and any other parameter returns an empty
 * string.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB;
using MINOLIA.PrideRa.POSFB.Constants;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace MINOLIA.PrideRa.POSFB.Converters
{
    public class ProductDetailConverter : BaseConverter, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value's text must parse as a Guid; otherwise Guid.Parse throws
            // FormatException before any lookup happens.
            Guid Id = Guid.Parse(value.ToString());

            switch (parameter.ToString())
            {
                case "Color":
                    // The Count check makes a missing id give null instead of an exception, so the
                    // label shows " - ". If two list entries share the id, Single throws. For
                    // example, the id of a colour named Red gives "Color : Red".
                    ProductColor c = AppSession.ColorList.Where(color => color.UniqueID == Id).Select(a => a).ToList().Count > 0 ?
                        AppSession.ColorList.Where(color => color.UniqueID == Id).ToList().Select(a => a).Single() : null;
                    return "Color : " + (c != null ? c.ColorName : " - ");
                case "Size":
                    ProductMeasurement m = AppSession.MeasurementList.Where(size => size.UniqueID == Id).Select(a => a).ToList().Count > 0 ?
                        AppSession.MeasurementList.Where(size => size.UniqueID == Id).ToList().Select(a => a).Single() : null;
                    return "Size : " + (m != null ? m.MeasurementName : " - ");
                case "vColor":
                    ProductColor s = AppSession.ColorList.Where(color => color.UniqueID == Id).Select(a => a).ToList().Count > 0 ?
                        AppSession.ColorList.Where(color => color.UniqueID == Id).ToList().Select(a => a).Single() : null;
                    // An id missing from the list collapses the element, so a product with no
                    // colour shows no colour row.
                    return s == null ? Visibility.Collapsed : Visibility.Visible;
                case "vSize":
                    ProductMeasurement f = AppSession.MeasurementList.Where(size => size.UniqueID == Id).Select(a => a).ToList().Count > 0 ?
                        AppSession.MeasurementList.Where(size => size.UniqueID == Id).ToList().Select(a => a).Single() : null;
                    return f == null ? Visibility.Collapsed : Visibility.Visible;
                default: return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because any write back throws.
            throw new NotImplementedException();
        }
    }
}
