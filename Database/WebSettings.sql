-- Mail and company settings (WebSettingsDB).

CREATE TABLE WebSettings (
    UniqueID CHAR(36) NOT NULL,
    SMTPserver VARCHAR(255) NULL,
    SMTPUserName VARCHAR(255) NULL,
    SMTPpassword VARCHAR(255) NULL,
    SMTPPort INT NULL,
    ContactEmailAddress VARCHAR(255) NULL,
    SalesEmailAddress VARCHAR(255) NULL,
    FromEmailAddress VARCHAR(255) NULL,
    ToEmailAddress VARCHAR(255) NULL,
    CCEmailAddress VARCHAR(255) NULL,
    BCCEmailAddress VARCHAR(255) NULL,
    CompanyAddress TEXT NULL,
    CompanyFullName VARCHAR(255) NULL,
    CompanyShortName VARCHAR(255) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetSettings(IN SettingsID CHAR(36))
BEGIN
    SELECT t.* FROM WebSettings t
    WHERE (SettingsID IS NULL OR t.UniqueID = SettingsID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateWebSettings(IN SettingsID CHAR(36), IN SMTPserver VARCHAR(255), IN SMTPUserName VARCHAR(255), IN SMTPpassword VARCHAR(255), IN SMTPPort INT, IN ContactEmailAddress VARCHAR(255), IN SalesEmailAddress VARCHAR(255), IN FromEmailAddress VARCHAR(255), IN ToEmailAddress VARCHAR(255), IN CCEmailAddress VARCHAR(255), IN BCCEmailAddress VARCHAR(255), IN CompanyAddress TEXT, IN CompanyFullName VARCHAR(255), IN CompanyShortName VARCHAR(255), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO WebSettings (UniqueID, SMTPserver, SMTPUserName, SMTPpassword, SMTPPort, ContactEmailAddress, SalesEmailAddress, FromEmailAddress, ToEmailAddress, CCEmailAddress, BCCEmailAddress, CompanyAddress, CompanyFullName, CompanyShortName, IsActive, CreatedDate)
    VALUES (SettingsID, SMTPserver, SMTPUserName, SMTPpassword, SMTPPort, ContactEmailAddress, SalesEmailAddress, FromEmailAddress, ToEmailAddress, CCEmailAddress, BCCEmailAddress, CompanyAddress, CompanyFullName, CompanyShortName, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE SMTPserver = VALUES(SMTPserver), SMTPUserName = VALUES(SMTPUserName), SMTPpassword = VALUES(SMTPpassword), SMTPPort = VALUES(SMTPPort), ContactEmailAddress = VALUES(ContactEmailAddress), SalesEmailAddress = VALUES(SalesEmailAddress), FromEmailAddress = VALUES(FromEmailAddress), ToEmailAddress = VALUES(ToEmailAddress), CCEmailAddress = VALUES(CCEmailAddress), BCCEmailAddress = VALUES(BCCEmailAddress), CompanyAddress = VALUES(CompanyAddress), CompanyFullName = VALUES(CompanyFullName), CompanyShortName = VALUES(CompanyShortName), IsActive = VALUES(IsActive);
END //

DELIMITER ;
