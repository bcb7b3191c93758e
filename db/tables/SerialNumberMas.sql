CREATE TABLE SerialNumberMas (
  DoCode VARCHAR(5) NOT NULL,
  Prefix VARCHAR(20) NOT NULL DEFAULT '',
  FromNumber BIGINT NOT NULL,
  ToNumber BIGINT NOT NULL,
  PRIMARY KEY (DoCode, Prefix, FromNumber)
);
