/*
 * Lets the user lay out bar stools, tables and sofas on an editable canvas and pick one from a
 * read-only strip above it. At construction, active layouts from LayoutBL are drawn twice: as
 * editable tiles on MainCanvas and as labelled tiles on SelectCanvas. Dragging on MainCanvas
 * shares the draggedGrid and mousePosition fields: button down sets them, mouse move shifts the
 * tile, button up clears them. Saving reads each tile back by child index, validates it, saves it
 * through LayoutBL and rebuilds the strip. Picking a strip tile sets the current order's table
 * number and closes the window with Tag true; cancel closes it with Tag false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.POSFB.Controls
{
    /// <summary>
    /// Interaction logic for CustomizeTableLayout.xaml
    /// </summary>
    public partial class CustomizeTableLayout : Window
    {
        /// <summary>
        /// InitializeComponent must run first because it creates MainCanvas and SelectCanvas, which
        /// both loaders fill.
        /// </summary>
        public CustomizeTableLayout()
        {
            InitializeComponent();
            LoadTables();
            LoadSelectTables();
        }

        #region Properties
        /// <summary>
        /// Values stored in Layouts.TableType; each selects an image when a tile is drawn, and
        /// btnSave maps the image back to one of them.
        /// </summary>
        private const string FT_BarStool = "BarStool";
        private const string FT_Table = "Table";
        private const string FT_Sofa = "Sofa";

        /// <summary>
        /// btnSave switches on the tile image's source string against these exact strings to
        /// recover the table type, so the draw and save paths depend on the same values.
        /// </summary>
        private const string IMG_BarStool = "pack://application:,,,/Resources/Images/Stools.png";
        private const string IMG_Table = "pack://application:,,,/Resources/Images/table.png";
        private const string IMG_Sofa = "pack://application:,,,/Resources/Images/Sofa.png";

        /// <summary>
        /// Non-null only between a button down that captured the mouse and the matching button up;
        /// mousePosition is the last pointer point in MainCanvas coordinates, used to compute each
        /// move's delta.
        /// </summary>
        private Grid draggedGrid;
        private Point mousePosition;
        #endregion

        #region Methods

        /// <summary>
        /// Draws one editable tile per active layout; an empty or null list leaves the canvas as it
        /// is.
        /// </summary>
        private void LoadTables()
        {
            List<Layouts> layouts = LayoutBL.GetList(System.Guid.Empty);

            if (layouts != null && layouts.Count > 0)
                layouts = layouts.Where(a => a.IsActive).ToList();

            if (layouts != null && layouts.Any())
            {
                foreach (var item in layouts)
                {
                    AddItemToCanvas(item);

                }
            }

        }

        #region Items on Left
        /// <summary>
        /// A new Layouts has no TableID or TablePosition, so the tile gets an empty-Guid Tag, which
        /// marks it as unsaved, and is placed at (10,10).
        /// </summary>
        private void btnAddStoolToCart_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemToCanvas(new Layouts() { TableType = FT_BarStool });
        }

        private void btnAddSofaToCart_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemToCanvas(new Layouts() { TableType = FT_Sofa });
        }

        private void btnAddTableToCart_Click_1(object sender, RoutedEventArgs e)
        {
            AddItemToCanvas(new Layouts() { TableType = FT_Table });
        }

        /// <summary>
        /// Builds a 100x105 tile whose row heights 60+23+22 add up to that height; a null layout
        /// adds nothing.
        /// </summary>
        private void AddItemToCanvas(Layouts TableLayout)
        {
            if (TableLayout != null)
            {
                Grid grid = new Grid();
                grid.Width = 100;
                grid.Height = 105;
                // The Tag holds the table ID, or Guid.Empty for an unsaved tile; both delete and
                // save parse it back with Guid.Parse.
                grid.Tag = (TableLayout.TableID != System.Guid.Empty) ? TableLayout.TableID : System.Guid.Empty;
                RowDefinition rowDefinition = new RowDefinition();
                rowDefinition.Height = new GridLength(60);
                RowDefinition rowDefinition1 = new RowDefinition();
                rowDefinition1.Height = new GridLength(23);
                RowDefinition rowDefinition2 = new RowDefinition();
                rowDefinition2.Height = new GridLength(22);

                grid.RowDefinitions.Add(rowDefinition);
                grid.RowDefinitions.Add(rowDefinition1);
                grid.RowDefinitions.Add(rowDefinition2);


                Image deleteImage = new Image();
                deleteImage.Width = 25;
                BitmapImage deletebitmapImage = new BitmapImage();
                deletebitmapImage.BeginInit();
                deletebitmapImage.UriSource = new Uri("pack://application:,,,/Resources/Images/delete.png");
                deletebitmapImage.EndInit();
                deleteImage.Source = deletebitmapImage;
                deleteImage.SetValue(Grid.RowProperty, 0);
                deleteImage.HorizontalAlignment = HorizontalAlignment.Right;
                deleteImage.VerticalAlignment = VerticalAlignment.Top;
                // Negative top and right margins push the delete icon 8 pixels past the tile's
                // top-right corner, and ZIndex 2 keeps it above the item image at 1.
                deleteImage.Margin = new Thickness(0, -8, -8, 0);
                deleteImage.SetValue(Panel.ZIndexProperty, 2);
                deleteImage.Cursor = System.Windows.Input.Cursors.Hand;

                Image image = new Image();
                image.Width = 100;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // A TableType other than the three constants matches no case, so no UriSource is
                // set before EndInit.
                switch (TableLayout.TableType)
                {
                    case FT_BarStool:
                        bitmapImage.UriSource = new Uri(IMG_BarStool);
                        break;
                    case FT_Table:
                        bitmapImage.UriSource = new Uri(IMG_Table);
                        break;
                    case FT_Sofa:
                        bitmapImage.UriSource = new Uri(IMG_Sofa);
                        break;
                }
                bitmapImage.EndInit();
                image.Source = bitmapImage;
                image.SetValue(Panel.ZIndexProperty, 1);
                image.SetValue(Grid.RowProperty, 0);
                TextBox text = new TextBox();
                text.Width = 70;
                text.Height = 20;
                text.MaxLength = 20;
                text.VerticalAlignment = VerticalAlignment.Center;
                text.HorizontalAlignment = HorizontalAlignment.Center;
                text.SetValue(Grid.RowProperty, 1);
                if (TableLayout.TableName != null)
                {
                    text.Text = TableLayout.TableName;
                }

                TextBox capacity = new TextBox();
                capacity.Width = 35;
                capacity.Height = 20;
                // Two characters cap a typed capacity at 99; btnSave still checks that the text is
                // numeric.
                capacity.MaxLength = 2;
                capacity.VerticalAlignment = VerticalAlignment.Center;
                capacity.HorizontalAlignment = HorizontalAlignment.Left;
                capacity.SetValue(Grid.RowProperty, 2);
                capacity.Text = TableLayout.TableCapacity.ToString();

                TextBlock seat = new TextBlock();
                seat.Width = 35;
                seat.Height = 20;
                seat.VerticalAlignment = VerticalAlignment.Center;
                seat.HorizontalAlignment = HorizontalAlignment.Left;
                // Shares row 2 with the 35-wide capacity box, so a 35-pixel left margin places the
                // label just after it.
                seat.Margin = new Thickness(35, 0, 0, 0);
                seat.SetValue(Grid.RowProperty, 2);
                seat.Text = "Seat(s)";
                seat.FontSize = 12;
                seat.Foreground = Brushes.Black;


                // The order of these adds fixes the child indexes btnSave reads: image 0, name box
                // 1, capacity box 4.
                grid.Children.Add(image);
                grid.Children.Add(text);
                grid.Children.Add(deleteImage);
                grid.Children.Add(seat);
                grid.Children.Add(capacity);


                // TablePosition is "left,top" in invariant culture, e.g. "120.5,40" gives left
                // 120.5; null or empty gives 10, and a value with no comma makes IndexOf return -1
                // so Substring throws.
                double left = string.IsNullOrEmpty(TableLayout.TablePosition) ? 10 : Convert.ToDouble(TableLayout.TablePosition.Substring(0, TableLayout.TablePosition.IndexOf(',')), System.Globalization.CultureInfo.InvariantCulture);
                // For "120.5,40" the comma is at index 5, so the substring starts at 6 with length
                // 8-5-1=2, giving "40".
                double top = string.IsNullOrEmpty(TableLayout.TablePosition) ? 10 : Convert.ToDouble(TableLayout.TablePosition.Substring(TableLayout.TablePosition.IndexOf(',') + 1, TableLayout.TablePosition.Length - TableLayout.TablePosition.IndexOf(',') - 1), System.Globalization.CultureInfo.InvariantCulture);

                Canvas.SetLeft(grid, left);
                Canvas.SetTop(grid, top);

                this.MainCanvas.Children.Add(grid);
            }
        }

        #endregion

        #region Top select
        /// <summary>
        /// Fetches the layouts again and draws read-only 100x100 tiles (80-pixel image row,
        /// 20-pixel label row) at the same saved positions as the editable tiles.
        /// </summary>
        private void LoadSelectTables()
        {
            List<Layouts> layouts = LayoutBL.GetList(System.Guid.Empty);

            if (layouts != null && layouts.Count > 0)
                layouts = layouts.Where(a => a.IsActive).ToList();

            // Cleared before every reload, so a save replaces the items rather than adding to them
            // and an empty list leaves an empty strip.
            SelectCanvas.Children.Clear();
            if (layouts != null && layouts.Any())
            {
                foreach (var item in layouts)
                {
                    // Null entries in the list are skipped rather than drawn.
                    if (item != null)
                    {
                        //Add Tables to grid
                        Grid grid = new Grid();
                        grid.Width = 100;
                        grid.Height = 100;
                        // SelectCanvas_MouseLeftButtonUp parses this Tag to find which table was
                        // picked.
                        grid.Tag = (item.TableID != System.Guid.Empty) ? item.TableID : System.Guid.Empty;
                        RowDefinition rowDefinition = new RowDefinition();
                        rowDefinition.Height = new GridLength(80);
                        RowDefinition rowDefinition1 = new RowDefinition();
                        rowDefinition1.Height = new GridLength(20);
                        grid.RowDefinitions.Add(rowDefinition);
                        grid.RowDefinitions.Add(rowDefinition1);

                        Image image = new Image();
                        image.Width = 100;
                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        switch (item.TableType)
                        {
                            case FT_BarStool:
                                bitmapImage.UriSource = new Uri(IMG_BarStool);
                                break;
                            case FT_Table:
                                bitmapImage.UriSource = new Uri(IMG_Table);
                                break;
                            case FT_Sofa:
                                bitmapImage.UriSource = new Uri(IMG_Sofa);
                                break;
                        }
                        bitmapImage.EndInit();
                        image.Source = bitmapImage;
                        image.SetValue(Panel.ZIndexProperty, 1);
                        image.SetValue(Grid.RowProperty, 0);
                        TextBlock text = new TextBlock();
                        text.Width = 100;
                        text.Height = 20;
                        text.VerticalAlignment = VerticalAlignment.Center;
                        text.HorizontalAlignment = HorizontalAlignment.Center;
                        text.TextAlignment = TextAlignment.Center;
                        text.Margin = new Thickness(0, 0, 0, 0);
                        text.SetValue(Grid.RowProperty, 1);
                        // Formatting through "{0}" turns a null table name into an empty label.
                        text.Text = string.Format("{0}", item.TableName);
                        text.FontSize = 13;
                        text.FontWeight = FontWeights.Bold;
                        text.TextWrapping = TextWrapping.Wrap;
                        text.Foreground = Brushes.Black;


                        grid.Children.Add(image);
                        grid.Children.Add(text);



                        // Same "left,top" parsing as AddItemToCanvas, with the same (10,10)
                        // default for a missing position.
                        double left = string.IsNullOrEmpty(item.TablePosition) ? 10 : Convert.ToDouble(item.TablePosition.Substring(0, item.TablePosition.IndexOf(',')), System.Globalization.CultureInfo.InvariantCulture);
                        double top = string.IsNullOrEmpty(item.TablePosition) ? 10 : Convert.ToDouble(item.TablePosition.Substring(item.TablePosition.IndexOf(',') + 1, item.TablePosition.Length - item.TablePosition.IndexOf(',') - 1), System.Globalization.CultureInfo.InvariantCulture);

                        Canvas.SetLeft(grid, left);
                        Canvas.SetTop(grid, top);

                        this.SelectCanvas.Children.Add(grid);
                    }
                }
            }
        }

        #endregion

        #region Move tables

        private void CanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A click on either image resolves to its tile; a click on a TextBox or the seat label
            // is no Grid, so grid is null, no drag starts and the boxes stay editable.
            Grid grid = e.Source.GetType().Equals(typeof(Image)) ? ((e.Source as Image).Parent as Grid) : (e.Source as Grid);
            // Only the delete icon's URI contains "delete". A click on it never starts a drag, as
            // the confirmation dialog takes the button release.
            if (e.Source is Image && (e.Source as Image).Source.ToString().Contains("delete"))
            {
                // Removal happens only if the user confirms; either way the method returns without
                // starting a drag.
                if (App.ConfirmationDialog("Do you want to remove the table", "PrideRa"))
                {
                    deleteImage_MouseLeftButtonUp(e.Source as Image);
                }
                return;
            }

            // The drag starts only if capture succeeds; capture keeps move and release events
            // coming to the canvas even when the pointer leaves it, and ZIndex 1 draws the tile
            // above the others.
            if (grid != null && this.MainCanvas.CaptureMouse())
            {
                mousePosition = e.GetPosition(this.MainCanvas);
                draggedGrid = grid;
                Panel.SetZIndex(draggedGrid, 1);
            }
        }

        /// <summary>
        /// Releases capture, puts the tile back at ZIndex 0 and clears draggedGrid so later moves
        /// do nothing until the next press.
        /// </summary>
        private void CanvasMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (draggedGrid != null)
            {
                this.MainCanvas.ReleaseMouseCapture();
                Panel.SetZIndex(draggedGrid, 0);
                draggedGrid = null;
            }
        }

        private void CanvasMouseMove(object sender, MouseEventArgs e)
        {
            if (draggedGrid != null)
            {
                #region Corner Checking

                // Each event checks one edge; a tile found outside is snapped to that edge and the
                // move is skipped, e.g. canvas width 800, tile width 100, left 730 becomes 700.
                if (Convert.ToDouble(draggedGrid.GetValue(Canvas.TopProperty)) < 0)
                {
                    draggedGrid.SetValue(Canvas.TopProperty, (double)0);
                    return;
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.LeftProperty)) < 0)
                {
                    draggedGrid.SetValue(Canvas.LeftProperty, (double)0);
                    return;
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.LeftProperty)) > this.MainCanvas.ActualWidth - draggedGrid.Width)
                {
                    draggedGrid.SetValue(Canvas.LeftProperty, this.MainCanvas.ActualWidth - draggedGrid.Width);
                    return;
                }
                else if (Convert.ToDouble(draggedGrid.GetValue(Canvas.TopProperty)) > this.MainCanvas.ActualHeight - draggedGrid.Height)
                {
                    draggedGrid.SetValue(Canvas.TopProperty, this.MainCanvas.ActualHeight - draggedGrid.Height);
                    return;
                }
                #endregion

                // Clamp returns leave mousePosition unchanged, so the next delta is measured from
                // the older point.
                Point currentMousePosition = e.GetPosition(this.MainCanvas);
                // E.g. previous point (50,50) and current point (55,48) give a delta of (5,-2),
                // shifting the tile 5 right and 2 up.
                System.Windows.Vector delta = currentMousePosition - mousePosition;
                mousePosition = currentMousePosition;

                Canvas.SetLeft(draggedGrid, Canvas.GetLeft(draggedGrid) + delta.X);
                Canvas.SetTop(draggedGrid, Canvas.GetTop(draggedGrid) + delta.Y);
            }
        }

        /// <summary>
        /// A saved tile is deleted through LayoutBL and the strip reloaded; an unsaved tile (empty
        /// Tag) is only removed from the canvas.
        /// </summary>
        private void deleteImage_MouseLeftButtonUp(Image sender)
        {
            Grid g = sender.Parent as Grid;
            System.Guid TableLayoutID = System.Guid.Parse(g.Tag.ToString());
            if (TableLayoutID != System.Guid.Empty)
            {
                LayoutBL.Delete(TableLayoutID);
                LoadSelectTables();
            }
            if (g != null)
                this.MainCanvas.Children.Remove(g);
        }

        /// <summary>
        /// Builds one Layouts per MainCanvas child in canvas order; the first empty name, duplicate
        /// name or non-numeric capacity shows a warning and returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            List<Layouts> layouts = new List<Layouts>();
            Layouts layoutsEntity;
            var TableName = string.Empty;
            for (int i = 0; i < MainCanvas.Children.Count; i++)
            {
                layoutsEntity = new Layouts();
                // Child 1 is the name TextBox because of the add order in AddItemToCanvas.
                TableName = ((MainCanvas.Children[i] as Grid).Children[1] as TextBox).Text;
                if (string.IsNullOrEmpty(TableName))
                {
                    MessageBox.Show("Please enter a name for all tables.", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // Names are compared with string.Equals, which is ordinal and case-sensitive, so
                // "T1" and "t1" both pass.
                if (layouts.Where(a => a.TableName.Equals(TableName)).Any())
                {
                    MessageBox.Show("A Table with the same name already exists. Please check the table names before saving", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                layoutsEntity.TableName = TableName;
                // Child 4 is the capacity TextBox; its text is parsed only after
                // ValidationUtility.ValidateInt accepts it.
                if (ValidationUtility.ValidateInt(((MainCanvas.Children[i] as Grid).Children[4] as TextBox).Text))
                {
                    layoutsEntity.TableCapacity = int.Parse(((MainCanvas.Children[i] as Grid).Children[4] as TextBox).Text);
                }
                else
                {
                    MessageBox.Show("Number of table seats should be a numeric value", "Error", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Written in invariant culture as "left,top", the same form LoadTables and
                // LoadSelectTables parse, e.g. left 120.5 and top 40 give "120.5,40".
                layoutsEntity.TablePosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", ((MainCanvas.Children[i] as Grid).GetValue(Canvas.LeftProperty)), (MainCanvas.Children[i] as Grid).GetValue(Canvas.TopProperty));
                // An unsaved tile carries Guid.Empty here.
                layoutsEntity.TableID = System.Guid.Parse((MainCanvas.Children[i] as Grid).Tag.ToString());

                var image = (MainCanvas.Children[i] as Grid).Children[0] as Image;
                // The table type is recovered by matching the image source string to the IMG_
                // constants.
                switch (image.Source.ToString())
                {
                    case IMG_BarStool:
                        layoutsEntity.TableType = FT_BarStool;
                        break;
                    case IMG_Table:
                        layoutsEntity.TableType = FT_Table;
                        break;
                    case IMG_Sofa:
                        layoutsEntity.TableType = FT_Sofa;
                        break;
                }

                layouts.Add(layoutsEntity);
            }
            // Items are saved one by one, so if a save throws, the ones before it stay saved; the
            // catch takes any exception and shows a warning.
            try
            {
                foreach (var item in layouts)
                {
                    LayoutBL.Save(item);
                    // The list is in canvas order; the tile keeps the ID a new table was given.
                    (MainCanvas.Children[layouts.IndexOf(item)] as Grid).Tag = item.TableID;
                }
                // Rebuilding the strip makes it show the names and positions just saved.
                LoadSelectTables();
                MessageBox.Show("Table layout saved successfully!");
            }
            catch
            {
                MessageBox.Show("Tables can't be updated at this time. Please try again after sometime or contact the administrator.", "Problem in saving Layout", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Tag false, unlike the true set after a table is picked, marks that the window closed
        /// without a choice.
        /// </summary>
        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Tag = false;
            Close();
        }
        #endregion

        /// <summary>
        /// Change Table
        /// </summary>
        private void SelectCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A click on a tile's image or background resolves to its grid; a click on the
            // TextBlock label gives null and does nothing.
            Grid grid = e.Source.GetType().Equals(typeof(Image)) ? ((e.Source as Image).Parent as Grid) : (e.Source as Grid);
            if (grid != null)
            {
                // Fetches the active layouts again so the picked tile's ID can be turned into a
                // table name.
                var layouts = LayoutBL.GetList(System.Guid.Empty);

                if (layouts != null && layouts.Count > 0)
                    layouts = layouts.Where(a => a.IsActive).ToList();

                System.Guid TableID = System.Guid.Parse(grid.Tag.ToString());
                // Creates an Orders when there is no current order, so the table number always has
                // an order to go on.
                AppSession.CurrentOrders = AppSession.CurrentOrders == null ? new Orders() : AppSession.CurrentOrders;
                // Single requires exactly one active layout with this ID and throws if there is
                // none or more than one.
                AppSession.CurrentOrders.TableNumber = layouts.Where(a => a.TableID == TableID).Select(a => a.TableName).Single();
                // Tag true marks that a table was chosen before the window closes.
                this.Tag = true;
                Close();
            }
        }

        #endregion

    }
}
