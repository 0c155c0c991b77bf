-- ElvoNex.Kasse: Funktionen (T-SQL, Microsoft SQL Server)

-- Stammdaten fuer die Textbausteine der Druckoptionen ([Unternehmen], [Standort], [Strasse], [Ort], [UstId]),
-- gelesen von src/Datenzugriff/DruoStammdatenMapper.cs
CREATE FUNCTION dbo.FRD_Ermittle_Stammdaten_Fuer_Druckoptionen (@Mandant tinyint, @KeyFili int, @Kasse tinyint)
RETURNS TABLE
AS
RETURN
(
	SELECT fili_mandant AS Mandant,
	       fili_key_fili AS KeyFili,
	       @Kasse AS Kasse,
	       fili_firma AS Unternehmen,
	       fili_bez AS Standort,
	       fili_strasse AS Strasse,
	       fili_plz + ' ' + fili_ort AS Ort,
	       fili_ustid AS UstId
	  FROM dbo.fili
	 WHERE fili_mandant = @Mandant
	   AND fili_key_fili = @KeyFili
)
GO
