-- Contact-form messages (ContactUsDB).

CREATE TABLE ContactUs (
    UniqueID CHAR(36) NOT NULL,
    Name VARCHAR(255) NULL,
    CAddress VARCHAR(255) NULL,
    CompanyName VARCHAR(255) NULL,
    City VARCHAR(255) NULL,
    PhoneNo VARCHAR(255) NULL,
    Country VARCHAR(255) NULL,
    Email VARCHAR(255) NULL,
    CSubject VARCHAR(255) NULL,
    CMessage TEXT NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetContactUs(IN ContactUsID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM ContactUs t
    WHERE (ContactUsID IS NULL OR t.UniqueID = ContactUsID)
        AND (Keyword IS NULL OR (t.Name LIKE CONCAT('%', Keyword, '%') OR t.CompanyName LIKE CONCAT('%', Keyword, '%') OR t.PhoneNo LIKE CONCAT('%', Keyword, '%') OR t.Email LIKE CONCAT('%', Keyword, '%') OR t.CSubject LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateContactUs(IN ContactUsID CHAR(36), IN Name VARCHAR(255), IN CAddress VARCHAR(255), IN CompanyName VARCHAR(255), IN City VARCHAR(255), IN PhoneNo VARCHAR(255), IN Country VARCHAR(255), IN Email VARCHAR(255), IN CSubject VARCHAR(255), IN CMessage TEXT, IN IsActive TINYINT(1))
BEGIN
    INSERT INTO ContactUs (UniqueID, Name, CAddress, CompanyName, City, PhoneNo, Country, Email, CSubject, CMessage, IsActive, CreatedDate)
    VALUES (ContactUsID, Name, CAddress, CompanyName, City, PhoneNo, Country, Email, CSubject, CMessage, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE Name = VALUES(Name), CAddress = VALUES(CAddress), CompanyName = VALUES(CompanyName), City = VALUES(City), PhoneNo = VALUES(PhoneNo), Country = VALUES(Country), Email = VALUES(Email), CSubject = VALUES(CSubject), CMessage = VALUES(CMessage), IsActive = VALUES(IsActive);
END //

DELIMITER ;
