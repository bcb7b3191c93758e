DROP PROCEDURE IF EXISTS DetailTAAnnexureDel;
DELIMITER //
CREATE PROCEDURE DetailTAAnnexureDel(IN `@TAAnnexureid` BIGINT)
BEGIN
  DELETE FROM DetailTAAnnexure WHERE TAAnnexureid = `@TAAnnexureid`;
END //
DELIMITER ;
