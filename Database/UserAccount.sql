-- Staff and customers (UserAccountDB).

CREATE TABLE UserAccount (
    UniqueID CHAR(36) NOT NULL,
    UserName VARCHAR(255) NULL,
    UPassword VARCHAR(255) NULL,
    Email VARCHAR(255) NULL,
    Salutation VARCHAR(255) NULL,
    FirstName VARCHAR(255) NULL,
    LastName VARCHAR(255) NULL,
    Gender VARCHAR(255) NULL,
    MobileNo VARCHAR(255) NULL,
    PhoneNo VARCHAR(255) NULL,
    DOB DATETIME NULL,
    Occupation VARCHAR(255) NULL,
    Address1 VARCHAR(255) NULL,
    Address2 VARCHAR(255) NULL,
    City VARCHAR(255) NULL,
    StateProvince VARCHAR(255) NULL,
    Country VARCHAR(255) NULL,
    PostalCode VARCHAR(255) NULL,
    CustomerType VARCHAR(255) NULL,
    DiscountType VARCHAR(255) NULL,
    DiscountValue DECIMAL(18,2) NULL,
    UserRoleType VARCHAR(255) NULL,
    IsApproved TINYINT(1) NULL,
    IsActive TINYINT(1) NULL,
    AdminUserAccountID CHAR(36) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetUserAccount(IN UserAccountID CHAR(36), IN UserName VARCHAR(255), IN UPassword VARCHAR(255), IN FromDate DATETIME, IN ToDate DATETIME, IN Keyword VARCHAR(255))
BEGIN
    SELECT t.*, EXISTS(SELECT 1 FROM Subscription s WHERE s.Email = t.Email AND s.IsSubscribed = 1 AND s.IsActive = 1) AS IsSubscribed FROM UserAccount t
    WHERE (UserAccountID IS NULL OR t.UniqueID = UserAccountID)
        AND (UserName IS NULL OR t.UserName = UserName)
        AND (UPassword IS NULL OR t.UPassword = UPassword)
        AND (FromDate IS NULL OR t.CreatedDate >= DATE(FromDate))
        AND (ToDate IS NULL OR t.CreatedDate < DATE(ToDate) + INTERVAL 1 DAY)
        AND (Keyword IS NULL OR (t.UserName LIKE CONCAT('%', Keyword, '%') OR t.FirstName LIKE CONCAT('%', Keyword, '%') OR t.LastName LIKE CONCAT('%', Keyword, '%') OR t.Email LIKE CONCAT('%', Keyword, '%') OR t.MobileNo LIKE CONCAT('%', Keyword, '%') OR t.PhoneNo LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateUserAccount(IN UserAccountID CHAR(36), IN UserName VARCHAR(255), IN UPassword VARCHAR(255), IN Email VARCHAR(255), IN Salutation VARCHAR(255), IN FirstName VARCHAR(255), IN LastName VARCHAR(255), IN Gender VARCHAR(255), IN MobileNo VARCHAR(255), IN PhoneNo VARCHAR(255), IN DOB DATETIME, IN Occupation VARCHAR(255), IN Address1 VARCHAR(255), IN Address2 VARCHAR(255), IN City VARCHAR(255), IN StateProvince VARCHAR(255), IN Country VARCHAR(255), IN PostalCode VARCHAR(255), IN CustomerType VARCHAR(255), IN DiscountType VARCHAR(255), IN DiscountValue DECIMAL(18,2), IN UserRoleType VARCHAR(255), IN IsApproved TINYINT(1), IN IsActive TINYINT(1), IN AdminUserAccountID CHAR(36), IN Mode INT)
BEGIN
    INSERT INTO UserAccount (UniqueID, UserName, UPassword, Email, Salutation, FirstName, LastName, Gender, MobileNo, PhoneNo, DOB, Occupation, Address1, Address2, City, StateProvince, Country, PostalCode, CustomerType, DiscountType, DiscountValue, UserRoleType, IsApproved, IsActive, AdminUserAccountID, CreatedDate)
    VALUES (UserAccountID, UserName, UPassword, Email, Salutation, FirstName, LastName, Gender, MobileNo, PhoneNo, DOB, Occupation, Address1, Address2, City, StateProvince, Country, PostalCode, CustomerType, DiscountType, DiscountValue, UserRoleType, IsApproved, IsActive, AdminUserAccountID, NOW(6))
    ON DUPLICATE KEY UPDATE UserName = VALUES(UserName), UPassword = VALUES(UPassword), Email = VALUES(Email), Salutation = VALUES(Salutation), FirstName = VALUES(FirstName), LastName = VALUES(LastName), Gender = VALUES(Gender), MobileNo = VALUES(MobileNo), PhoneNo = VALUES(PhoneNo), DOB = VALUES(DOB), Occupation = VALUES(Occupation), Address1 = VALUES(Address1), Address2 = VALUES(Address2), City = VALUES(City), StateProvince = VALUES(StateProvince), Country = VALUES(Country), PostalCode = VALUES(PostalCode), CustomerType = VALUES(CustomerType), DiscountType = VALUES(DiscountType), DiscountValue = VALUES(DiscountValue), UserRoleType = VALUES(UserRoleType), IsApproved = VALUES(IsApproved), IsActive = VALUES(IsActive), AdminUserAccountID = VALUES(AdminUserAccountID);
END //

CREATE PROCEDURE spRemoveUserAccount(IN UserAccountID CHAR(36))
BEGIN
    DELETE FROM UserAccount WHERE UniqueID = UserAccountID;
END //

DELIMITER ;
