-- One audited action (AuditTrailDB).

CREATE TABLE AuditTrail (
    UniqueID CHAR(36) NOT NULL,
    ReferenceID CHAR(36) NULL,
    IPAddress VARCHAR(255) NULL,
    Remarks TEXT NULL,
    UserAccountID CHAR(36) NULL,
    AdminUserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetAuditTrail(IN AuditTrailID CHAR(36), IN ReferenceID CHAR(36))
BEGIN
    SELECT t.* FROM AuditTrail t
    WHERE (AuditTrailID IS NULL OR t.UniqueID = AuditTrailID)
        AND (ReferenceID IS NULL OR t.ReferenceID = ReferenceID)
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateAuditTrail(IN AuditTrailID CHAR(36), IN ReferenceID CHAR(36), IN IPAddress VARCHAR(255), IN Remarks TEXT, IN UserAccountID CHAR(36), IN AdminUserAccountID CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO AuditTrail (UniqueID, ReferenceID, IPAddress, Remarks, UserAccountID, AdminUserAccountID, IsActive, CreatedDate)
    VALUES (AuditTrailID, ReferenceID, IPAddress, Remarks, UserAccountID, AdminUserAccountID, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE ReferenceID = VALUES(ReferenceID), IPAddress = VALUES(IPAddress), Remarks = VALUES(Remarks), UserAccountID = VALUES(UserAccountID), AdminUserAccountID = VALUES(AdminUserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
