/*
 * Keeps per-user web session state (the signed-in customer and admin, shop and point-of-sale
 * orders, paging and a measurement list), edits cart lines, lowers stock after a sale, reads
 * application settings, and composes and sends HTML e-mails. The session properties wrap
 * HttpContext.Current.Session keys, so they work only during a request. The static setting fields
 * are read once and shared by every user. UpdateOrderProductQty saves stock through ProductsBL and
 * calls SendProductStockEmail when a product runs low. Each e-mail method builds table rows, wraps
 * them in EmailHeader and EmailFooter, which open and close the same markup, and hands the result
 * to SendEmail.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using System.Collections.Generic;

using System.Net;
using System.Net.Mail;
using System.Web.SessionState;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.WebUI
{
/// <summary>
/// All members are static and the class holds no instance state. Values stored through the session
/// properties belong to one visitor's session. The static fields below live for the whole
/// application domain and are seen by every request at once.
/// </summary>
public static class WebSession
{
    #region Session Fields
    /// <summary>
    /// Read once when the type is initialized and reused by every e-mail builder as the base URL
    /// for links and images. Paths such as Images/ProductsImages/ and EmailImages/logo.jpg are
    /// appended directly, so the setting needs its trailing slash for those links to resolve. A
    /// missing SiteDesc key makes ToString throw during type initialization. That failure is
    /// remembered by the runtime, so every later use of the class fails too, not just this field.
    /// </summary>
    private static string siteDesc = ConfigurationManager.AppSettings["SiteDesc"].ToString();

    #endregion

    #region Session Variable
    /// <summary>
    /// Current page index, kept in the session under the key PageNumber. Reads return 0 until
    /// something has been stored.
    /// </summary>
    public static int PageNumber
    {
        get
        {
            // Session items are stored as object, so the null check tells "never set" apart from
            // "set". The getter unboxes with an int cast, so anything other than an int stored
            // under this key throws InvalidCastException instead of falling back to 0.
            if (HttpContext.Current.Session["PageNumber"] != null)
                return (int)HttpContext.Current.Session["PageNumber"];
            else
                return 0;
        }

        set
        {
            HttpContext.Current.Session["PageNumber"] = value;
        }
    }
    /// <summary>
    /// True when at least one enabled happy-hour promotion covers the current server hour. The
    /// promotions are fetched from HappyHourPromoBL on every read and nothing is cached, so each
    /// check is a fresh business-layer call.
    /// </summary>
    public static bool IsHappyHour
    {
        get
        {
            var HappyHourPromo = HappyHourPromoBL.GetList(Guid.Empty);
            if (HappyHourPromo != null && HappyHourPromo.Count > 0)
            {
                // Disabled promotions are dropped here. The filter runs only when a non-empty list
                // came back; an empty list simply stays empty.
                HappyHourPromo = HappyHourPromo.Where(promo => promo.IsEnabled == true).ToList();
            }
            // A null result is replaced by an empty list so the Any check below can run. With no
            // promotions at all, the property returns false.
            HappyHourPromo = HappyHourPromo == null ? new List<HappyHours>() : HappyHourPromo;
            // Only the hour parts are compared, with the start hour inclusive and the end hour
            // exclusive. For a promotion from 14:30 to 16:45 this is true from 14:00 through
            // 15:59, because the minutes are ignored at both ends. A promotion whose end hour is
            // not later than its start hour never matches, including one that spans midnight, such
            // as 22 to 2. DateTime.Now is the server's local clock.
            return HappyHourPromo.Where(promo => promo.StartTime.Hour <= DateTime.Now.Hour && DateTime.Now.Hour < promo.EndTime.Hour).Any();
        }
        set
        {

        }

    }

    /// <summary>
    /// Returns the client address. It prefers the X-Forwarded-For header, which proxies add, and
    /// falls back to the address of the direct connection. Any exception, such as no current
    /// HttpContext or a missing REMOTE_ADDR variable, yields an empty string instead of
    /// propagating, so callers should treat an empty result as unknown.
    /// </summary>
    public static string GetUserIP()
    {
        try
        {
            string visitorsIPAddr = string.Empty;
            HttpContext context = HttpContext.Current;

            // ServerVariables exposes request headers with an HTTP_ prefix and dashes turned into
            // underscores, so this reads X-Forwarded-For. It is null or empty when no proxy set
            // the header.
            visitorsIPAddr = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(visitorsIPAddr))
                visitorsIPAddr = context.Request.ServerVariables["REMOTE_ADDR"].ToString();
            else
            {
                // The header can hold a comma-separated chain with the originating client first,
                // and each proxy appends its own hop. For a value of the form "client, proxy1,
                // proxy2" only "client" is kept, because arr[0] is the text before the first
                // comma.
                string[] arr = visitorsIPAddr.Split(',');
                visitorsIPAddr = arr[0];
            }
            return visitorsIPAddr;
        }
        catch
        {
            // No exception leaves this method; an empty string is the only sign that the address
            // could not be read.
            return string.Empty;
        }
    }


    /// <summary>
    /// Sends a visitor with no admin session to the admin login page. A signed-in admin is sent to
    /// the dashboard only when isFromLogin is true; otherwise nothing happens and the current admin
    /// page keeps rendering.
    /// </summary>
    public static void RedirectToAdminDashBoard(bool isFromLogin)
    {
        // A null CurrentAdminUser is the only test made here for being signed in.
        if (CurrentAdminUser == null)
        {
            // Passing false for endResponse means Response.Redirect does not abort the thread. The
            // calling page keeps executing after this method returns, so a caller that must stop
            // processing has to return by itself.
            HttpContext.Current.Response.Redirect("~/Admin/Default.aspx", false);
        }
        else
        {
            if (isFromLogin)
                HttpContext.Current.Response.Redirect("~/Admin/Dashboard.aspx", false);
        }
    }

    /// <summary>
    /// Signed-in back-office user, stored under its own session key and so independent of
    /// CurrentUser; one session can hold both at once. Reads return null when nobody is signed in,
    /// and RedirectToAdminDashBoard uses that as its login test. Assigning null clears it in
    /// effect, because the getter treats a null entry as absent.
    /// </summary>
    public static UserAccount CurrentAdminUser
    {
        get
        {
            if (HttpContext.Current.Session["CurrentAdminUser"] != null)
            {
                return (UserAccount)HttpContext.Current.Session["CurrentAdminUser"];
            }
            else
            {
                return null;
            }
        }

        set
        {
            HttpContext.Current.Session["CurrentAdminUser"] = value;
        }
    }

    /// <summary>
    /// Signed-in storefront customer, kept under the session key UserAccount, which is separate
    /// from the admin key. Null means no customer is signed in. The getter does no lookup; it
    /// returns whatever object was last stored, cast to UserAccount.
    /// </summary>
    public static UserAccount CurrentUser
    {
        get
        {
            if (HttpContext.Current.Session["UserAccount"] != null)
            {
                return (UserAccount)HttpContext.Current.Session["UserAccount"];
            }
            else
            {
                return null;
            }
        }

        set
        {
            HttpContext.Current.Session["UserAccount"] = value;
        }
    }

    /// <summary>
    /// Shopping-cart order for the current visitor, null until one is stored. AddProductToCart and
    /// RemoveProductFromCart edit the OrdersDetailsList of whatever Orders object they are given,
    /// in place; they never read or write this property themselves.
    /// </summary>
    public static Orders CurrentOrders
    {
        get
        {
            if (HttpContext.Current.Session["CurrentOrders"] != null)
            {
                return (Orders)HttpContext.Current.Session["CurrentOrders"];
            }
            else
            {
                return null;
            }
        }

        set
        {
            HttpContext.Current.Session["CurrentOrders"] = value;
        }
    }

    /// <summary>
    /// Point-of-sale order, kept under a different key from CurrentOrders. A back-office sale and a
    /// storefront cart in the same session therefore never overwrite each other.
    /// </summary>
    public static Orders CurrentPOSOrders
    {
        get
        {
            if (HttpContext.Current.Session["CurrentPOSOrders"] != null)
            {
                return (Orders)HttpContext.Current.Session["CurrentPOSOrders"];
            }
            else
            {
                return null;
            }
        }

        set
        {
            HttpContext.Current.Session["CurrentPOSOrders"] = value;
        }
    }

    /// <summary>
    /// Flag telling the order pages that the current order came from a quotation; false when never
    /// set. The value is unboxed as bool, so only a bool may be stored under this key.
    /// </summary>
    public static bool IsOrderFromQuotation
    {
        get
        {
            if (HttpContext.Current.Session["IsOrderFromQuotation"] != null)
            {
                return (bool)HttpContext.Current.Session["IsOrderFromQuotation"];
            }
            else
            {
                return false;
            }
        }

        set
        {
            HttpContext.Current.Session["IsOrderFromQuotation"] = value;
        }
    }

    /// <summary>
    /// Measurement rows held in the session. When nothing is stored, the getter returns a fresh
    /// empty list that is not saved. Items added to that list are lost unless the caller assigns
    /// the list back through the setter.
    /// </summary>
    public static List<ProductsXMeasurements> ProductsXMeasurementList
    {
        get
        {
            if (HttpContext.Current.Session["ProductsXMeasurementList"] != null)
            {
                return (List<ProductsXMeasurements>)HttpContext.Current.Session["ProductsXMeasurementList"];
            }
            else
            {
                // This new list is created on every read while the key is empty, so two reads
                // return two different objects.
                return new List<ProductsXMeasurements>();
            }
        }

        set
        {
            HttpContext.Current.Session["ProductsXMeasurementList"] = value;
        }
    }

    #endregion

    #region Cart Functionality

    /// <summary>
    /// Merges a product into an order's detail lines. If a line for the product exists, its
    /// quantity is replaced (fromCart true) or raised by qty (fromCart false). The price is then
    /// set to orderPrice, the line discount is cleared and the amount recomputed, and a quantity of
    /// zero or less deletes the line. Otherwise a new line is appended, but only when qty is
    /// positive.
    /// </summary>
    public static void AddProductToCart(Orders currentOrder, Products currentProduct, decimal orderPrice, int qty, bool fromCart)
    {
        bool proExist = false;
        // Lines are matched by ProductID against the product's UniqueID. Only the first matching
        // line is updated, because of the break below.
        foreach (OrdersDetails objOrdersDetails in currentOrder.OrdersDetailsList)
        {
            if (objOrdersDetails.ProductID == currentProduct.UniqueID)
            {
                // Example: an existing line with Quantity 2 and qty 3 becomes 5 when fromCart is
                // false and 3 when fromCart is true. A negative qty with fromCart false lowers the
                // count, so 2 plus -2 gives 0 and the line is removed below.
                objOrdersDetails.Quantity = fromCart ? qty : objOrdersDetails.Quantity + qty;
                objOrdersDetails.OrderPrice = orderPrice;
                // Updating a line resets its discount to zero percent, so any discount has to be
                // applied again after this call. UnitPrice and CanApplyDiscount on the existing
                // line are left as they were.
                objOrdersDetails.DiscountValue = 0;
                objOrdersDetails.DiscountType = Constants.DISCOUNT_PERCENTAGE;
                // Amount is Quantity times OrderPrice; for example, 5 at 12.50 gives 62.50. It is
                // computed before the removal check, so a line about to be deleted briefly holds a
                // zero or negative amount.
                objOrdersDetails.Amount = objOrdersDetails.Quantity * objOrdersDetails.OrderPrice;
                // RemoveProductFromCart changes the very list this loop is enumerating. That works
                // only because the loop breaks straight afterwards and never advances the
                // enumerator again. Code added between the removal and the break must not continue
                // iterating.
                if (objOrdersDetails.Quantity <= 0)
                {
                    RemoveProductFromCart(currentOrder, currentProduct.UniqueID);
                }
                proExist = true;
                break;
            }
        }
        // A product not yet in the order is added only for a positive qty. A zero or negative qty
        // for an absent product does nothing, so no empty or negative line is created.
        if (!proExist && qty > 0)
        {
            OrdersDetails objOrdersDetails = new OrdersDetails();
            objOrdersDetails.ProductID = currentProduct.UniqueID;
            objOrdersDetails.ProductName = currentProduct.ProductName;
            // UnitPrice is copied from the product, while OrderPrice is the value the caller
            // passed in. Amount is based on OrderPrice, so the two prices can differ and only
            // OrderPrice affects the line total.
            objOrdersDetails.UnitPrice = currentProduct.UnitPrice;
            objOrdersDetails.OrderPrice = orderPrice;
            objOrdersDetails.Quantity = qty;
            objOrdersDetails.Amount = qty * objOrdersDetails.OrderPrice;
            // New lines start out eligible for discounts. DiscountValue and DiscountType are not
            // set here and keep whatever defaults OrdersDetails gives them.
            objOrdersDetails.CanApplyDiscount = true;
            // EarliestAvailableDays is copied onto the line when it is added. A later change to
            // the product does not reach lines already in the order.
            objOrdersDetails.EarliestAvailableDays = currentProduct.EarliestAvailableDays;
            currentOrder.OrdersDetailsList.Add(objOrdersDetails);
        }
    }

    /// <summary>
    /// Deletes the first detail line whose ProductID equals the given id; an id with no matching
    /// line leaves the order unchanged. The break right after Remove is needed, because a foreach
    /// over a List throws InvalidOperationException if it moves on after the list has been changed.
    /// </summary>
    public static void RemoveProductFromCart(Orders currentOrder, Guid currentProductID)
    {
        foreach (OrdersDetails objOrdersDetails in currentOrder.OrdersDetailsList)
        {
            if (objOrdersDetails.ProductID == currentProductID)
            {
                currentOrder.OrdersDetailsList.Remove(objOrdersDetails);
                break;
            }
        }
    }
    #endregion


    /// <summary>
    /// This function returns the value of the key from the Configuration file.
    /// </summary>
    /// <typeparam name="T">Boolean/DateTime/Int32/Decimal/String</typeparam>
    /// <param name="Key">KeyName from the Configuration file</param>
    /// <returns>DataType of ConfigurationKey</returns>
    public static T GetConfigValue<T>(string Key)
    {
        T KeyValue;

        String Value = ConfigurationManager.AppSettings[Key].ToString();
        // The raw string is converted with Convert.ChangeType using the TypeCode of T; for
        // example, GetConfigValue<int> on a key holding 20 returns 20. Parsing uses the current
        // culture, so decimal and DateTime values must be written in the server culture's format.
        // A bool accepts True or False in any letter case, but not 1. A missing key makes ToString
        // throw NullReferenceException. A type whose TypeCode is Object, such as Guid, comes back
        // as the string itself, and the cast to T then throws InvalidCastException.
        KeyValue = (T)Convert.ChangeType(Value, System.Type.GetTypeCode(typeof(T)));

        return KeyValue;
    }

    /// <summary>
    /// After an order is placed, walks each detail line, reloads its product and lowers the stock
    /// by the line quantity. ActualStock is used first and ReserveStock covers the remainder.
    /// Miscellaneous products and lines whose product cannot be found are skipped. Each save is
    /// followed by syncing any linked shared-inventory product and, when the combined stock has
    /// fallen to the low-stock level, by an admin e-mail.
    /// </summary>
    public static void UpdateOrderProductQty(Orders currentOrder)
    {
        foreach (OrdersDetails objOrdersDetails in currentOrder.OrdersDetailsList)
        {
            // The product is fetched again rather than taken from the order, so the deduction
            // starts from the stored stock figures. Two lines for the same product each deduct in
            // turn.
            Products currentProduct = ProductsBL.GetItem(objOrdersDetails.ProductID, string.Empty);
            if (currentProduct != null)
            {
                // Products flagged IsMiscellaneous have no stock changed here and trigger no
                // low-stock e-mail.
                if (!currentProduct.IsMiscellaneous)
                {
                    currentProduct.Mode = GlobalConfigurations.Mode.Edit;

                    // Example: ActualStock 10 with Quantity 4 leaves ActualStock at 6, and
                    // ReserveStock is untouched.
                    if (currentProduct.ActualStock >= objOrdersDetails.Quantity)
                    {
                        currentProduct.ActualStock = currentProduct.ActualStock - objOrdersDetails.Quantity;
                    }
                    else
                    {
                        // Example: ActualStock 5 with Quantity 8 gives remainingQty 3. ActualStock
                        // becomes 0 and ReserveStock drops by 3, for instance from 10 to 7.
                        int remainingQty = objOrdersDetails.Quantity - currentProduct.ActualStock;
                        currentProduct.ActualStock = 0;
                        currentProduct.ReserveStock = currentProduct.ReserveStock - remainingQty;
                    }

                    // The product is saved before the shared-inventory copy and before the
                    // low-stock check, so both later steps are based on the reduced figures.
                    ProductsBL.Save(currentProduct);

                    // When the product shares inventory with another product record, that record
                    // is given exactly the same ActualStock and ReserveStock values and saved. Its
                    // own previous counts are overwritten rather than reduced, so after this step
                    // the two records hold equal figures.
                    if (currentProduct.ShareInventoryID != Guid.Empty)
                    {
                        Products shareInventoryPro = ProductsBL.GetItem(currentProduct.ShareInventoryID, string.Empty);
                        shareInventoryPro.ActualStock = currentProduct.ActualStock;
                        shareInventoryPro.ReserveStock = currentProduct.ReserveStock;
                        ProductsBL.Save(shareInventoryPro);
                    }

                    // The product is read back after saving, so the low-stock test uses the
                    // figures as ProductsBL stored them.
                    currentProduct = ProductsBL.GetItem(currentProduct.UniqueID, string.Empty);
                    // The threshold uses both stock pools together and includes the limit itself.
                    // Example: ActualStock 0 and ReserveStock 4 against a LowStockIndication of 5
                    // gives 4 <= 5, so the e-mail is sent. A limit of 4 still sends it, and a
                    // limit of 3 does not. The e-mail goes out again on every later order while
                    // the stock stays at or below the level.
                    if (currentProduct.ActualStock + currentProduct.ReserveStock <= currentProduct.LowStockIndication)
                    {

                        SendProductStockEmail(currentProduct);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the same setting as the cached siteDesc field, but reads it again from AppSettings
    /// on every call.
    /// </summary>
    public static string SiteDesc
    {
        get
        {
            return ConfigurationManager.AppSettings["SiteDesc"].ToString();
        }
    }

    /// <summary>
    /// Each of these settings properties reads AppSettings when it is called. ToString throws
    /// NullReferenceException when the key is absent, so the key must exist before any page reads
    /// the property.
    /// </summary>
    public static string SiteURL
    {
        get
        {
            return ConfigurationManager.AppSettings["SiteURL"].ToString();
        }
    }

    /// <summary>
    /// Payment-gateway setting returned straight from AppSettings on each access, with no
    /// validation or trimming; any whitespace in the configured value reaches the caller.
    /// </summary>
    public static string PaypalURL
    {
        get
        {
            return ConfigurationManager.AppSettings["PaypalURL"].ToString();
        }
    }

    public static string PaypalMerchantID
    {
        get
        {
            return ConfigurationManager.AppSettings["PaypalMerchantID"].ToString();
        }
    }

    /// <summary>
    /// Like the pair above, AsiaPayURL and AsiaPayMerchantID return the raw configured strings. An
    /// empty configured value comes back as an empty string, not null.
    /// </summary>
    public static string AsiaPayURL
    {
        get
        {
            return ConfigurationManager.AppSettings["AsiaPayURL"].ToString();
        }
    }

    public static string AsiaPayMerchantID
    {
        get
        {
            return ConfigurationManager.AppSettings["AsiaPayMerchantID"].ToString();
        }
    }

    /// <summary>
    /// The DHL-prefixed properties return the configured site id, account number, password and API
    /// address on every call. None of them is cached in a field by this class.
    /// </summary>
    public static string DHLSiteID
    {
        get
        {
            return ConfigurationManager.AppSettings["DHLSiteID"].ToString();
        }
    }

    public static string DHLAccountNo
    {
        get
        {
            return ConfigurationManager.AppSettings["DHLAccountNo"].ToString();
        }
    }

    public static string DHLPassword
    {
        get
        {
            return ConfigurationManager.AppSettings["DHLPassword"].ToString();
        }
    }

    public static string DHLAPIURL
    {
        get
        {
            return ConfigurationManager.AppSettings["DHLAPIURL"].ToString();
        }
    }

    /// <summary>
    /// Returns the raw configured text; any meaning of the value is left to the caller.
    /// </summary>
    public static string OrdersFrom
    {
        get
        {
            return ConfigurationManager.AppSettings["OrdersFrom"].ToString();
        }
    }
    /// <summary>
    /// Parsed into a Guid on every read, so a value that is not a valid GUID string throws
    /// FormatException when it is used rather than at startup.
    /// </summary>
    public static Guid SettingsID
    {
        get
        {
            return Guid.Parse(ConfigurationManager.AppSettings["SettingsID"].ToString());
        }
    }

    /// <summary>
    /// Set once along with the other static fields, in the order they appear in the file. Only the
    /// text true, in any letter case, turns GST on; anything else, including 1 or yes, gives false.
    /// A missing key throws during type initialization, and every later use of WebSession then
    /// fails with TypeInitializationException.
    /// </summary>
    public static bool ApplyGST = ConfigurationManager.AppSettings["ApplyGST"].ToString().ToLower().Equals("true") ? true : false;


    /// <summary>
    /// Rounding switch, read from the key ApplyRoundTotal, using the same case-insensitive true
    /// test as ApplyGST.
    /// </summary>
    public static bool ApplyRounding = ConfigurationManager.AppSettings["ApplyRoundTotal"].ToString().ToLower().Equals("true") ? true : false;
    /// <summary>
    /// Parsed with Convert.ToDecimal under the current culture, so the configured number must use
    /// the server culture's decimal separator. A value that cannot be parsed throws FormatException
    /// while the type initializes.
    /// </summary>
    public static decimal RoundMarkup = Convert.ToDecimal(ConfigurationManager.AppSettings["RoundMarkup"].ToString());


    /// <summary>
    /// Service-tax switch using the same true-text test as the other flags. It is independent of
    /// ApplyGST, so both can be on together.
    /// </summary>
    public static bool ApplyServiceTax = ConfigurationManager.AppSettings["ApplyServiceTax"].ToString().ToLower().Equals("true") ? true : false;
    /// <summary>
    /// Parsed from ServiceTaxPercent under the same culture rules as RoundMarkup.
    /// </summary>
    public static decimal ServiceTaxPercent = Convert.ToDecimal(ConfigurationManager.AppSettings["ServiceTaxPercent"].ToString());

    /// <summary>
    /// GST rate, parsed in the same way as ServiceTaxPercent.
    /// </summary>
    public static decimal GSTPercent = Convert.ToDecimal(ConfigurationManager.AppSettings["GSTPercent"].ToString());

    /// <summary>
    /// Starts as a copy of ApplyGST. This works only because ApplyGST is declared above it: static
    /// initializers run in textual order, so a field declared later would still read false here. As
    /// a public static field, any change to it applies to every user and request in the application
    /// domain, not just the current session.
    /// </summary>
    public static bool CurrentGSTSetting = ApplyGST;



    #region Email String/Functions

    /// <summary>
    /// Welcome e-mail for a newly registered customer, addressed to myUser.Email. The names are
    /// HTML-encoded so characters such as &lt; or &amp; display literally. The footer gets the
    /// profile-update link, because addCustomerInfo is true and the user's id is passed.
    /// </summary>
    public static void SendSignUpEmail(UserAccount myUser)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;

        emailSubject = "Welcome to MINOLIA";

        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear " + HttpUtility.HtmlEncode(myUser.FirstName) + " " + HttpUtility.HtmlEncode(myUser.LastName) + "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>" +
                                   "Thank you for joining MINOLIA!" +
                               "</p>" +
                               "<p>" +
                                   "As part of our Member, you’ll be getting a special treatment!" +
                               "</p>" +
                               "<p>" +
                                   "We’ll make sure you are the first to know of our new arrivals and special offers. " +
                                   "In addition, enjoy Free Shipping for Orders above $350, " +
                                   "special discount on your Birthday month, and other members only exclusive offers." +
                               "</p>" +
                               "<p>" +
                                   "GOOD THINGS ARE MEANT TO BE SHARED " +
                               "</p>" +
                               "<p>" +
                                   "On a final note, we have an MINOLIA Guarantee policy. Click <a href=\"" + siteDesc + "\" style=\"text-decoration: none;\">here</a> to know more." +
                               "</p>" +
                           "</td>" +
                        "</tr>";
        // The header must come first and the footer last. EmailHeader opens the html, body and
        // outer table, the rows above go inside that table, and EmailFooter closes all three.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, myUser.UniqueID);
        // Because both copy flags are true, the configured CC and BCC recipients also receive the
        // welcome message.
        SendEmail(emailSubject, //subject
                  emailMessage,//body
                  string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
                  myUser.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
                  new string[] { },//ccList
                  new string[] { },//bccList
                  true,//isBodyHtml
                  true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
                  true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Notifies the administrators that a customer has registered and needs approval. The To
    /// address is blank, so SendEmail delivers to the configured ToEmailAddress.
    /// </summary>
    public static void SendSignUpEmailToAdmin(UserAccount myUser)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;

        // The subject is plain text, so CustomerType is used there as it is; the copies placed in
        // the body are HTML-encoded.
        emailSubject = "New " + myUser.CustomerType + " Registration";

        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear Admin</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>" +
                                   "The below user registered as " + HttpUtility.HtmlEncode(myUser.CustomerType) + ".Please approve this customer through CMS." +
                               "</p>" +
                               "<p>" +
                                   "First Name : <strong>" + HttpUtility.HtmlEncode(myUser.FirstName) + "</strong><br>" +
                                   "Last Name : <strong>" + HttpUtility.HtmlEncode(myUser.LastName) + "</strong><br>" +
                                   "User Name : <strong>" + HttpUtility.HtmlEncode(myUser.UserName) + "</strong><br>" +
                                   "Email : <strong>" + HttpUtility.HtmlEncode(myUser.Email) + "</strong><br>" +
                                   "Occupation : <strong>" + HttpUtility.HtmlEncode(myUser.CustomerType) + "</strong>" +
                               "</p>" +
                           "</td>" +
                        "</tr>";
        // The footer's profile link points at the registering customer's profile, because
        // myUser.UniqueID is passed even though the recipient is an administrator.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, myUser.UniqueID);
        SendEmail(emailSubject, //subject
                  emailMessage,//body
                  string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
                  string.Empty,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
                  new string[] { },//ccList
                  new string[] { },//bccList
                  true,//isBodyHtml
                  true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
                  true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Sends the customer their user name and the password supplied by the caller. This method
    /// neither generates nor stores the password.
    /// </summary>
    public static void SendForgotPasswordEmail(UserAccount myUser, string newPassword)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;

        emailSubject = "MINOLIA Account Details";

        // The password is HTML-encoded like the names, so characters such as & or < appear exactly
        // as the user must type them.
        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear " + HttpUtility.HtmlEncode(myUser.FirstName) + " " + HttpUtility.HtmlEncode(myUser.LastName) + "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Your account information for MINOLIA website is</p>" +
                                "<p style=\"line-height: 25px; font-family: 'Arial', 'sans-serif';font-size: 13px;\">" +
                                    "User Name : <strong>" + HttpUtility.HtmlEncode(myUser.UserName) + "</strong><br>" +
                                    "Password : <strong>" + HttpUtility.HtmlEncode(newPassword) + "</strong>" +
                                "</p>" +
                                "<p>Please let us know if you have further difficulty to logging in</p>" +
                            "</td>" +
                        "</tr>";
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, myUser.UniqueID);
        // If myUser.Email is blank, SendEmail substitutes the configured ToEmailAddress, and the
        // account details go to that mailbox instead.
        SendEmail(emailSubject, //subject
                  emailMessage,//body
                  string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
                  myUser.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
                  new string[] { },//ccList
                  new string[] { },//bccList
                  true,//isBodyHtml
                  true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
                  true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Sends a free-form reply to one address. Name is HTML-encoded, but EmailBody is inserted as
    /// raw HTML, so callers can pass formatted markup and must encode any plain text themselves.
    /// </summary>
    public static void SendQuickReply(string Name, string EmailID, string Subject, string EmailBody)
    {
        string emailMessage = "";
        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear " + HttpUtility.HtmlEncode(Name) + "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" + EmailBody + "</td>" +
                        "</tr>";
        // No customer id is known here, so the footer leaves out the profile link by passing false
        // and Guid.Empty.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(false, Guid.Empty);
        SendEmail(Subject, //subject
                  emailMessage,//body
                  string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
                  EmailID,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
                  new string[] { },//ccList
                  new string[] { },//bccList
                  true,//isBodyHtml
                  true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
                  true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress

    }

    /// <summary>
    /// Sends one newsletter to one user and greets them by name. The newsletter's EmailSubject
    /// becomes the subject line and its EmailMessage is inserted as raw HTML. Each call sends a
    /// separate message, and the configured CC and BCC addresses are copied on every one.
    /// </summary>
    public static void SendNewsLetterEmail(NewsLetters myLetter, UserAccount myUser)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;

        emailSubject = myLetter.EmailSubject;

        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear " + HttpUtility.HtmlEncode(myUser.FirstName) + " " + HttpUtility.HtmlEncode(myUser.LastName) + "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" + myLetter.EmailMessage + "</td>" +
                        "</tr>";
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, myUser.UniqueID);
        SendEmail(emailSubject, //subject
                  emailMessage,//body
                  string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
                  myUser.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
                  new string[] { },//ccList
                  new string[] { },//bccList
                  true,//isBodyHtml
                  true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
                  true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Order confirmation sent to the order's e-mail address. It holds a greeting, the order number
    /// and date, a line-item table with totals, the billing and shipping details, and then the
    /// delivery, comment and payment fields.
    /// </summary>
    public static void SendOrderInfoEmail(Orders currentOrder)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;

        emailSubject = "MINOLIA Order Details";

        // Opens the line-item table and writes its header row. The rows added in the loop and the
        // totals block below complete it, and that block also closes the table and the cell and
        // row around it. CreatedDate is printed as day/month/year with two-digit day and month.
        emailMessage += "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>Dear " + HttpUtility.HtmlEncode(currentOrder.FirstName) + " " + HttpUtility.HtmlEncode(currentOrder.LastName) + "</p>" +
                                "<p>" +
                                    "Thank you for your purchase!" +
                                "</p>" +
                                "<p style=\"margin-top: 20px; line-height: 20px; font-family: 'Arial', 'sans-serif';\">" +
                                    "Your Order No. is <strong>" + currentOrder.OrderNumber + "</strong>. The following is a summary of your order.</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>" +
                                    "<strong>Order No: </strong>" + currentOrder.OrderNumber +
                                    "<br><strong>Order Date: </strong>" + currentOrder.CreatedDate.ToString("dd/MM/yyyy") +
                                "</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                    "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';width:5px;\">" +
                                            "SLNO" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "DESCRIPTION" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "QTY" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "UNITPRICE" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "AMOUNT" +
                                        "</th>" +
                                    "</tr>";
        // The serial number is the line's list position from IndexOf plus one, so the first line
        // shows 1.
        foreach (OrdersDetails objOrderSummary in currentOrder.OrdersDetailsList)
        {
            // Prices and amounts are formatted with two decimals; for example, 12.5 prints as
            // 12.50.
            emailMessage += "<tr>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + (currentOrder.OrdersDetailsList.IndexOf(objOrderSummary) + 1).ToString() + "</td>" +
                                "<td style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objOrderSummary.ProductName + "</td>" +
                                "<td style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + objOrderSummary.Quantity.ToString() + "</td>" +
                                "<td align=\"center\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objOrderSummary.OrderPrice.ToString("0.00") + "</td>" +
                                "<td align=\"right\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objOrderSummary.Amount.ToString("0.00") + "</td>" +
                            "</tr>";
        }
        // Totals are printed from the order's stored SubTotal, Discount, Shipping, TotalBeforeGST,
        // GST and Total; nothing is recalculated here, so they must already be set. Further down,
        // the second address row appears only when either Address2 value is non-blank after
        // trimming. A blank billing line next to a filled shipping line still emits the row, with
        // an empty billing cell. Both Address2 values must be non-null for Trim. Both name columns
        // show the order's FirstName and LastName.
        emailMessage += "<tr>" +
                            "<td colspan=\"5\" align=\"right\" style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" +
                                "<table>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Subtotal:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.SubTotal.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Discount:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.Discount.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Shipping:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.Shipping.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Total Before GST:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.TotalBeforeGST.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">GST (7%):</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.GST.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Total:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentOrder.Total.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                "</table>" +
                            "</td>" +
                        "</tr>" +
                    "</table>" +
                 "</td>" +
              "</tr>" +
            "<tr>" +
               "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                  "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                     "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                        "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                           "BILLING ADDRESS" +
                        "</th>" +
                        "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                           "SHIPPING ADDRESS" +
                        "</th>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "First Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.FirstName) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "First Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.FirstName) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Last Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.LastName) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Last Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.LastName) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Address:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingAddress1) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Address:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingAddress1) + "</td>" +
                     "</tr>" +
                     ((currentOrder.BillingAddress2.Trim().Length > 0 || currentOrder.ShippingAddress2.Trim().Length > 0) ? "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingAddress2) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingAddress2) + "</td>" +
                     "</tr>" : "") +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "City:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingCity) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "City:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingCity) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "State:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingState) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "State:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingState) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Country:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingCountry) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Country:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingCountry) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                           "Postal Code:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingPostalCode) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                           "Postal Code:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingPostalCode) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Mobile:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.BillingMobile) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Mobile:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.ShippingMobile) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Email:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.Email) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Email:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentOrder.Email) + "</td>" +
                     "</tr>" +
                  "</table>" +
                  "<table style=\"font-family: 'Arial', 'sans-serif';border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                     "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif';border: 1px solid #ccc; width: 100%;\">" +
                           "<strong>Delivery Date: </strong>" + currentOrder.EarliestAvailableDate.ToString("dd/MM/yyyy") +
                        "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif';border: 1px solid #ccc; width: 100%;\">" +
                            "<strong>Urgent Delivery: </strong>" + (currentOrder.IsUrgentDelivery ? "Yes" : " No") +
                        "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif';border: 1px solid #ccc; width: 100%;\">" +
                           "<strong>Comments: </strong>" + HttpUtility.HtmlEncode(currentOrder.Comments) +
                        "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif';border: 1px solid #ccc; width: 100%;\">" +
                           "<strong>Payment Method: </strong>" + currentOrder.PaymentMethod +
                        "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif';border: 1px solid #ccc; width: 100%;\">" +
                           "<strong>Payment Status: </strong>" + currentOrder.PaymentStatus +
                        "</td>" +
                     "</tr>" +
                  "</table>" +
               "</td>" +
            "</tr>";

        // The footer links to the profile of UsersAccountID; when that is Guid.Empty, the link is
        // left out.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, currentOrder.UsersAccountID);
        // The recipient is currentOrder.Email. If that is blank, SendEmail falls back to the
        // configured ToEmailAddress, and the shop's own mailbox receives the confirmation instead.
        SendEmail(emailSubject, //subject
            emailMessage,//body
            string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            currentOrder.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Tells the administrators about a new quotation request. It lists the number and date, one
    /// row per item with a product thumbnail, and both addresses, but no totals. The customer's
    /// address is used as the sender and the configured ToEmailAddress as the recipient.
    /// </summary>
    public static void SendQuotationRequestToAdmin(Quotations currentQuotation)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;



        // The subject carries QuotationsNumber, so each request gets its own subject line.
        emailSubject = "MINOLIA - New Quotation Request - " + currentQuotation.QuotationsNumber;



        emailMessage += "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>Dear Admin</p>" +
                                "<p>" +
                                    "New Quotation request from customer." +
                                "</p>" +
                                "<p style=\"margin-top: 20px; line-height: 20px; font-family: 'Arial', 'sans-serif';\">" +
                                    "Quotation No. is <strong>" + currentQuotation.QuotationsNumber + "</strong>. The following is a summary of the Quotation.</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>" +
                                    "<strong>Quotation No: </strong>" + currentQuotation.QuotationsNumber +
                                    "<br><strong>Quotation Date: </strong>" + currentQuotation.CreatedDate.ToString("dd/MM/yyyy") +                                    
                                "</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                    "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';width:5px;\">" +
                                            "SLNO" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "DESCRIPTION" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "QTY" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "UNITPRICE" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "AMOUNT" +
                                        "</th>" +
                                    "</tr>";
        foreach (QuotationsDetails objQuotationsDetails in currentQuotation.QuotationsDetailsList)
        {
            // The product is looked up for each line only to find its image, so a quotation with
            // many lines makes that many ProductsBL calls.
            Products currentProduct = ProductsBL.GetItem(objQuotationsDetails.ProductID, string.Empty);
            // The image URL is siteDesc, then Images/ProductsImages/, then the product's trimmed
            // Image1. When the product is not found or Image1 is blank, No-Image1.png is used
            // instead. Image1 must be non-null for Trim when the product exists.
            emailMessage += "<tr>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + (currentQuotation.QuotationsDetailsList.IndexOf(objQuotationsDetails) + 1).ToString() + "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.ProductName + "  <br><img src=\"" + siteDesc + "Images/ProductsImages/" + (currentProduct != null && currentProduct.Image1.Trim().Length > 0 ? currentProduct.Image1.Trim() : "No-Image1.png") + "\" alt=\"\" border=\"0\" width=\"100px\" height=\"100px\" />" +
                                "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.Quantity.ToString() + "</td>" +
                                "<td valign=\"top\" align=\"center\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.OrderPrice.ToString("0.00") + "</td>" +
                                "<td valign=\"top\" align=\"right\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.Amount.ToString("0.00") + "</td>" +
                            "</tr>";
        }
        // Closes the line-item table straight after the rows, because this notice has no totals
        // block, and then opens the billing and shipping table.
        emailMessage += "</table>" +
                        "</td>" +
                    "</tr>" +
                    "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                            "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                    "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                                        "BILLING ADDRESS" +
                                    "</th>" +
                                    "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                                        "SHIPPING ADDRESS" +
                                    "</th>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "First Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "First Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Last Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Last Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Address:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress1) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Address:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress1) + "</td>" +
                                "</tr>" +
                                ((currentQuotation.BillingAddress2.Trim().Length > 0 || currentQuotation.ShippingAddress2.Trim().Length > 0) ? "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress2) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress2) + "</td>" +
                                "</tr>" : "") +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "City:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCity) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "City:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCity) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "State:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingState) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "State:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingState) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Country:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCountry) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Country:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCountry) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Postal Code:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingPostalCode) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Postal Code:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingPostalCode) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Mobile:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingMobile) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Mobile:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingMobile) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Email:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Email:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                                "</tr>" +
                            "</table>" +
                        "</td>" +
                    "</tr>";



        // No profile link appears in the footer, since the recipient is the shop rather than the
        // customer.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(false, Guid.Empty);
        // With the customer's address as From, replies go straight to the customer. The SMTP login
        // in SendEmail still uses the configured FromEmailAddress.
        SendEmail(emailSubject, //subject
            emailMessage,//body
            currentQuotation.Email,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            string.Empty,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }
    /// <summary>
    /// Customer copy of a new quotation request. It has the same item table and address block as
    /// the admin notice but greets the customer by name. It is sent to currentQuotation.Email from
    /// the configured sender, with a profile link in the footer when UsersAccountID is set.
    /// </summary>
    public static void SendQuotationDetailsToCustomer(Quotations currentQuotation)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;



        emailSubject = "MINOLIA - Quotation Request Details- " + currentQuotation.QuotationsNumber;



        emailMessage += "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                 "<p>Dear " + HttpUtility.HtmlEncode(currentQuotation.FirstName) + " " + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</p>" +
                                "<p>" +
                                    "Thank you for your interest!" +
                                "</p>" +
                                "<p style=\"margin-top: 20px; line-height: 20px; font-family: 'Arial', 'sans-serif';\">" +
                                   "Your Quotation No. is <strong>" + currentQuotation.QuotationsNumber + "</strong>. The following is a summary of the Quotation.</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>" +
                                    "<strong>Quotation No: </strong>" + currentQuotation.QuotationsNumber +
                                    "<br><strong>Quotation Date: </strong>" + currentQuotation.CreatedDate.ToString("dd/MM/yyyy") +
                                "</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                    "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';width:5px;\">" +
                                            "SLNO" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "DESCRIPTION" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "QTY" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "UNITPRICE" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "AMOUNT" +
                                        "</th>" +
                                    "</tr>";
        foreach (QuotationsDetails objQuotationsDetails in currentQuotation.QuotationsDetailsList)
        {
            // Same per-line product lookup as in the admin notice; a product that cannot be found
            // falls back to the default image rather than stopping the e-mail.
            Products currentProduct = ProductsBL.GetItem(objQuotationsDetails.ProductID, string.Empty);
            emailMessage += "<tr>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + (currentQuotation.QuotationsDetailsList.IndexOf(objQuotationsDetails) + 1).ToString() + "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.ProductName + "  <br><img src=\"" + siteDesc + "Images/ProductsImages/" + (currentProduct != null && currentProduct.Image1.Trim().Length > 0 ? currentProduct.Image1.Trim() : "No-Image1.png") + "\" alt=\"\" border=\"0\" width=\"100px\" height=\"100px\" />" +
                                "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.Quantity.ToString() + "</td>" +
                                "<td valign=\"top\" align=\"center\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.OrderPrice.ToString("0.00") + "</td>" +
                                "<td valign=\"top\" align=\"right\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.Amount.ToString("0.00") + "</td>" +
                            "</tr>";
        }
        // Closes the item table without a totals row, then starts the address table, which is
        // identical to the admin version.
        emailMessage += "</table>" +
                        "</td>" +
                    "</tr>" +
                    "<tr>" +
                        "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                            "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                    "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                                        "BILLING ADDRESS" +
                                    "</th>" +
                                    "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                                        "SHIPPING ADDRESS" +
                                    "</th>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "First Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "First Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Last Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Last Name:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Address:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress1) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Address:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress1) + "</td>" +
                                "</tr>" +
                                ((currentQuotation.BillingAddress2.Trim().Length > 0 || currentQuotation.ShippingAddress2.Trim().Length > 0) ? "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress2) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress2) + "</td>" +
                                "</tr>" : "") +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "City:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCity) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "City:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCity) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "State:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingState) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "State:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingState) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Country:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCountry) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Country:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCountry) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Postal Code:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingPostalCode) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Postal Code:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingPostalCode) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Mobile:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingMobile) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Mobile:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingMobile) + "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Email:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                                        "Email:" +
                                    "</td>" +
                                    "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                                "</tr>" +
                            "</table>" +
                        "</td>" +
                    "</tr>";



        // Unlike the admin notice, the footer here carries the customer's profile link when
        // UsersAccountID is not Guid.Empty.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, currentQuotation.UsersAccountID);
        SendEmail(emailSubject, //subject
            emailMessage,//body
            string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            currentQuotation.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Sends a priced quotation to the customer. It adds the expiry date, shows the prices in red
    /// with a New Price label and prints the stored totals. It ends with a link to
    /// ProcessQuotationToPayment.aspx that carries the quotation's UniqueID and offers the way to
    /// pay.
    /// </summary>
    public static void SendQuotationToPaymentEmail(Quotations currentQuotation)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;


        emailSubject = "MINOLIA Quotation Details";

        emailMessage += "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>Dear " + HttpUtility.HtmlEncode(currentQuotation.FirstName) + " " + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</p>" +
                                "<p>" +
                                    "Thank you for your Quotation request!" +
                                "</p>" +                                
                                "<p style=\"margin-top: 20px; line-height: 20px; font-family: 'Arial', 'sans-serif';\">" +
                                    "Your Quotation No. is <strong>" + currentQuotation.QuotationsNumber + "</strong>. The following is a summary of your Quotation.</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<p>" +
                                    "<strong>Quotation No: </strong>" + currentQuotation.QuotationsNumber +
                                    "<br><strong>Quotation Date: </strong>" + currentQuotation.CreatedDate.ToString("dd/MM/yyyy") +
                                    "<br><strong>Expiry Date: </strong>" + currentQuotation.ExpiryDate.ToString("dd/MM/yyyy") +
                                "</p>" +
                            "</td>" +
                        "</tr>" +
                        "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                                "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                    "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';width:5px;\">" +
                                            "SLNO" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "DESCRIPTION" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "QTY" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "UNITPRICE" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "AMOUNT" +
                                        "</th>" +
                                    "</tr>";
        // As in the other quotation e-mails, each line triggers one ProductsBL lookup, used only
        // for the thumbnail.
        foreach (QuotationsDetails objQuotationsDetails in currentQuotation.QuotationsDetailsList)
        {
            Products currentProduct = ProductsBL.GetItem(objQuotationsDetails.ProductID, string.Empty);
            // The custom format "0.00 (New Price)" copies the text in parentheses literally after
            // the number, so 12.5 prints as "12.50 (New Price)". The amount cell uses the plain
            // two-decimal format.
            emailMessage += "<tr>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + (currentQuotation.QuotationsDetailsList.IndexOf(objQuotationsDetails) + 1).ToString() + "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.ProductName + "  <br><img src=\"" + siteDesc + "Images/ProductsImages/" + (currentProduct != null && currentProduct.Image1.Trim().Length > 0 ? currentProduct.Image1.Trim() : "No-Image1.png") + "\" alt=\"\" border=\"0\" width=\"100px\" height=\"100px\" />" +
                                "</td>" +
                                "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + objQuotationsDetails.Quantity.ToString() + "</td>" +
                                "<td valign=\"top\" align=\"center\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';color:#FA2121;\">" + objQuotationsDetails.OrderPrice.ToString("0.00 (New Price)") + "</td>" +
                                "<td valign=\"top\" align=\"right\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';color:#FA2121;\">" + objQuotationsDetails.Amount.ToString("0.00") + "</td>" +
                            "</tr>";
        }
        // Totals come from the quotation's stored fields, as in the order e-mail; they are not
        // recomputed from the line amounts.
        emailMessage += "<tr>" +
                            "<td colspan=\"5\" align=\"right\" style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" +
                                "<table>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Subtotal:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.SubTotal.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Discount:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.Discount.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Shipping:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.Shipping.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Total Before GST:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.TotalBeforeGST.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">GST (7%):</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.GST.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                  "<tr>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">Total:</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">SGD</td>" +
                                     "<td align=\"right\" style=\"font-family: 'Arial', 'sans-serif';font-size: 13px;\">" + currentQuotation.Total.ToString("0.00") + "</td>" +
                                  "</tr>" +
                                "</table>" +
                            "</td>" +
                        "</tr>" +
                    "</table>" +
                 "</td>" +
              "</tr>" +
            "<tr>" +
               "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                  "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                     "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                        "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                           "BILLING ADDRESS" +
                        "</th>" +
                        "<th style=\"font-family: 'Arial', 'sans-serif'; width: 50%;\" colspan=\"2\">" +
                           "SHIPPING ADDRESS" +
                        "</th>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "First Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "First Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.FirstName) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Last Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Last Name:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.LastName) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Address:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress1) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Address:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress1) + "</td>" +
                     "</tr>" +
                     ((currentQuotation.BillingAddress2.Trim().Length > 0 || currentQuotation.ShippingAddress2.Trim().Length > 0) ? "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingAddress2) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingAddress2) + "</td>" +
                     "</tr>" : "") +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "City:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCity) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "City:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCity) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "State:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingState) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "State:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingState) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Country:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingCountry) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Country:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingCountry) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                           "Postal Code:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingPostalCode) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 12%;font-family: 'Arial', 'sans-serif';\">" +
                           "Postal Code:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 38%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingPostalCode) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Mobile:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.BillingMobile) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Mobile:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.ShippingMobile) + "</td>" +
                     "</tr>" +
                     "<tr>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Email:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 10%;font-family: 'Arial', 'sans-serif';\">" +
                           "Email:" +
                        "</td>" +
                        "<td style=\"border: 1px solid #ccc; width: 40%;font-family: 'Arial', 'sans-serif';\">" + HttpUtility.HtmlEncode(currentQuotation.Email) + "</td>" +
                     "</tr>" +
                  "</table>" +
               "</td>" +
            "</tr>" +
            "<tr>" +
               "<td  align=\"left\" style=\"padding-top:20px;\">" +
                  "Please click <a href=\"" + siteDesc + "ProcessQuotationToPayment.aspx?UniqueID=" + currentQuotation.UniqueID.ToString() + "\">here</a> to proceed payment." +
               "</td>" +
            "</tr>";

        // The payment link built just above puts the quotation's UniqueID into the query string.
        // The Guid text holds only hex digits and hyphens, so it needs no URL encoding.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(true, currentQuotation.UsersAccountID);
        SendEmail(emailSubject, //subject
            emailMessage,//body
            string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            currentQuotation.Email,//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Warns the shop that a product's combined stock is low, listing its name with ActualStock and
    /// ReserveStock. UpdateOrderProductQty calls it after a sale.
    /// </summary>
    public static void SendProductStockEmail(Products currentProd)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;


        emailSubject = "MINOLIA - Product Stock";

        // Exactly one data row is written, numbered 1, because the alert covers a single product.
        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear Admin</p>" +
                               "<p>" +
                                   "The below product is going the reach out of stock." +
                               "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<table style=\"border-collapse: collapse; font-size: 13px; width: 100%; padding: 5px 3px 5px 10px;border: 1px solid #ccc;\">" +
                                     "<tr style=\"font-family: 'Arial', 'sans-serif'; padding: 5px; text-align: center;background: #4d4d4d; border: 1px solid #333; color: #fff;\">" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';width:5px;\">" +
                                            "SLNO" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "PRODUCT NAME" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                           "ACTUAL QTY" +
                                        "</th>" +
                                        "<th style=\"font-family: 'Arial', 'sans-serif';\">" +
                                            "RESERVE QTY" +
                                        "</th>" +
                                    "</tr>" +
                                    "<tr>" +
                                        "<td valign=\"top\" style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">1</td>" +
                                        "<td style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + currentProd.ProductName + "</td>" +
                                        "<td style=\"border: 1px solid #ccc; text-align: center; font-family: 'Arial', 'sans-serif';\">" + currentProd.ActualStock.ToString() + "</td>" +
                                        "<td align=\"center\" style=\"border: 1px solid #ccc; font-family: 'Arial', 'sans-serif';\">" + currentProd.ReserveStock.ToString() + "</td>" +
                                  "</tr>" +
                               "</table>" +
                           "</td>" +
                        "</tr>";
        // No profile link appears in the footer, because the alert is for staff.
        emailMessage = EmailHeader() + emailMessage + EmailFooter(false, Guid.Empty);

        // The configured FromEmailAddress is passed as the recipient, so the alert lands in the
        // shop's own sending mailbox, plus the configured CC and BCC lists.
        SendEmail(emailSubject, //subject
            emailMessage,//body
            string.Empty,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            ConfigurationManager.AppSettings["FromEmailAddress"].ToString(),//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Forwards a customer's request to customize a product to the shop mailbox. The customer's
    /// name, e-mail and message are HTML-encoded, and the product name is inserted as stored.
    /// </summary>
    public static void SendProductCustomizationEmail(Products currentProd, string fullName, string email, string message)
    {
        string emailSubject, emailMessage;
        emailSubject = emailMessage = string.Empty;


        emailSubject = "MINOLIA - Product Customization";

        emailMessage += "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>Dear Admin</p>" +
                               "<p>" +
                                   "The below request is from customer for customization of a product." +
                               "</p>" +
                           "</td>" +
                        "</tr>" +
                        "<tr>" +
                           "<td style=\"font-family: 'Arial', 'sans-serif'; padding-top: 15px; line-height: 25px;\">" +
                               "<p>" +
                                    "<table width=\"100%\">" +
                                        "<tr>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; width: 150px; border: 1px solid #ccc;\">" +
                                                "Full Name :" +
                                            "</td>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" + HttpUtility.HtmlEncode(fullName) + "</td>" +
                                        "</tr>" +
                                        "<tr>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; width: 150px; border: 1px solid #ccc;\">" +
                                                "Email :" +
                                            "</td>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" + HttpUtility.HtmlEncode(email) + "</td>" +
                                        "</tr>" +
                                        "<tr>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; width: 150px; border: 1px solid #ccc;\">" +
                                                "Message :" +
                                            "</td>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" + HttpUtility.HtmlEncode(message) + "</td>" +
                                        "</tr>" +
                                        "<tr>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; width: 150px; border: 1px solid #ccc;\">" +
                                                "Product Details:" +
                                            "</td>" +
                                            "<td style=\"font-family: 'Arial', 'sans-serif'; border: 1px solid #ccc;\">" + currentProd.ProductName + "</td>" +
                                      "</tr>" +
                                   "</table>" +
                               "</p>" +
                           "</td>" +
                        "</tr>";
        emailMessage = EmailHeader() + emailMessage + EmailFooter(false, Guid.Empty);

        // The sender is the customer's address from the form and the recipient is the configured
        // FromEmailAddress. A blank email value falls back to the configured sender in SendEmail.
        SendEmail(emailSubject, //subject
            emailMessage,//body
            email,//fromEmailAddress - if its empty it will take the value from config file for FromEmailAddress
            ConfigurationManager.AppSettings["FromEmailAddress"].ToString(),//toEmailAddress - if its empty it will take the value from config file for ToEmailAddress
            new string[] { },//ccList
            new string[] { },//bccList
            true,//isBodyHtml
            true,//sendToCCEmailAddress - if its empty it will take the value from config file for CCEmailAddress
            true);//sendToBCCEmailAddress - if its empty it will take the value from config file for BCCEmailAddress
    }

    /// <summary>
    /// Returns the opening markup used by every e-mail: the html and body tags, a centred table 740
    /// pixels wide, a logo row and a horizontal rule. The table is left open, so the result becomes
    /// valid HTML only after the body rows and EmailFooter have been appended.
    /// </summary>
    public static string EmailHeader()
    {
        string emailHeader = string.Empty;
        // The logo URL is siteDesc followed by EmailImages/logo.jpg, so it resolves only when the
        // configured base URL ends with a slash and the image is published at that path.
        emailHeader = "<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">" +
                        "<head><title></title></head>" +
                        "<body style=\"font-family: 'Arial', 'sans-serif'; font-size: 15px; padding: 0; margin: 0;\">" +
                            "<table width=\"740\" cellspacing=\"0\" cellpadding=\"0\" align=\"center\" style=\"padding: 5px 3px 5px 10px;\">" +
                                "<tr>" +
                                    "<td align=\"left\">" +
                                        "<img src=\"" + siteDesc + "EmailImages/logo.jpg\" alt=\"\" border=\"0\" width=\"150px\" height=\"150px\" />" +
                                    "</td>" +
                                "</tr>" +
                                "<tr>" +
                                    "<td>" +
                                        "<hr style=\"margin-bottom: 20px;\" />" +
                                    "</td>" +
                                "</tr>";

        return emailHeader;
    }
    public static string EmailFooter(bool addCustomerInfo, Guid userAccountID)
    {
        // The Update Your Information link appears only when addCustomerInfo is true and
        // userAccountID is not Guid.Empty. Both conditions are needed, so an empty id gets no link
        // even when the flag is set. The year is read from the server clock at send time.
        string emailFooter = "<tr>" +
                            "<td style=\"font-family: 'Arial', 'sans-serif';\">" +
                                "<div style=\"font-family: 'Arial', 'sans-serif'; margin-top: 30px; font-size: 15px;\">" +
                                    "Yours sincerely,<br />" +
                                    "MINOLIA" +
                                "</div>" +
                                "<div style=\"font-family: 'Arial', 'sans-serif'; margin-top: 30px; font-size: 12px; text-align: center; color: #fff; background-color: #4d4d4d;line-height:20px;\">" +
                                    "Visit <a href=\"" + siteDesc + "\" style=\"color: #fff; text-decoration: none;\">store.example</a> " +
                                    "| " + ((addCustomerInfo && userAccountID != Guid.Empty) ? "<a href=\"" + siteDesc + "MyProfile.aspx?UniqueID=" + userAccountID.ToString() + "\" style=\"color: #fff; text-decoration: none;\">Update Your Information</a> | " : string.Empty) + "<a href=\"" + siteDesc + "\" style=\"color: #fff; text-decoration: none;\">Contact Us</a> " +
                                    "| " +
                                    "<a href=\"" + siteDesc + "\" style=\"color: #fff; text-decoration: none;\">Facebook</a><br>" +
                                    "© " + System.DateTime.Now.Year.ToString() + " store.example. All Rights Reserved." +
                                "</div>" +
                                "<div style=\"font-family: 'Arial', 'sans-serif'; margin-top: 10px; font-size: 10px; text-align: left;\">" +
                                    "Disclaimer: This message (and any attachments) may contain information that is confidential, proprietary, " +
                                    "privileged or otherwise protected by law. The message is intended solely for the named addressee (or a person responsible for delivering it to the addressee). " +
                                    "If you are not the intended recipient of the message or if you have received this message in error, " +
                                    "please delete it from your system and notify us immediately at <a href=\"mailto:admin@store.example\" style=\"color: #4d4d4d; text-decoration: none;\">admin@store.example</a>." +
                                "</div>" +
                            "</td>" +
                         "</tr>" +
                        "</table>" +
                       "</body>" +
                      "</html>";

        return emailFooter;
    }

    /// <summary>
    /// Builds and sends one message over SMTP. A blank sender or recipient is filled from
    /// configuration, and the configured CC and BCC lists are added when the flags ask for them.
    /// Every failure, from a malformed address to an unreachable server, is caught and discarded,
    /// so callers get no sign of whether the message left.
    /// </summary>
    public static void SendEmail(string emailSubject, string emailMessage, string fromEmail, string toEmail, string[] ccList, string[] bccList, bool isBodyHtml, bool sendToCC, bool sendToBCC)
    {
        try
        {
            // The SMTP host comes from SmtpServer and the port is fixed at 25. Login uses
            // FromEmailAddress as the user name with the smtppassword setting, whatever From
            // address the message carries.
            SmtpClient smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SmtpServer"], 25);
            smtpClient.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FromEmailAddress"], ConfigurationManager.AppSettings["smtppassword"]);
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            MailMessage message = new MailMessage();
            message.IsBodyHtml = isBodyHtml;
            message.Subject = emailSubject;
            message.Body = emailMessage;

            #region From/To
            // From and To are set inside one try. If fromEmail is null or malformed, the exception
            // skips the To assignment as well, so the To list stays empty and the resulting
            // failure, if any, is swallowed.
            try
            {
                // Example: a fromEmail of "  " trims to empty, so the configured FromEmailAddress
                // is used; a non-blank value is trimmed before it is parsed.
                if (fromEmail.Trim().Length > 0)
                    message.From = new MailAddress(fromEmail.Trim());
                else
                    message.From = new MailAddress(ConfigurationManager.AppSettings["FromEmailAddress"].ToString());

                // A blank toEmail sends the message to the configured ToEmailAddress, which is how
                // the admin notices reach the shop.
                if (toEmail.Trim().Length > 0)
                    message.To.Add(new MailAddress(toEmail));
                else
                    message.To.Add(new MailAddress(ConfigurationManager.AppSettings["ToEmailAddress"].ToString()));
            }
            catch
            {
            }

            // Each CC address is added inside its own try, so a malformed entry is skipped without
            // losing the others. Every caller in this class passes an empty array here.
            foreach (string cc in ccList)
            {
                try
                {
                    message.CC.Add(cc);
                }
                catch
                {
                }
            }
            // When sendToCC is true, the CCEmailAddress setting is split on semicolons, blank
            // parts are skipped and each address is added separately; a value of the form
            // first;;second adds two. Every call in this class passes true, so the key must exist.
            // If it is missing, Split throws and the outer catch abandons the whole send.
            if (sendToCC)
            {
                foreach (string cc in ConfigurationManager.AppSettings["CCEmailAddress"].Split(';'))
                {
                    if (cc.Trim().Length > 0)
                    {
                        try
                        {
                            message.CC.Add(cc);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Caller-supplied BCC addresses are added one by one with the same skip-on-error
            // handling as the CC list.
            foreach (string bcc in bccList)
            {
                try
                {
                    message.Bcc.Add(bcc);
                }
                catch
                {
                }
            }
            // Uses the same splitting and blank-skipping rules as the CC setting, applied to
            // BCCEmailAddress. A missing key likewise cancels the whole send through the outer
            // catch.
            if (sendToBCC)
            {
                foreach (string bcc in ConfigurationManager.AppSettings["BCCEmailAddress"].Split(';'))
                {
                    if (bcc.Trim().Length > 0)
                    {
                        try
                        {
                            message.Bcc.Add(bcc);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            #endregion

            // Send is synchronous, so the request waits for the SMTP exchange to finish. Any
            // exception it throws is swallowed by the catch below.
            smtpClient.Send(message);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Sends a MailMessage built by the caller, using the same host, port and credentials as the
    /// other overload. It adds no configured sender, recipients or copies and catches nothing, so
    /// address and SMTP errors reach the caller.
    /// </summary>
    public static void SendEmail(MailMessage message)
    {
        SmtpClient smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SmtpServer"], 25);
        smtpClient.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FromEmailAddress"], ConfigurationManager.AppSettings["smtppassword"]);

        smtpClient.Send(message);
    }

    #endregion
}
}
