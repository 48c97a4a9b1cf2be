/*
 * Holds fixed display names, image paths and prices for the payment and delivery options, plus
 * text labels for a service charge and two discount kinds, all as compile-time constants. Because
 * they are const, other assemblies copy these values in when they compile, so they must be rebuilt
 * to see a change.
 */
using System.Web;

namespace MINOLIA.PrideRa.WebUI
{
    public static class Constants
    {
        public const string PAYMENT_VISA = "Visa";
        public const string PAYMENT_NETS = "NETS";
        public const string PAYMENT_MASTER = "Master Card";
        public const string PAYMENT_PAYPAL = "Paypal";

        /// <summary>
        /// Each image path pairs with the payment name sharing its suffix, e.g. PAYMENT_NETS with
        /// images/nets.jpg.
        /// </summary>
        public const string IMG_PAYMENT_VISA = "images/visa.jpg";
        public const string IMG_PAYMENT_NETS = "images/nets.jpg";
        public const string IMG_PAYMENT_MASTER = "images/master_card.jpg";
        public const string IMG_PAYMENT_PAYPAL = "images/paypal.jpg";

        public const string DELIVERY_DHL = "DHL";
        public const string DELIVERY_LOCAL = "Sing Post";
        public const string DELIVERY_LOCAL_EXC = "V-Post";
        public const string DELIVERY_FEDEX = "FedEx";

        public const string IMG_DELIVERY_DHL = "images/vip_post.jpg";
        public const string IMG_DELIVERY_LOCAL = "images/local_post.png";
        public const string IMG_DELIVERY_LOCAL_EXC = "images/international-shipping.jpg";
        public const string IMG_DELIVERY_FEDEX = "images/premium_post.jpg";

        /// <summary>
        /// Prices pair with delivery names by suffix, e.g. DHL costs 11.50 and V-Post costs 12.50.
        /// </summary>
        public const decimal PRICE_DHL = 11.50M;
        public const decimal PRICE_FEDEX = 12.70M;
        /// <summary>
        /// Sing Post is zero, so adding it to a total leaves the total unchanged.
        /// </summary>
        public const decimal PRICE_LOCAL = 0.00M;
        public const decimal PRICE_LOCAL_EXC = 12.50M;

        public const string ServiceCharge = "service charge";

        public const string DISCOUNT_PERCENTAGE = "percentage";
        public const string DISCOUNT_DOLLAR = "dollar";
    }
}
