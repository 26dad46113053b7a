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

-- Cash drawers (issue 13): the users' office 01, the batch office 99, pay types, reasons, banks.
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE, DEN_LOG, BANK_CODE_REQ_F) VALUES
  ('01', 'Helena', 'F', 'N', 'Y'),
  ('99', 'Batch Office', 'B', 'N', 'N');
INSERT INTO dbo.CD_PAY_TYPE (PAY_TYPE, PAY_TYPE_DESC, CURRENCY_TYPE, PRIORITY_ORDER) VALUES
  ('UICSH', 'Cash', 'USD', 1),
  ('UICHQ', 'Cheque', 'USD', 2),
  ('UIMO', 'Money Order', 'USD', 3),
  ('UICEF', 'Certified Funds', 'USD', 4),
  ('UIESCPMT', 'Escrow Payment', 'USD', 5),
  ('CICSH', 'Cash', 'CAD', 6),
  ('CICHQ', 'Cheque', 'CAD', 7),
  ('CICEF', 'Certified Funds', 'CAD', 8);
INSERT INTO dbo.CD_CODE_TABLE (CODE_TABLE, CODE, DESC_E, DESC_F) VALUES
  ('RESNCODE', 'CNT', 'Counting error', 'Erreur de comptage'),
  ('RESNCODE', 'CHG', 'Wrong change given', 'Mauvaise monnaie rendue'),
  ('RESNCODE', 'OTH', 'Other', 'Autre'),
  ('BANKS', 'FNB', 'First National Bank', 'Première Banque Nationale'),
  ('BANKS', 'USB', 'US Bank', 'US Bank');
-- The cart report (issue 13): IRP supplement types, fee codes, the GL codes' SABHRS accounts.
INSERT INTO dbo.CD_CODE_TABLE (CODE_TABLE, CODE, DESC_E, DESC_F) VALUES
  ('IRPSUPTYPE', 'RNWL', 'Renewal', 'Renouvellement'),
  ('IRPSUPTYPE', 'ADDV', 'Add vehicle', 'Ajout de véhicule'),
  ('SRVCTRANS', 'REG', 'Registration fee', 'Droits d''immatriculation'),
  ('SRVCTRANS', 'PMT', 'Permit fee', 'Droits de permis'),
  ('SRVCTRANS', 'IFTA', 'IFTA licence fee', 'Droits de licence IFTA'),
  ('TTLFUNCTION', '7', 'Title transfer', 'Transfert de titre');
INSERT INTO dbo.CD_GL_CODE (GL_CD, SABHRS_ACCOUNT_CODE, SABHRS_ACCOUNT_FUND) VALUES
  ('GL100', '420110', '02422'),
  ('GL200', '420120', '02422'),
  ('GL300', '420130', '06100');

-- Issue 15: code tables of the IRP permit and bond pages, the permit types and service fees.
INSERT INTO dbo.CD_CODE_TABLE (CODE_TABLE, CODE, DESC_E, DESC_F) VALUES
  ('BODYTYP', 'TR', 'Tractor', 'Tracteur'),
  ('BODYTYP', 'TK', 'Truck', 'Camion'),
  ('BODYTYP', 'BU', 'Bus', 'Autobus'),
  ('BONDLIC', 'CNG', 'Compressed natural gas', 'Gaz naturel comprimé'),
  ('BONDLIC', 'LPG', 'Liquefied petroleum gas', 'Gaz de pétrole liquéfié'),
  ('BONDLIC', 'IFTA', 'IFTA', 'IFTA'),
  ('BONDLIC', 'IRP', 'IRP', 'IRP'),
  ('BONDTYP', 'CSH', 'Cash', 'Espèces'),
  ('BONDTYP', 'COD', 'Certificate of deposit', 'Certificat de dépôt'),
  ('BONDTYP', 'ILC', 'Irrevocable letter of credit', 'Lettre de crédit irrévocable'),
  ('BONDTYP', 'SRT', 'Surety', 'Cautionnement'),
  ('BONDSTS', 'A', 'Active', 'Actif'),
  ('BONDSTS', 'C', 'Cancelled', 'Annulé'),
  ('BONDSTS', 'R', 'Released', 'Libéré'),
  ('BONDRSN', 'BP', 'Book permits', 'Carnets de permis'),
  ('BONDRSN', 'IFTA', 'IFTA', 'IFTA'),
  ('BONDRSN', 'IRP', 'IRP payment plan', 'Plan de paiement IRP');
INSERT INTO dbo.CD_IRP_PERMIT_TYPE (PERMIT_TYPE, DESCRIPTION, ACTIVITY_CD) VALUES
  ('TBT', 'Temporary breakdown permit', 'PMTTBT'),
  ('TRP', 'Trip permit', 'PMTTRP');
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, FEE_GL_CD, SRVC_FEE_AMT) VALUES
  ('PMTFEE', '4100', 25.00),
  ('ADMFEE', '4200', 10.00);
