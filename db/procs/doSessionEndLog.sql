DROP PROCEDURE IF EXISTS doSessionEndLog;
DELIMITER //
CREATE PROCEDURE doSessionEndLog(IN `@id` BIGINT)
BEGIN
  UPDATE SessionLog SET EndTime = NOW() WHERE id = `@id`;
  -- the session is over: release the user's "already logged in" lock
  DELETE FROM UsersAvailable WHERE UserId = (SELECT UserId FROM SessionLog WHERE id = `@id`);
END //
DELIMITER ;
