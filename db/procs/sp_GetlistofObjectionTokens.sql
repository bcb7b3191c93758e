DROP PROCEDURE IF EXISTS sp_GetlistofObjectionTokens;
DELIMITER //
CREATE PROCEDURE sp_GetlistofObjectionTokens(IN `@transdate` DATETIME)
BEGIN
  -- Bills that had objections recorded on the given date.
  SELECT DISTINCT c.TokenNo, c.BillType, c.DOCode
  FROM CounterStage c JOIN BillObjections o ON o.TokenNo = c.TokenNo
  WHERE DATE(o.ObjectionDate) = DATE(`@transdate`)
  ORDER BY c.TokenNo;
END //
DELIMITER ;
