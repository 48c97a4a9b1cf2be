-- Quotations (QuotationsDB).

CREATE TABLE Quotations (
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
    Comments TEXT NULL,
    QuotationsNumber VARCHAR(255) NULL,
    QuotationsStatus VARCHAR(255) NULL,
    ExpiryDate DATETIME NULL,
    DesignerName VARCHAR(255) NULL,
    DesignerRemarks TEXT NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    DONumber VARCHAR(255) NULL,
    DODate DATETIME NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetQuotations(IN QuotationsID CHAR(36), IN FromDate DATETIME, IN ToDate DATETIME, IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Quotations t
    WHERE (QuotationsID IS NULL OR t.UniqueID = QuotationsID)
        AND (FromDate IS NULL OR t.CreatedDate >= DATE(FromDate))
        AND (ToDate IS NULL OR t.CreatedDate < DATE(ToDate) + INTERVAL 1 DAY)
        AND (Keyword IS NULL OR (t.QuotationsNumber LIKE CONCAT('%', Keyword, '%') OR t.FirstName LIKE CONCAT('%', Keyword, '%') OR t.LastName LIKE CONCAT('%', Keyword, '%') OR t.Email LIKE CONCAT('%', Keyword, '%') OR t.Company LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateQuotations(IN QuotationsID CHAR(36), IN OrderFrom VARCHAR(255), IN UsersAccountID CHAR(36), IN FirstName VARCHAR(255), IN LastName VARCHAR(255), IN Email VARCHAR(255), IN Company VARCHAR(255), IN BillingAddress1 VARCHAR(255), IN BillingAddress2 VARCHAR(255), IN BillingCity VARCHAR(255), IN BillingState VARCHAR(255), IN BillingCountry VARCHAR(255), IN BillingPostalCode VARCHAR(255), IN BillingMobile VARCHAR(255), IN BillingPhone VARCHAR(255), IN ShippingAddress1 VARCHAR(255), IN ShippingAddress2 VARCHAR(255), IN ShippingCity VARCHAR(255), IN ShippingState VARCHAR(255), IN ShippingCountry VARCHAR(255), IN ShippingPostalCode VARCHAR(255), IN ShippingMobile VARCHAR(255), IN ShippingPhone VARCHAR(255), IN IsShipToBillingAddress TINYINT(1), IN SubTotal DECIMAL(18,2), IN Discount DECIMAL(18,2), IN Shipping DECIMAL(18,2), IN TotalBeforeGST DECIMAL(18,2), IN GST DECIMAL(18,2), IN Total DECIMAL(18,2), IN Comments TEXT, IN QuotationsNumber VARCHAR(255), IN QuotationsStatus VARCHAR(255), IN ExpiryDate DATETIME, IN DesignerName VARCHAR(255), IN DesignerRemarks TEXT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO Quotations (UniqueID, OrderFrom, UsersAccountID, FirstName, LastName, Email, Company, BillingAddress1, BillingAddress2, BillingCity, BillingState, BillingCountry, BillingPostalCode, BillingMobile, BillingPhone, ShippingAddress1, ShippingAddress2, ShippingCity, ShippingState, ShippingCountry, ShippingPostalCode, ShippingMobile, ShippingPhone, IsShipToBillingAddress, SubTotal, Discount, Shipping, TotalBeforeGST, GST, Total, Comments, QuotationsNumber, QuotationsStatus, ExpiryDate, DesignerName, DesignerRemarks, AdminUserAccountID, IsActive, CreatedDate)
    VALUES (QuotationsID, OrderFrom, UsersAccountID, FirstName, LastName, Email, Company, BillingAddress1, BillingAddress2, BillingCity, BillingState, BillingCountry, BillingPostalCode, BillingMobile, BillingPhone, ShippingAddress1, ShippingAddress2, ShippingCity, ShippingState, ShippingCountry, ShippingPostalCode, ShippingMobile, ShippingPhone, IsShipToBillingAddress, SubTotal, Discount, Shipping, TotalBeforeGST, GST, Total, Comments, QuotationsNumber, QuotationsStatus, ExpiryDate, DesignerName, DesignerRemarks, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE OrderFrom = VALUES(OrderFrom), UsersAccountID = VALUES(UsersAccountID), FirstName = VALUES(FirstName), LastName = VALUES(LastName), Email = VALUES(Email), Company = VALUES(Company), BillingAddress1 = VALUES(BillingAddress1), BillingAddress2 = VALUES(BillingAddress2), BillingCity = VALUES(BillingCity), BillingState = VALUES(BillingState), BillingCountry = VALUES(BillingCountry), BillingPostalCode = VALUES(BillingPostalCode), BillingMobile = VALUES(BillingMobile), BillingPhone = VALUES(BillingPhone), ShippingAddress1 = VALUES(ShippingAddress1), ShippingAddress2 = VALUES(ShippingAddress2), ShippingCity = VALUES(ShippingCity), ShippingState = VALUES(ShippingState), ShippingCountry = VALUES(ShippingCountry), ShippingPostalCode = VALUES(ShippingPostalCode), ShippingMobile = VALUES(ShippingMobile), ShippingPhone = VALUES(ShippingPhone), IsShipToBillingAddress = VALUES(IsShipToBillingAddress), SubTotal = VALUES(SubTotal), Discount = VALUES(Discount), Shipping = VALUES(Shipping), TotalBeforeGST = VALUES(TotalBeforeGST), GST = VALUES(GST), Total = VALUES(Total), Comments = VALUES(Comments), QuotationsNumber = VALUES(QuotationsNumber), QuotationsStatus = VALUES(QuotationsStatus), ExpiryDate = VALUES(ExpiryDate), DesignerName = VALUES(DesignerName), DesignerRemarks = VALUES(DesignerRemarks), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
