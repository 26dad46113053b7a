-- Code-table rows the screens need.

-- One Enterprise user per role; every password is "permit".
INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_ROLE, OFFICE_ID, LOC_ID) VALUES
  ('SUPERVISOR1', 'Sam Supervisor', 'I', 'SUPERVISOR', '01', '01'),
  ('CASHIER1', 'Cora Cashier', 'I', 'CASHIER', '01', '01'),
  ('CLERK1', 'Carl Clerk', 'I', 'CLERK', '01', '01'),
  ('PROVIDER1', 'Pat Provider', 'E', 'SRVC_PRVDR', 'WEB', 'WEB');
INSERT INTO dbo.MV_USER_SECURITY (USER_ID, USER_PASSWORD)
  SELECT USER_ID, 'permit' FROM dbo.MV_USER;

-- The Web API's callers (role OOAPI) may use the application-status function.
INSERT INTO dbo.MV_ROLE_FUNCTION (USER_ROLE, FUNCTION_URL) VALUES ('OOAPI', 'application-status');

-- Permit types on the permit app's menu (issue 6), their category (definition property 101) and
-- the roles that may apply for them: internal staff all, service providers the annual and
-- single-trip ones.
INSERT INTO coo.CD_PERMIT_TYPE (PERMIT_CD, PERMIT_SEQ_NBR, BASE_JUR, PERMIT_NAME, PERMIT_NAME_F, EFF_DT, EXP_DT) VALUES
  ('AN20', 1, 'ON', 'Annual Oversize', 'Annuel hors normes', DATE '2000-01-01', NULL),
  ('AN21', 1, 'ON', 'Annual Overweight', 'Annuel surpoids', DATE '2000-01-01', NULL),
  ('SN20', 1, 'ON', 'Single Trip General Loads', 'Voyage unique charges générales', DATE '2000-01-01', NULL),
  ('PJ20', 1, 'ON', 'Project Oversize', 'Projet hors normes', DATE '2000-01-01', NULL),
  ('SV20', 1, 'ON', 'Heavy Haul Tow Truck', 'Dépanneuse lourde', DATE '2000-01-01', NULL),
  ('CT20', 1, 'ON', 'Farm Equipment Certificate', 'Certificat équipement agricole', DATE '2000-01-01', NULL),
  ('VC20', 1, 'ON', 'Vehicle Configuration Evaluation', 'Évaluation de configuration', DATE '2000-01-01', NULL),
  ('AN22', 1, 'ON', 'Annual Retired Type', 'Type annuel retiré', DATE '2000-01-01', DATE '2001-01-01');
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'AN20', 1, 101, 'Annual'),
  ('ON', 'AN21', 1, 101, 'Annual'),
  ('ON', 'SN20', 1, 101, 'Single Trip'),
  ('ON', 'PJ20', 1, 101, 'Project'),
  ('ON', 'SV20', 1, 101, 'SVC'),
  ('ON', 'CT20', 1, 101, 'Certificate'),
  ('ON', 'VC20', 1, 101, 'VCE'),
  ('ON', 'AN22', 1, 101, 'Annual');
INSERT INTO coo.CD_PERMIT_TYPE_ROLE (PERMIT_CD, USER_ROLE)
  SELECT PERMIT_CD, USER_ROLE FROM coo.CD_PERMIT_TYPE, (VALUES ('SUPERVISOR'), ('CASHIER'), ('CLERK')) AS R (USER_ROLE)
  WHERE PERMIT_CD IN ('AN20', 'AN21', 'SN20', 'PJ20', 'SV20', 'CT20', 'VC20', 'AN22');
INSERT INTO coo.CD_PERMIT_TYPE_ROLE (PERMIT_CD, USER_ROLE) VALUES
  ('AN20', 'SRVC_PRVDR'), ('SN20', 'SRVC_PRVDR');

-- Customer maintenance (issue 14): code tables of the customer screens.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NAME, CODE, LANG, DESCRIPTION) VALUES
  ('ENTCLSTS', 'A', 'E', 'ACTIVE'), ('ENTCLSTS', 'I', 'E', 'INACTIVE'), ('ENTCLSTS', 'S', 'E', 'SUSPENDED'), ('ENTCLSTS', 'C', 'E', 'CLOSED'),
  ('IFFLTSTS', 'A', 'E', 'ACTIVE'), ('IFFLTSTS', 'S', 'E', 'SUSPENDED'), ('IFFLTSTS', 'N', 'E', 'NONE'),
  ('DOCSTAT', 'R', 'E', 'RECEIVED'), ('DOCSTAT', 'P', 'E', 'PENDING'), ('DOCSTAT', 'W', 'E', 'WAIVED'),
  ('SUPPSTS', 'IN', 'E', 'INVOICED'), ('SUPPSTS', 'PD', 'E', 'PAID');
INSERT INTO dbo.CD_SRVC_TRANS (SRVC_TRANS_CD, SRVC_FEE_AMT) VALUES ('RINST', 25.00);
INSERT INTO dbo.CD_JUR (JUR, JUR_NAME) VALUES
  ('AL', 'Alabama'), ('CA', 'California'), ('ID', 'Idaho'), ('NY', 'New York'), ('ON', 'Ontario'), ('QC', 'Quebec'), ('TX', 'Texas'), ('WA', 'Washington');
INSERT INTO dbo.CD_COUNTY (FIPS_CNTY_CD, CNTY_NAME) VALUES (1, 'ADA'), (27, 'CANYON'), (55, 'KOOTENAI');
INSERT INTO dbo.CD_CITY (CITY_CD, CITY_NAME, JUR, FIPS_CNTY_CD, ZIP, PO_BOX_F) VALUES
  ('BOI', 'BOISE', 'ID', 1, '83702', 'Y'), ('NAM', 'NAMPA', 'ID', 27, '83651', 'N');
