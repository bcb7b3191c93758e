CREATE TABLE TourAdvanceDet (
  TokenNo BIGINT NOT NULL,
  GpfNo VARCHAR(20) NOT NULL,
  GpfSuffix VARCHAR(5) NOT NULL,
  Amount BIGINT,
  PRIMARY KEY (TokenNo, GpfNo, GpfSuffix)
);
