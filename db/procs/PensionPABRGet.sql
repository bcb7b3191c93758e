DROP PROCEDURE IF EXISTS PensionPABRGet;
DELIMITER //
CREATE PROCEDURE PensionPABRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, PenGroup, SanctionOrderNo, SanctionDate, PpoNo, Name, DateOfRetirement, PensionRS, PensionNoofday, DA, DANoofDays, MA,
    MANoofDays, Category, DeathDate, ActualPension, PHF, PFSF, FA, IT, CR, FR, Others
  FROM PensionPABr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
