-- Product brands (ProductBrandDB).

CREATE TABLE ProductBrand (
    UniqueID CHAR(36) NOT NULL,
    BrandName VARCHAR(255) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProductBrand(IN ProductBrandID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM ProductBrand t
    WHERE (ProductBrandID IS NULL OR t.UniqueID = ProductBrandID)
        AND (Keyword IS NULL OR (t.BrandName LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.BrandName;
END //

DELIMITER ;
