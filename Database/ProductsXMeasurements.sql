-- Sizes of products (ProductsXMeasurementsDB).

CREATE TABLE ProductsXMeasurements (
    ProductsXMeasurementID CHAR(36) NOT NULL,
    BaseSizeID CHAR(36) NULL,
    TargetSizeID CHAR(36) NULL,
    ProductID CHAR(36) NULL,
    TargetConversion INT NULL,
    IsActive TINYINT(1) NULL,
    CreatedBy CHAR(36) NULL,
    TargetSizeName VARCHAR(255) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (ProductsXMeasurementID)
);

DELIMITER //

CREATE PROCEDURE spGetProductsXMeasurements(IN ProductsXMeasurementsID CHAR(36), IN ProductID CHAR(36))
BEGIN
    SELECT t.* FROM ProductsXMeasurements t
    WHERE (ProductsXMeasurementsID IS NULL OR t.ProductsXMeasurementID = ProductsXMeasurementsID)
        AND (ProductID IS NULL OR t.ProductID = ProductID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateProductsXMeasurements(IN ProductsXMeasurementID CHAR(36), IN BaseID CHAR(36), IN TargetSizeID CHAR(36), IN ProductID CHAR(36), IN TargetConversion INT, IN IsActive TINYINT(1), IN CreatedBy CHAR(36), IN TargetSizeName VARCHAR(255))
BEGIN
    INSERT INTO ProductsXMeasurements (ProductsXMeasurementID, BaseSizeID, TargetSizeID, ProductID, TargetConversion, IsActive, CreatedBy, TargetSizeName, CreatedDate)
    VALUES (ProductsXMeasurementID, BaseID, TargetSizeID, ProductID, TargetConversion, IsActive, CreatedBy, TargetSizeName, NOW(6))
    ON DUPLICATE KEY UPDATE BaseSizeID = VALUES(BaseSizeID), TargetSizeID = VALUES(TargetSizeID), ProductID = VALUES(ProductID), TargetConversion = VALUES(TargetConversion), IsActive = VALUES(IsActive), CreatedBy = VALUES(CreatedBy), TargetSizeName = VALUES(TargetSizeName);
END //

DELIMITER ;
