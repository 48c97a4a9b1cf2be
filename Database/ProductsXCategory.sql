-- Categories of products (ProductsXCategoryDB).

CREATE TABLE ProductsXCategory (
    UniqueID CHAR(36) NOT NULL,
    ProductsID CHAR(36) NULL,
    ProductCategoryID CHAR(36) NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProductsXCategory(IN ProductsXCategoryID CHAR(36), IN ProductsID CHAR(36), IN ProductCategoryID CHAR(36))
BEGIN
    SELECT t.* FROM ProductsXCategory t
    WHERE (ProductsXCategoryID IS NULL OR t.UniqueID = ProductsXCategoryID)
        AND (ProductsID IS NULL OR t.ProductsID = ProductsID)
        AND (ProductCategoryID IS NULL OR t.ProductCategoryID = ProductCategoryID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateProductsXCategory(IN ProductsXCategoryID CHAR(36), IN ProductsID CHAR(36), IN ProductCategoryID CHAR(36), IN CreatedBy CHAR(36), IN IsActive TINYINT(1), IN Mode INT)
BEGIN
    INSERT INTO ProductsXCategory (UniqueID, ProductsID, ProductCategoryID, UserAccountID, IsActive, CreatedDate)
    VALUES (ProductsXCategoryID, ProductsID, ProductCategoryID, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE ProductsID = VALUES(ProductsID), ProductCategoryID = VALUES(ProductCategoryID), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
