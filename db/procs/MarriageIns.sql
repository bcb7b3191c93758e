DROP PROCEDURE IF EXISTS MarriageIns;
DELIMITER //
CREATE PROCEDURE MarriageIns(`@TokenNo` BIGINT, `@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(5), `@Name` VARCHAR(100), `@Designation` VARCHAR(100),
  `@SanctionOrderNo` VARCHAR(50), `@SanctionDate` VARCHAR(10), `@Sex` VARCHAR(1), `@ToWhom` INT, `@MarriageDate` VARCHAR(10),
  `@AmtSanctioned` BIGINT, `@NoofInstallments` INT, `@billSub1` VARCHAR(6), `@billSub2` VARCHAR(6), `@UserTypeId` TINYINT UNSIGNED, `@UserID` VARCHAR(10))
BEGIN
  -- the advance's details, and the token marked audited at this level with its sub-categories
  INSERT INTO MarriageBr (TokenNo, GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo, SanctionDate, Sex, ToWhom, MarriageDate,
    AmtSanctioned, NoofInstallments, UserTypeId, UserID)
  VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@Name`, `@Designation`, `@SanctionOrderNo`, `@SanctionDate`, `@Sex`, `@ToWhom`,
    `@MarriageDate`, `@AmtSanctioned`, `@NoofInstallments`, `@UserTypeId`, `@UserID`);
  UPDATE CounterStage SET BillSub1 = IFNULL(NULLIF(`@billSub1`, ''), BillSub1), BillSub2 = IFNULL(NULLIF(`@billSub2`, ''), BillSub2),
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
