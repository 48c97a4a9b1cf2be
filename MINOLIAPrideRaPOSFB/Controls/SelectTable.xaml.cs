/*
 * Lets the user pick a restaurant table for the current order, and also add or remove tables.
 * LoadTable pulls the layouts from LayoutBL, keeps the active ones, and binds them to both the
 * grid and the button list. Every add or delete writes through LayoutBL and then calls LoadTable
 * again so both views stay in step. The outcome is reported through the window's Tag (true on
 * selection, false on cancel) rather than DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Utilities;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.POSFB.Controls
{
    /// <summary>
    /// Interaction logic for SelectTable.xaml
    /// </summary>
    public partial class SelectTable : Window
    {
        /// <summary>
        /// Static, so the list is shared by all instances of the window and replaced on each
        /// LoadTable call.
        /// </summary>
        static List<Layouts> AllTables;
        public SelectTable()
        {
            InitializeComponent();
            LoadTable();
        }

        private void LoadTable()
        {
            AllTables = LayoutBL.GetList(Guid.Empty);
            if (AllTables != null && AllTables.Count > 0)
                AllTables = AllTables.Where(a => a.IsActive).ToList();

            dgTables.ItemsSource = AllTables;
            icTableList.ItemsSource = AllTables;
        }

        private void btnSelectTable_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            Guid TableID = Guid.Parse(button.Tag.ToString());

            // Single throws if no loaded table, or more than one, has this ID. Only the name is
            // stored on the current order, not the ID.
            Constants.AppSession.CurrentOrders.TableNumber = AllTables.Where(a => a.TableID == TableID).Select(a => a.TableName).Single();
            
            this.Tag = true;
            this.Close();
        }

        protected void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Tag = false;
            this.Close();
        }

        private void btnAddTable_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                Layouts newTable = new Layouts();
                newTable.TableName = txtTableNumber.Text.Trim();
                newTable.IsActive = true;
                // A blank seats field becomes a capacity of 0. Otherwise the text has already
                // passed ValidateInt in Validate.
                newTable.TableCapacity = string.IsNullOrEmpty(txtNumberOfSeats.Text.Trim()) ? 0 : int.Parse(txtNumberOfSeats.Text.Trim());
                if (AllTables == null)
                    AllTables = new List<Layouts>();
                else if (AllTables.Where(a => a.TableName.Equals(newTable.TableName)).Any())
                {
                    MessageBox.Show("Table already exist. Please check the table name");
                    return;
                }
                // Reloads after saving so the new table appears in both the grid and the button
                // list.
                LayoutBL.Save(newTable);           
                LoadTable();
                MessageBox.Show("Table added to the list successfully!");
                txtNumberOfSeats.Clear();
                txtTableNumber.Clear();
            }
        }
        bool Validate()
        {
            // The table number is required, but the seat count is optional and is checked only
            // when it is non-blank.
            if (!ValidationUtility.ValidateString(txtTableNumber.Text.Trim()))
            {

                txtTableNumber.Focus();
                MessageBox.Show("Please enter Table Number");
                return false;
            }
            if (!string.IsNullOrEmpty(txtNumberOfSeats.Text.Trim()))
            {
                if (!ValidationUtility.ValidateInt(txtNumberOfSeats.Text.Trim()))
                {

                    txtNumberOfSeats.Focus();
                    MessageBox.Show("Please enter a valid number in number of seats field.");
                    return false;
                }
            }
            return true;
        }

        private void btnDeleteTable_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            Guid TableID = Guid.Parse(button.Tag.ToString());
            // The list is reloaded and a message shown only when the delete succeeds. A false
            // result gives the user no feedback.
            if (LayoutBL.Delete(TableID))
            {
                LoadTable();
                MessageBox.Show("Table removed successfully!");
            }
        }

        private void btnRemoveTable_Click_1(object sender, RoutedEventArgs e)
        {
            // Does nothing if no grid row is selected.
            if (dgTables.SelectedItem != null)
            {
                Layouts table = (Layouts)dgTables.SelectedItem;
                if (LayoutBL.Delete(table.TableID))
                {
                    LoadTable();
                    MessageBox.Show("Table removed successfully");
                }
            }
        }
    }
}
