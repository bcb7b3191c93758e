DROP PROCEDURE IF EXISTS ChequeBrIns;
DELIMITER //
CREATE PROCEDURE ChequeBrIns(`@TokenNo` BIGINT, `@NoofCheques` INT, `@DdoorInd` VARCHAR(2))
BEGIN
  IF EXISTS (SELECT 1 FROM ChequeBr WHERE TokenNo = `@TokenNo`) THEN
    UPDATE ChequeBr SET NoofCheques = `@NoofCheques`, DdoorInd = `@DdoorInd` WHERE TokenNo = `@TokenNo`;
  ELSE
    INSERT INTO ChequeBr (TokenNo, NoofCheques, DdoorInd) VALUES (`@TokenNo`, `@NoofCheques`, `@DdoorInd`);
  END IF;
END //
DELIMITER ;
