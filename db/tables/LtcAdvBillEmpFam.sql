CREATE TABLE LtcAdvBillEmpFam (
  TokenNo BIGINT NOT NULL,
  MemberNo INT NOT NULL,
  MemberName VARCHAR(100),
  Age INT,
  Gender VARCHAR(1),
  RelationShip INT,
  OneTwoWay VARCHAR(1),
  JourneyDate VARCHAR(10),
  TicketNo VARCHAR(15),
  TicketAmt BIGINT,
  PRIMARY KEY (TokenNo, MemberNo)
);
