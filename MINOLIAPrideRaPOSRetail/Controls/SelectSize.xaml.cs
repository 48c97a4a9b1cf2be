/*
 * Shows one button per size of a product and hands the pressed button's Tag back through Prompt.
 * Real sizes are products in AppSession.ProductsList that share the product name, joined to active
 * measurements. Dummy sizes are the active ProductsXMeasurement rows for ProductID, appended after
 * them. Prompt returns the Tag, plus "|" and the dummy size ID for a dummy size, or null when
 * cancelled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Interaction logic for SelectSize.xaml
    /// </summary>
    public partial class SelectSize : Window
    {
        private string _ProductName { get; set; }
        private Guid ProductID { get; set; }
        private static Guid ItemID { get; set; }
        public SelectSize(string ProductName,Guid ProductID)
        {
            InitializeComponent();
            Loaded += PromptDialog_Loaded;
            _ProductName = ProductName;
            this.ProductID = ProductID;
        }

        void PromptDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Products with the same name stand for the sizes of one item, each linked to its
            // measurement through ProductMeasurementID.
            var SelectedProduct = AppSession.ProductsList.Where(a => a.ProductName == _ProductName).OrderBy(a => a.SequenceNo).ToList();          
            var sizes = ProductMeasurementBL.GetList(Guid.Empty, string.Empty);
            if (sizes != null && sizes.Count > 0)
                sizes = sizes.Where(a => a.IsActive).ToList();

            var productsXMeasurementList = ProductsXMeasurementBL.GetList(Guid.Empty, ProductID);
            if (productsXMeasurementList != null && productsXMeasurementList.Count > 0)
                productsXMeasurementList = productsXMeasurementList.Where(a => a.IsActive).ToList();

            // This is an inner join, so a product with no active measurement gets no button; the
            // real sizes are ordered by the measurement's SequenceNo.
            var selectedSizes = sizes.Join(SelectedProduct,
                                    size => size.UniqueID,
                                    product => product.ProductMeasurementID,
                                    (size, product) => new
                                    {
                                        ItemID = product.UniqueID,
                                        SizeName = size.MeasurementName,
                                        SequenceNo = size.SequenceNo,
                                        IsDummySize = false,
                                        DummySizeID = Guid.Empty
                                    }).OrderBy(a => a.SequenceNo).ToList();


            if (productsXMeasurementList != null && productsXMeasurementList.Count > 0)
            {
                foreach (var item in productsXMeasurementList)
                {
                    // The properties match the join's items in name, type and order, so both share
                    // one anonymous type and Add accepts this. SequenceNo is the list's count at
                    // that moment, so after three real sizes the dummies get 3, 4 and so on. The
                    // list is not sorted again.
                    selectedSizes.Add(new
                    {
                        ItemID = item.ProductID,
                        SizeName = item.TargetSizeName,
                        SequenceNo = selectedSizes.Count,
                        IsDummySize = true,
                        DummySizeID = item.ProductsXMeasurementID
                    });
                }

            }
            icSizes.ItemsSource = selectedSizes;           

        }



        public static string Prompt(string productName, Guid ProductID)
        {
            var inputBox = new SelectSize(productName, ProductID);
            inputBox.ShowDialog();
            // Only btnAddToCart_Click sets DialogResult to true; closing any other way returns
            // null.
            if (inputBox.DialogResult == true)
                return inputBox.ResponseText;

            else
                return null;
        }

        public string ResponseText
        {
            get
            {
                // The hidden label carries the chosen value from the click handler to Prompt.
                return lblHiddenText.Text;
            }
        }

        private void btnAddToCart_Click(object sender, RoutedEventArgs e)
        {
            // The item is of an anonymous type, so dynamic resolves IsDummySize and DummySizeID at
            // run time.
            dynamic selectedSize = (sender as Button).DataContext;
            if (selectedSize.IsDummySize)
                lblHiddenText.Text = string.Format("{0}|{1}", (sender as Button).Tag, selectedSize.DummySizeID);
            else
                lblHiddenText.Text = (sender as Button).Tag.ToString();

            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
