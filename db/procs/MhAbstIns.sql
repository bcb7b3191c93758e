DROP PROCEDURE IF EXISTS MhAbstIns;
DELIMITER //
CREATE PROCEDURE MhAbstIns(IN `@sano` VARCHAR(3), IN `@mhcode` VARCHAR(4), IN `@mgross` BIGINT, IN `@mtrans` BIGINT, IN `@mcash` BIGINT, IN `@mvoc` BIGINT, IN `@mtotal` BIGINT)
BEGIN
  INSERT INTO MhAbst (sano, mhcode, mgross, mtrans, mcash, mvoc, mtotal) VALUES (`@sano`, `@mhcode`, `@mgross`, `@mtrans`, `@mcash`, `@mvoc`, `@mtotal`);
END //
DELIMITER ;
