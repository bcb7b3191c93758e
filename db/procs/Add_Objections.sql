DROP PROCEDURE IF EXISTS Add_Objections;
DELIMITER //
CREATE PROCEDURE Add_Objections(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@ObjectionNo` INT, `@Descript` VARCHAR(50))
BEGIN
  INSERT INTO EmpObjections (EmpIdNo, EmpIdSuffix, ObjectionNo, Descript) VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@ObjectionNo`, `@Descript`)
  ON DUPLICATE KEY UPDATE Descript = `@Descript`;
END //
DELIMITER ;
