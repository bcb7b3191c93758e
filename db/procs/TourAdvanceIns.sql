DROP PROCEDURE IF EXISTS TourAdvanceIns;
DELIMITER //
CREATE PROCEDURE TourAdvanceIns(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(20), IN `@GpfSuffix` VARCHAR(5), IN `@Amount` BIGINT)
BEGIN
  -- One employee's advance in the bill; the page writes every line again on each save, so a line already there is updated.
  INSERT INTO TourAdvanceDet (TokenNo, GpfNo, GpfSuffix, Amount) VALUES (`@TokenNo`, `@GpfNo`, `@GpfSuffix`, `@Amount`)
  ON DUPLICATE KEY UPDATE Amount = `@Amount`;
END //
DELIMITER ;
