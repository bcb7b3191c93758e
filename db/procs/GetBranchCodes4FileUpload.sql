DROP PROCEDURE IF EXISTS GetBranchCodes4FileUpload;
DELIMITER //
CREATE PROCEDURE GetBranchCodes4FileUpload(IN `@TOCode` VARCHAR(4))
BEGIN
  -- Bank branches an ECS file may credit ('AAAA': every office's).
  SELECT DISTINCT RBI_CODE, CONCAT(IFNULL(BR_NAME, ''), ', ', IFNULL(BR_CITY, '')) AS Branch_Address
  FROM BranchMas WHERE `@TOCode` = 'AAAA' OR TOCode = `@TOCode`;
END //
DELIMITER ;
