DROP PROCEDURE IF EXISTS GpfDetailsByTokenNo;
DELIMITER //
CREATE PROCEDURE GpfDetailsByTokenNo(IN `@TokenNo` BIGINT)
BEGIN
  SELECT gpf_ppo, gpfsuffix FROM P1 WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
