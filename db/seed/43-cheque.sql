-- Cheque section: bills passed by audit (pass order made) and their cheques at each later stage (office 0101, keys 43xxx).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BillStatus,
  PresentedDate, passeddate, InputDate) VALUES
  (202601010043001, '0101', '205400095AA0101', '10001', '100000', 150000, 1, 'u1', '0', 7, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202601010043002, '0101', '220201101AA0203', '10002', '110000', 90000, 1, 'u1', '0', 7, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202601010043003, '0101', '205400095AA0209', '10001', '110000', 60000, 1, 'u1', '0', 7, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202601010043004, '0101', '205400095AA0101', '10001', '100000', 70000, 1, 'u1', '1', 7, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202601010043005, '0101', '205400095AA0101', '10001', '100000', 40000, 1, 'u1', '0', 4, '2026-12-01', NULL, NULL),
  (202601010043010, '0101', '220201101AA0203', '10002', '110000', 30000, 1, 'u1', '0', 12, '2026-11-20', '2026-11-25', '2026-11-21'),
  (202601010043011, '0101', '205400095AA0101', '10001', '100000', 80000, 1, 'u1', '0', 12, '2026-11-20', '2026-11-25', '2026-11-21'),
  (202601010043012, '0101', '220201101AA0203', '10002', '110000', 12500, 1, 'u1', '0', 12, '2026-11-20', '2026-11-25', '2026-11-21'),
  (202601010043013, '0101', '220201101AA0203', '10002', '110000', 177777777, 1, 'u1', '0', 12, '2026-11-20', '2026-11-25', '2026-11-21'),
  (202601010043020, '0101', '220201101AA0203', '10002', '110000', 45000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043021, '0101', '220201101AA0203', '10002', '110000', 8000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043022, '0101', '205400095AA0101', '10001', '100000', 25000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043023, '0101', '205400095AA0101', '10001', '100000', 33000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043024, '0101', '205400095AA0101', '10001', '100000', 26000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043030, '0101', '220201101AA0203', '10002', '110000', 52000, 1, 'u1', '0', 11, '2026-11-10', '2026-11-15', '2026-11-11');

INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy)
SELECT TokenNo, 'B', passeddate, BillAmount, 0, 1, 'u4' FROM CounterStage
WHERE TokenNo BETWEEN 202601010043000 AND 202601010043999 AND passeddate IS NOT NULL;

-- Cheques entered (status 12) and waiting for numbers, two numbered and waiting for printing (one of crores), and printed ones.
INSERT INTO ChequeBr (TokenNo, NoofCheques, DdoorInd) VALUES
  (202601010043010, 2, 'I'), (202601010043011, 1, 'D'), (202601010043012, 1, 'I'), (202601010043020, 2, 'I'),
  (202601010043021, 1, 'I'), (202601010043022, 1, 'D'), (202601010043023, 1, 'I'), (202601010043024, 1, 'D'),
  (202601010043030, 2, 'I'), (202601010043013, 1, 'I');

INSERT INTO ChequeDO (DOChequeID, TOCode, DOCode, Amount, NoofTokens, ChequeNo, ChequeDate, ChequePrinted) VALUES
  (43022, '0101', '10001', 25000, 1, '430220', '2026-11-16', 1),
  (43024, '0101', '10001', 26000, 1, '430240', '2026-11-16', 1);

INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, IndCode, TOCode, DOChequeID, ChequeNo, ChequeAlpha,
  ChequeDate, ChequePrinted, ChqDyDate, ChqDeliveredTo, ChqDeliveredBy) VALUES
  (202601010043010, 'i', 1, 'K. Murugan', 18000, '10002', NULL, '0101', NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL),
  (202601010043010, 'i', 2, 'P. Selvi', 12000, '10002', NULL, '0101', NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL),
  (202601010043011, 'd', 1, 'Treasury Officer, Chennai', 80000, '10001', NULL, '0101', NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL),
  (202601010043012, 'i', 1, 'M. Anand', 12500, '10002', NULL, '0101', NULL, '430120', 'AB', '2026-12-10', 0, NULL, NULL, NULL),
  (202601010043013, 'i', 1, 'V. Gopal', 177777777, '10002', NULL, '0101', NULL, '430130', 'AB', '2026-12-10', 0, NULL, NULL, NULL),
  (202601010043020, 'i', 1, 'A. Raman', 25000, '10002', NULL, '0101', NULL, '430201', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043020, 'i', 2, 'B. Latha', 20000, '10002', NULL, '0101', NULL, '430202', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043021, 'i', 1, 'C. Mani', 8000, '10002', NULL, '0101', NULL, '430210', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043022, 'd', 1, 'Treasury Officer, Chennai', 25000, '10001', NULL, '0101', 43022, '430220', 'AB', '2026-11-16', 1,
    '2026-11-18', 'R. Clerk', 'u1'),
  (202601010043023, 'i', 1, 'D. Kannan', 33000, '10001', NULL, '0101', NULL, '430230', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043024, 'd', 1, 'Treasury Officer, Chennai', 26000, '10001', NULL, '0101', 43024, '430240', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043030, 'i', 1, 'E. Prabhu', 30000, '10002', NULL, '0101', NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL);

-- A cheque user of this section's own, whose password the change-password job changes.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u43007', 'Cheque 43', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 7, 'A', '0101');

-- Statuses of the cheque stage, and those a cheque user may reset a not-tallied bill (status 11) to.
INSERT IGNORE INTO BillStatusMas (BillStatus, BillStatusDesc) VALUES
  (8, 'Cheque Printed'), (11, 'Cheque Amount Not Tallied'), (12, 'Cheque Details Entered');
INSERT INTO BillStatusUserType (UserTypeId, BillStatus) VALUES (7, 7), (7, 12);

-- Offices 4301 and 4302 of this section's own, PAOs with a cheque user each (u43107, u43207): in 4301 seven cheques
-- wait for numbers (four individual, three of DDOs); in 4302 one numbered cheque waits for printing.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level, PassOrderSign1, PassOrderSign2,
  HillStation, bpbudget, TokenYear)
VALUES ('4301', 'PAO - Cheque Test', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '4301', 3,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026),
  ('4302', 'PAO - Cheque Print Test', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '4302', 3,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026);
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u43107', 'Cheque 4301', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 7, 'A', '4301'),
  ('u43207', 'Cheque 4302', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 7, 'A', '4302');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BillStatus,
  PresentedDate, passeddate, InputDate) VALUES
  (202643010043101, '4301', '220201101AA0203', '43001', '110000', 30000, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202643010043102, '4301', '220201101AA0203', '43001', '110000', 20000, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202643010043103, '4301', '205400095AA0101', '43003', '100000', 21000, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202643010043104, '4301', '205400095AA0101', '43004', '100000', 22000, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202643010043105, '4301', '205400095AA0101', '43005', '100000', 23000, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02'),
  (202643020043201, '4302', '220201101AA0203', '43002', '110000', 4321, 1, 'u1', '0', 12, '2026-12-01', '2026-12-05', '2026-12-02');
INSERT INTO ChequeBr (TokenNo, NoofCheques, DdoorInd) VALUES
  (202643010043101, 2, 'I'), (202643010043102, 2, 'I'), (202643010043103, 1, 'D'), (202643010043104, 1, 'D'),
  (202643010043105, 1, 'D'), (202643020043201, 1, 'I');
INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, TOCode, ChequeNo, ChequeAlpha, ChequeDate, ChequePrinted) VALUES
  (202643010043101, 'i', 1, 'F. Babu', 18000, '43001', '4301', NULL, NULL, NULL, 0),
  (202643010043101, 'i', 2, 'G. Rani', 12000, '43001', '4301', NULL, NULL, NULL, 0),
  (202643010043102, 'i', 1, 'H. Devan', 15000, '43001', '4301', NULL, NULL, NULL, 0),
  (202643010043102, 'i', 2, 'J. Meena', 5000, '43001', '4301', NULL, NULL, NULL, 0),
  (202643010043103, 'd', 1, 'Treasury Officer, Chennai', 21000, '43003', '4301', NULL, NULL, NULL, 0),
  (202643010043104, 'd', 1, 'Treasury Officer, Chennai', 22000, '43004', '4301', NULL, NULL, NULL, 0),
  (202643010043105, 'd', 1, 'Treasury Officer, Chennai', 23000, '43005', '4301', NULL, NULL, NULL, 0),
  (202643020043201, 'i', 1, 'N. Priya', 4321, '43002', '4302', '432010', 'AB', '2026-12-10', 0);

-- Two bills with one printed, undelivered cheque each, for the cheque issue's Clear between tokens (43060, 43061).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, ecs, BillStatus,
  PresentedDate, passeddate, InputDate) VALUES
  (202601010043060, '0101', '205400095AA0101', '10001', '100000', 15000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11'),
  (202601010043061, '0101', '205400095AA0101', '10001', '100000', 16000, 1, 'u1', '0', 8, '2026-11-10', '2026-11-15', '2026-11-11');
INSERT INTO ChequeInd (TokenNo, ChequeType, MemberNo, MemberName, Amount, DOCode, IndCode, TOCode, DOChequeID, ChequeNo, ChequeAlpha,
  ChequeDate, ChequePrinted, ChqDyDate, ChqDeliveredTo, ChqDeliveredBy) VALUES
  (202601010043060, 'i', 1, 'G. Ravi', 15000, '10001', NULL, '0101', NULL, '430600', 'AB', '2026-11-16', 1, NULL, NULL, NULL),
  (202601010043061, 'i', 1, 'H. Uma', 16000, '10001', NULL, '0101', NULL, '430610', 'AB', '2026-11-16', 1, NULL, NULL, NULL);
