-- Code-table rows the screens need.

-- One Enterprise user per role; every password is "permit".
INSERT INTO dbo.MV_USER (USER_ID, USER_NAME, USER_TYPE, USER_ROLE, OFFICE_ID, LOC_ID) VALUES
  ('SUPERVISOR1', 'Sam Supervisor', 'I', 'SUPERVISOR', '01', '01'),
  ('CASHIER1', 'Cora Cashier', 'I', 'CASHIER', '01', '01'),
  ('CLERK1', 'Carl Clerk', 'I', 'CLERK', '01', '01'),
  ('PROVIDER1', 'Pat Provider', 'E', 'SRVC_PRVDR', 'WEB', 'WEB');
-- Their mainframe user ids (the last 4 characters: office 001, then operator).
UPDATE dbo.MV_USER SET MAINFRAME_USER_ID = CASE USER_ID WHEN 'SUPERVISOR1' THEN 'MF00011' WHEN 'CASHIER1' THEN 'MF00012' WHEN 'CLERK1' THEN 'MF00013' ELSE 'MF00014' END;
INSERT INTO dbo.MV_USER_SECURITY (USER_ID, USER_PASSWORD)
  SELECT USER_ID, 'permit' FROM dbo.MV_USER;

-- The Web API's callers (role OOAPI) may use the application-status function.
INSERT INTO dbo.MV_ROLE_FUNCTION (USER_ROLE, FUNCTION_URL) VALUES ('OOAPI', 'application-status');

-- Permit types on the permit app's menu, their category (definition property 101) and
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

-- Carrier self-registration. Code tables of the details page.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('REGTYP', 'B', 'E', 'Business'),
  ('REGTYP', 'I', 'E', 'Individual'),
  ('CARRTYP', 'C', 'E', 'Commercial carrier'),
  ('CARRTYP', 'O', 'E', 'Other'),
  ('LANGPREF', 'E', 'E', 'English'),
  ('LANGPREF', 'F', 'E', 'French'),
  ('CELLPRVDR', 'BELL', 'E', 'Bell'),
  ('CELLPRVDR', 'ROG', 'E', 'Rogers'),
  ('SELFREGDOC', 'INS', 'E', 'Certificate of insurance'),
  ('SELFREGDOC', 'ART', 'E', 'Articles of incorporation'),
  ('SELFREGDOC', 'OTRDOC', 'E', 'Other document');
INSERT INTO dbo.CD_JUR (JUR, JUR_NAME, COUNTRY, PHYSICAL_F) VALUES
  ('ON', 'Ontario', 'CAN', 'Y'),
  ('QC', 'Quebec', 'CAN', 'Y'),
  ('MB', 'Manitoba', 'CAN', 'Y'),
  ('NY', 'New York', 'USA', 'N'),
  ('MI', 'Michigan', 'USA', 'N');
INSERT INTO dbo.CD_ZIP_CITY (ZIP, CITY, COUNTY, JUR) VALUES
  ('K1A0B1', 'OTTAWA', 'CARLETON', 'ON'),
  ('M5V2T6', 'TORONTO', 'TORONTO', 'ON'),
  ('L8P4R5', 'HAMILTON', 'HAMILTON-WENTWORTH', 'ON');
-- A service provider (PROVIDER1's account) and a carrier customer with a permit account.
INSERT INTO dbo.MCS_CLIENT (CAN, TIN, USDOT_NBR, CLIENT_TYPE, CLIENT_STATUS, REG_TYPE, CARRIER_TYPE, CRED_LANG_PREF, NSC_EXEMP_CODE) VALUES
  (100001, 111111111, NULL, 'S', 'A', 'B', 'O', 'E', 'N'),
  (100002, 222222222, 2222222, 'C', 'A', 'B', 'C', 'E', 'N');
INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, DBA_NAME, CONTACT_NAME, EMAIL_ID, BUS_PHONE) VALUES
  (100001, 'Pat Permit Services', NULL, 'Pat Provider', 'pat@example.com', '6135550101'),
  (100002, 'Northern Haulage Ltd', 'Northern Haul', 'Nora North', 'nora@example.com', '4165550102');
INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTY, COUNTRY) VALUES
  (100001, 'P', '1 Provider Way', 'OTTAWA', 'ON', 'K1A0B1', 'CARLETON', 'CAN'),
  (100002, 'P', '200 King Street', 'TORONTO', 'ON', 'M5V2T6', 'TORONTO', 'CAN');
INSERT INTO coo.MCS_OD_ACCOUNT (ACCOUNT_NBR) VALUES (100002);
-- Their permit accounts as Permit details reads them: the account, its permit address and contact.
INSERT INTO coo.MCS_PERMIT_ACCOUNT (ACCOUNT_NBR, ACCOUNT_UID, SRVC_LOCATION) VALUES (100001, 100001, 'WEB'), (100002, 100002, '01');
INSERT INTO coo.MCS_PERMIT_ADDR (ADDR_UID, ACCOUNT_NBR, ADDR_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY) VALUES
  (100011, 100001, 'P', '1 Provider Way', '', 'Ottawa', 'ON', 'K1A0B1', 'CA'),
  (100021, 100002, 'P', '200 King Street', '', 'Toronto', 'ON', 'M5V2T6', 'CA');
INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_NAME, BUS_PHONE, EMAIL_ID) VALUES
  (100001, 100001, 100001, 'Pat Provider', '6135550101', 'pat@example.com'),
  (100002, 100002, 100002, 'Nora North', '4165550102', 'nora@example.com');
UPDATE dbo.MV_USER SET ACCOUNT_NO = 100001 WHERE USER_ID = 'PROVIDER1';
-- The security questions a service provider answers for an existing customer (request type 3).
INSERT INTO dbo.MV_SELF_REG_QUESTION (QUES_ID, QUES_DESC, QUES_SQL, PARAMITERS, NO_OF_INPUT, DATA_TYPE) VALUES
  (1, 'What is the legal name of the business?',
   'SELECT B.BUS_NAME AS ANSWER1 FROM dbo.MCS_CLIENT C JOIN dbo.MCS_BUS_CLIENT B ON B.CAN = C.CAN WHERE C.TIN = CAST(@TIN AS INTEGER) ORDER BY C.UID1 DESC, B.UID1 DESC LIMIT 1',
   'TIN', 1, 'T'),
  (2, 'What are the city and the postal code of the physical address?',
   'SELECT A.CITY AS ANSWER1, A.ZIP AS ANSWER2 FROM dbo.MCS_CLIENT C JOIN dbo.MCS_CLIENT_ADDR A ON A.CAN = C.CAN AND A.ADDR_TYPE = ''P'' WHERE C.TIN = CAST(@TIN AS INTEGER) ORDER BY C.UID1 DESC LIMIT 1',
   'TIN', 2, 'T'),
  (3, 'What is the business phone number on the account?',
   'SELECT B.BUS_PHONE AS ANSWER1 FROM dbo.MCS_CLIENT C JOIN dbo.MCS_BUS_CLIENT B ON B.CAN = C.CAN WHERE C.TIN = CAST(@TIN AS INTEGER) ORDER BY C.UID1 DESC, B.UID1 DESC LIMIT 1',
   'TIN', 1, 'N'),
  (4, 'What is the doing-business-as name of the carrier with this USDOT number?',
   'SELECT B.DBA_NAME AS ANSWER1 FROM dbo.MCS_CLIENT C JOIN dbo.MCS_BUS_CLIENT B ON B.CAN = C.CAN WHERE C.TIN = CAST(@TIN AS INTEGER) AND C.USDOT_NBR = CAST(NULLIF(@USDOT, '''') AS INTEGER) ORDER BY C.UID1 DESC, B.UID1 DESC LIMIT 1',
   'TIN#USDOT', 1, 'T');
-- Cash drawers: the offices (the users' office 01, the batch office 99; the permit
-- details page's offices), pay types (also of the deposit statements and card payments), reasons, banks.
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE, DEN_LOG, BANK_CODE_REQ_F, ADDRESS, CITY, JUR, POST_CD) VALUES
  ('01', 'Toronto Permit Office', 'O', 'N', 'Y', '301 St Paul St', 'St Catharines', 'ON', 'L2R7R4'),
  ('02', 'Thunder Bay Permit Office', 'O', 'N', 'N', '615 James St S', 'Thunder Bay', 'ON', 'P7E6P6'),
  ('99', 'Head Office Archive', 'O', 'N', 'N', '777 Bay St', 'Toronto', 'ON', 'M7A1Z8');
INSERT INTO dbo.CD_PAY_TYPE (PAY_TYPE, PAY_TYPE_DESC, CURRENCY_TYPE, PRIORITY_ORDER) VALUES
  ('UICSH', 'Cash', 'USD', 1),
  ('UICHQ', 'Cheque', 'USD', 2),
  ('UIMO', 'Money Order', 'USD', 3),
  ('UICEF', 'Certified Funds', 'USD', 4),
  ('UIESCPMT', 'Escrow Payment', 'USD', 5),
  ('CICSH', 'Cash', 'CAD', 6),
  ('CICHQ', 'Cheque', 'CAD', 7),
  ('CICEF', 'Certified Funds', 'CAD', 8),
  ('CICRD', 'Credit Card', 'CAD', 9),
  ('CIDEC', 'Debit Card', 'CAD', 10),
  ('UICRD', 'Credit Card', 'USD', 11),
  ('UIDEC', 'Debit Card', 'USD', 12);
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('RESNCODE', 'CNT', 'E', 'Counting error'), ('RESNCODE', 'CNT', 'F', 'Erreur de comptage'),
  ('RESNCODE', 'CHG', 'E', 'Wrong change given'), ('RESNCODE', 'CHG', 'F', 'Mauvaise monnaie rendue'),
  ('RESNCODE', 'OTH', 'E', 'Other'), ('RESNCODE', 'OTH', 'F', 'Autre'),
  ('BANKS', 'FNB', 'E', 'First National Bank'), ('BANKS', 'FNB', 'F', 'Première Banque Nationale'),
  ('BANKS', 'USB', 'E', 'US Bank'), ('BANKS', 'USB', 'F', 'US Bank');
-- The cart report: IRP supplement types, fee codes, the GL codes' SABHRS accounts.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('IRPSUPTYPE', 'RNWL', 'E', 'Renewal'), ('IRPSUPTYPE', 'RNWL', 'F', 'Renouvellement'),
  ('IRPSUPTYPE', 'ADDV', 'E', 'Add vehicle'), ('IRPSUPTYPE', 'ADDV', 'F', 'Ajout de véhicule'),
  ('SRVCTRANS', 'REG', 'E', 'Registration fee'), ('SRVCTRANS', 'REG', 'F', 'Droits d''immatriculation'),
  ('SRVCTRANS', 'PMT', 'E', 'Permit fee'), ('SRVCTRANS', 'PMT', 'F', 'Droits de permis'),
  ('SRVCTRANS', 'IFTA', 'E', 'IFTA licence fee'), ('SRVCTRANS', 'IFTA', 'F', 'Droits de licence IFTA'),
  ('TTLFUNCTION', '7', 'E', 'Title transfer'), ('TTLFUNCTION', '7', 'F', 'Transfert de titre');
INSERT INTO dbo.CD_GL_CODE (GL_CD, SABHRS_ACCOUNT_CODE, SABHRS_ACCOUNT_FUND) VALUES
  ('GL100', '420110', '02422'),
  ('GL200', '420120', '02422'),
  ('GL300', '420130', '06100');

-- Code tables of the IRP permit and bond pages, the permit types and service fees.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('BODYTYP', 'TR', 'E', 'Tractor'), ('BODYTYP', 'TR', 'F', 'Tracteur'),
  ('BODYTYP', 'TK', 'E', 'Truck'), ('BODYTYP', 'TK', 'F', 'Camion'),
  ('BODYTYP', 'BU', 'E', 'Bus'), ('BODYTYP', 'BU', 'F', 'Autobus'),
  ('BONDLIC', 'CNG', 'E', 'Compressed natural gas'), ('BONDLIC', 'CNG', 'F', 'Gaz naturel comprimé'),
  ('BONDLIC', 'LPG', 'E', 'Liquefied petroleum gas'), ('BONDLIC', 'LPG', 'F', 'Gaz de pétrole liquéfié'),
  ('BONDLIC', 'IFTA', 'E', 'IFTA'), ('BONDLIC', 'IFTA', 'F', 'IFTA'),
  ('BONDLIC', 'IRP', 'E', 'IRP'), ('BONDLIC', 'IRP', 'F', 'IRP'),
  ('BONDTYP', 'CSH', 'E', 'Cash'), ('BONDTYP', 'CSH', 'F', 'Espèces'),
  ('BONDTYP', 'COD', 'E', 'Certificate of deposit'), ('BONDTYP', 'COD', 'F', 'Certificat de dépôt'),
  ('BONDTYP', 'ILC', 'E', 'Irrevocable letter of credit'), ('BONDTYP', 'ILC', 'F', 'Lettre de crédit irrévocable'),
  ('BONDTYP', 'SRT', 'E', 'Surety'), ('BONDTYP', 'SRT', 'F', 'Cautionnement'),
  ('BONDSTS', 'A', 'E', 'Active'), ('BONDSTS', 'A', 'F', 'Actif'),
  ('BONDSTS', 'C', 'E', 'Cancelled'), ('BONDSTS', 'C', 'F', 'Annulé'),
  ('BONDSTS', 'R', 'E', 'Released'), ('BONDSTS', 'R', 'F', 'Libéré'),
  ('BONDRSN', 'BP', 'E', 'Book permits'), ('BONDRSN', 'BP', 'F', 'Carnets de permis'),
  ('BONDRSN', 'IFTA', 'E', 'IFTA'), ('BONDRSN', 'IFTA', 'F', 'IFTA'),
  ('BONDRSN', 'IRP', 'E', 'IRP payment plan'), ('BONDRSN', 'IRP', 'F', 'Plan de paiement IRP');
INSERT INTO dbo.CD_IRP_PERMIT_TYPE (PERMIT_TYPE, DESCRIPTION, ACTIVITY_CD) VALUES
  ('TBT', 'Temporary breakdown permit', 'PMTTBT'),
  ('TRP', 'Trip permit', 'PMTTRP');
INSERT INTO dbo.CD_SRVC_FEE_TYPE (SRVC_FEE_TYPE, FEE_GL_CD, SRVC_FEE_AMT) VALUES
  ('PMTFEE', '4100', 25.00),
  ('ADMFEE', '4200', 10.00);
-- The batch jobs' e-mail templates (files under runner/LetterTemplates and the tests'
-- copy): the restriction and hold-queue templates sit at the folder's top, the others under their
-- template id.
INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_CD, LANGUAGE_CD, APP_TYPE, FILE_NAME) VALUES
  ('RST1', 'RESTRICTION', 'E', '', 'Restriction.xslt'),
  ('HQB1', 'HOLDQUEUE', 'E', '', 'HoldQueue.xslt'),
  ('RWC1', 'RENEWAL', 'E', 'O/O', 'Renewal.xslt'),
  ('ERN1', 'EXP_REMINDER_NOTICE', 'E', 'O/O', 'ExpReminderNotice.xslt'),
  ('URE1', 'UPC_RESTRICTION_EXP', 'E', 'O/O', 'UpcRestrictionExp.xslt');
-- (The supplement types, code table PMTTRNS, are among the permit details page's code tables below.)
-- The annual permit types get renewal notices (definition property 105).
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'AN20', 1, 105, 'Y'),
  ('ON', 'AN21', 1, 105, 'Y');
-- The permit details page: the code tables it lists, the jurisdictions (its offices are
-- with the cash drawers' above), and the definition properties of the permit types: 102 duration,
-- 104 identical permits allowed, 120 the most permits per request, 122 how amendments may change
-- the count, 123 on to the load and dimension step, 153 the axle validation option.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('OOAPPSTS', 'NS', 'E', 'Not Submitted'), ('OOAPPSTS', 'NS', 'F', 'Non soumise'),
  ('OOAPPSTS', 'SUB', 'E', 'Submitted'), ('OOAPPSTS', 'SUB', 'F', 'Soumise'),
  ('OOAPPSTS', 'COM', 'E', 'Completed'), ('OOAPPSTS', 'COM', 'F', 'Terminée'),
  ('OOPMTSTS', 'A', 'E', 'Active'), ('OOPMTSTS', 'A', 'F', 'Actif'),
  ('OOPMTSTS', 'I', 'E', 'Issued'), ('OOPMTSTS', 'I', 'F', 'Délivré'),
  ('OOPMTSTS', 'H', 'E', 'On Hold'), ('OOPMTSTS', 'H', 'F', 'En attente'),
  ('OOPMTSTS', 'C', 'E', 'Cancelled'), ('OOPMTSTS', 'C', 'F', 'Annulé'),
  ('OOPMTSTS', 'E', 'E', 'Expired'), ('OOPMTSTS', 'E', 'F', 'Expiré'),
  ('OOPMTSTS', 'D', 'E', 'Replaced'), ('OOPMTSTS', 'D', 'F', 'Remplacé'),
  ('PMTTRNS', 'NPT', 'E', 'New Permit'), ('PMTTRNS', 'NPT', 'F', 'Nouveau permis'),
  ('PMTTRNS', 'NRQ', 'E', 'New Request'), ('PMTTRNS', 'NRQ', 'F', 'Nouvelle demande'),
  ('PMTTRNS', 'RWC', 'E', 'Renew Permit'), ('PMTTRNS', 'RWC', 'F', 'Renouvellement de permis'),
  ('PMTTRNS', 'CPR', 'E', 'Amend Permit'), ('PMTTRNS', 'CPR', 'F', 'Modification de permis'),
  ('PMTTRNS', 'RPT', 'E', 'Replace Permit'), ('PMTTRNS', 'RPT', 'F', 'Remplacement de permis'),
  ('PMTTRNS', 'HPT', 'E', 'Hold Permit'), ('PMTTRNS', 'HPT', 'F', 'Mise en attente du permis'),
  ('GENPMTNM', 'ATB', 'E', 'A-Train Bulk'), ('GENPMTNM', 'ATB', 'F', 'Train A vrac'),
  ('GENPMTNM', 'OTH', 'E', 'Other'), ('GENPMTNM', 'OTH', 'F', 'Autre'),
  ('OEXMPTYP', 'EX01', 'E', 'Farm Exemption'), ('OEXMPTYP', 'EX01', 'F', 'Exemption agricole'),
  ('OEXMPTYP', 'EX02', 'E', 'Municipal Exemption'), ('OEXMPTYP', 'EX02', 'F', 'Exemption municipale')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.CD_JURISDICTION (JURI_CODE, JURISDICTION) VALUES
  ('ON', 'Ontario'), ('QC', 'Quebec'), ('MB', 'Manitoba'), ('NY', 'New York'), ('MI', 'Michigan')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'AN20', 1, 102, '1 Y'),
  ('ON', 'AN20', 1, 104, 'Y'),
  ('ON', 'AN20', 1, 120, '10'),
  ('ON', 'AN20', 1, 122, 'OPT-1'),
  ('ON', 'AN20', 1, 123, 'Y'),
  ('ON', 'AN20', 1, 153, 'OPT-1'),
  ('ON', 'AN21', 1, 102, '6 T'),
  ('ON', 'AN21', 1, 123, 'Y'),
  ('ON', 'AN21', 1, 153, 'OPT-1'),
  ('ON', 'PJ20', 1, 102, '3 M'),
  ('ON', 'PJ20', 1, 123, 'Y'),
  ('ON', 'PJ20', 1, 153, 'OPT-1'),
  ('ON', 'SN20', 1, 123, 'Y'),
  ('ON', 'SN20', 1, 153, 'OPT-1'),
  ('ON', 'VC20', 1, 123, 'Y'),
  ('ON', 'VC20', 1, 153, 'NONE'),
  ('ON', 'SV20', 1, 102, '30 D'),
  ('ON', 'CT20', 1, 102, '1 Y')
  ON CONFLICT DO NOTHING;

-- The GL codes that fees and pay types are split over (the pay types: with the cash
-- drawers' above).
INSERT INTO dbo.CD_GL_CODE_SRVC_TYPE (SRVC_FEE_TYPE, GL_CD, DIST_PERCENTAGE) VALUES
  ('CICSH', '1000-CASH', 1), ('CICHQ', '1000-CASH', 1), ('CICRD', '1010-CARD', 1), ('CIDEC', '1010-CARD', 1),
  ('UICSH', '1020-USD', 1), ('UICRD', '1030-USDCARD', 1),
  ('IRPOP', '2100-IRP-CREDIT', 1), ('OOOP', '2200-OO-CREDIT', 1), ('OVERP', '2300-CREDIT', 1)
  ON CONFLICT DO NOTHING;
-- Billing: permit fee types and the fee rows of the permit types.
INSERT INTO coo.CD_PERMIT_FEE_TYPE (FEE_TYPE, FEE_OPERATION, FEE_CAT, FEE_DESC_E, FEE_DESC_F, GL_AC_NBR) VALUES
  ('NPF', 'F', 'F', 'New permit fee', 'Droits de nouveau permis', '4100'),
  ('RNF', 'F', 'F', 'Renewal fee', 'Droits de renouvellement', '4101'),
  ('AMF', 'F', 'T', 'Amendment fee', 'Droits de modification', '4102'),
  ('TXF', 'F', 'T', 'Fax surcharge', 'Supplément de télécopie', '4103'),
  ('AFE', 'F', 'F', 'Excess weight fee', 'Droits de surpoids', '4104'),
  ('VCF', 'F', 'F', 'Vehicle configuration evaluation fee', 'Droits d''évaluation de configuration', '4105');
INSERT INTO coo.CD_PERMIT_DEF_FEE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, FEE_TYPE, FEE_OPERATION, FEE_CATEGORY, ADMIN_FEE, FUNCTION_CD, FEE_BASIS, FEE_AMT, WEIGHT_CLASS, DEF_FEE_EFF_DT, DEF_FEE_EXP_DT) VALUES
  ('ON', 'AN20', 1, 'NPF', 'F', 'F', 240.00, 'NewPermit', 'P', 240.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'AN20', 1, 'RNF', 'F', 'F', 200.00, 'RWC', 'P', 200.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'AN20', 1, 'AMF', 'F', 'T', 30.00, 'CPR', 'P', 30.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'AN21', 1, 'NPF', 'F', 'F', 300.00, 'NewPermit', 'P', 300.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'AN21', 1, 'AFE', 'F', 'F', 0.01, NULL, 'W', 0.0100, 'SPC', DATE '2000-01-01', NULL),
  ('ON', 'SN20', 1, 'NPF', 'F', 'F', 15.00, 'NewPermit', 'P', 15.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'SN20', 1, 'NPF', 'F', 'F', 5.00, 'NewPermit', 'L', 5.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'SN20', 1, 'AMF', 'F', 'T', 5.00, 'CPR', 'L', 5.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'PJ20', 1, 'NPF', 'F', 'F', 0.25, 'NewPermit', 'K', 0.2500, NULL, DATE '2000-01-01', NULL),
  ('ON', 'SV20', 1, 'NPF', 'F', 'F', 120.00, 'NewPermit', 'P', 120.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'CT20', 1, 'NPF', 'F', 'F', 40.00, 'NewPermit', 'P', 40.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'VC20', 1, 'VCF', 'F', 'F', 50.00, NULL, 'P', 50.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'AN20', 1, 'TXF', 'F', 'T', 5.00, NULL, 'X', 5.00, NULL, DATE '2000-01-01', NULL),
  ('ON', 'SN20', 1, 'TXF', 'F', 'T', 5.00, NULL, 'X', 5.00, NULL, DATE '2000-01-01', NULL);
-- Billing: delivery methods, electronic delivery types and supplement states.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('ODELVMTH', 'P', 'E', 'Pickup'), ('ODELVMTH', 'P', 'F', 'Ramassage'),
  ('ODELVMTH', 'C', 'E', 'Courier'), ('ODELVMTH', 'C', 'F', 'Messager'),
  ('ODELVMTH', 'M', 'E', 'Mail'), ('ODELVMTH', 'M', 'F', 'Courrier'),
  ('DELTYPE', 'F', 'E', 'Fax'), ('DELTYPE', 'F', 'F', 'Télécopieur'),
  ('DELTYPE', 'E', 'E', 'E-mail'), ('DELTYPE', 'E', 'F', 'Courriel'),
  ('DELTYPE', 'P', 'E', 'Print'), ('DELTYPE', 'P', 'F', 'Impression'),
  ('SUPPSTS', 'O', 'E', 'Open'), ('SUPPSTS', 'O', 'F', 'Ouvert'),
  ('SUPPSTS', 'I', 'E', 'Invoiced'), ('SUPPSTS', 'I', 'F', 'Facturé'),
  ('SUPPSTS', 'C', 'E', 'Closed'), ('SUPPSTS', 'C', 'F', 'Fermé');

-- The project load chart permit (OPT-3) with its load types (property 132, code table
-- PLOADTYP), and the rule sets of the project loads' dimensions (36 rear overhang, 37 width,
-- 38 height, 39 length).
INSERT INTO coo.CD_PERMIT_TYPE (PERMIT_CD, PERMIT_SEQ_NBR, BASE_JUR, PERMIT_NAME, PERMIT_NAME_F, EFF_DT, EXP_DT) VALUES
  ('PR20', 1, 'ON', 'Project Load Chart', 'Tableau de chargement de projet', DATE '2000-01-01', NULL)
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'PR20', 1, 101, 'Project'),
  ('ON', 'PR20', 1, 123, 'Y'),
  ('ON', 'PR20', 1, 132, 'BRG,TRF,OTR'),
  ('ON', 'PR20', 1, 153, 'OPT-3')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_TYPE_ROLE (PERMIT_CD, USER_ROLE) VALUES ('PR20', 'SUPERVISOR'), ('PR20', 'CASHIER'), ('PR20', 'CLERK');
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('PLOADTYP', 'BRG', 'E', 'Bridge Beam'),
  ('PLOADTYP', 'BRG', 'F', 'Poutre de pont'),
  ('PLOADTYP', 'TRF', 'E', 'Transformer'),
  ('PLOADTYP', 'TRF', 'F', 'Transformateur'),
  ('PLOADTYP', 'OTR', 'E', 'Other'),
  ('PLOADTYP', 'OTR', 'F', 'Autre')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.MCS_PERMIT_RULESET (RULESET_ID, COLLECTION_ELEMENT, EXECUTION_TYPE, SEQ_NBR, RULE_XML) VALUES
  (36, 'PERMIT_RULESET', 'XMLEDIT', 1, '<Rule><Condition param="OVERHANG" operator="GT" value="4.0"/><Action>HS</Action><Message lang="E">The rear overhang may not exceed 4.0 m.</Message><Message lang="F">Le porte-à-faux arrière ne peut dépasser 4,0 m.</Message></Rule>'),
  (37, 'PERMIT_RULESET', 'XMLEDIT', 1, '<Rule><Condition param="OVERALL WIDTH" operator="GT" value="5.0"/><Action>HS</Action><Message lang="E">The overall width may not exceed 5.0 m.</Message><Message lang="F">La largeur hors tout ne peut dépasser 5,0 m.</Message></Rule>'),
  (38, 'PERMIT_RULESET', 'XMLEDIT', 1, '<Rule><Condition param="OVERALL HEIGHT" operator="GT" value="4.88"/><Action>HS</Action><Message lang="E">The overall height may not exceed 4.88 m.</Message><Message lang="F">La hauteur hors tout ne peut dépasser 4,88 m.</Message></Rule>'),
  (39, 'PERMIT_RULESET', 'XMLEDIT', 1, '<Rule><Condition param="OVERALL LENGTH" operator="GT" value="40"/><Action>HS</Action><Message lang="E">The overall length may not exceed 40 m.</Message><Message lang="F">La longueur hors tout ne peut dépasser 40 m.</Message></Rule>')
  ON CONFLICT DO NOTHING;
-- The rear overhang (rule set 10) and height (rule set 40) limits of the annual load chart (OPT-2) load page (Dimensions.aspx.cs).
INSERT INTO coo.MCS_PERMIT_RULESET (RULESET_ID, COLLECTION_ELEMENT, EXECUTION_TYPE, SEQ_NBR, RULE_XML) VALUES
  (10, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="RearOverhang" operator="GT" value="4.0"/><Action>HS</Action><Message lang="E">The rear overhang may not exceed 4.0 m.</Message><Message lang="F">Le porte-à-faux arrière ne peut dépasser 4,0 m.</Message></Rule>'),
  (40, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="MaxHeight" operator="GT" value="4.88"/><Action>HS</Action><Message lang="E">The height may not exceed 4.88 m.</Message><Message lang="F">La hauteur ne peut dépasser 4,88 m.</Message></Rule>')
  ON CONFLICT DO NOTHING;

-- Supplement states (SUPPSTS) of the permit pages; the supplement types (PMTTRNS) are
-- those of the permit details page above.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('SUPPSTS', 'O', 'E', 'Open'),
  ('SUPPSTS', 'O', 'F', 'Ouvert'),
  ('SUPPSTS', 'I', 'E', 'Invoiced'),
  ('SUPPSTS', 'I', 'F', 'Facturé'),
  ('SUPPSTS', 'C', 'E', 'Closed'),
  ('SUPPSTS', 'C', 'F', 'Fermé')
  ON CONFLICT DO NOTHING;

-- The ledger reports: report types (LEDREP), delivery type D (DELTYPE; the page offers
-- D and E), the web office and the e-mail template of a report sent as attachment.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('LEDREP', 'A', 'E', 'Daily Ledger Report'), ('LEDREP', 'A', 'F', 'Rapport quotidien du grand livre'),
  ('LEDREP', 'D', 'E', 'Daily Detail Report'), ('LEDREP', 'D', 'F', 'Rapport quotidien détaillé'),
  ('LEDREP', 'S', 'E', 'Daily Summary Report'), ('LEDREP', 'S', 'F', 'Rapport sommaire quotidien'),
  ('LEDREP', 'W', 'E', 'Web Summary Report'), ('LEDREP', 'W', 'F', 'Rapport sommaire Web'),
  ('DELTYPE', 'D', 'E', 'Download'), ('DELTYPE', 'D', 'F', 'Télécharger')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE) VALUES
  ('WEB', 'Web', 'W')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_CD, LANGUAGE_CD, APP_TYPE, FILE_NAME) VALUES
  ('PAT1', 'PermitAttachment', 'E', '', 'PermitAttachment.xslt')
  ON CONFLICT DO NOTHING;
-- The certificates: the client statuses shown with the account (ENTCLSTS; their English
-- texts are those of the customer screens below).
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('ENTCLSTS', 'A', 'F', 'Actif'),
  ('ENTCLSTS', 'I', 'F', 'Inactif')
  ON CONFLICT DO NOTHING;

-- Customer maintenance: code tables of the customer screens.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('ENTCLSTS', 'A', 'E', 'ACTIVE'), ('ENTCLSTS', 'I', 'E', 'INACTIVE'), ('ENTCLSTS', 'S', 'E', 'SUSPENDED'), ('ENTCLSTS', 'C', 'E', 'CLOSED'),
  ('IFFLTSTS', 'A', 'E', 'ACTIVE'), ('IFFLTSTS', 'S', 'E', 'SUSPENDED'), ('IFFLTSTS', 'N', 'E', 'NONE'),
  ('DOCSTAT', 'R', 'E', 'RECEIVED'), ('DOCSTAT', 'P', 'E', 'PENDING'), ('DOCSTAT', 'W', 'E', 'WAIVED'),
  ('SUPPSTS', 'IN', 'E', 'INVOICED'), ('SUPPSTS', 'PD', 'E', 'PAID');
INSERT INTO dbo.CD_SRVC_TRANS (SRVC_TRANS_CD, SRVC_FEE_AMT) VALUES ('RINST', 25.00);
INSERT INTO dbo.CD_JUR (JUR, JUR_NAME, COUNTRY, PHYSICAL_F) VALUES
  ('AL', 'Alabama', 'USA', 'N'), ('CA', 'California', 'USA', 'N'), ('ID', 'Idaho', 'USA', 'N'), ('TX', 'Texas', 'USA', 'N'), ('WA', 'Washington', 'USA', 'N')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.CD_COUNTY (FIPS_CNTY_CD, CNTY_NAME) VALUES (1, 'ADA'), (27, 'CANYON'), (55, 'KOOTENAI');
INSERT INTO dbo.CD_CITY (CITY_CD, CITY_NAME, JUR, FIPS_CNTY_CD, ZIP, PO_BOX_F) VALUES
  ('BOI', 'BOISE', 'ID', 1, '83702', 'Y'), ('NAM', 'NAMPA', 'ID', 27, '83651', 'N');

-- Cash drawer transaction inquiry: the applications offered (CDAPP).
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('CDAPP', 'IRP', 'E', 'IRP'), ('CDAPP', 'IRP', 'F', 'IRP'),
  ('CDAPP', 'OO', 'E', 'Oversize/Overweight'), ('CDAPP', 'OO', 'F', 'Hors normes'),
  ('CDAPP', 'IFTA', 'E', 'IFTA'), ('CDAPP', 'IFTA', 'F', 'IFTA'),
  ('CDAPP', 'ENT', 'E', 'Enterprise'), ('CDAPP', 'ENT', 'F', 'Entreprise');
-- Fee operations, fee categories and fee types of the permit-definition fees.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('FEEOPR', 'F', 'E', 'Fixed'), ('FEEOPR', 'F', 'F', 'Fixe'),
  ('FEEOPR', 'D', 'E', 'Dynamic'), ('FEEOPR', 'D', 'F', 'Dynamique'),
  ('FEECAT', 'F', 'E', 'Permit Fee'), ('FEECAT', 'F', 'F', 'Frais de permis'),
  ('FEECAT', 'T', 'E', 'Transaction Fee'), ('FEECAT', 'T', 'F', 'Frais de transaction');
INSERT INTO coo.CD_PERMIT_FEE_TYPE (FEE_TYPE, FEE_OPERATION, FEE_CAT, FEE_DESC_E, FEE_DESC_F, GL_AC_NBR) VALUES
  ('PMTFEE', 'F', 'F', 'Permit Fee', 'Frais de permis', '4100-010'),
  ('ADMFEE', 'F', 'T', 'Administration Fee', 'Frais d''administration', '4100-020'),
  ('AMDFEE', 'F', 'T', 'Amendment Fee', 'Frais de modification', '4100-030'),
  ('OVWFEE', 'F', 'F', 'Overweight Fee', 'Frais de surpoids', '4100-050'),
  ('KMFEE', 'D', 'F', 'Distance Fee', 'Frais de distance', '4100-040');
-- The lists of the permit definition's general step: permit categories (the first two
-- letters of a permit code), definition statuses, templates, duration units, hold duration units
-- and single-trip load types.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('OOPMTCAT', 'AN', 'E', 'Annual'), ('OOPMTCAT', 'AN', 'F', 'Annuel'),
  ('OOPMTCAT', 'SN', 'E', 'Single Trip'), ('OOPMTCAT', 'SN', 'F', 'Voyage unique'),
  ('OOPMTCAT', 'PJ', 'E', 'Project'), ('OOPMTCAT', 'PJ', 'F', 'Projet'),
  ('OOPMTCAT', 'ZZ', 'E', 'Other'), ('OOPMTCAT', 'ZZ', 'F', 'Autre'),
  ('PMTDEFST', 'A', 'E', 'Active'), ('PMTDEFST', 'A', 'F', 'Actif'),
  ('PMTDEFST', 'D', 'E', 'Deactivated'), ('PMTDEFST', 'D', 'F', 'Désactivé'),
  ('PMTTMPL', 'STD', 'E', 'Standard Permit'), ('PMTTMPL', 'STD', 'F', 'Permis standard'),
  ('PMTDUR', 'N', 'E', 'None'), ('PMTDUR', 'N', 'F', 'Aucune'),
  ('PMTDUR', 'D', 'E', 'Days'), ('PMTDUR', 'D', 'F', 'Jours'),
  ('PMTDUR', 'M', 'E', 'Months'), ('PMTDUR', 'M', 'F', 'Mois'),
  ('PMTDUR', 'A', 'E', 'Edit Logic'), ('PMTDUR', 'A', 'F', 'Logique'),
  ('HOLDDUR', 'D', 'E', 'Days'), ('HOLDDUR', 'D', 'F', 'Jours'),
  ('HOLDDUR', 'M', 'E', 'Months'), ('HOLDDUR', 'M', 'F', 'Mois'),
  ('SLOADTYP', 'GEN', 'E', 'General Load'), ('SLOADTYP', 'GEN', 'F', 'Charge générale'),
  ('SLOADTYP', 'OTR', 'E', 'Other'), ('SLOADTYP', 'OTR', 'F', 'Autre')
  ON CONFLICT DO NOTHING;
-- How a single load moves (LOADDESC: tow, carry, operate) and the single load
-- types SN20 allows for each (definition properties 137 tow, 138 carry, 139 operate).
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('LOADDESC', 'T', 'E', 'Tow'), ('LOADDESC', 'T', 'F', 'Remorqué'),
  ('LOADDESC', 'C', 'E', 'Carry'), ('LOADDESC', 'C', 'F', 'Transporté'),
  ('LOADDESC', 'O', 'E', 'Operate'), ('LOADDESC', 'O', 'F', 'Conduit')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'SN20', 1, 137, 'GEN,OTR'),
  ('ON', 'SN20', 1, 138, 'GEN,OTR'),
  ('ON', 'SN20', 1, 139, 'GEN')
  ON CONFLICT DO NOTHING;
-- The account inquiry: account statuses, address types, the status of a document not yet received.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('OACCSTS', 'A', 'E', 'Active'), ('OACCSTS', 'A', 'F', 'Actif'),
  ('OACCSTS', 'I', 'E', 'Inactive'), ('OACCSTS', 'I', 'F', 'Inactif'),
  ('OADDRTYP', 'P', 'E', 'Physical'), ('OADDRTYP', 'P', 'F', 'Physique'),
  ('OADDRTYP', 'M1', 'E', 'Mailing'), ('OADDRTYP', 'M1', 'F', 'Postale'),
  ('DOCSTAT', 'O', 'E', 'OUTSTANDING'), ('DOCSTAT', 'O', 'F', 'EN ATTENTE')
  ON CONFLICT DO NOTHING;
-- The single load types an Annual Oversize (OPT-1) load may be (definition properties 137
-- tow, 138 carry, 139 operate).
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'AN20', 1, 137, 'GEN,OTR'),
  ('ON', 'AN20', 1, 138, 'GEN,OTR'),
  ('ON', 'AN20', 1, 139, 'GEN')
  ON CONFLICT DO NOTHING;
-- An annual permit type whose loads are rows of its load chart (OPT-2, coo.MCS_PERMIT_LOAD_CHART; the rest
-- of its definition and its fees as AN20's), with the chart's categories (ALOADCAT), sub-categories (ALOADSCT), load
-- types (ALOADTYP) and equipment types (OEQUPTYP).
INSERT INTO coo.CD_PERMIT_TYPE (PERMIT_CD, PERMIT_SEQ_NBR, BASE_JUR, PERMIT_NAME, PERMIT_NAME_F, EFF_DT, EXP_DT) VALUES
  ('AN24', 1, 'ON', 'Annual Load Chart', 'Tableau de chargement annuel', DATE '2000-01-01', NULL)
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE)
  SELECT BASE_JUR, 'AN24', PERMIT_SEQ_NBR, PROPERTY_ID, CASE WHEN PROPERTY_ID IN (122, 153) THEN 'OPT-2' ELSE PROPERTY_VALUE END
  FROM coo.CD_PERMIT_DEFINITION WHERE PERMIT_CD = 'AN20' AND PROPERTY_ID NOT IN (137, 138, 139)
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_TYPE_ROLE (PERMIT_CD, USER_ROLE) VALUES ('AN24', 'SUPERVISOR'), ('AN24', 'CASHIER'), ('AN24', 'CLERK');
INSERT INTO coo.CD_PERMIT_DEF_FEE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, FEE_TYPE, FEE_OPERATION, FEE_CATEGORY, ADMIN_FEE, FUNCTION_CD, FEE_BASIS,
  FEE_AMT, WEIGHT_CLASS, DEF_FEE_EFF_DT, DEF_FEE_EXP_DT)
  SELECT BASE_JUR, 'AN24', PERMIT_SEQ_NBR, FEE_TYPE, FEE_OPERATION, FEE_CATEGORY, ADMIN_FEE, FUNCTION_CD, FEE_BASIS, FEE_AMT, WEIGHT_CLASS,
  DEF_FEE_EFF_DT, DEF_FEE_EXP_DT FROM coo.CD_PERMIT_DEF_FEE WHERE PERMIT_CD = 'AN20';
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('ALOADCAT', 'GEN', 'E', 'General'), ('ALOADCAT', 'GEN', 'F', 'Général'),
  ('ALOADCAT', 'MCR', 'E', 'Mobile Cranes'), ('ALOADCAT', 'MCR', 'F', 'Grues mobiles'),
  ('ALOADSCT', 'LDR', 'E', 'Loader'), ('ALOADSCT', 'LDR', 'F', 'Chargeuse'),
  ('ALOADSCT', 'MCR', 'E', 'Mobile Crane'), ('ALOADSCT', 'MCR', 'F', 'Grue mobile'),
  ('ALOADTYP', 'A', 'E', 'Fixed Mass'), ('ALOADTYP', 'A', 'F', 'Masse fixe'),
  ('ALOADTYP', 'P', 'E', 'Permit Vehicle'), ('ALOADTYP', 'P', 'F', 'Véhicule de permis'),
  ('OEQUPTYP', 'DR', 'E', 'Dry'), ('OEQUPTYP', 'DR', 'F', 'Sec'),
  ('OEQUPTYP', 'OTR', 'E', 'Other'), ('OEQUPTYP', 'OTR', 'F', 'Autre')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.MCS_PERMIT_LOAD_CHART (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, LOAD_CATEGORY, LOAD_SUB_CATEGORY, LOAD_TYPE, EQUIP_TYPE,
  AUTH_LOAD_DESC_E, AUTH_LOAD_DESC_F) VALUES
  ('ON', 'AN24', 1, 'GEN', 'LDR', 'A', 'DR', 'Loaders of a fixed mass', 'Chargeuses à masse fixe'),
  ('ON', 'AN24', 1, 'MCR', 'MCR', 'P', 'OTR', 'Mobile cranes', 'Grues mobiles');
-- The project load chart (PR20, OPT-3). Its categories are how the load moves (tow, carry, operate, as
-- LOADDESC, which the page's project checks compare them with), each with one sub-category (the page keeps it hidden);
-- its load types are PLOADTYP's, its equipment types PLOADETP's (the page reads its Other, OTR), its authorizing
-- descriptions take the load and equipment type in for the placeholders. The limits its load checks read: CONFIG/Ring1
-- rule sets 36 rear overhang, 37 width (the width's label in for {0}), 38 height, 39 length, as the project loads' ones.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NM, CODE, LANG_PREF, DESCRIPTION) VALUES
  ('ALOADCAT', 'T', 'E', 'Tow'), ('ALOADCAT', 'T', 'F', 'Remorqué'),
  ('ALOADCAT', 'C', 'E', 'Carry'), ('ALOADCAT', 'C', 'F', 'Transporté'),
  ('ALOADCAT', 'O', 'E', 'Operate'), ('ALOADCAT', 'O', 'F', 'Conduit'),
  ('ALOADSCT', 'PRJ', 'E', 'Project Load'), ('ALOADSCT', 'PRJ', 'F', 'Chargement de projet'),
  ('PLOADETP', 'TRL', 'E', 'Trailer'), ('PLOADETP', 'TRL', 'F', 'Remorque'),
  ('PLOADETP', 'OTR', 'E', 'Other'), ('PLOADETP', 'OTR', 'F', 'Autre')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.MCS_PERMIT_LOAD_CHART (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, LOAD_CATEGORY, LOAD_SUB_CATEGORY, LOAD_TYPE, EQUIP_TYPE,
  AUTH_LOAD_DESC_E, AUTH_LOAD_DESC_F) VALUES
  ('ON', 'PR20', 1, 'T', 'PRJ', 'BRG', 'TRL', '<<#LOAD TYPE#>> towed on a <<#EQUIPMENT TYPE#>>', '<<#LOAD TYPE#>> remorquée sur une <<#EQUIPMENT TYPE#>>'),
  ('ON', 'PR20', 1, 'C', 'PRJ', 'TRF', 'TRL', '<<#LOAD TYPE#>> carried on a <<#EQUIPMENT TYPE#>>', '<<#LOAD TYPE#>> transporté sur une <<#EQUIPMENT TYPE#>>'),
  ('ON', 'PR20', 1, 'O', 'PRJ', 'OTR', 'OTR', '<<#LOAD TYPE#>> operated on a <<#EQUIPMENT TYPE#>>', '<<#LOAD TYPE#>> conduit sur un <<#EQUIPMENT TYPE#>>');
INSERT INTO coo.MCS_PERMIT_RULESET (RULESET_ID, COLLECTION_ELEMENT, EXECUTION_TYPE, SEQ_NBR, RULE_XML) VALUES
  (36, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="RearOverhang" operator="GT" value="4.0"/><Action>HS</Action><Message lang="E">The rear overhang may not exceed 4.0 m.</Message><Message lang="F">Le porte-à-faux arrière ne peut dépasser 4,0 m.</Message></Rule>'),
  (37, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="OVERALL WIDTH" operator="GT" value="5.0"/><Action>HS</Action><Message lang="E">{0} may not exceed 5.0 m.</Message><Message lang="F">{0} ne peut dépasser 5,0 m.</Message></Rule>'),
  (38, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="MaxHeight" operator="GT" value="4.88"/><Action>HS</Action><Message lang="E">The height may not exceed 4.88 m.</Message><Message lang="F">La hauteur ne peut dépasser 4,88 m.</Message></Rule>'),
  (39, 'CONFIG', 'Ring1', 1, '<Rule><Condition param="OVERALL LENGTH" operator="GT" value="40"/><Action>HS</Action><Message lang="E">The length may not exceed 40 m.</Message><Message lang="F">La longueur ne peut dépasser 40 m.</Message></Rule>')
  ON CONFLICT DO NOTHING;
