DROP PROCEDURE IF EXISTS MarriageUpt;
DELIMITER //
CREATE PROCEDURE MarriageUpt(`@TokenNo` BIGINT, `@GpfNo` VARCHAR(10), `@GpfSuffix` VARCHAR(5), `@Name` VARCHAR(100), `@Designation` VARCHAR(100),
  `@SanctionOrderNo` VARCHAR(50), `@SanctionDate` VARCHAR(10), `@Sex` VARCHAR(1), `@ToWhom` INT, `@MarriageDate` VARCHAR(10),
  `@AmtSanctioned` BIGINT, `@NoofInstallments` INT, `@billSub1` VARCHAR(6), `@billSub2` VARCHAR(6), `@UserTypeId` TINYINT UNSIGNED, `@UserID` VARCHAR(10))
BEGIN
  UPDATE MarriageBr SET GpfNo = `@GpfNo`, GpfSuffix = `@GpfSuffix`, Name = `@Name`, Designation = `@Designation`,
    SanctionOrderNo = `@SanctionOrderNo`, SanctionDate = `@SanctionDate`, Sex = `@Sex`, ToWhom = `@ToWhom`, MarriageDate = `@MarriageDate`,
    AmtSanctioned = `@AmtSanctioned`, NoofInstallments = `@NoofInstallments`, UserTypeId = `@UserTypeId`, UserID = `@UserID`
  WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage SET BillSub1 = IFNULL(NULLIF(`@billSub1`, ''), BillSub1), BillSub2 = IFNULL(NULLIF(`@billSub2`, ''), BillSub2),
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
