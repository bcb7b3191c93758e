DROP PROCEDURE IF EXISTS GetMhAbst;
DELIMITER //
CREATE PROCEDURE GetMhAbst()
BEGIN
  -- The major-head abstract of the register just written.
  SELECT mhcode, sano, CAST(SUM(mgross) AS SIGNED) AS mtgross, CAST(SUM(mtrans) AS SIGNED) AS mttrans, CAST(SUM(mcash) AS SIGNED) AS mtcash,
    CAST(SUM(mtotal) AS SIGNED) AS mttotal, CAST(SUM(mvoc) AS SIGNED) AS mtvoc
  FROM MhAbst WHERE mhcode <> '' GROUP BY sano, mhcode ORDER BY sano, mhcode;
END //
DELIMITER ;
