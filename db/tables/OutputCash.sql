CREATE TABLE OutputCash (
  `order` INT,
  cash BIGINT
);
