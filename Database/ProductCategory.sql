-- Product categories (ProductCategoryDB).

CREATE TABLE ProductCategory (
    UniqueID CHAR(36) NOT NULL,
    CategoryName VARCHAR(255) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetProductCategory(IN ProductCategoryID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM ProductCategory t
    WHERE (ProductCategoryID IS NULL OR t.UniqueID = ProductCategoryID)
        AND (Keyword IS NULL OR (t.CategoryName LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CategoryName;
END //

DELIMITER ;
