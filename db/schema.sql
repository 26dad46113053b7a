-- PostgreSQL stands in for the SQL Server that the code's SQL is written for.
-- Only the schemas, tables and columns that the code reads and writes.
CREATE SCHEMA IF NOT EXISTS coo;
CREATE SCHEMA IF NOT EXISTS dbo;

-- Exception logs of the permit web app; ErrorPage shows the latest one of the session
-- (GenDataLayer ExceptionLogsDaoSql). LOG_DETAIL holds an ExceptionLogDetailVo as XML.
CREATE TABLE dbo.MCS_EXCEPTION_LOGS (
  LOG_ID SERIAL PRIMARY KEY,
  USER_ID VARCHAR(30),
  SESSION_ID VARCHAR(100) NOT NULL,
  LOG_DETAIL TEXT,
  LAST_PAGE_URL VARCHAR(500),
  CREATE_TS TIMESTAMP NOT NULL DEFAULT CURRENT_TIMESTAMP
);
