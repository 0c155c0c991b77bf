-- ElvoNex.Kasse: Grunddaten (T-SQL, Microsoft SQL Server)

-- Laendercodes fuer den DSFinV-K-Export (DsFinVkExportMapperStammdaten.cs: liso_iso_code_2 -> liso_iso_code_3)
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('AT', 'AUT');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('BE', 'BEL');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('CH', 'CHE');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('DE', 'DEU');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('DK', 'DNK');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('ES', 'ESP');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('FR', 'FRA');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('HU', 'HUN');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('IT', 'ITA');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('LU', 'LUX');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('NL', 'NLD');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('NO', 'NOR');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('PL', 'POL');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('PT', 'PRT');
INSERT INTO dbo.liso (liso_iso_code_2, liso_iso_code_3) VALUES ('SE', 'SWE');
GO
