-- Orders (OrdersDB).

CREATE TABLE Orders (
    UniqueID CHAR(36) NOT NULL,
    OrderFrom VARCHAR(255) NULL,
    UsersAccountID CHAR(36) NULL,
    FirstName VARCHAR(255) NULL,
    LastName VARCHAR(255) NULL,
    Email VARCHAR(255) NULL,
    Company VARCHAR(255) NULL,
    BillingAddress1 VARCHAR(255) NULL,
    BillingAddress2 VARCHAR(255) NULL,
    BillingCity VARCHAR(255) NULL,
    BillingState VARCHAR(255) NULL,
    BillingCountry VARCHAR(255) NULL,
    BillingPostalCode VARCHAR(255) NULL,
    BillingMobile VARCHAR(255) NULL,
    BillingPhone VARCHAR(255) NULL,
    ShippingAddress1 VARCHAR(255) NULL,
    ShippingAddress2 VARCHAR(255) NULL,
    ShippingCity VARCHAR(255) NULL,
    ShippingState VARCHAR(255) NULL,
    ShippingCountry VARCHAR(255) NULL,
    ShippingPostalCode VARCHAR(255) NULL,
    ShippingMobile VARCHAR(255) NULL,
    ShippingPhone VARCHAR(255) NULL,
    IsShipToBillingAddress TINYINT(1) NULL,
    SubTotal DECIMAL(18,2) NULL,
    Discount DECIMAL(18,2) NULL,
    Shipping DECIMAL(18,2) NULL,
    TotalBeforeGST DECIMAL(18,2) NULL,
    GST DECIMAL(18,2) NULL,
    Total DECIMAL(18,2) NULL,
    PaidAmount DECIMAL(18,2) NULL,
    PromoCode VARCHAR(255) NULL,
    PromoDiscountAmount DECIMAL(18,2) NULL,
    PaymentMethod VARCHAR(255) NULL,
    PaymentType VARCHAR(255) NULL,
    PaymentStatus VARCHAR(255) NULL,
    TransactionReference VARCHAR(255) NULL,
    Comments TEXT NULL,
    IsUrgentDelivery TINYINT(1) NULL,
    OrderNumber VARCHAR(255) NULL,
    InvoiceNo VARCHAR(255) NULL,
    QuotationReferenceID CHAR(36) NULL,
    OrderStatus VARCHAR(255) NULL,
    EarliestAvailableDate DATETIME NULL,
    DeliveryTime VARCHAR(255) NULL,
    ShippingOption VARCHAR(255) NULL,
    DesignerName VARCHAR(255) NULL,
    DesignerRemarks TEXT NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    ServiceTax DECIMAL(18,2) NULL,
    TotalDiscount DECIMAL(18,2) NULL,
    HappyHoursDiscount DECIMAL(18,2) NULL,
    TableNumber VARCHAR(255) NULL,
    DiscountType VARCHAR(255) NULL,
    DiscountValue DECIMAL(18,2) NULL,
    ServiceTaxType VARCHAR(255) NULL,
    ServiceTaxValue DECIMAL(18,2) NULL,
    RoundedAmount DECIMAL(18,2) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetOrders(IN OrdersID CHAR(36), IN UserAccountID CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME, IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Orders t
    WHERE (OrdersID IS NULL OR t.UniqueID = OrdersID)
        AND (UserAccountID IS NULL OR t.UsersAccountID = UserAccountID)
        AND (FromDate IS NULL OR t.CreatedDate >= DATE(FromDate))
        AND (ToDate IS NULL OR t.CreatedDate < DATE(ToDate) + INTERVAL 1 DAY)
        AND (Keyword IS NULL OR (t.OrderNumber LIKE CONCAT('%', Keyword, '%') OR t.InvoiceNo LIKE CONCAT('%', Keyword, '%') OR t.FirstName LIKE CONCAT('%', Keyword, '%') OR t.LastName LIKE CONCAT('%', Keyword, '%') OR t.Email LIKE CONCAT('%', Keyword, '%') OR t.Company LIKE CONCAT('%', Keyword, '%') OR t.BillingMobile LIKE CONCAT('%', Keyword, '%') OR t.TableNumber LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateOrders(IN OrdersID CHAR(36), IN OrderFrom VARCHAR(255), IN UsersAccountID CHAR(36), IN FirstName VARCHAR(255), IN LastName VARCHAR(255), IN Email VARCHAR(255), IN Company VARCHAR(255), IN BillingAddress1 VARCHAR(255), IN BillingAddress2 VARCHAR(255), IN BillingCity VARCHAR(255), IN BillingState VARCHAR(255), IN BillingCountry VARCHAR(255), IN BillingPostalCode VARCHAR(255), IN BillingMobile VARCHAR(255), IN BillingPhone VARCHAR(255), IN ShippingAddress1 VARCHAR(255), IN ShippingAddress2 VARCHAR(255), IN ShippingCity VARCHAR(255), IN ShippingState VARCHAR(255), IN ShippingCountry VARCHAR(255), IN ShippingPostalCode VARCHAR(255), IN ShippingMobile VARCHAR(255), IN ShippingPhone VARCHAR(255), IN IsShipToBillingAddress TINYINT(1), IN SubTotal DECIMAL(18,2), IN Discount DECIMAL(18,2), IN Shipping DECIMAL(18,2), IN TotalBeforeGST DECIMAL(18,2), IN GST DECIMAL(18,2), IN Total DECIMAL(18,2), IN PaidAmount DECIMAL(18,2), IN PromoCode VARCHAR(255), IN PromoDiscountAmount DECIMAL(18,2), IN PaymentMethod VARCHAR(255), IN PaymentType VARCHAR(255), IN PaymentStatus VARCHAR(255), IN TransactionReference VARCHAR(255), IN Comments TEXT, IN IsUrgentDelivery TINYINT(1), IN OrderNumber VARCHAR(255), IN InvoiceNo VARCHAR(255), IN QuotationReferenceID CHAR(36), IN OrderStatus VARCHAR(255), IN EarliestAvailableDate DATETIME, IN DeliveryTime VARCHAR(255), IN ShippingOption VARCHAR(255), IN DesignerName VARCHAR(255), IN DesignerRemarks TEXT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT, IN ServiceTax DECIMAL(18,2), IN TotalDiscount DECIMAL(18,2), IN HappyHoursDiscount DECIMAL(18,2), IN TableNumber VARCHAR(255), IN DiscountType VARCHAR(255), IN DiscountValue DECIMAL(18,2), IN ServiceTaxType VARCHAR(255), IN ServiceTaxValue DECIMAL(18,2), IN RoundedAmount DECIMAL(18,2))
BEGIN
    INSERT INTO Orders (UniqueID, OrderFrom, UsersAccountID, FirstName, LastName, Email, Company, BillingAddress1, BillingAddress2, BillingCity, BillingState, BillingCountry, BillingPostalCode, BillingMobile, BillingPhone, ShippingAddress1, ShippingAddress2, ShippingCity, ShippingState, ShippingCountry, ShippingPostalCode, ShippingMobile, ShippingPhone, IsShipToBillingAddress, SubTotal, Discount, Shipping, TotalBeforeGST, GST, Total, PaidAmount, PromoCode, PromoDiscountAmount, PaymentMethod, PaymentType, PaymentStatus, TransactionReference, Comments, IsUrgentDelivery, OrderNumber, InvoiceNo, QuotationReferenceID, OrderStatus, EarliestAvailableDate, DeliveryTime, ShippingOption, DesignerName, DesignerRemarks, AdminUserAccountID, IsActive, ServiceTax, TotalDiscount, HappyHoursDiscount, TableNumber, DiscountType, DiscountValue, ServiceTaxType, ServiceTaxValue, RoundedAmount, CreatedDate)
    VALUES (OrdersID, OrderFrom, UsersAccountID, FirstName, LastName, Email, Company, BillingAddress1, BillingAddress2, BillingCity, BillingState, BillingCountry, BillingPostalCode, BillingMobile, BillingPhone, ShippingAddress1, ShippingAddress2, ShippingCity, ShippingState, ShippingCountry, ShippingPostalCode, ShippingMobile, ShippingPhone, IsShipToBillingAddress, SubTotal, Discount, Shipping, TotalBeforeGST, GST, Total, PaidAmount, PromoCode, PromoDiscountAmount, PaymentMethod, PaymentType, PaymentStatus, TransactionReference, Comments, IsUrgentDelivery, OrderNumber, InvoiceNo, QuotationReferenceID, OrderStatus, EarliestAvailableDate, DeliveryTime, ShippingOption, DesignerName, DesignerRemarks, CreatedBy, IsActive, ServiceTax, TotalDiscount, HappyHoursDiscount, TableNumber, DiscountType, DiscountValue, ServiceTaxType, ServiceTaxValue, RoundedAmount, NOW(6))
    ON DUPLICATE KEY UPDATE OrderFrom = VALUES(OrderFrom), UsersAccountID = VALUES(UsersAccountID), FirstName = VALUES(FirstName), LastName = VALUES(LastName), Email = VALUES(Email), Company = VALUES(Company), BillingAddress1 = VALUES(BillingAddress1), BillingAddress2 = VALUES(BillingAddress2), BillingCity = VALUES(BillingCity), BillingState = VALUES(BillingState), BillingCountry = VALUES(BillingCountry), BillingPostalCode = VALUES(BillingPostalCode), BillingMobile = VALUES(BillingMobile), BillingPhone = VALUES(BillingPhone), ShippingAddress1 = VALUES(ShippingAddress1), ShippingAddress2 = VALUES(ShippingAddress2), ShippingCity = VALUES(ShippingCity), ShippingState = VALUES(ShippingState), ShippingCountry = VALUES(ShippingCountry), ShippingPostalCode = VALUES(ShippingPostalCode), ShippingMobile = VALUES(ShippingMobile), ShippingPhone = VALUES(ShippingPhone), IsShipToBillingAddress = VALUES(IsShipToBillingAddress), SubTotal = VALUES(SubTotal), Discount = VALUES(Discount), Shipping = VALUES(Shipping), TotalBeforeGST = VALUES(TotalBeforeGST), GST = VALUES(GST), Total = VALUES(Total), PaidAmount = VALUES(PaidAmount), PromoCode = VALUES(PromoCode), PromoDiscountAmount = VALUES(PromoDiscountAmount), PaymentMethod = VALUES(PaymentMethod), PaymentType = VALUES(PaymentType), PaymentStatus = VALUES(PaymentStatus), TransactionReference = VALUES(TransactionReference), Comments = VALUES(Comments), IsUrgentDelivery = VALUES(IsUrgentDelivery), OrderNumber = VALUES(OrderNumber), InvoiceNo = VALUES(InvoiceNo), QuotationReferenceID = VALUES(QuotationReferenceID), OrderStatus = VALUES(OrderStatus), EarliestAvailableDate = VALUES(EarliestAvailableDate), DeliveryTime = VALUES(DeliveryTime), ShippingOption = VALUES(ShippingOption), DesignerName = VALUES(DesignerName), DesignerRemarks = VALUES(DesignerRemarks), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive), ServiceTax = VALUES(ServiceTax), TotalDiscount = VALUES(TotalDiscount), HappyHoursDiscount = VALUES(HappyHoursDiscount), TableNumber = VALUES(TableNumber), DiscountType = VALUES(DiscountType), DiscountValue = VALUES(DiscountValue), ServiceTaxType = VALUES(ServiceTaxType), ServiceTaxValue = VALUES(ServiceTaxValue), RoundedAmount = VALUES(RoundedAmount);
END //

DELIMITER ;
