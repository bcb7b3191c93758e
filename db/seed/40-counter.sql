-- Counter desk (issue 11): check lists, budget allotments and bills at the counter stages (keys 40000-40999).
INSERT INTO Query (BillType, Orders, Stage, Descr, Descr1, Descr2, Descr3, Rules) VALUES
  ('00', 1, 'C', 'Bill signed by the drawing officer', '', '', 'Bill not signed by the drawing officer', 'TNTC 70A'),
  ('00', 2, 'C', 'DP code and bill amount written on the bill', '', '', 'DP code / bill amount not written on the bill', 'TNTC 70A'),
  ('100000', 3, 'C', 'Acquittance roll enclosed', '', '', 'Acquittance roll not enclosed', 'TNTC 70A'),
  ('110000', 3, 'C', 'Vouchers and sanction order enclosed', '', '', 'Vouchers / sanction order not enclosed', 'TNTC 70A'),
  ('99', 101, 'S', 'Error in the bill details (system check)', '', '', 'Error in the bill details', '');

INSERT INTO RefP2 (CODE, NATR, SUBJECT, SortOrderNo) VALUES ('010', 'P', 'Salaries', 0);

INSERT INTO DoAllotmentMas (Docode, Dpcode, Fin_year, TOCode, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, BillType, Addl_allot) VALUES
  ('10001', '205400095AA0101', '2026-2027', '0101', 4000000, 1000000, 1000000, 1000000, 1000000, 0, 0, '100000', 0),
  ('10001', '205400095AA0209', '2026-2027', '0101', 400000, 100000, 100000, 100000, 100000, 0, 0, '110000', 0),
  ('10002', '220201101AA0105', '2026-2027', '0101', 4000000, 1000000, 1000000, 1000000, 1000000, 0, 0, '100000', 0),
  ('10002', '220201101AA0203', '2026-2027', '0101', 20000, 5000, 5000, 5000, 5000, 0, 0, '110000', 0);

INSERT INTO SerialNumber (DOCode, Prefix, SNumber, SerialNo, Flag) VALUES
  ('10001', 'A', 40001, 'A40001', 'N'),
  ('10001', 'A', 40002, 'A40002', 'N');
