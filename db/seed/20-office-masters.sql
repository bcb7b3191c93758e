-- Masters and lists the home pages need to open (office 0101).
INSERT INTO StoMas (StoCode, StoName) VALUES
  ('0101', 'PAO - Chennai'),
  ('0102', 'Sub Treasury - Egmore');

INSERT INTO Fin_Year (Fin_Year) VALUES ('2025'), ('2026'), ('2027');

INSERT INTO Challan_Details (STOCode, ChallanYear, LastChallanNo, LastTokenNo) VALUES
  ('0101', 2026, 0, 0);

INSERT INTO BillTypeMas (BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR) VALUES
  ('100000', 'Pay Bills', '1', 'Y', 1, NULL, '../Input/PayBillInput.aspx', 'P', 'P'),
  ('110000', 'Contingent Bills', '2', 'Y', 1, NULL, '../Input/PayBillInput.aspx', 'C', 'C'),
  ('130000', 'Grant-in-aid Bills', '3', 'Y', 1, NULL, '../Input/PayBillInput.aspx', 'O', 'O');

INSERT INTO OnlineBillTypes (BillType) VALUES ('100000'), ('110000');

INSERT INTO DdoMas (DOCODE, TOCode, DODESC, ADD1, ADD2, ADD3, City, State, PinCode, MAIN_DOCODE, CHEQUE1, NG, LOGID, Multiple) VALUES
  ('10001', '0101', 'Treasury Officer, Chennai', 'Treasury Buildings', 'Rajaji Salai', 'Chennai', 'Chennai', 'Tamil Nadu', '600001', '10001', 'Treasury Officer, Chennai', 'G', 0, 'N'),
  ('10002', '0101', 'Headmaster, Govt. Higher Secondary School', 'School Road', 'Egmore', 'Chennai', 'Chennai', 'Tamil Nadu', '600008', '10002', 'Headmaster, Govt. Hr. Sec. School', 'G', 0, 'N');

-- Heads of account (11-character MH codes) with their descriptions.
INSERT INTO BudSub (MHCODE, `DESC`, DESC1, DESC2, ADHD) VALUES
  ('205400095AA', 'Treasury and Accounts Administration - District Treasuries', NULL, NULL, '01'),
  ('220201101AA', 'General Education - Elementary Education - Government Primary Schools', NULL, NULL, '01');

-- DO to DP code mapping (15-character DP codes with check digit), by bill nature.
INSERT INTO DPCodeMas (docode, dpcode, BillType, TOCode) VALUES
  ('10001', '205400095AA0101', 'P', '0101'),
  ('10001', '205400095AA0209', 'P', '0101'),
  ('10001', '205400095AA0209', 'C', '0101'),
  ('10002', '220201101AA0105', 'P', '0101'),
  ('10002', '220201101AA0203', 'C', '0101');

-- Pay-breakup heads (3-character detailed head codes) by nature.
INSERT INTO RefP2 (CODE, NATR, SUBJECT, SortOrderNo) VALUES
  ('011', 'P', 'Pay', 1),
  ('012', 'P', 'Dearness Allowance', 2),
  ('013', 'P', 'House Rent Allowance', 3),
  ('020', 'C', 'Wages', 1),
  ('050', 'C', 'Office Expenses', 2);

-- Deduction heads (15-character DP codes).
INSERT INTO RefP3 (DPCode, RsaNo, SubDisp, Subject, `Order`, `Desc`) VALUES
  ('800901101AA0000', '01', '01', 'GPF', 1, 'General Provident Fund'),
  ('801100105AA0009', '02', '02', 'SPF', 2, 'Special Provident Fund'),
  ('765001101AA0005', NULL, '03', 'Festival Advance', 3, 'Recovery of Festival Advance');
