-- Stand-in for the sign-in service and for the master screens this project does not have: one
-- signed-in block (DEMO, user ADMIN, language EN) with ADMIN's rights on UID02805B, a few parts and
-- units, and one notice, ECN260001, with two lines and its line counter. Loaded after db/schema.sql.
INSERT INTO ZZLIVE (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES ('DEMO', 'ADMIN', 'EN');

INSERT INTO ZZDOCSRIGHT (UID_CODE, LOGON_ID, RIGHT_CODE) VALUES
  ('UID02805B', 'ADMIN', 'ACCESS'),
  ('UID02805B', 'ADMIN', 'ADDNEW'),
  ('UID02805B', 'ADMIN', 'UPDATE'),
  ('UID02805B', 'ADMIN', 'DELETE'),
  ('UID02805B', 'ADMIN', 'SECURITY_CODE');

INSERT INTO UOMTBLM (UOM_CODE) VALUES ('EA'), ('PC'), ('KG'), ('M');

INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ITEM_NAME02, UOM_CODE) VALUES
  ('A-100', 'Gearbox assembly', 'GB-100 two-stage', 'EA'),
  ('P-200', 'Drive shaft', '40 mm steel', 'PC'),
  ('P-300', 'Ball bearing', '6208-2RS', 'PC'),
  ('P-400', 'Hex bolt', 'M8 x 30', 'EA'),
  ('P-500', 'Gear oil', 'ISO VG 220', 'KG');

INSERT INTO ECNDTLM (ECN_NO, SERIAL_NO, ECN_DT, ASSM_NO, ECN_ATVT_CODE, ITEM_NO, ENG_QPE, UOM_ENG, UOM_XCHG, QTY_PER,
  ECN_REFX, ECN_LOCX, ECN_RMKS, ZADD_DATE, ZADD_USER) VALUES
  ('ECN260001', 1, 'ECN2600010001', 'A-100', 'CHANGE', 'P-200', 1, 'PC', 1, 1, 'DWG-2201', 'Input side', 'Longer shaft', '2026-11-02 09:00:00', 'ADMIN'),
  ('ECN260001', 2, 'ECN2600010002', 'A-100', 'ADD', 'P-300', 2, 'PC', 1, 2, 'DWG-2201', 'Input side', 'Second bearing', '2026-11-02 09:05:00', 'ADMIN');

INSERT INTO ZZHDKEY (PREFIX_CODE, TABLE_NAME, LNK_COLUMN, LNK_VALUE, LAST_NO) VALUES ('UID02805B', 'ECNDTLM', 'ECN_NO', 'ECN260001', 2);
