DROP PROCEDURE IF EXISTS TPFSave;
DELIMITER //
CREATE PROCEDURE TPFSave(IN `@TokenNo` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  -- The TPF bill's lines are keyed: the token is marked audited at this level with its sub-categories.
  CALL TokenAuditedAtLevel(`@TokenNo`, `@billSub1`, `@billSub2`);
END //
DELIMITER ;
