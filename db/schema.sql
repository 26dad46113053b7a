-- PostgreSQL stands in for the SQL Server that the code's SQL is written for.
-- Only the schemas, tables and columns that the code reads and writes.
CREATE SCHEMA IF NOT EXISTS coo;
CREATE SCHEMA IF NOT EXISTS dbo;
