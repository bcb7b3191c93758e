DROP PROCEDURE IF EXISTS CheckElRecexists;
DELIMITER //
CREATE PROCEDURE CheckElRecexists(IN `@GpfNo` VARCHAR(10), IN `@Gpfsuffix` VARCHAR(5))
BEGIN
  SELECT TokenNo FROM ELBr WHERE GpfNo = `@GpfNo` AND GpfSuffix = `@Gpfsuffix`;
END //
DELIMITER ;
