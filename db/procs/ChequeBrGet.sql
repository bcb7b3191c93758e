DROP PROCEDURE IF EXISTS ChequeBrGet;
DELIMITER //
CREATE PROCEDURE ChequeBrGet(`@TokenNo` BIGINT)
BEGIN
  SELECT b.NoofCheques, b.DdoorInd,
    (SELECT MAX(i.IndCode) FROM ChequeInd i WHERE i.TokenNo = b.TokenNo) AS IndCode
  FROM ChequeBr b WHERE b.TokenNo = `@TokenNo`;
END //
DELIMITER ;
