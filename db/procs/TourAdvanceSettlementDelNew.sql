DROP PROCEDURE IF EXISTS TourAdvanceSettlementDelNew;
DELIMITER //
CREATE PROCEDURE TourAdvanceSettlementDelNew(IN `@TokenNo` BIGINT, IN `@GpfNo` VARCHAR(10), IN `@GpfSuffix` VARCHAR(5))
BEGIN
  -- The page passes the settled advance's token (grid row) here.
  DELETE FROM TourAdvanceSettlement WHERE AdvTokenNo = `@TokenNo` AND Gpfno = `@GpfNo` AND GpfSuffix = `@GpfSuffix`;
END //
DELIMITER ;
