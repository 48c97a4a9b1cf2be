namespace MINOLIA.PrideRa.WebUI.Admin.Settings
{
    public partial class TableSettings
    {
        protected global::System.Web.UI.WebControls.TextBox txtTableName;
        protected global::System.Web.UI.WebControls.TextBox txtTableCapacity;
        protected global::System.Web.UI.WebControls.Button btnSaveTableSetting;
        protected global::System.Web.UI.WebControls.GridView gvTables;
        protected global::System.Web.UI.WebControls.Button btnDeleteTable;
    }
}
