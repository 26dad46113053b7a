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

-- The permit details page (issue 8): the code tables it lists, the jurisdictions and offices, and
-- the definition properties of the permit types: 102 duration, 104 identical permits allowed,
-- 120 the most permits per request, 122 how amendments may change the count, 123 on to the load
-- and dimension step, 153 the axle validation option.
INSERT INTO dbo.CD_CODE_TABLE (TABLE_NAME, CODE, TABLE_E, TABLE_F) VALUES
  ('OOAPPSTS', 'NS', 'Not Submitted', 'Non soumise'),
  ('OOAPPSTS', 'SUB', 'Submitted', 'Soumise'),
  ('OOAPPSTS', 'COM', 'Completed', 'Terminée'),
  ('OOPMTSTS', 'A', 'Active', 'Actif'),
  ('OOPMTSTS', 'I', 'Issued', 'Délivré'),
  ('OOPMTSTS', 'H', 'On Hold', 'En attente'),
  ('OOPMTSTS', 'C', 'Cancelled', 'Annulé'),
  ('OOPMTSTS', 'E', 'Expired', 'Expiré'),
  ('OOPMTSTS', 'D', 'Replaced', 'Remplacé'),
  ('PMTTRNS', 'NPT', 'New Permit', 'Nouveau permis'),
  ('PMTTRNS', 'NRQ', 'New Request', 'Nouvelle demande'),
  ('PMTTRNS', 'RWC', 'Renew Permit', 'Renouvellement de permis'),
  ('PMTTRNS', 'CPR', 'Amend Permit', 'Modification de permis'),
  ('PMTTRNS', 'RPT', 'Replace Permit', 'Remplacement de permis'),
  ('PMTTRNS', 'HPT', 'Hold Permit', 'Mise en attente du permis'),
  ('GENPMTNM', 'ATB', 'A-Train Bulk', 'Train A vrac'),
  ('GENPMTNM', 'OTH', 'Other', 'Autre'),
  ('OEXMPTYP', 'EX01', 'Farm Exemption', 'Exemption agricole'),
  ('OEXMPTYP', 'EX02', 'Municipal Exemption', 'Exemption municipale')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.CD_JURISDICTION (JURI_CODE, JURISDICTION) VALUES
  ('ON', 'Ontario'), ('QC', 'Quebec'), ('MB', 'Manitoba'), ('NY', 'New York'), ('MI', 'Michigan')
  ON CONFLICT DO NOTHING;
INSERT INTO dbo.CD_LOCATION (LOC_ID, LOC_NAME, OFF_TYPE, ADDRESS, CITY, JUR, POST_CD) VALUES
  ('01', 'Toronto Permit Office', 'O', '301 St Paul St', 'St Catharines', 'ON', 'L2R7R4'),
  ('02', 'Thunder Bay Permit Office', 'O', '615 James St S', 'Thunder Bay', 'ON', 'P7E6P6'),
  ('99', 'Head Office Archive', 'O', '777 Bay St', 'Toronto', 'ON', 'M7A1Z8')
  ON CONFLICT DO NOTHING;
INSERT INTO coo.CD_PERMIT_DEFINITION (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE) VALUES
  ('ON', 'AN20', 1, 102, '1 Y'),
  ('ON', 'AN20', 1, 104, 'Y'),
  ('ON', 'AN20', 1, 120, '10'),
  ('ON', 'AN20', 1, 122, 'OPT-1'),
  ('ON', 'AN20', 1, 123, 'Y'),
  ('ON', 'AN20', 1, 153, 'OPT-1'),
  ('ON', 'AN21', 1, 102, '6 T'),
  ('ON', 'AN21', 1, 153, 'OPT-1'),
  ('ON', 'PJ20', 1, 102, '3 M'),
  ('ON', 'PJ20', 1, 153, 'OPT-1'),
  ('ON', 'SN20', 1, 153, 'OPT-1'),
  ('ON', 'VC20', 1, 153, 'OPT-1'),
  ('ON', 'SV20', 1, 102, '30 D'),
  ('ON', 'CT20', 1, 102, '1 Y')
  ON CONFLICT DO NOTHING;
