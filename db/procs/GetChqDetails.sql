DROP PROCEDURE IF EXISTS GetChqDetails;
DELIMITER //
CREATE PROCEDURE GetChqDetails(IN `@chqno` VARCHAR(10))
BEGIN
  -- Amount of a payment already keyed against the cheque number.
  SELECT NPay FROM P1 WHERE CVno = `@chqno` ORDER BY InputDate DESC LIMIT 1;
END //
DELIMITER ;
