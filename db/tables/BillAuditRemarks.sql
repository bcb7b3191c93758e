CREATE TABLE BillAuditRemarks (
  TokenNo BIGINT NOT NULL PRIMARY KEY,
  OverruleRemark VARCHAR(1000),
  NewAuditRule VARCHAR(1000)
);
