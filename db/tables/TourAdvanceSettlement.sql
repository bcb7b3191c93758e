CREATE TABLE TourAdvanceSettlement (
  TokenNo BIGINT NOT NULL,
  AdvTokenNo BIGINT NOT NULL,
  Gpfno VARCHAR(20) NOT NULL,
  GpfSuffix VARCHAR(10) NOT NULL,
  AdvAmount BIGINT,
  NetAmount BIGINT,
  GrossAmount BIGINT,
  ChallanNo VARCHAR(20),
  ChallanAmount BIGINT,
  ChallanDate VARCHAR(10),
  Dtofcompletion DATETIME,
  DtbillSubmission DATETIME,
  PRIMARY KEY (TokenNo, AdvTokenNo, Gpfno, GpfSuffix)
);
