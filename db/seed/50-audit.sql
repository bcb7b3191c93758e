-- Audit: bill types with their sub-categories and audit forms, and tokens as the counter and input leave them.
INSERT IGNORE INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR) VALUES
  ('050000', 'Provident Fund Bills', '40', 'N', 1, NULL, NULL, 'F', 'F'),
  ('050100', 'GPF Temporary Advance', NULL, NULL, 2, '../audit/GpfAispf.aspx', NULL, NULL, NULL),
  ('050400', 'GPF Final Settlement', NULL, NULL, 2, '../audit/GpfAispf.aspx', NULL, NULL, NULL),
  ('070000', 'Loans and Advances Bills', '45', 'Y', 1, NULL, NULL, 'L', 'L'),
  ('070100', 'Computer Advance', NULL, NULL, 2, '../audit/Comp_Misc_Adv.aspx', NULL, NULL, NULL),
  ('070200', 'Miscellaneous Advance', NULL, NULL, 2, '../audit/Comp_Misc_Adv.aspx', NULL, NULL, NULL),
  ('070300', 'Education Advance', NULL, NULL, 2, '../audit/EducationAdvance.aspx', NULL, NULL, NULL),
  ('070400', 'Festival Advance', NULL, NULL, 2, '../audit/FestivalAdvance.aspx', NULL, NULL, NULL),
  ('120100', 'Commutation of Pension', NULL, NULL, 2, '../audit/Computation.aspx', NULL, NULL, NULL),
  ('120200', 'Death cum Retirement Gratuity', NULL, NULL, 2, '../audit/Dcrg.aspx', NULL, NULL, NULL),
  ('120300', 'Earned Leave Encashment', NULL, NULL, 2, '../audit/EL.aspx', NULL, NULL, NULL),
  ('120400', 'Family Benefit Fund', NULL, NULL, 2, '../audit/Fbf.aspx', NULL, NULL, NULL),
  ('130100', 'Grants-in-aid', NULL, NULL, 2, '../audit/GrantsBill.aspx', NULL, NULL, NULL),
  ('130200', 'Grants-in-aid (part drawal)', NULL, NULL, 2, '../audit/grantIR.aspx', NULL, NULL, NULL),
  ('140000', 'Travelling Allowance Bills', '27', 'Y', 1, NULL, NULL, 'C', 'C'),
  ('140100', 'Tour Advance Settlement', NULL, NULL, 2, '../audit/DetailedTourAdvance.aspx', NULL, NULL, NULL),
  ('150000', 'Book Adjustment Bills', '50', 'N', 1, NULL, NULL, 'A', 'A'),
  ('150100', 'Book Adjustment', NULL, NULL, 2, '../audit/Adjustment.aspx', NULL, NULL, NULL),
  ('160000', 'Refund Bills', '55', 'N', 1, NULL, NULL, 'R', 'R'),
  ('160100', 'Deposit Refund', NULL, NULL, 2, '../audit/DepositRefund.aspx', NULL, NULL, NULL);

-- Tokens issued at the counter (status 1) and keyed by the input desk, waiting for Auditor1; two (50015, 50016) at Auditor-2's
-- stage (status 3) for the token entry correction and the status reset.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050001, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:00:00', 'C', '2026-12-01 11:00:00'),
  (202601010050002, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:05:00', 'C', '2026-12-01 11:00:00'),
  (202601010050003, '0101', '205400095AA0209', '10001', '070000', 40000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:10:00', 'C', '2026-12-01 11:00:00'),
  (202601010050004, '0101', '205400095AA0209', '10001', '120000', 150000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:04:00', 'C', '2026-12-01 11:00:00'),
  (202601010050005, '0101', '205400095AA0209', '10001', '120000', 300000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:05:00', 'C', '2026-12-01 11:00:00'),
  (202601010050006, '0101', '205400095AA0209', '10001', '160000', 2500, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:06:00', 'C', '2026-12-01 11:00:00'),
  (202601010050007, '0101', '205400095AA0209', '10001', '140000', 1500, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:07:00', 'C', '2026-12-01 11:00:00'),
  (202601010050008, '0101', '205400095AA0209', '10001', '120000', 60000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:08:00', 'C', '2026-12-01 11:00:00'),
  (202601010050009, '0101', '205400095AA0209', '10001', '070000', 20000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:09:00', 'C', '2026-12-01 11:00:00'),
  (202601010050010, '0101', '205400095AA0209', '10001', '120000', 5000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:10:00', 'C', '2026-12-01 11:00:00'),
  (202601010050011, '0101', '205400095AA0209', '10001', '070000', 10000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:11:00', 'C', '2026-12-01 11:00:00'),
  (202601010050012, '0101', '205400095AA0209', '10001', '050000', 30000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:12:00', 'C', '2026-12-01 11:00:00'),
  (202601010050013, '0101', '205400095AA0209', '10001', '130000', 95000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:13:00', 'C', '2026-12-01 11:00:00'),
  (202601010050014, '0101', '205400095AA0209', '10001', '130000', 40000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:14:00', 'C', '2026-12-01 11:00:00'),
  (202601010050015, '0101', '205400095AA0209', '10001', '110000', 7000, 10, 'u1', '', '0', 0, 3, '2026-12-01 10:15:00', 'C', '2026-12-01 11:00:00'),
  (202601010050016, '0101', '205400095AA0209', '10001', '110000', 8000, 10, 'u1', '', '0', 0, 3, '2026-12-01 10:16:00', 'C', '2026-12-01 11:00:00'),
  (202601010050017, '0101', '205400095AA0209', '10001', '110000', 9000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:17:00', 'C', '2026-12-01 11:00:00');

-- GPF subscribers, designations and advance limits the audit forms look up.
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES
  ('50001', 'AGS', 'R. Kumar', '1970-05-10', '2030-05-31', 'F'),
  ('50002', 'AGS', 'S. Lakshmi', '1966-12-02', '2026-12-31', 'F'),
  ('50003', 'AIS', 'P. Raman', '1975-01-20', '2035-01-31', 'F');
INSERT IGNORE INTO DesignationMas (Designation) VALUES ('Assistant'), ('Superintendent'), ('Teacher');
INSERT INTO LoanAdvanceLimit (LoanNatureID, MinBasic, MaxAmount, MaxInstalments) VALUES ('C', 10000, 50000, 60);

-- Audit check items (stage A) and system objections (stage S) of the bill types here.
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('070000', 100, 'S', 'Bill amount exceeds the maximum advance'),
  ('070000', 101, 'S', 'Instalments exceed the maximum allowed'),
  ('070000', 102, 'S', 'Basic pay below the minimum for the advance');
INSERT INTO EducationCourseMas (CourseType, CourseDesc, Amount, MaxInstalments) VALUES
  ('E1', 'Degree Course', 20000, 20),
  ('E2', 'Professional Course', 50000, 40);
INSERT INTO FestivalMas (FestivalCode, FestivalName, FestDate) VALUES (1, 'Pongal', '2027-01-14'), (2, 'Deepavali', '2026-11-08');
INSERT INTO FestivalAdvanceAmt (TOCode, Amount) VALUES ('0101', 5000);
INSERT INTO FbfClaimType (TypeofClaim, Cdesc, ClaimAmount) VALUES
  ('1', 'Immediate Relief', 5000), ('2', 'Final Settlement', 145000), ('3', 'Final Settlement (AIS)', 150000);
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr) VALUES
  ('140000', 200, 'S', 'Sum of the settlements does not match the bill amount'),
  ('160000', 100, 'S', 'Credit of the deposit not verified'),
  ('160000', 101, 'S', 'Refunds exceed the deposit amount'),
  ('050000', 100, 'S', 'Sanction order not given'),
  ('050000', 106, 'S', 'Bill amount exceeds the admissible amount');
-- AG authorisations registered under tapals (PreAudit final-settlement registers) for the DCRG and GPF tokens.
INSERT INTO Final_Settlement (TokenNo, DDOCode, TapalNo, TapalDate, AGAuthNo, AGAuthDate, Name, Designation, PPOGPFNo, DOR, Amount, Status, TOCode) VALUES
  (NULL, '10001', 'T50005', '2026-11-20', 'AG50005', '2026-11-15', 'M. Selvi', NULL, 'PPO50005', '2026-10-31', 305000, 'DCRG', '0101'),
  (NULL, '10001', 'T50012', '2026-11-21', 'AG50012', '2026-11-16', 'S. Lakshmi', NULL, '50002-AGS', '2026-12-31', 30000, 'GPF', '0101');
-- A deposit with an earlier refund, for the deposit refund token.
INSERT INTO DepositMaster (DepositNo, RemittersName, Deposit_Type, DepositDate, DepositAmount, BankChallanNumber, DPCode, RefAuthority, DepositPlace, Purpose, TOCode)
VALUES (202601010050006, 'V. Murugan', 'EMD', '2026-06-10', 10000, 'BC50006', '843500101AA0001', 'Collector', 'Chennai', 'Earnest money', '0101');
INSERT INTO DepositRefundBr (TokenNo, DepositNo, RefundOrderNo, PaymentDate, RefAuth, DateOfRefund, ToWhom, DOCode, DPCode, RefundAmt, UserTypeId, UserID)
VALUES (202601010050090, 202601010050006, 'RO/50090', '01/09/2026', 'COL', '01/09/2026', 'V. Murugan', '10001', '843500101AA0001', 4000, 4, 'u4');
-- The check items are numbered apart from the counter's: the objection memo finds an item by its number in every stage.
INSERT IGNORE INTO Query (BillType, Orders, Stage, Descr, Descr3) VALUES
  ('150100', 50001, 'A', 'Earlier token and adjustment amount verified', 'Earlier token and adjustment amount verified - not in order'),
  ('150100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('070100', 50001, 'A', 'Sanction order of the competent authority enclosed', 'Sanction order of the competent authority enclosed - not in order'),
  ('070100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('070200', 50001, 'A', 'Sanction order of the competent authority enclosed', 'Sanction order of the competent authority enclosed - not in order'),
  ('070200', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('070300', 50001, 'A', 'Course admission and sanction verified', 'Course admission and sanction verified - not in order'),
  ('070300', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('070400', 50001, 'A', 'Festival and number of persons verified', 'Festival and number of persons verified - not in order'),
  ('070400', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('120100', 50001, 'A', 'Pension payment order and commutation sanction verified', 'Pension payment order and commutation sanction verified - not in order'),
  ('120100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('120200', 50001, 'A', 'AG authorisation of the gratuity verified', 'AG authorisation of the gratuity verified - not in order'),
  ('120200', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('120300', 50001, 'A', 'Leave at credit and sanction verified', 'Leave at credit and sanction verified - not in order'),
  ('120300', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('120400', 50001, 'A', 'Death certificate and claim verified', 'Death certificate and claim verified - not in order'),
  ('120400', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('130100', 50001, 'A', 'Grant sanction and utilisation certificate enclosed', 'Grant sanction and utilisation certificate enclosed - not in order'),
  ('130100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('130200', 50001, 'A', 'Grant sanction and earlier drawals verified', 'Grant sanction and earlier drawals verified - not in order'),
  ('130200', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('140100', 50001, 'A', 'Tour advance and settlement particulars verified', 'Tour advance and settlement particulars verified - not in order'),
  ('140100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('160100', 50001, 'A', 'Deposit credit verified in the register', 'Deposit credit verified in the register - not in order'),
  ('160100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('050100', 50001, 'A', 'GPF balance and eligibility verified', 'GPF balance and eligibility verified - not in order'),
  ('050100', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer'),
  ('050400', 50001, 'A', 'AG authorisation of the final settlement verified', 'AG authorisation of the final settlement verified - not in order'),
  ('050400', 50002, 'A', 'Bill signed by the drawing officer', 'Bill not signed by the drawing officer');
-- A book adjustment audited by Auditor1 and Auditor2 and transferred to Auditor3 (status 5).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010050020, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 5, '2026-12-01 10:20:00', 'C', '2026-12-01 11:00:00', '150100');
INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID) VALUES
  (202601010050020, 'Y', '205400095AA0101', '202601010050001', '01/12/2026', 0, 'A', 3, 'u3');
-- Audit stages of a bill, and the earlier stages each auditor may send a bill back to.
INSERT IGNORE INTO BillStatusMas (BillStatus, BillStatusDesc) VALUES
  (2, 'Audited by Auditor-1'), (3, 'With Auditor-2'), (4, 'Audited by Auditor-2'), (5, 'With Auditor-3'), (6, 'Audited by Auditor-3'),
  (7, 'Passed'), (21, 'Returned with objections');
INSERT INTO BillStatusUserType (UserTypeId, BillStatus) VALUES (2, 1), (3, 1), (3, 3), (4, 1), (4, 3), (4, 5);
INSERT IGNORE INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('10001', '205400095AA0209', '2026-2027', '0101', 40000000, 10000000, 10000000, 10000000, 10000000, 0, 0, '110000', 0);
-- An ECS (non-salary) bill with its employees, the net, account and bank code encrypted as the ECS upload leaves them.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, Lnkcode, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050019, '0101', '205400095AA0209', '10001', '110000', 40800, 10, 'u1', '', '1', 'L50019', 0, 1, '2026-12-02 10:00:00', 'C', '2026-12-02 11:00:00');
INSERT INTO ECSMas (LinkCode, DOCode, BillNo, BillMonth, BillYear, BillNet, ECSNet, NOEmployee, DPCode, PAOSTOCode, BillType) VALUES
  ('L50019', '10001', '019', 11, 2026, 40800, 40800, 2, '205400095AA0209', '0101', '110000');
INSERT INTO ECSData (LinkCode, ECODE, BILLSLNO, NAME, BNET, ECSNET, BANKCODE, ACCTNO, docode, ecs, evalue) VALUES
  ('L50019', 'E50191', 1, 'A. Devi', 18500, 0, '', '', '10001', '1', 'Apx9AlXfNacD6SLoCpoo8tejf9ix3iWvEAcUCiTD4vekW2Rgg8IvNxLQ270OUh/EtY4IRmGWkAEBP/4lMKbIfw=='),
  ('L50019', 'E50192', 2, 'K. Arun', 22300, 0, '', '', '10001', '1', 'NH1yL3LtCK2SlgE0zShADFM4G/359ZMxwIOfVTAgh2P6wvXWHKT5L312AluSub/A98ZPMOTQsXeis40OTzTMtQ==');
-- An auditor of this section's own, whose password the change-password job changes.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u50002', 'Auditor 50', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 2, 'A', '0101');
-- Two pay bills keyed by the input desk whose MH code the MH-change user changed, waiting for approval.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050018, '0101', '205400095AA0101', '10001', '100000', 45000, 10, 'u1', '', '0', 0, 5, '2026-12-03 10:00:00', 'C', '2026-12-03 11:00:00'),
  (202601010050021, '0101', '205400095AA0101', '10001', '100000', 30000, 10, 'u1', '', '0', 0, 5, '2026-12-03 10:05:00', 'C', '2026-12-03 11:00:00');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010050018, 'P', 'C', '10001', '205400095AA0101', 50000, 5000, 45000, 1, 1, 0, 'u5', '2026-12-03 11:00:00'),
  (202601010050021, 'P', 'C', '10001', '205400095AA0101', 30000, 0, 30000, 1, 0, 0, 'u5', '2026-12-03 11:00:00');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202601010050018, '205400095AA0101', 50000, 'A', 1), (202601010050021, '205400095AA0101', 30000, 'A', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo) VALUES (202601010050018, '800901101AA', '800901101AA0000', 5000, '01', 1);
INSERT INTO MHCodeChangeHistory (TokenNo, DOCode, DPCode, BillType, BillAmount, ChangedBy, ChangedOn, ApprovedBy) VALUES
  (202601010050018, '10002', '220201101AA0105', '100000', 45000, 'u27', '2026-12-04 10:00:00', ''),
  (202601010050021, '10002', '220201101AA0105', '100000', 30000, 'u27', '2026-12-04 10:05:00', '');
INSERT INTO TempP2 (TokenNo, DPCode, Amount, Part, Slno) VALUES
  (202601010050018, '220201101AA0105', 50000, 'A', 1), (202601010050021, '220201101AA0105', 30000, 'A', 1);
INSERT INTO TempP3 (TokenNo, MHCode, DPCode, Amount, RSANo, SlNo) VALUES (202601010050018, '800901101AA', '800901101AA0000', 5000, '01', 1);
-- A tour advance drawn earlier (passed), settled by the tour-advance settlement token; pay scales for its TA annexure.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050070, '0101', '205400095AA0209', '10001', '140000', 5000, 10, 'u1', '', '0', 0, 7, '2026-10-01 10:00:00', 'C', '2026-10-01 11:00:00');
INSERT INTO ScaleofPayMas (scaletype) VALUES ('Level 10'), ('Level 11');
-- A tour advance of two persons (passed) and a settlement token for it; each person's advance as the tour advance form saves it.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050071, '0101', '205400095AA0209', '10001', '140000', 7000, 10, 'u1', '', '0', 0, 7, '2026-10-02 10:00:00', 'C', '2026-10-02 11:00:00'),
  (202601010050072, '0101', '205400095AA0209', '10001', '140000', 2000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:25:00', 'C', '2026-12-01 11:00:00');
INSERT INTO TourAdvanceDet (TokenNo, GpfNo, GpfSuffix, Amount) VALUES
  (202601010050070, '50001', 'AGS', 5000), (202601010050071, '50001', 'AGS', 4500), (202601010050071, '50002', 'AGS', 2500);
-- The GPF purpose the form sets for a final settlement (the natures and other purposes come with 52-auditloans).
INSERT IGNORE INTO GpfLoanPurpose (PurposeCode, PurposeDesc) VALUES (6, 'Others');
-- Book adjustments audited by Auditor1 (status 2) and by Auditor3 (6), keyed by the input desk and with their pass orders, ready to pass on.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010050022, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 2, '2026-12-01 10:22:00', 'C', '2026-12-01 11:00:00', '150100'),
  (202601010050023, '0101', '205400095AA0209', '10001', '150000', 0, 10, 'u1', '', '0', 0, 6, '2026-12-01 10:23:00', 'C', '2026-12-01 11:00:00', '150100');
INSERT INTO AdjustmentBr (TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, Type, UserTypeId, UserID) VALUES
  (202601010050022, 'Y', '205400095AA0101', '202601010050001', '01/12/2026', 0, 'A', 2, 'u2'),
  (202601010050023, 'Y', '205400095AA0101', '202601010050001', '01/12/2026', 0, 'A', 4, 'u4');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202601010050022, 'A', 'T', '10001', '205400095AA0209', 0, 0, 0, 0, 0, 0, 'u5', '2026-12-01 11:00:00'),
  (202601010050023, 'A', 'T', '10001', '205400095AA0209', 0, 0, 0, 0, 0, 0, 'u5', '2026-12-01 11:00:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202601010050022, 'A', '2026-12-01 12:00:00', 0, 0, 0, 'u2'),
  (202601010050023, 'A', '2026-12-01 12:00:00', 0, 0, 0, 'u4');

-- A GPF bill and a subscriber whose loan nature is a temporary advance, for the GPF number's lookup (ucontrols).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010050084, '0101', '205400095AA0209', '10001', '050000', 30000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:12:00', 'C', '2026-12-01 11:00:00');
INSERT INTO GpfMas (GpfNo, GpfSuffix, EmpName, DOB, DOR, BillNature) VALUES ('50084', 'AGS', 'T. Mohan', '1972-08-14', '2032-08-31', 't');

-- A token at Auditor-2's stage (status 3) whose counter entry is corrected after an unknown token was searched, and two
-- pay bills whose MH code change waits for approval, the second of them approved from the tick of its row.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010046201, '0101', '205400095AA0209', '10001', '110000', 6000, 10, 'u1', '', '0', 0, 3, '2026-12-01 10:21:00', 'C', '2026-12-01 11:00:00'),
  (202601010046202, '0101', '205400095AA0101', '10001', '100000', 20000, 10, 'u1', '', '0', 0, 5, '2026-12-03 10:10:00', 'C', '2026-12-03 11:00:00'),
  (202601010046203, '0101', '205400095AA0101', '10001', '100000', 25000, 10, 'u1', '', '0', 0, 5, '2026-12-03 10:15:00', 'C', '2026-12-03 11:00:00');
INSERT INTO MHCodeChangeHistory (TokenNo, DOCode, DPCode, BillType, BillAmount, ChangedBy, ChangedOn, ApprovedBy) VALUES
  (202601010046202, '10002', '220201101AA0105', '100000', 20000, 'u27', '2026-12-04 10:10:00', ''),
  (202601010046203, '10002', '220201101AA0105', '100000', 25000, 'u27', '2026-12-04 10:15:00', '');
-- Pension audit pages (keys 463xx). A PAO that audits up to the Auditor4 (audit level 12) with its Auditor4 u46313, and a DCRG
-- bill there audited by Auditor3 (status 6), keyed, with its pass order and the tapal it draws.
INSERT INTO ControlMas (TOCode, Office, Fin_Year, Officer1, Officer2, PaoSto, StoCode, Audit_Level, PassOrderSign1, PassOrderSign2,
  HillStation, bpbudget, TokenYear)
VALUES ('4630', 'PAO - Four Level Audit', '2024-2025', 'Pay and Accounts Officer', 'Asst. PAO', 'PAO', '4630', 12,
  'Pay and Accounts Officer', 'Asst. PAO', 'N', 'Y', 2026);
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u46313', 'Auditor4 4630', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 13, 'A', '4630');
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202646300046301, '4630', '205400095AA0209', '10001', '120000', 295000, 10, 'u1', '', '0', 0, 6, '2026-12-01 10:00:00', 'C', '2026-12-01 11:00:00', '120200');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, InputBy, InputDate) VALUES
  (202646300046301, 'P', 'C', '10001', '205400095AA0209', 300000, 5000, 295000, 1, 1, 0, 'u5', '2026-12-01 11:00:00');
INSERT INTO PassOrder (TokenNo, NPA_NPB, NPA_NPB_Date, ByCashAmount, ByTransferAmount, NoofCheques, NPA_NPBDoneBy) VALUES
  (202646300046301, 'B', '2026-12-02 12:00:00', 295000, 5000, 1, 'u4');
INSERT INTO DcrgBr (TokenNo, PPONumber, Name, SanctionOrderNo, SanctionDate, DateOfRetirement, DateOfDeath, Deduction, DCRGType, PensionType,
  UserTypeId, UserID) VALUES
  (202646300046301, 'PPO46301', 'R. Devi', 'SO/46301', '20/11/2026', '31/10/2026', NULL, 5000, 'R', 2, 4, 'u4');
INSERT INTO Final_Settlement (TokenNo, DDOCode, TapalNo, TapalDate, AGAuthNo, AGAuthDate, Name, Designation, PPOGPFNo, DOR, Amount, Status, TOCode) VALUES
  (202646300046301, '10001', 'T46301', '2026-11-20', 'AG46301', '2026-11-15', 'R. Devi', NULL, 'PPO46301', '2026-10-31', 300000, 'DCRG', '4630');
-- A commutation bill for Auditor1 whose PPO has drawn its commutation twice already.
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate) VALUES
  (202601010046302, '0101', '205400095AA0209', '10001', '120000', 150000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:30:00', 'C', '2026-12-01 11:00:00');
INSERT INTO ComputationBr (TokenNo, PpoNo, Name, BankCode, OriginalPension, CommutedPortion, Deduction, PensionType, UserTypeId, UserID) VALUES
  (202501010046391, 'PPO46302', 'V. Sekar', '', 12000, 3000, 0, 3, 4, 'u4'),
  (202501010046392, 'PPO46302', 'V. Sekar', '', 12000, 1000, 0, 3, 4, 'u4');
-- A GPF temporary advance audited by Auditor1 (status 2) that clears a pending loan of 5000 (consolidated 35000 = bill + pending).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010046303, '0101', '205400095AA0209', '10001', '050000', 30000, 10, 'u1', '', '0', 0, 2, '2026-12-01 10:35:00', 'C', '2026-12-01 11:00:00', '050100');
INSERT INTO GpfAispfBr (TokenNo, GpfNo, GpfSuffix, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt,
  Category, Purpose, ConsAmt, AmtSanctioned, PendAmt, SanctionOrder, SanctionDate, BalAmount, Admissiableamt, NoofInstallments, UserTypeId, UserID) VALUES
  (202601010046303, '46303', 'AGS', 'K. Anand', '1975-03-15', '2035-03-31', 40000, 100000, 20000, 0, 0, 0, 't', '2000-06-01',
  't', 1, 35000, 30000, 5000, 'SO/46303', '2026-11-25', 120000, 60000, 10, 2, 'u2');
-- An immediate relief of the family benefit fund drawn and passed for GPF 50001/AGS, and a second claim of it (keys 464xx).
INSERT INTO CounterStage (TokenNo, TOCode, DPCode, DOCode, BillType, BillAmount, CounterID, CounterUserId, SerialNo, ecs, BAS_UNIT,
  BillStatus, PresentedDate, BillMode, InputDate, BillSub1) VALUES
  (202601010046420, '0101', '205400095AA0209', '10001', '120000', 5000, 10, 'u1', '', '0', 0, 7, '2026-06-01 10:00:00', 'C', '2026-06-01 11:00:00', '120400'),
  (202601010046421, '0101', '205400095AA0209', '10001', '120000', 5000, 10, 'u1', '', '0', 0, 1, '2026-12-01 10:30:00', 'C', '2026-12-01 11:00:00', NULL);
INSERT INTO FbfBr (TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, DeathDate, UserTypeId, UserID) VALUES
  (202601010046420, '50001', 'AGS', 'FBF/46420', '20/05/2026', '1', 5000, '10/05/2026', 4, 'u4');
