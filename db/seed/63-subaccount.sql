-- Sub-account reports: bills of May 2024 on office 0101 in sub-accounts 12 and 15 (plan and non-plan heads, CR/FA).
INSERT IGNORE INTO BudSub (MHCODE, `DESC`) VALUES ('220201101JA', 'Schools Scheme');
INSERT IGNORE INTO DdoMas (DOCODE, TOCode, DODESC) VALUES ('63001', '0101', 'District Treasury Officer'), ('63002', '0101', 'Head Master, Govt School');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063001, 'P', 'C', 'N', '63001', '205400095AA0114', 48000, 3800, 44200, 2, 1, 2, 1, 'u5', '630001', '2024-05-06 11:00:00', '2024-05-06'),
  (202401010063002, 'P', 'C', 'G', '63002', '220201101JA0114', 12000, 0, 12000, 1, 0, 0, 1, 'u5', '630002', '2024-05-08 11:00:00', '2024-05-08'),
  (202401010063003, 'P', 'C', 'D', '63001', '205400095AA7910', 25000, 0, 25000, 1, 0, 0, 1, 'u5', '630003', '2024-05-09 11:00:00', '2024-05-09');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063001, '12', 'S'), (202401010063002, '12', 'S'), (202401010063003, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES
  (202401010063001, '205400095AA0114', 40000, '1', 1), (202401010063001, '205400095AA0123', 8000, '1', 2),
  (202401010063002, '220201101JA0114', 12000, '1', 1), (202401010063003, '205400095AA7910', 25000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202401010063001, '2054', '800901101AA0101', 3000, 1, '12');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES (202401010063001, 'C', '205400095AA772', 500, 1), (202401010063001, 'C', '205400095AA492', 300, 2);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063004, 'C', 'C', 'N', '63002', '220201101JA0501', 7000, 0, 7000, 1, 0, 0, 1, 'u5', '630004', '2024-05-14 11:00:00', '2024-05-14');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063004, '12', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063004, '220201101JA0501', 7000, '1', 1);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063005, 'U', 'D', 'N', '63002', '220201101JA0502', 4000, 400, 3600, 1, 1, 0, 1, 'u5', '630005', '2024-05-20 11:00:00', '2024-05-20');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063005, '12', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063005, '220201101JA0502', 4000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202401010063005, '8443', '844300101AA0101', 400, 1, '12');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063006, 'P', 'C', 'S', '63001', '205400095AA0114', 9000, 0, 9000, 1, 0, 0, 1, 'u5', '630006', '2024-05-22 11:00:00', '2024-05-22');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063006, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063006, '205400095AA0114', 9000, '1', 1);
INSERT IGNORE INTO BudMini (MH_SM_MI, Descr1) VALUES ('007000800', 'Other Administrative Services - Other Receipts'), ('004900110', 'Interest Receipts'), ('003002102', 'Stamps - Sale of Stamps');
INSERT INTO R1 (ChallanNo, TOCode, Nature, PaymentType, DOType, DOCode, DPCode, GPay, NPay, Deduction, NOC, Remitter, SANo, `date`, InputBy, InputDate) VALUES
  (202401010063001, '0101', 'R', 'C', 'N', '63002', '007000800AA0000', 2100, 2050, 50, 1, 'Stamp Vendor Ravi', '12', '2024-05-10', 'u19', '2024-05-10 12:00:00');
INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount) VALUES (202401010063001, 1, '007000800AA0000', 1500), (202401010063001, 2, '004900110AA0000', 600);
INSERT INTO R3 (ChallanNo, SlNo, MHCode, DPCode, Amount, SubAccountNo) VALUES (202401010063001, 1, '0030', '003002102AA0000', 50, '12');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063007, 'S', 'C', 'N', '63001', '207101101AA3001', 15000, 0, 15000, 1, 0, 0, 1, 'u5', 'PPO63007', '630007', '2024-05-23 11:00:00', '2024-05-23'),
  (202401010063008, 'W', 'C', 'N', '63002', '505400337AA0801', 30000, 0, 30000, 1, 0, 0, 1, 'u5', NULL, '630008', '2024-05-24 11:00:00', '2024-05-24');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063007, '15', 'S'), (202401010063008, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063007, '207101101AA3001', 15000, '1', 1), (202401010063008, '505400337AA0801', 30000, '1', 1);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063009, 'N', 'C', 'N', '63001', '207101101AA3001', 11000, 0, 11000, 1, 0, 0, 1, 'u5', 'PPO63009', '630009', '2024-05-27 11:00:00', '2024-05-27');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063009, '27E', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063009, '207101101AA3001', 11000, '1', 1);
INSERT IGNORE INTO DdoMas (DOCODE, TOCode, DODESC, SUBCODE, MAIN_DOCODE) VALUES ('63010', '0101', 'Executive Engineer, PWD Division', '01', '63010'), ('63011', '0101', 'Assistant Engineer, PWD Sub Division', '01', '63010');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063010, 'W', 'C', 'N', '63011', '505400337AA0801', 42000, 0, 42000, 1, 0, 0, 1, 'u5', '630010', '2024-05-28 11:00:00', '2024-05-28');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063010, '27D', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063010, '505400337AA0801', 42000, '1', 1);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063011, 'N', 'C', 'N', '63001', '207101101AA3001', 8000, 0, 8000, 1, 0, 0, 1, 'u5', 'PPO63011', '630011', '2024-05-29 11:00:00', '2024-05-29');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063011, '27B', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063011, '207101101AA3001', 8000, '1', 1);
INSERT IGNORE INTO BudMini (MH_SM_MI, Descr1) VALUES ('207101101', 'Superannuation and Retirement Allowances'), ('207101102', 'Commuted Value of Pensions');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063012, 'N', 'C', 'N', '63001', '207101101AA3001', 18000, 1100, 16900, 1, 2, 2, 1, 'u5', 'PPO63012', '630012', '2024-05-15 11:00:00', '2024-05-15'),
  (202401010063013, 'N', 'C', 'N', '63001', '207101101AA3001', 9000, 0, 9000, 1, 0, 0, 1, 'u5', 'PPO63013', '630013', '2024-05-16 11:00:00', '2024-05-16'),
  (202401010063014, 'N', 'C', 'N', '63001', '207101102AA3001', 120000, 0, 120000, 1, 0, 0, 1, 'u5', 'PPO63014', '630014', '2024-05-17 11:00:00', '2024-05-17'),
  (202401010063015, 'N', 'C', 'N', '63001', '207101101AA3001', 16000, 0, 16000, 1, 0, 0, 1, 'u5', 'PPO63015', '630015', '2024-05-18 11:00:00', '2024-05-18');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063012, '23', 'S'), (202401010063013, '23', 'S'), (202401010063014, '23', 'S'), (202401010063015, '23', 'S');
INSERT INTO PensionBr (TokenNo, PpoNo, Name, Category) VALUES (202401010063012, 'PPO63012', 'Lakshmi', '01'), (202401010063013, 'PPO63013', 'Meena', '02'),
  (202401010063014, 'PPO63014', 'Lakshmi', '01'), (202401010063015, 'PPO63015', 'Gopal', '01');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063012, '207101101AA3001', 18000, '1', 1), (202401010063013, '207101101AA3001', 9000, '1', 1),
  (202401010063014, '207101102AA3001', 120000, '1', 1), (202401010063015, '207101101AA3001', 16000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202401010063012, '8443', '844300800AJ000F', 100, 1, '23'), (202401010063012, '8009', '800901101AA0101', 500, 2, '23');
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES (202401010063012, 'F', '207101101AA492', 200, 1), (202401010063012, 'C', '207101101AA772', 300, 2);
INSERT IGNORE INTO BudMini (MH_SM_MI, Descr1) VALUES ('800901101', 'General Provident Fund');
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, CVno, SRSANo, InputDate, `date`) VALUES
  (202401010063016, 'Q', 'C', 'N', '63001', '205400095AA0114', 6000, 0, 6000, 1, 0, 0, 1, 'u5', '630016', 'CV63016', '12', '2024-05-10 11:00:00', '2024-05-10'),
  (202401010063017, 'Q', 'C', 'N', '63002', '220201101JA0114', 4500, 0, 4500, 1, 0, 0, 1, 'u5', '630017', 'CV63017', '15', '2024-05-12 11:00:00', '2024-05-12'),
  (202401010063018, 'O', 'C', 'N', '63002', '220201101JA0114', 2500, 0, 2500, 1, 0, 0, 1, 'u5', '630018', 'CV63018', '15', '2024-05-13 11:00:00', '2024-05-13'),
  (202401010063019, 'O', 'D', 'N', '63001', '205400095AA0114', 1200, 0, 1200, 1, 0, 0, 1, 'u5', '630019', 'CV63019', '12', '2024-05-14 11:00:00', '2024-05-14');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063016, '27C', 'S'), (202401010063017, '27C', 'S'), (202401010063018, '27C', 'S'), (202401010063019, '27C', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063016, '205400095AA0114', 6000, '1', 1), (202401010063017, '220201101JA0114', 4500, '1', 1),
  (202401010063018, '220201101JA0114', 2500, '1', 1), (202401010063019, '205400095AA0114', 1200, '1', 1);
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, LCode, chequeno, InputDate, `date`) VALUES
  (202401010063020, 'W', 'C', 'N', '63010', '505400337AA0801', 20000, 1500, 18500, 1, 1, 0, 1, 'u5', 'WK63020', '630020', '2024-05-25 11:00:00', '2024-05-25');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063020, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063020, '505400337AA0801', 20000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202401010063020, '8009', '800901101AA0101', 1500, 1, '15');
-- Sub-account 34: two non-plan contingent bills under one head, one with a second head, the other with a CR deduction.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063021, 'C', 'C', 'N', '63001', '205400095AA0501', 9000, 0, 9000, 2, 0, 0, 1, 'u5', '630021', '2024-05-21 11:00:00', '2024-05-21'),
  (202401010063022, 'C', 'C', 'N', '63001', '205400095AA0501', 3000, 500, 2500, 1, 1, 0, 1, 'u5', '630022', '2024-05-22 11:00:00', '2024-05-22');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063021, '34', 'S'), (202401010063022, '34', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063021, '205400095AA0501', 7000, '1', 1), (202401010063021, '205400095AA0601', 2000, '1', 2),
  (202401010063022, '205400095AA0501', 3000, '1', 1);
INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) VALUES (202401010063022, 'C', '205400095AA772', 500, 1);
-- Sub-account 36: a part 2 plan head only (no part 1 rows), with an AM (+) bill on the same head.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, AMSign, InputDate, `date`) VALUES
  (202401010063031, 'P', 'C', 'N', '63002', '220201101JA0114', 10000, 0, 10000, 1, 0, 0, 2, 'u5', '630031', NULL, '2024-05-10 11:00:00', '2024-05-10'),
  (202401010063032, 'P', 'C', 'N', '63002', '220201101JA0114', 2000, 0, 2000, 1, 0, 0, 2, 'u5', '630032', '+', '2024-05-11 11:00:00', '2024-05-11');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063031, '36', 'S'), (202401010063032, '36', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063031, '220201101JA0114', 10000, '2', 1), (202401010063032, '220201101JA0114', 2000, '2', 1);
-- Sub-account 23 in August 2024: one pension group (category 01) with a pension voucher and a commutation voucher.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063040, 'N', 'C', 'N', '63001', '207101101AA3001', 7000, 0, 7000, 1, 0, 0, 1, 'u5', 'PPO63040', '630040', '2024-08-12 11:00:00', '2024-08-12'),
  (202401010063041, 'N', 'C', 'N', '63001', '207101102AA3001', 50000, 0, 50000, 1, 0, 0, 1, 'u5', 'PPO63041', '630041', '2024-08-13 11:00:00', '2024-08-13');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063040, '23', 'S'), (202401010063041, '23', 'S');
INSERT INTO PensionBr (TokenNo, PpoNo, Name, Category) VALUES (202401010063040, 'PPO63040', 'Kamala', '01'), (202401010063041, 'PPO63041', 'Kamala', '01');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063040, '207101101AA3001', 7000, '1', 1), (202401010063041, '207101102AA3001', 50000, '1', 1);
-- Sub-account 27B in October 2024: two pension vouchers of one head, the first with a GPF deduction (RefP3 order 1), the second with an SPF one (order 2).
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063271, 'N', 'C', 'N', '63001', '207101101AA3001', 9000, 300, 8700, 1, 1, 1, 1, 'u5', 'PPO63271', '632071', '2024-10-14 11:00:00', '2024-10-14'),
  (202401010063272, 'N', 'C', 'N', '63001', '207101101AA3001', 7000, 200, 6800, 1, 1, 1, 1, 'u5', 'PPO63272', '632072', '2024-10-15 11:00:00', '2024-10-15');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063271, '27B', 'S'), (202401010063272, '27B', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063271, '207101101AA3001', 9000, '1', 1), (202401010063272, '207101101AA3001', 7000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo) VALUES (202401010063271, '8009', '800901101AA0000', 300, 1), (202401010063272, '8011', '801100105AA0009', 200, 1);
-- Sub-account 38 in May 2024: non-self-drawing (D) pay vouchers and non-plan contingent vouchers, each pair under two major heads.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063050, 'P', 'C', 'D', '63001', '205400095AA7910', 5000, 0, 5000, 1, 0, 0, 1, 'u5', '630050', '2024-05-09 11:00:00', '2024-05-09'),
  (202401010063051, 'P', 'C', 'D', '63002', '220201101AA7910', 3000, 0, 3000, 1, 0, 0, 1, 'u5', '630051', '2024-05-10 11:00:00', '2024-05-10'),
  (202401010063052, 'C', 'C', 'N', '63001', '205400095AA0501', 2000, 0, 2000, 1, 0, 0, 1, 'u5', '630052', '2024-05-11 11:00:00', '2024-05-11'),
  (202401010063053, 'C', 'C', 'N', '63002', '220201101AA0501', 1500, 0, 1500, 1, 0, 0, 1, 'u5', '630053', '2024-05-12 11:00:00', '2024-05-12');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063050, '38', 'S'), (202401010063051, '38', 'S'), (202401010063052, '38', 'S'), (202401010063053, '38', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063050, '205400095AA7910', 5000, '1', 1), (202401010063051, '220201101AA7910', 3000, '1', 1),
  (202401010063052, '205400095AA0501', 2000, '1', 1), (202401010063053, '220201101AA0501', 1500, '1', 1);
-- Sub-account 39 in May 2024: one non-plan contingent bill with two heads, each its own group of fly leaf B.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063060, 'C', 'C', 'N', '63001', '205400095AA0501', 5000, 0, 5000, 2, 0, 0, 1, 'u5', '630060', '2024-05-13 11:00:00', '2024-05-13');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063060, '39', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063060, '205400095AA0501', 4000, '1', 1), (202401010063060, '205400095AA0601', 1000, '1', 2);
-- A second report user of office 0101 (password Pass@123, secondary sec123), choosing a period beside u14's.
INSERT INTO masUsers (UserId, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode) VALUES
  ('u63014', 'Report 63014', 'F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6', 'sec123', 14, 'A', '0101');
-- Sub-account 27E in November 2024: two pension vouchers of one head.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, gpf_ppo, chequeno, InputDate, `date`) VALUES
  (202401010063275, 'N', 'C', 'N', '63001', '207101101AA3001', 6000, 0, 6000, 1, 0, 0, 1, 'u5', 'PPO63275', '632075', '2024-11-12 11:00:00', '2024-11-12'),
  (202401010063276, 'N', 'C', 'N', '63001', '207101101AA3001', 4000, 0, 4000, 1, 0, 0, 1, 'u5', 'PPO63276', '632076', '2024-11-13 11:00:00', '2024-11-13');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063275, '27E', 'S'), (202401010063276, '27E', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063275, '207101101AA3001', 6000, '1', 1), (202401010063276, '207101101AA3001', 4000, '1', 1);
-- Sub-account 15 in December 2024: two non-self-drawing (D) vouchers keyed under major head 2054 and charged (P2) to a 2202 head.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202401010063280, 'P', 'C', 'D', '63001', '205400095AA7910', 5000, 0, 5000, 1, 0, 0, 1, 'u5', '632080', '2024-12-09 11:00:00', '2024-12-09'),
  (202401010063281, 'P', 'C', 'D', '63001', '205400095AA7910', 3000, 0, 3000, 1, 0, 0, 1, 'u5', '632081', '2024-12-10 11:00:00', '2024-12-10');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063280, '15', 'S'), (202401010063281, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063280, '220201101AA7910', 5000, '1', 1), (202401010063281, '220201101AA7910', 3000, '1', 1);
-- Sub-account 15 in December 2024: a works voucher whose only deduction is income tax (8658).
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, LCode, chequeno, InputDate, `date`) VALUES
  (202401010063282, 'W', 'C', 'N', '63010', '505400337AA0801', 20000, 300, 19700, 1, 1, 0, 1, 'u5', 'WK63282', '632082', '2024-12-11 11:00:00', '2024-12-11');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202401010063282, '15', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202401010063282, '505400337AA0801', 20000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202401010063282, '8658', '865800112AA0001', 300, 1, '15');
-- Sub-account 15 in February 2025: two non-self-drawing (D) book adjustment bills keyed without a pay break-up (no P2 rows).
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202501010063290, 'P', 'C', 'D', '63001', '205400095AA7910', 2000, 0, 2000, 0, 0, 0, 1, 'u5', '632090', '2025-02-10 11:00:00', '2025-02-10'),
  (202501010063291, 'P', 'C', 'D', '63001', '205400095AA7910', 1500, 0, 1500, 0, 0, 0, 1, 'u5', '632091', '2025-02-11 11:00:00', '2025-02-11');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202501010063290, '15', 'S'), (202501010063291, '15', 'S');
-- Sub-account 12 in February 2025: a contingent voucher whose only deduction (8443) is none of GPF, FBF or income tax.
INSERT INTO P1 (TokenNo, Nature, PaymentType, DOType, DOCode, DPCode, GPay, Deduction, NPay, NOP, NOD, NOC, Part, InputBy, chequeno, InputDate, `date`) VALUES
  (202501010063292, 'C', 'C', 'N', '63002', '220201101JA0501', 6000, 400, 5600, 1, 1, 0, 1, 'u5', '632092', '2025-02-12 11:00:00', '2025-02-12');
INSERT INTO CN (TokenNo, SANo, Flag) VALUES (202501010063292, '12', 'S');
INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo) VALUES (202501010063292, '220201101JA0501', 6000, '1', 1);
INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, OrderNo, SANo) VALUES (202501010063292, '8443', '844300101AA0101', 400, 1, '12');
