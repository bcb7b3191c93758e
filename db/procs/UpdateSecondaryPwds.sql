DROP PROCEDURE IF EXISTS UpdateSecondaryPwds;
DELIMITER //
CREATE PROCEDURE UpdateSecondaryPwds(IN `@DocText` LONGTEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(`@DocText`, 'count(/root/record)');
  WHILE i <= n DO
    UPDATE masUsers SET SecondaryPassword = ExtractValue(`@DocText`, CONCAT('/root/record[', i, ']/@secdpwd'))
    WHERE UserId = ExtractValue(`@DocText`, CONCAT('/root/record[', i, ']/@userid'));
    SET i = i + 1;
  END WHILE;
END //
DELIMITER ;
