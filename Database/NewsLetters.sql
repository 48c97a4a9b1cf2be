-- Newsletters (NewsLettersDB).

CREATE TABLE NewsLetters (
    UniqueID CHAR(36) NOT NULL,
    EmailSubject VARCHAR(255) NULL,
    EmailMessage TEXT NULL,
    IsNewsLetterSent TINYINT(1) NULL,
    UserAccountID CHAR(36) NULL,
    IsActive TINYINT(1) NULL,
    CreatedDate DATETIME(6) NOT NULL,
    PRIMARY KEY (UniqueID)
);

DELIMITER //

CREATE PROCEDURE spGetNewsLetters(IN NewsLettersID CHAR(36), IN Keyword VARCHAR(255))
BEGIN
    SELECT t.* FROM NewsLetters t
    WHERE (NewsLettersID IS NULL OR t.UniqueID = NewsLettersID)
        AND (Keyword IS NULL OR (t.EmailSubject LIKE CONCAT('%', Keyword, '%')))
    ORDER BY t.CreatedDate;
END //

CREATE PROCEDURE spAddOrUpdateNewsLetters(IN NewsLettersID CHAR(36), IN EmailSubject VARCHAR(255), IN EmailMessage TEXT, IN IsNewsLetterSent TINYINT(1), IN CreatedBy CHAR(36), IN IsActive TINYINT(1))
BEGIN
    INSERT INTO NewsLetters (UniqueID, EmailSubject, EmailMessage, IsNewsLetterSent, UserAccountID, IsActive, CreatedDate)
    VALUES (NewsLettersID, EmailSubject, EmailMessage, IsNewsLetterSent, CreatedBy, IsActive, NOW(6))
    ON DUPLICATE KEY UPDATE EmailSubject = VALUES(EmailSubject), EmailMessage = VALUES(EmailMessage), IsNewsLetterSent = VALUES(IsNewsLetterSent), UserAccountID = VALUES(UserAccountID), IsActive = VALUES(IsActive);
END //

DELIMITER ;
