-- Stand-in for the AO database: one table a DataModule, named as the enum, with sample rows
-- like those of stubs/company.xml.
CREATE TABLE Activity (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Activity VALUES (1, 'Consulting', 1), (2, 'Drafting', 0);
CREATE TABLE Expense (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Expense VALUES (1, 'Travel', 1), (2, 'Printing', 0);
CREATE TABLE Employee (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Employee VALUES (1, 'Ann Baker', 1), (2, 'Carl Dunn', 0);
CREATE TABLE Client (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Client VALUES (1, 'Acme', 1), (2, 'Birch Homes', 1), (3, 'Cedar Bank', 0);
CREATE TABLE Vendor (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Vendor VALUES (1, 'Paper Co', 1);
CREATE TABLE Project (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Project VALUES (1, 'Acme Office', 1);
CREATE TABLE TimeEntry (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO TimeEntry VALUES (1, 'Ann Baker 2026-12-01', 1);
CREATE TABLE Invoice (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Invoice VALUES (1, '1001', 1);
CREATE TABLE Payment (ID INTEGER PRIMARY KEY, Name TEXT, Active INTEGER);
INSERT INTO Payment VALUES (1, '1001', 1);
