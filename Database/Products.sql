-- Products (ProductsDB).

CREATE TABLE Products (
    UniqueID CHAR(36) NOT NULL,
    ProductCategoryID CHAR(36) NULL,
    ProductBrandID CHAR(36) NULL,
    ProductColorID CHAR(36) NULL,
    ProductMeasurementID CHAR(36) NULL,
    ProductName VARCHAR(255) NULL,
    ProductDescriptions TEXT NULL,
    ProductDescriptionsForQuote TEXT NULL,
    ProductCode VARCHAR(255) NULL,
    AdditionalInfo TEXT NULL,
    ProductHeight DECIMAL(18,2) NULL,
    ProductDepth DECIMAL(18,2) NULL,
    ProductWidth DECIMAL(18,2) NULL,
    ProductWeight DECIMAL(18,2) NULL,
    UnitPrice DECIMAL(18,2) NULL,
    ShowProductPrice TINYINT(1) NULL,
    Image1 VARCHAR(255) NULL,
    Image2 VARCHAR(255) NULL,
    Image3 VARCHAR(255) NULL,
    Image4 VARCHAR(255) NULL,
    Image5 VARCHAR(255) NULL,
    URLFor3DView VARCHAR(255) NULL,
    DesignerInfo TEXT NULL,
    EarliestAvailableDays INT NULL,
    ActualStock INT NULL,
    ReserveStock INT NULL,
    LowStockIndication INT NULL,
    PromoSalesQty INT NULL,
    IsNew TINYINT(1) NULL,
    IsBestSales TINYINT(1) NULL,
    IsSales TINYINT(1) NULL,
    IsMiscellaneous TINYINT(1) NULL,
    ProductWarrenty INT NULL,
    SequenceNo INT NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    HappyHourPrice DECIMAL(18,2) NULL,
    ShareInventoryID CHAR(36) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProducts(IN ProductsID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM Products t
    WHERE (ProductsID IS NULL OR t.UniqueID = ProductsID)
        AND (Keyword IS NULL OR (t.ProductName LIKE CONCAT('%', Keyword, '%') OR t.ProductCode LIKE CONCAT('%', Keyword, '%') OR t.ProductDescriptions LIKE CONCAT('%', Keyword, '%') OR t.AdditionalInfo LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateProducts(IN ProductsID CHAR(36), IN ProductCategoryID CHAR(36), IN ProductBrandID CHAR(36), IN ProductColorID CHAR(36), IN ProductMeasurementID CHAR(36), IN ProductName VARCHAR(255), IN ProductDescriptions TEXT, IN ProductDescriptionsForQuote TEXT, IN ProductCode VARCHAR(255), IN AdditionalInfo TEXT, IN ProductHeight DECIMAL(18,2), IN ProductDepth DECIMAL(18,2), IN ProductWidth DECIMAL(18,2), IN ProductWeight DECIMAL(18,2), IN UnitPrice DECIMAL(18,2), IN ShowProductPrice TINYINT(1), IN Image1 VARCHAR(255), IN Image2 VARCHAR(255), IN Image3 VARCHAR(255), IN Image4 VARCHAR(255), IN Image5 VARCHAR(255), IN URLFor3DView VARCHAR(255), IN DesignerInfo TEXT, IN EarliestAvailableDays INT, IN ActualStock INT, IN ReserveStock INT, IN LowStockIndication INT, IN PromoSalesQty INT, IN IsNew TINYINT(1), IN IsBestSales TINYINT(1), IN IsSales TINYINT(1), IN IsMiscellaneous TINYINT(1), IN ProductWarrenty INT, IN SequenceNo INT, IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT, IN HappyHourPrice DECIMAL(18,2), IN ShareInventoryID CHAR(36))
BEGIN
    INSERT INTO Products (UniqueID, ProductCategoryID, ProductBrandID, ProductColorID, ProductMeasurementID, ProductName, ProductDescriptions, ProductDescriptionsForQuote, ProductCode, AdditionalInfo, ProductHeight, ProductDepth, ProductWidth, ProductWeight, UnitPrice, ShowProductPrice, Image1, Image2, Image3, Image4, Image5, URLFor3DView, DesignerInfo, EarliestAvailableDays, ActualStock, ReserveStock, LowStockIndication, PromoSalesQty, IsNew, IsBestSales, IsSales, IsMiscellaneous, ProductWarrenty, SequenceNo, UserAccountID, IsActive, HappyHourPrice, ShareInventoryID, CreatedDate)
    VALUES (ProductsID, ProductCategoryID, ProductBrandID, ProductColorID, ProductMeasurementID, ProductName, ProductDescriptions, ProductDescriptionsForQuote, ProductCode, AdditionalInfo, ProductHeight, ProductDepth, ProductWidth, ProductWeight, UnitPrice, ShowProductPrice, Image1, Image2, Image3, Image4, Image5, URLFor3DView, DesignerInfo, EarliestAvailableDays, ActualStock, ReserveStock, LowStockIndication, PromoSalesQty, IsNew, IsBestSales, IsSales, IsMiscellaneous, ProductWarrenty, SequenceNo, CreatedBy, IsActive, HappyHourPrice, ShareInventoryID, NOW(6))
    ON DUPLICATE KEY UPDATE ProductCategoryID = VALUES(ProductCategoryID), ProductBrandID = VALUES(ProductBrandID), ProductColorID = VALUES(ProductColorID), ProductMeasurementID = VALUES(ProductMeasurementID), ProductName = VALUES(ProductName), ProductDescriptions = VALUES(ProductDescriptions), ProductDescriptionsForQuote = VALUES(ProductDescriptionsForQuote), ProductCode = VALUES(ProductCode), AdditionalInfo = VALUES(AdditionalInfo), ProductHeight = VALUES(ProductHeight), ProductDepth = VALUES(ProductDepth), ProductWidth = VALUES(ProductWidth), ProductWeight = VALUES(ProductWeight), UnitPrice = VALUES(UnitPrice), ShowProductPrice = VALUES(ShowProductPrice), Image1 = VALUES(Image1), Image2 = VALUES(Image2), Image3 = VALUES(Image3), Image4 = VALUES(Image4), Image5 = VALUES(Image5), URLFor3DView = VALUES(URLFor3DView), DesignerInfo = VALUES(DesignerInfo), EarliestAvailableDays = VALUES(EarliestAvailableDays), ActualStock = VALUES(ActualStock), ReserveStock = VALUES(ReserveStock), LowStockIndication = VALUES(LowStockIndication), PromoSalesQty = VALUES(PromoSalesQty), IsNew = VALUES(IsNew), IsBestSales = VALUES(IsBestSales), IsSales = VALUES(IsSales), IsMiscellaneous = VALUES(IsMiscellaneous), ProductWarrenty = VALUES(ProductWarrenty), SequenceNo = VALUES(SequenceNo), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive), HappyHourPrice = VALUES(HappyHourPrice), ShareInventoryID = VALUES(ShareInventoryID);
END //

DELIMITER ;
