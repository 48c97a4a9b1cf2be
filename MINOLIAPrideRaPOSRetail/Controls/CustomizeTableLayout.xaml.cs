/*
 * Edits and picks seating table layouts in a WPF window with two canvases: MainCanvas holds
 * editable tiles that can be dragged, renamed, given a seat count and deleted, while SelectCanvas
 * shows stored active tables as read-only tiles to pick from. Both canvases are filled from
 * LayoutBL.GetList when the window is built, and SelectCanvas is rebuilt after each stored delete
 * and each successful save so it follows the stored data. Each tile is a Grid whose Tag holds the
 * table ID and whose child order is relied on when saving. The three MainCanvas mouse handlers
 * share drag state through draggedGrid and mousePosition, which the button-down handler must set
 * before moves take effect. The window closes with Tag false on cancel or true after a table is
 * picked, which also writes the table name into the current order.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Interaction logic for CustomizeTableLayout.xaml
    /// </summary>
    public partial class CustomizeTableLayout : Window
    {
        /// <summary>
        /// Table type keys stored in Layouts.TableType. Each maps to one of the images below, and
        /// saving maps the image back to the key, so the two sets must stay paired.
        /// </summary>
        const string FT_BarStool = "BarStool";
        const string FT_Table = "Table";
        const string FT_Sofa = "Sofa";

        /// <summary>
        /// Pack URIs of the tile images. btnSave_Click compares a tile image's Source.ToString()
        /// with these strings to recover the table type, so the text must match exactly.
        /// </summary>
        const string IMG_BarStool = "pack://application:,,,/Resources/Images/Stools.png";
        const string IMG_Table = "pack://application:,,,/Resources/Images/table.png";
        const string IMG_Sofa = "pack://application:,,,/Resources/Images/Sofa.png";

        /// <summary>
        /// Tile being dragged on MainCanvas, or null when no drag is in progress. It is set on
        /// button down and cleared on button up.
        /// </summary>
        Grid draggedGrid;
        /// <summary>
        /// Last pointer position relative to MainCanvas during a drag. Each move adds the
        /// difference to the tile and then replaces this value.
        /// </summary>
        Point mousePosition;

        #region Constructor

        public CustomizeTableLayout()
        {
            // InitializeComponent must run first because both loaders add children to canvases
            // declared in the XAML.
            InitializeComponent();
            LoadTables();
            LoadSelectTables();
        }
        #endregion

        private void LoadTables()
        {
            List<Layouts> lL = LayoutBL.GetList(Guid.Empty);
            // Only active layouts become tiles. A null or empty list adds nothing.
            if (lL != null && lL.Count > 0)
                lL = lL.Where(a => a.IsActive).ToList();

            if (lL != null && lL.Any())
            {
                foreach (Layouts TL in lL)
                {
                    AddItemToCanvas(TL);
                }
            }
        }

        private void btnAddStoolToCart_Click_1(object sender, RoutedEventArgs e)
        {
            // A new tile has an empty TableID and no position, so it appears at (10,10) and gets
            // an ID only when saved.
            AddItemToCanvas(new Layouts { TableType = FT_BarStool });
        }

        private void btnAddSofaToCart_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemToCanvas(new Layouts { TableType = FT_Sofa });
        }

        private void btnAddTableToCart_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemToCanvas(new Layouts { TableType = FT_Table });
        }

        /// <summary>
        /// Builds one editable tile from a layout and places it on MainCanvas. A null layout adds
        /// nothing.
        /// </summary>
        private void AddItemToCanvas(Layouts TableLayout)
        {
            if (TableLayout != null)
            {
                Grid grdTableLayout = new Grid();
                grdTableLayout.Width = 100;
                grdTableLayout.Height = 105;
                // The tag holds the table's ID, or Guid.Empty for a tile not yet stored. Delete
                // and save read it back with Guid.Parse.
                grdTableLayout.Tag = TableLayout.TableID != Guid.Empty ? TableLayout.TableID : Guid.Empty;

                //Image container needs 2 row columns
                RowDefinition row1 = new RowDefinition();
                // Row heights of 60, 23 and 22 add up to the tile height of 105. The rows hold the
                // image, the name box, and the capacity box with its label.
                row1.Height = new GridLength(60);

                RowDefinition row2 = new RowDefinition();
                row2.Height = new GridLength(23);

                RowDefinition row3 = new RowDefinition();
                row3.Height = new GridLength(22);

                grdTableLayout.RowDefinitions.Add(row1);
                grdTableLayout.RowDefinitions.Add(row2);
                grdTableLayout.RowDefinitions.Add(row3);

                Image ImgDelete = new Image();
                ImgDelete.Width = 25;

                BitmapImage src = new BitmapImage();
                src.BeginInit();
                src.UriSource = new Uri("pack://application:,,,/Resources/Images/delete.png");
                src.EndInit();

                ImgDelete.Source = src;
                ImgDelete.SetValue(Grid.RowProperty, 0);
                ImgDelete.HorizontalAlignment = HorizontalAlignment.Right;
                ImgDelete.VerticalAlignment = VerticalAlignment.Top;
                // The negative margin pushes the delete icon 8 units past the tile's top-right
                // corner. ZIndex 2 keeps it above the table image at 1.
                ImgDelete.Margin = new Thickness(0, -8, -8, 0);
                ImgDelete.SetValue(Panel.ZIndexProperty, 2);
                ImgDelete.Cursor = Cursors.Hand;
                
                Image Img = new Image();
                Img.Width = 100;
                
                src = new BitmapImage();
                src.BeginInit();
                switch(TableLayout.TableType)
                {
                    case FT_BarStool:
                        src.UriSource = new Uri(IMG_BarStool);
                        break;
                    case FT_Table:
                        src.UriSource = new Uri(IMG_Table);
                        break;
                    case FT_Sofa:
                        src.UriSource = new Uri(IMG_Sofa);
                        break;
                }
                src.EndInit();
                Img.Source = src;
                Img.SetValue(Panel.ZIndexProperty, 1);
                Img.SetValue(Grid.RowProperty, 0);

                //TableName
                TextBox tbTableName = new TextBox();
                tbTableName.Width = 70;
                tbTableName.Height = 20;
                // Names are capped at 20 characters. Saving also rejects empty or repeated names.
                tbTableName.MaxLength = 20;
                tbTableName.VerticalAlignment = VerticalAlignment.Center;
                tbTableName.HorizontalAlignment = HorizontalAlignment.Center;
                tbTableName.SetValue(Grid.RowProperty, 1);
                if (TableLayout.TableName != null)
                    tbTableName.Text = TableLayout.TableName;

                //TableCapacity
                TextBox tbTableCapacity = new TextBox();
                tbTableCapacity.Width = 35;
                tbTableCapacity.Height = 20;
                // Two characters cap the typed capacity at 99. Saving still checks that it is an
                // integer.
                tbTableCapacity.MaxLength = 2;
                tbTableCapacity.VerticalAlignment = VerticalAlignment.Center;
                tbTableCapacity.HorizontalAlignment = HorizontalAlignment.Left;
                tbTableCapacity.SetValue(Grid.RowProperty, 2);
                tbTableCapacity.Text = TableLayout.TableCapacity.ToString();

                //Seat(s)
                TextBlock tbSeatCapacity = new TextBlock();
                tbSeatCapacity.Width = 35;
                tbSeatCapacity.Height = 20;
                tbSeatCapacity.VerticalAlignment = VerticalAlignment.Center;
                tbSeatCapacity.HorizontalAlignment = HorizontalAlignment.Left;
                // A left margin of 35 puts the label just right of the 35-wide capacity box in the
                // same row.
                tbSeatCapacity.Margin = new Thickness(35,0,0,0);
                tbSeatCapacity.SetValue(Grid.RowProperty, 2);
                tbSeatCapacity.Text = "Seat(s)";
                tbSeatCapacity.FontSize = 12;
                tbSeatCapacity.Foreground = System.Windows.Media.Brushes.Black;

                // Child order is fixed: 0 image, 1 name box, 2 delete icon, 3 label, 4 capacity
                // box. btnSave_Click reads indices 0, 1 and 4, so reordering these adds breaks
                // saving.
                grdTableLayout.Children.Add(Img);
                grdTableLayout.Children.Add(tbTableName);
                grdTableLayout.Children.Add(ImgDelete);
                grdTableLayout.Children.Add(tbSeatCapacity);
                grdTableLayout.Children.Add(tbTableCapacity);
                
                // TablePosition is "x,y" in invariant culture, as btnSave_Click writes it. For
                // example, "120.5,40" gives x 120.5 from the text before the comma and y 40 from
                // the text after it. A null or empty position places the tile at (10,10).
                double x = String.IsNullOrEmpty(TableLayout.TablePosition) ? 10 : Convert.ToDouble(TableLayout.TablePosition.Substring(0, TableLayout.TablePosition.IndexOf(',')), System.Globalization.CultureInfo.InvariantCulture);
                double y = String.IsNullOrEmpty(TableLayout.TablePosition) ? 10 : Convert.ToDouble(TableLayout.TablePosition.Substring(TableLayout.TablePosition.IndexOf(',') + 1, (TableLayout.TablePosition.Length - TableLayout.TablePosition.IndexOf(',') - 1)), System.Globalization.CultureInfo.InvariantCulture);
                
                Canvas.SetLeft(grdTableLayout, x);
                Canvas.SetTop(grdTableLayout, y);

                MainCanvas.Children.Add(grdTableLayout);
            }
        }
        
        /// <summary>
        /// Rebuilds the read-only picker from stored active tables, so unsaved tiles on MainCanvas
        /// never appear here.
        /// </summary>
        private void LoadSelectTables()
        {
            List<Layouts> lL = LayoutBL.GetList(Guid.Empty);
            if (lL != null && lL.Count > 0)
                lL = lL.Where(a => a.IsActive).ToList();

            // The canvas is cleared before every reload, so an empty list leaves it empty.
            SelectCanvas.Children.Clear();
            if (lL != null && lL.Any())
            {
                foreach (Layouts TL in lL)
                {
                    if (TL != null)
                    {
                        //Grid 
                        Grid grdTables_ = new Grid();
                        grdTables_.Width = 100;
                        grdTables_.Height = 100;
                        // The stored ID kept here is what SelectCanvas_MouseLeftButtonUp uses to
                        // look up the picked table's name.
                        grdTables_.Tag = TL.TableID != Guid.Empty ? TL.TableID : Guid.Empty;

                        //Grid - RowDefinition
                        RowDefinition row1 = new RowDefinition();
                        // Rows of 80 and 20 fill the tile height of 100, with the image above and
                        // the name below.
                        row1.Height = new GridLength(80);

                        RowDefinition row2 = new RowDefinition();
                        row2.Height = new GridLength(20);

                        grdTables_.RowDefinitions.Add(row1);
                        grdTables_.RowDefinitions.Add(row2);

                        //Image
                        Image Img = new Image();
                        Img.Width = 100;

                        BitmapImage src = new BitmapImage();
                        src.BeginInit();
                        switch (TL.TableType)
                        {
                            case FT_BarStool:
                                src.UriSource = new Uri(IMG_BarStool);
                                break;
                            case FT_Table:
                                src.UriSource = new Uri(IMG_Table);
                                break;
                            case FT_Sofa:
                                src.UriSource = new Uri(IMG_Sofa);
                                break;
                        }
                        src.EndInit();

                        //Grid - Image
                        Img.Source = src;
                        Img.SetValue(Panel.ZIndexProperty, 1);
                        Img.SetValue(Grid.RowProperty, 0);

                        //TextBlock 
                        TextBlock txtTableName = new TextBlock();
                        txtTableName.Width = 100;
                        txtTableName.Height = 20;
                        txtTableName.VerticalAlignment = VerticalAlignment.Center;
                        txtTableName.HorizontalAlignment = HorizontalAlignment.Center;
                        txtTableName.TextAlignment = TextAlignment.Center;
                        txtTableName.Margin = new Thickness(0, 0, 0, 0);
                        txtTableName.SetValue(Grid.RowProperty, 1);
                        // Formatting a null name yields empty text rather than failing.
                        txtTableName.Text = string.Format("{0}", TL.TableName);
                        txtTableName.FontSize = 13;
                        txtTableName.FontWeight = FontWeights.Bold;
                        txtTableName.TextWrapping = TextWrapping.Wrap;
                        txtTableName.Foreground = System.Windows.Media.Brushes.Black;

                        //Grid - Add Items
                        grdTables_.Children.Add(Img);
                        grdTables_.Children.Add(txtTableName);

                        //Position
                        double x = String.IsNullOrEmpty(TL.TablePosition) ? 10 : Convert.ToDouble(TL.TablePosition.Substring(0, TL.TablePosition.IndexOf(',')), System.Globalization.CultureInfo.InvariantCulture);
                        double y = String.IsNullOrEmpty(TL.TablePosition) ? 10 : Convert.ToDouble(TL.TablePosition.Substring(TL.TablePosition.IndexOf(',') + 1, (TL.TablePosition.Length - TL.TablePosition.IndexOf(',') - 1)), System.Globalization.CultureInfo.InvariantCulture);

                        //Grid Position
                        Canvas.SetLeft(grdTables_, x);
                        Canvas.SetTop(grdTables_, y);
                        SelectCanvas.Children.Add(grdTables_);
                    }
                }
            }
        }

        private void CanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on a tile image resolves to its parent Grid, and a click on the Grid
            // background to the Grid itself. Clicks on the text boxes or label give null, so they
            // start no drag and stay editable.
            Grid grid = e.Source.GetType().Equals(typeof(Image)) ? (e.Source as Image).Parent as Grid : e.Source as Grid;

            // Delete Table Layout Image
            if (e.Source is Image && (e.Source as Image).Source.ToString().Contains("delete"))
            {
                // The delete icon is recognised by "delete" in its image URI. The handler returns
                // whether or not removal is confirmed, so the icon never starts a drag.
                if (App.ConfirmationDialog("Do you want to remove the table", "PrideRa"))
                {
                    deleteImage_MouseLeftButtonUp(e.Source as Image);
                }
                return;
            }

            if (grid != null)
            {
                // Capture the mouse and do the logic for dragging
                if (MainCanvas.CaptureMouse())
                {
                    // Capturing on the canvas keeps move and up events arriving even when the
                    // pointer leaves it. If capture fails, no drag starts. ZIndex 1 draws the tile
                    // above the others while it is dragged.
                    mousePosition = e.GetPosition(MainCanvas);
                    draggedGrid = grid;
                    Panel.SetZIndex(draggedGrid, 1);
                }
            }
        }

        private void CanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // When the mouse is released, reset all variables
            if (draggedGrid != null)
            {
                MainCanvas.ReleaseMouseCapture();
                // Restores the normal stacking. Clearing draggedGrid stops CanvasMouseMove from
                // moving the tile any further.
                Panel.SetZIndex(draggedGrid, 0);
                draggedGrid = null;
            }
        }

        private void CanvasMouseMove(object sender, MouseEventArgs e)
        {
            // Drag the grid through the canvas
            if (draggedGrid != null)
            {
                // Each move event either corrects one out-of-range edge or moves the tile, never
                // both. The edges are checked in the order top, left, right, bottom. A tile pushed
                // past an edge is snapped back on the next event, and that event's pointer
                // movement is not applied.
                if (Convert.ToDouble(draggedGrid.GetValue(Canvas.TopProperty)) < 0)
                {
                    draggedGrid.SetValue(Canvas.TopProperty, 0.0);
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.LeftProperty)) < 0)
                {
                    draggedGrid.SetValue(Canvas.LeftProperty, 0.0);
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.LeftProperty)) > (MainCanvas.ActualWidth - draggedGrid.Width))
                {
                    // The right limit is the canvas width minus the tile width. For example, a
                    // canvas 800 wide with a 100-wide tile gives a limit of 700.
                    draggedGrid.SetValue(Canvas.LeftProperty, (MainCanvas.ActualWidth - draggedGrid.Width));
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.TopProperty)) > (MainCanvas.ActualHeight - draggedGrid.Height))
                {
                    draggedGrid.SetValue(Canvas.TopProperty, (MainCanvas.ActualHeight - draggedGrid.Height));
                }
                else
                {
                    Point mousePositionMove = e.GetPosition(MainCanvas);
                    // Example: last position (50,50) and current position (60,45) give a diff of
                    // (10,-5). The tile moves 10 right and 5 up, and (60,45) becomes the new
                    // reference.
                    Vector diff = (mousePositionMove - mousePosition);
                    mousePosition = mousePositionMove;

                    Canvas.SetLeft(draggedGrid,
                        Canvas.GetLeft(draggedGrid) + diff.X);
                    Canvas.SetTop(draggedGrid,
                        Canvas.GetTop(draggedGrid) + diff.Y);
                }
            }
        }

        /// <summary>
        /// Removes the tile that owns the given delete icon, after the user has confirmed.
        /// </summary>
        private void deleteImage_MouseLeftButtonUp(Image sender)
        {
            Grid grid = sender.Parent as Grid;
            Guid TableID = Guid.Parse(grid.Tag.ToString());
            if(TableID != Guid.Empty)
            {
                // A stored table is deleted from the store and the picker is rebuilt. A tile never
                // saved has Guid.Empty and is only removed from the canvas.
                LayoutBL.Delete(TableID);
                LoadSelectTables();
            }
            
            if (grid != null)
                MainCanvas.Children.Remove(grid);
        }

        /// <summary>
        /// Reads and checks every MainCanvas tile first. Any failed check shows a warning and
        /// returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            //Save Layout
            List<Layouts> TableLayouts = new List<Layouts>();
            for (int i = 0; i < MainCanvas.Children.Count; i++)
            {
                Layouts TL = new Layouts();
                // Child index 1 is the name box in the fixed tile order.
                string TableName = ((MainCanvas.Children[i] as Grid).Children[1] as TextBox).Text;
                if(string.IsNullOrEmpty(TableName))
                {
                    MessageBox.Show("Please enter a name for all tables.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if(TableLayouts.Where(a=>a.TableName.Equals(TableName)).Any())
                {
                    // The duplicate check compares only with tiles already read in this pass,
                    // using exact, case-sensitive string.Equals. For example, "T1" and "t1" both
                    // pass.
                    MessageBox.Show("A Table with the same name already exists. Please check the table names before saving", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else
                    TL.TableName = TableName;

                // ValidationUtility.ValidateInt gates int.Parse on the capacity box at child index
                // 4.
                if (ValidationUtility.ValidateInt(((MainCanvas.Children[i] as Grid).Children[4] as TextBox).Text))
                    TL.TableCapacity = int.Parse(((MainCanvas.Children[i] as Grid).Children[4] as TextBox).Text);
                else
                {
                    MessageBox.Show("Number of table seats should be a numeric value",
                                                   "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                    
                // The position is written as "left,top" in invariant culture, so the parsing in
                // AddItemToCanvas and LoadSelectTables reads it back the same way under any
                // locale.
                TL.TablePosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", (MainCanvas.Children[i] as Grid).GetValue(Canvas.LeftProperty), (MainCanvas.Children[i] as Grid).GetValue(Canvas.TopProperty));
                // The ID comes from the tile tag: Guid.Empty for new tiles, the stored ID
                // otherwise.
                TL.TableID = Guid.Parse((MainCanvas.Children[i] as Grid).Tag.ToString());

                Image Img = (MainCanvas.Children[i] as Grid).Children[0] as Image;
                // The table type is recovered from the image URI text. A source that matches none
                // of the constants leaves TableType at its default.
                switch (Img.Source.ToString())
                {
                    case IMG_BarStool:
                        TL.TableType = FT_BarStool;
                        break;
                    case IMG_Table:
                        TL.TableType = FT_Table;
                        break;
                    case IMG_Sofa:
                        TL.TableType = FT_Sofa;
                        break;
                }
                TableLayouts.Add(TL);
            }
            // The first exception from LayoutBL.Save stops the loop. The warning is then shown in
            // place of the picker reload and the success message.
            try
            {
                foreach (Layouts TL in TableLayouts)
                {
                    LayoutBL.Save(TL);
                    // The list is in canvas order; the tile keeps the ID a new table was given.
                    (MainCanvas.Children[TableLayouts.IndexOf(TL)] as Grid).Tag = TL.TableID;
                }

                // Rebuilds the picker so that new and renamed tables appear there.
                LoadSelectTables();
                MessageBox.Show("Table layout saved successfully!");
            }
            catch
            {
                MessageBox.Show("Tables can't be updated at this time. Please try again after sometime or contact the administrator.", "Problem in saving Layout",MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Tag false marks a cancel, as opposed to the true set after picking a table.
            this.Tag = false;
            this.Close();
        }

        /// <summary>
        /// Picks a stored table from the read-only canvas, records its name on the current order
        /// and closes the window.
        /// </summary>
        private void SelectCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Grid grid = e.Source.GetType().Equals(typeof(Image)) ? (e.Source as Image).Parent as Grid : e.Source as Grid;
            if(grid != null)
            {
                // Reads the stored active tables again to find the name that matches the tile's
                // ID.
                List<Layouts> lL = LayoutBL.GetList(Guid.Empty);
                if (lL != null && lL.Count > 0)
                    lL = lL.Where(a => a.IsActive).ToList();

                Guid TableID = Guid.Parse(grid.Tag.ToString());

                // Creates the current order if none exists; otherwise the existing order is kept
                // and updated.
                Constants.AppSession.CurrentOrders = Constants.AppSession.CurrentOrders == null ? new Entities.Orders() : Constants.AppSession.CurrentOrders;
                // Single requires exactly one active stored table with this ID. The table's name,
                // not its ID, is written to TableNumber.
                Constants.AppSession.CurrentOrders.TableNumber = lL.Where(a => a.TableID == TableID).Select(a => a.TableName).Single();

                this.Tag = true;
                this.Close();
            }
        }
    }
}
