DROP PROCEDURE IF EXISTS TPFSave;
DELIMITER //
CREATE PROCEDURE TPFSave(IN `@TokenNo` BIGINT, IN `@billSub1` VARCHAR(6), IN `@billSub2` VARCHAR(6), IN `@UserTypeId` TINYINT UNSIGNED,
  IN `@UserID` VARCHAR(10))
BEGIN
  -- The TPF bill's lines are keyed: the token is marked audited at this level with its sub-categories.
  UPDATE CounterStage SET BillSub1 = IFNULL(`@billSub1`, BillSub1), BillSub2 = `@billSub2`,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
