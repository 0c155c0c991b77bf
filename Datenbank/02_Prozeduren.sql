-- ElvoNex.Kasse: gespeicherte Prozeduren (T-SQL, Microsoft SQL Server)
-- Parameternamen wie die SpAusfuehrer-Klassen sie binden (src/…/SpAusfuehrer*.cs, Liste.cs, BuchungsparameterKassenStart.cs).

-- Schluessel eines Kunden zur Verbundnummer; ohne Treffer die naechsten freien Werte
CREATE PROCEDURE dbo.SP_GetKundSchluessel
	@vcVerbundschluessel varchar(255)
AS
BEGIN
	SET NOCOUNT ON;

	SELECT TOP 1 Kund_Kund, Kund_Key_Kund
	  FROM (SELECT 0 AS Rang, kund_kund AS Kund_Kund, kund_key_kund AS Kund_Key_Kund
	          FROM dbo.kund
	         WHERE kund_verbundnr = @vcVerbundschluessel
	        UNION ALL
	        SELECT 1 AS Rang, ISNULL(MAX(kund_kund), 0) + 1 AS Kund_Kund, ISNULL(MAX(kund_key_kund), 0) + 1 AS Kund_Key_Kund
	          FROM dbo.kund) AS Schluessel
	 ORDER BY Rang;
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassKunde
	@kund_mandant tinyint,
	@kund_key_kund int,
	@kund_spr varchar(255),
	@kund_kund decimal(10,0),
	@kund_kurz varchar(255),
	@kund_memo varchar(max),
	@kund_geb datetime,
	@kund_kunkarte bit,
	@kund_zahlungsart tinyint,
	@kund_editor smallint,
	@kund_editdat datetime,
	@kund_rabattsatz decimal(18,4),
	@kund_rabatt decimal(18,4),
	@kund_verbundnr varchar(255),
	@kund_kundenkarte varchar(255),
	@kund_deleditor smallint,
	@kund_deldat datetime,
	@Kund_Eigenschaft1 varchar(255),
	@Kund_Eigenschaft2 varchar(255),
	@Kund_Eigenschaft3 varchar(255),
	@Kund_Eigenschaft4 varchar(255),
	@Kund_Eigenschaft5 varchar(255),
	@kund_KonzernNr varchar(255),
	@kund_dat_Erstkauf datetime,
	@kund_total_Menge int,
	@kund_total_Umsatz decimal(18,4),
	@kund_USt_Ident varchar(255),
	@Kund_no_Mailing bit,
	@kund_limit decimal(18,4),
	@kund_key_fili int
AS
BEGIN
	UPDATE dbo.kund
	   SET kund_spr = @kund_spr,
	       kund_kund = @kund_kund,
	       kund_kurz = @kund_kurz,
	       kund_memo = @kund_memo,
	       kund_geb = @kund_geb,
	       kund_kunkarte = @kund_kunkarte,
	       kund_zahlungsart = @kund_zahlungsart,
	       kund_editor = @kund_editor,
	       kund_editdat = @kund_editdat,
	       kund_rabattsatz = @kund_rabattsatz,
	       kund_rabatt = @kund_rabatt,
	       kund_verbundnr = @kund_verbundnr,
	       kund_kundenkarte = @kund_kundenkarte,
	       kund_deleditor = @kund_deleditor,
	       kund_deldat = @kund_deldat,
	       kund_eigenschaft1 = @Kund_Eigenschaft1,
	       kund_eigenschaft2 = @Kund_Eigenschaft2,
	       kund_eigenschaft3 = @Kund_Eigenschaft3,
	       kund_eigenschaft4 = @Kund_Eigenschaft4,
	       kund_eigenschaft5 = @Kund_Eigenschaft5,
	       kund_konzernnr = @kund_KonzernNr,
	       kund_dat_erstkauf = @kund_dat_Erstkauf,
	       kund_total_menge = @kund_total_Menge,
	       kund_total_umsatz = @kund_total_Umsatz,
	       kund_ust_ident = @kund_USt_Ident,
	       kund_no_mailing = @Kund_no_Mailing,
	       kund_limit = @kund_limit,
	       kund_key_fili = @kund_key_fili
	 WHERE kund_mandant = @kund_mandant AND kund_key_kund = @kund_key_kund;

	INSERT INTO dbo.kund (kund_mandant, kund_key_kund, kund_spr, kund_kund, kund_kurz, kund_memo, kund_geb, kund_kunkarte, kund_zahlungsart, kund_editor, kund_editdat, kund_rabattsatz, kund_rabatt, kund_verbundnr, kund_kundenkarte, kund_deleditor, kund_deldat, kund_eigenschaft1, kund_eigenschaft2, kund_eigenschaft3, kund_eigenschaft4, kund_eigenschaft5, kund_konzernnr, kund_dat_erstkauf, kund_total_menge, kund_total_umsatz, kund_ust_ident, kund_no_mailing, kund_limit, kund_key_fili)
	SELECT @kund_mandant, @kund_key_kund, @kund_spr, @kund_kund, @kund_kurz, @kund_memo, @kund_geb, @kund_kunkarte, @kund_zahlungsart, @kund_editor, @kund_editdat, @kund_rabattsatz, @kund_rabatt, @kund_verbundnr, @kund_kundenkarte, @kund_deleditor, @kund_deldat, @Kund_Eigenschaft1, @Kund_Eigenschaft2, @Kund_Eigenschaft3, @Kund_Eigenschaft4, @Kund_Eigenschaft5, @kund_KonzernNr, @kund_dat_Erstkauf, @kund_total_Menge, @kund_total_Umsatz, @kund_USt_Ident, @Kund_no_Mailing, @kund_limit, @kund_key_fili
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kund WHERE kund_mandant = @kund_mandant AND kund_key_kund = @kund_key_kund);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassAdresse
	@adre_mandant tinyint,
	@adre_key_adre int,
	@adre_ansart smallint,
	@adre_land varchar(255),
	@adre_anrede varchar(255),
	@adre_name1 varchar(255),
	@adre_name2 varchar(255),
	@adre_strasse varchar(255),
	@adre_plz varchar(255),
	@adre_ort varchar(255),
	@adre_plzpofa varchar(255),
	@adre_pofa varchar(255),
	@adre_telefon varchar(255),
	@adre_telefax varchar(255),
	@adre_internet varchar(255),
	@adre_email varchar(255),
	@adre_editor smallint,
	@adre_editdat datetime,
	@adre_typ smallint,
	@adre_anre smallint,
	@adre_Titel varchar(255),
	@adre_infix varchar(255),
	@adre_pofa_ort varchar(255),
	@adre_Hausnummer varchar(255),
	@adre_Mobiltel varchar(255),
	@adre_Initials varchar(255),
	@adre_firma varchar(255),
	@adre_firma2 varchar(255),
	@adre_kategorie varchar(255)
AS
BEGIN
	UPDATE dbo.adre
	   SET adre_land = @adre_land,
	       adre_anrede = @adre_anrede,
	       adre_name1 = @adre_name1,
	       adre_name2 = @adre_name2,
	       adre_strasse = @adre_strasse,
	       adre_plz = @adre_plz,
	       adre_ort = @adre_ort,
	       adre_plzpofa = @adre_plzpofa,
	       adre_pofa = @adre_pofa,
	       adre_telefon = @adre_telefon,
	       adre_telefax = @adre_telefax,
	       adre_internet = @adre_internet,
	       adre_email = @adre_email,
	       adre_editor = @adre_editor,
	       adre_editdat = @adre_editdat,
	       adre_typ = @adre_typ,
	       adre_anre = @adre_anre,
	       adre_titel = @adre_Titel,
	       adre_infix = @adre_infix,
	       adre_pofa_ort = @adre_pofa_ort,
	       adre_hausnummer = @adre_Hausnummer,
	       adre_mobiltel = @adre_Mobiltel,
	       adre_initials = @adre_Initials,
	       adre_firma = @adre_firma,
	       adre_firma2 = @adre_firma2,
	       adre_kategorie = @adre_kategorie
	 WHERE adre_mandant = @adre_mandant AND adre_key_adre = @adre_key_adre AND adre_ansart = @adre_ansart;

	INSERT INTO dbo.adre (adre_mandant, adre_key_adre, adre_ansart, adre_land, adre_anrede, adre_name1, adre_name2, adre_strasse, adre_plz, adre_ort, adre_plzpofa, adre_pofa, adre_telefon, adre_telefax, adre_internet, adre_email, adre_editor, adre_editdat, adre_typ, adre_anre, adre_titel, adre_infix, adre_pofa_ort, adre_hausnummer, adre_mobiltel, adre_initials, adre_firma, adre_firma2, adre_kategorie)
	SELECT @adre_mandant, @adre_key_adre, @adre_ansart, @adre_land, @adre_anrede, @adre_name1, @adre_name2, @adre_strasse, @adre_plz, @adre_ort, @adre_plzpofa, @adre_pofa, @adre_telefon, @adre_telefax, @adre_internet, @adre_email, @adre_editor, @adre_editdat, @adre_typ, @adre_anre, @adre_Titel, @adre_infix, @adre_pofa_ort, @adre_Hausnummer, @adre_Mobiltel, @adre_Initials, @adre_firma, @adre_firma2, @adre_kategorie
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.adre WHERE adre_mandant = @adre_mandant AND adre_key_adre = @adre_key_adre AND adre_ansart = @adre_ansart);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassAnsprechpartner
	@kdap_mandant tinyint,
	@kdap_key_kund int,
	@kdap_key_kdap int,
	@kdap_name varchar(255),
	@kdap_position varchar(255),
	@kdap_mail varchar(255),
	@kdap_telefon varchar(255),
	@kdap_hauptansprechpartner bit,
	@kdap_editor smallint,
	@kdap_editdat datetime,
	@kdap_deleditor smallint,
	@kdap_deldat datetime
AS
BEGIN
	UPDATE dbo.kdap
	   SET kdap_name = @kdap_name,
	       kdap_position = @kdap_position,
	       kdap_mail = @kdap_mail,
	       kdap_telefon = @kdap_telefon,
	       kdap_hauptansprechpartner = @kdap_hauptansprechpartner,
	       kdap_editor = @kdap_editor,
	       kdap_editdat = @kdap_editdat,
	       kdap_deleditor = @kdap_deleditor,
	       kdap_deldat = @kdap_deldat
	 WHERE kdap_mandant = @kdap_mandant AND kdap_key_kund = @kdap_key_kund AND kdap_key_kdap = @kdap_key_kdap;

	INSERT INTO dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name, kdap_position, kdap_mail, kdap_telefon, kdap_hauptansprechpartner, kdap_editor, kdap_editdat, kdap_deleditor, kdap_deldat)
	SELECT @kdap_mandant, @kdap_key_kund, @kdap_key_kdap, @kdap_name, @kdap_position, @kdap_mail, @kdap_telefon, @kdap_hauptansprechpartner, @kdap_editor, @kdap_editdat, @kdap_deleditor, @kdap_deldat
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kdap WHERE kdap_mandant = @kdap_mandant AND kdap_key_kund = @kdap_key_kund AND kdap_key_kdap = @kdap_key_kdap);
END
GO

CREATE PROCEDURE dbo.SWR_Insert_klst
	@klst_mandant tinyint,
	@klst_key_fili int,
	@klst_kasse tinyint,
	@klst_key_kast int,
	@klst_datum_ab datetime,
	@klst_datum_bis datetime,
	@klst_bonnr int,
	@klst_editor smallint,
	@klst_editdat datetime
AS
BEGIN
	INSERT INTO dbo.klst (klst_mandant, klst_key_fili, klst_kasse, klst_key_kast, klst_datum_ab, klst_datum_bis, klst_bonnr, klst_editor, klst_editdat)
	VALUES (@klst_mandant, @klst_key_fili, @klst_kasse, @klst_key_kast, @klst_datum_ab, @klst_datum_bis, @klst_bonnr, @klst_editor, @klst_editdat);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassStart
	@kast_mandant tinyint,
	@kast_key_fili int,
	@kast_kasse tinyint,
	@kast_key_kast int,
	@kast_datum_ab datetime,
	@kast_datum_bis datetime,
	@kast_bonnr int,
	@kast_editor smallint,
	@kast_editdat datetime
AS
BEGIN
	UPDATE dbo.kast
	   SET kast_datum_ab = @kast_datum_ab,
	       kast_datum_bis = @kast_datum_bis,
	       kast_bonnr = @kast_bonnr,
	       kast_editor = @kast_editor,
	       kast_editdat = @kast_editdat
	 WHERE kast_mandant = @kast_mandant AND kast_key_fili = @kast_key_fili AND kast_kasse = @kast_kasse AND kast_key_kast = @kast_key_kast;

	INSERT INTO dbo.kast (kast_mandant, kast_key_fili, kast_kasse, kast_key_kast, kast_datum_ab, kast_datum_bis, kast_bonnr, kast_editor, kast_editdat)
	SELECT @kast_mandant, @kast_key_fili, @kast_kasse, @kast_key_kast, @kast_datum_ab, @kast_datum_bis, @kast_bonnr, @kast_editor, @kast_editdat
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kast WHERE kast_mandant = @kast_mandant AND kast_key_fili = @kast_key_fili AND kast_kasse = @kast_kasse AND kast_key_kast = @kast_key_kast);
END
GO

CREATE PROCEDURE dbo.SWR_Insert_klbk
	@klbk_mandant tinyint,
	@klbk_key_fili int,
	@klbk_kasse tinyint,
	@klbk_key_kast int,
	@klbk_bonnr int,
	@klbk_bonart tinyint,
	@klbk_rechnr varchar(255),
	@klbk_key_kund int,
	@klbk_key_pers int,
	@klbk_redgru varchar(255),
	@klbk_schulungsmodus bit,
	@klbk_positionen smallint,
	@klbk_bonsumme decimal(18,4),
	@klbk_offen decimal(18,4),
	@klbk_bonendsumme decimal(18,4),
	@klbk_bonrabatt varchar(255),
	@klbk_zahlungspos tinyint,
	@klbk_gruppiert tinyint,
	@klbk_datum datetime,
	@klbk_status tinyint,
	@klbk_rabatt_betrag decimal(18,4),
	@klbk_key_fili2 int,
	@klbk_bonnr2 int,
	@klbk_bank int,
	@klbk_wetter varchar(255),
	@klbk_memo1 varchar(255),
	@klbk_memo2 varchar(255),
	@klbk_editor smallint,
	@klbk_editdat datetime,
	@klbk_key_kdap int,
	@klbk_bonendsumme_storno decimal(18,4),
	@klbk_rabatt_betrag_storno decimal(18,4),
	@klbk_anschriftart smallint
AS
BEGIN
	INSERT INTO dbo.klbk (klbk_mandant, klbk_key_fili, klbk_kasse, klbk_key_kast, klbk_bonnr, klbk_bonart, klbk_rechnr, klbk_key_kund, klbk_key_pers, klbk_redgru, klbk_schulungsmodus, klbk_positionen, klbk_bonsumme, klbk_offen, klbk_bonendsumme, klbk_bonrabatt, klbk_zahlungspos, klbk_gruppiert, klbk_datum, klbk_status, klbk_rabatt_betrag, klbk_key_fili2, klbk_bonnr2, klbk_bank, klbk_wetter, klbk_memo1, klbk_memo2, klbk_editor, klbk_editdat, klbk_key_kdap, klbk_bonendsumme_storno, klbk_rabatt_betrag_storno, klbk_anschriftart)
	VALUES (@klbk_mandant, @klbk_key_fili, @klbk_kasse, @klbk_key_kast, @klbk_bonnr, @klbk_bonart, @klbk_rechnr, @klbk_key_kund, @klbk_key_pers, @klbk_redgru, @klbk_schulungsmodus, @klbk_positionen, @klbk_bonsumme, @klbk_offen, @klbk_bonendsumme, @klbk_bonrabatt, @klbk_zahlungspos, @klbk_gruppiert, @klbk_datum, @klbk_status, @klbk_rabatt_betrag, @klbk_key_fili2, @klbk_bonnr2, @klbk_bank, @klbk_wetter, @klbk_memo1, @klbk_memo2, @klbk_editor, @klbk_editdat, @klbk_key_kdap, @klbk_bonendsumme_storno, @klbk_rabatt_betrag_storno, @klbk_anschriftart);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassBonKopf
	@kabk_mandant tinyint,
	@kabk_key_fili int,
	@kabk_kasse tinyint,
	@kabk_key_kast int,
	@kabk_bonnr int,
	@kabk_bonart tinyint,
	@kabk_rechnr varchar(255),
	@kabk_key_kund int,
	@kabk_key_pers int,
	@kabk_redgru varchar(255),
	@kabk_schulungsmodus bit,
	@kabk_positionen smallint,
	@kabk_bonsumme decimal(18,4),
	@kabk_offen decimal(18,4),
	@kabk_bonendsumme decimal(18,4),
	@kabk_bonrabatt varchar(255),
	@kabk_zahlungspos tinyint,
	@kabk_gruppiert tinyint,
	@kabk_datum datetime,
	@kabk_status tinyint,
	@kabk_rabatt_betrag decimal(18,4),
	@kabk_key_fili2 int,
	@kabk_bonnr2 int,
	@kabk_bank int,
	@kabk_wetter varchar(255),
	@kabk_memo1 varchar(255),
	@kabk_memo2 varchar(255),
	@kabk_editor smallint,
	@kabk_editdat datetime,
	@kabk_key_kdap int,
	@kabk_bonendsumme_storno decimal(18,4),
	@kabk_rabatt_betrag_storno decimal(18,4),
	@kabk_ansart smallint
AS
BEGIN
	UPDATE dbo.kabk
	   SET kabk_bonart = @kabk_bonart,
	       kabk_rechnr = @kabk_rechnr,
	       kabk_key_kund = @kabk_key_kund,
	       kabk_key_pers = @kabk_key_pers,
	       kabk_redgru = @kabk_redgru,
	       kabk_schulungsmodus = @kabk_schulungsmodus,
	       kabk_positionen = @kabk_positionen,
	       kabk_bonsumme = @kabk_bonsumme,
	       kabk_offen = @kabk_offen,
	       kabk_bonendsumme = @kabk_bonendsumme,
	       kabk_bonrabatt = @kabk_bonrabatt,
	       kabk_zahlungspos = @kabk_zahlungspos,
	       kabk_gruppiert = @kabk_gruppiert,
	       kabk_datum = @kabk_datum,
	       kabk_status = @kabk_status,
	       kabk_rabatt_betrag = @kabk_rabatt_betrag,
	       kabk_key_fili2 = @kabk_key_fili2,
	       kabk_bonnr2 = @kabk_bonnr2,
	       kabk_bank = @kabk_bank,
	       kabk_wetter = @kabk_wetter,
	       kabk_memo1 = @kabk_memo1,
	       kabk_memo2 = @kabk_memo2,
	       kabk_editor = @kabk_editor,
	       kabk_editdat = @kabk_editdat,
	       kabk_key_kdap = @kabk_key_kdap,
	       kabk_bonendsumme_storno = @kabk_bonendsumme_storno,
	       kabk_rabatt_betrag_storno = @kabk_rabatt_betrag_storno,
	       kabk_ansart = @kabk_ansart
	 WHERE kabk_mandant = @kabk_mandant AND kabk_key_fili = @kabk_key_fili AND kabk_kasse = @kabk_kasse AND kabk_key_kast = @kabk_key_kast AND kabk_bonnr = @kabk_bonnr;

	INSERT INTO dbo.kabk (kabk_mandant, kabk_key_fili, kabk_kasse, kabk_key_kast, kabk_bonnr, kabk_bonart, kabk_rechnr, kabk_key_kund, kabk_key_pers, kabk_redgru, kabk_schulungsmodus, kabk_positionen, kabk_bonsumme, kabk_offen, kabk_bonendsumme, kabk_bonrabatt, kabk_zahlungspos, kabk_gruppiert, kabk_datum, kabk_status, kabk_rabatt_betrag, kabk_key_fili2, kabk_bonnr2, kabk_bank, kabk_wetter, kabk_memo1, kabk_memo2, kabk_editor, kabk_editdat, kabk_key_kdap, kabk_bonendsumme_storno, kabk_rabatt_betrag_storno, kabk_ansart)
	SELECT @kabk_mandant, @kabk_key_fili, @kabk_kasse, @kabk_key_kast, @kabk_bonnr, @kabk_bonart, @kabk_rechnr, @kabk_key_kund, @kabk_key_pers, @kabk_redgru, @kabk_schulungsmodus, @kabk_positionen, @kabk_bonsumme, @kabk_offen, @kabk_bonendsumme, @kabk_bonrabatt, @kabk_zahlungspos, @kabk_gruppiert, @kabk_datum, @kabk_status, @kabk_rabatt_betrag, @kabk_key_fili2, @kabk_bonnr2, @kabk_bank, @kabk_wetter, @kabk_memo1, @kabk_memo2, @kabk_editor, @kabk_editdat, @kabk_key_kdap, @kabk_bonendsumme_storno, @kabk_rabatt_betrag_storno, @kabk_ansart
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kabk WHERE kabk_mandant = @kabk_mandant AND kabk_key_fili = @kabk_key_fili AND kabk_kasse = @kabk_kasse AND kabk_key_kast = @kabk_key_kast AND kabk_bonnr = @kabk_bonnr);
END
GO

CREATE PROCEDURE dbo.SWR_Insert_klbp
	@klbp_mandant tinyint,
	@klbp_key_fili int,
	@klbp_kasse tinyint,
	@klbp_key_kast int,
	@klbp_bonnr int,
	@klbp_bonpos int,
	@klbp_key_pers int,
	@klbp_bezeichnung varchar(255),
	@klbp_posart tinyint,
	@klbp_warengrp varchar(255),
	@klbp_anr varchar(255),
	@klbp_key_agru int,
	@klbp_key_aaus tinyint,
	@klbp_pos_ref tinyint,
	@klbp_groesse varchar(255),
	@klbp_menge int,
	@klbp_vk_soll decimal(18,4),
	@klbp_vk_akt decimal(18,4),
	@klbp_rabatt varchar(255),
	@klbp_mwst decimal(18,4),
	@klbp_gesamt decimal(18,4),
	@klbp_redgru varchar(255),
	@klbp_reklgru varchar(255),
	@klbp_set bit,
	@klbp_eingabe varchar(255),
	@klbp_status tinyint,
	@klbp_fehler smallint,
	@klbp_rabatt_betrag decimal(18,4),
	@klbp_mwst_betrag decimal(18,4),
	@klbp_datumbis datetime,
	@klbp_memo1 varchar(255),
	@klbp_memo2 varchar(255),
	@klbp_editor smallint,
	@klbp_editdat datetime,
	@klbp_vkakt_hauswaer decimal(18,4),
	@klbp_vksoll_hauswaer decimal(18,4),
	@klbp_vk_ist decimal(18,4),
	@klbp_vkist_hauswaer decimal(18,4),
	@klbp_rundung decimal(18,4),
	@klbp_rundung_mwst decimal(18,4),
	@klbp_vkist_gesamt decimal(18,4),
	@klbp_mwst_gesamt decimal(18,4),
	@klbp_vk_vksoll decimal(18,4),
	@klbp_direktbuchung bit,
	@klbp_zugabe tinyint,
	@klbp_tbst_was int,
	@klbp_tbst_wo int,
	@klbp_hat_ersatz bit,
	@klbp_retourennummer varchar(255),
	@klbp_lagerretoure bit,
	@klbp_gwv bit,
	@klbp_mwst_typ smallint,
	@klbp_basispreis decimal(18,4),
	@Referenz varchar(40),
	@lPraemienberechnet bit,
	@klbp_awal_key_fili int,
	@klbp_awal_kasse tinyint,
	@klbp_awal_key_kast int,
	@klbp_awal_bonnr int,
	@klbp_awal_bonpos int,
	@klbp_agru_prwert decimal(18,4),
	@klbp_agru_prae varchar(255)
AS
BEGIN
	INSERT INTO dbo.klbp (klbp_mandant, klbp_key_fili, klbp_kasse, klbp_key_kast, klbp_bonnr, klbp_bonpos, klbp_key_pers, klbp_bezeichnung, klbp_posart, klbp_warengrp, klbp_anr, klbp_key_agru, klbp_key_aaus, klbp_pos_ref, klbp_groesse, klbp_menge, klbp_vk_soll, klbp_vk_akt, klbp_rabatt, klbp_mwst, klbp_gesamt, klbp_redgru, klbp_reklgru, klbp_set, klbp_eingabe, klbp_status, klbp_fehler, klbp_rabatt_betrag, klbp_mwst_betrag, klbp_datumbis, klbp_memo1, klbp_memo2, klbp_editor, klbp_editdat, klbp_Vkakt_Hauswaer, klbp_vksoll_hauswaer, klbp_vk_ist, klbp_vkist_hauswaer, klbp_rundung, klbp_rundung_mwst, klbp_vkist_gesamt, klbp_mwst_gesamt, klbp_vk_vksoll, klbp_direktbuchung, klbp_zugabe, klbp_tbst_was, klbp_tbst_wo, klbp_hat_ersatz, klbp_retourennummer, klbp_lagerretoure, klbp_gwv, klbp_mwst_typ, klbp_basispreis, klbp_awal_key_fili, klbp_awal_Kasse, klbp_awal_key_Kast, klbp_awal_Bonnr, klbp_awal_Bonpos, klbp_agru_prwert, klbp_agru_prae)
	VALUES (@klbp_mandant, @klbp_key_fili, @klbp_kasse, @klbp_key_kast, @klbp_bonnr, @klbp_bonpos, @klbp_key_pers, @klbp_bezeichnung, @klbp_posart, @klbp_warengrp, @klbp_anr, @klbp_key_agru, @klbp_key_aaus, @klbp_pos_ref, @klbp_groesse, @klbp_menge, @klbp_vk_soll, @klbp_vk_akt, @klbp_rabatt, @klbp_mwst, @klbp_gesamt, @klbp_redgru, @klbp_reklgru, @klbp_set, @klbp_eingabe, @klbp_status, @klbp_fehler, @klbp_rabatt_betrag, @klbp_mwst_betrag, @klbp_datumbis, @klbp_memo1, @klbp_memo2, @klbp_editor, @klbp_editdat, @klbp_vkakt_hauswaer, @klbp_vksoll_hauswaer, @klbp_vk_ist, @klbp_vkist_hauswaer, @klbp_rundung, @klbp_rundung_mwst, @klbp_vkist_gesamt, @klbp_mwst_gesamt, @klbp_vk_vksoll, @klbp_direktbuchung, @klbp_zugabe, @klbp_tbst_was, @klbp_tbst_wo, @klbp_hat_ersatz, @klbp_retourennummer, @klbp_lagerretoure, @klbp_gwv, @klbp_mwst_typ, @klbp_basispreis, @klbp_awal_key_fili, @klbp_awal_kasse, @klbp_awal_key_kast, @klbp_awal_bonnr, @klbp_awal_bonpos, @klbp_agru_prwert, @klbp_agru_prae);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassBonPos
	@kabp_mandant tinyint,
	@kabp_key_fili int,
	@kabp_kasse tinyint,
	@kabp_key_kast int,
	@kabp_bonnr int,
	@kabp_bonpos int,
	@kabp_key_pers int,
	@kabp_bezeichnung varchar(255),
	@kabp_posart tinyint,
	@kabp_warengrp varchar(255),
	@kabp_anr varchar(255),
	@kabp_key_agru int,
	@kabp_key_aaus tinyint,
	@kabp_pos_ref tinyint,
	@kabp_groesse varchar(255),
	@kabp_menge int,
	@kabp_vk_soll decimal(18,4),
	@kabp_vk_akt decimal(18,4),
	@kabp_rabatt varchar(255),
	@kabp_mwst decimal(18,4),
	@kabp_gesamt decimal(18,4),
	@kabp_redgru varchar(255),
	@kabp_reklgru varchar(255),
	@kabp_set bit,
	@kabp_eingabe varchar(255),
	@kabp_status tinyint,
	@kabp_fehler smallint,
	@kabp_rabatt_betrag decimal(18,4),
	@kabp_mwst_betrag decimal(18,4),
	@kabp_datumbis datetime,
	@kabp_memo1 varchar(255),
	@kabp_memo2 varchar(255),
	@kabp_editor smallint,
	@kabp_editdat datetime,
	@kabp_vkakt_hauswaer decimal(18,4),
	@kabp_vksoll_hauswaer decimal(18,4),
	@kabp_vk_ist decimal(18,4),
	@kabp_vkist_hauswaer decimal(18,4),
	@kabp_rundung decimal(18,4),
	@kabp_rundung_mwst decimal(18,4),
	@kabp_vkist_gesamt decimal(18,4),
	@kabp_mwst_gesamt decimal(18,4),
	@kabp_vk_vksoll decimal(18,4),
	@kabp_direktbuchung bit,
	@kabp_zugabe tinyint,
	@kabp_tbst_was int,
	@kabp_tbst_wo int,
	@kabp_hat_ersatz bit,
	@kabp_retourennummer varchar(255),
	@kabp_lagerretoure bit,
	@kabp_gwv bit,
	@kabp_mwst_typ smallint,
	@kabp_basispreis decimal(18,4),
	@Referenz varchar(40),
	@lPraemienberechnet bit,
	@Awal_key_fili int,
	@Awal_kasse tinyint,
	@Awal_key_kast int,
	@Awal_BonNr int,
	@Awal_BonPos int,
	@nKabpAgruPrwert decimal(18,4),
	@cKabpAgruPrae varchar(255)
AS
BEGIN
	UPDATE dbo.kabp
	   SET kabp_key_pers = @kabp_key_pers,
	       kabp_bezeichnung = @kabp_bezeichnung,
	       kabp_posart = @kabp_posart,
	       kabp_warengrp = @kabp_warengrp,
	       kabp_anr = @kabp_anr,
	       kabp_key_agru = @kabp_key_agru,
	       kabp_key_aaus = @kabp_key_aaus,
	       kabp_pos_ref = @kabp_pos_ref,
	       kabp_groesse = @kabp_groesse,
	       kabp_menge = @kabp_menge,
	       kabp_vk_soll = @kabp_vk_soll,
	       kabp_vk_akt = @kabp_vk_akt,
	       kabp_rabatt = @kabp_rabatt,
	       kabp_mwst = @kabp_mwst,
	       kabp_gesamt = @kabp_gesamt,
	       kabp_redgru = @kabp_redgru,
	       kabp_reklgru = @kabp_reklgru,
	       kabp_set = @kabp_set,
	       kabp_eingabe = @kabp_eingabe,
	       kabp_status = @kabp_status,
	       kabp_fehler = @kabp_fehler,
	       kabp_rabatt_betrag = @kabp_rabatt_betrag,
	       kabp_mwst_betrag = @kabp_mwst_betrag,
	       kabp_datumbis = @kabp_datumbis,
	       kabp_memo1 = @kabp_memo1,
	       kabp_memo2 = @kabp_memo2,
	       kabp_editor = @kabp_editor,
	       kabp_editdat = @kabp_editdat,
	       kabp_Vkakt_Hauswaer = @kabp_vkakt_hauswaer,
	       kabp_vksoll_hauswaer = @kabp_vksoll_hauswaer,
	       kabp_vk_ist = @kabp_vk_ist,
	       kabp_vkist_hauswaer = @kabp_vkist_hauswaer,
	       kabp_rundung = @kabp_rundung,
	       kabp_rundung_mwst = @kabp_rundung_mwst,
	       kabp_vkist_gesamt = @kabp_vkist_gesamt,
	       kabp_mwst_gesamt = @kabp_mwst_gesamt,
	       kabp_vk_vksoll = @kabp_vk_vksoll,
	       kabp_direktbuchung = @kabp_direktbuchung,
	       kabp_zugabe = @kabp_zugabe,
	       kabp_tbst_was = @kabp_tbst_was,
	       kabp_tbst_wo = @kabp_tbst_wo,
	       kabp_hat_ersatz = @kabp_hat_ersatz,
	       kabp_retourennummer = @kabp_retourennummer,
	       kabp_lagerretoure = @kabp_lagerretoure,
	       kabp_gwv = @kabp_gwv,
	       kabp_mwst_typ = @kabp_mwst_typ,
	       kabp_basispreis = @kabp_basispreis,
	       kabp_awal_key_fili = @Awal_key_fili,
	       kabp_awal_Kasse = @Awal_kasse,
	       kabp_awal_key_Kast = @Awal_key_kast,
	       kabp_awal_Bonnr = @Awal_BonNr,
	       kabp_awal_Bonpos = @Awal_BonPos,
	       kabp_agru_prwert = @nKabpAgruPrwert,
	       kabp_agru_prae = @cKabpAgruPrae
	 WHERE kabp_mandant = @kabp_mandant AND kabp_key_fili = @kabp_key_fili AND kabp_kasse = @kabp_kasse AND kabp_key_kast = @kabp_key_kast AND kabp_bonnr = @kabp_bonnr AND kabp_bonpos = @kabp_bonpos;

	INSERT INTO dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr, kabp_bonpos, kabp_key_pers, kabp_bezeichnung, kabp_posart, kabp_warengrp, kabp_anr, kabp_key_agru, kabp_key_aaus, kabp_pos_ref, kabp_groesse, kabp_menge, kabp_vk_soll, kabp_vk_akt, kabp_rabatt, kabp_mwst, kabp_gesamt, kabp_redgru, kabp_reklgru, kabp_set, kabp_eingabe, kabp_status, kabp_fehler, kabp_rabatt_betrag, kabp_mwst_betrag, kabp_datumbis, kabp_memo1, kabp_memo2, kabp_editor, kabp_editdat, kabp_Vkakt_Hauswaer, kabp_vksoll_hauswaer, kabp_vk_ist, kabp_vkist_hauswaer, kabp_rundung, kabp_rundung_mwst, kabp_vkist_gesamt, kabp_mwst_gesamt, kabp_vk_vksoll, kabp_direktbuchung, kabp_zugabe, kabp_tbst_was, kabp_tbst_wo, kabp_hat_ersatz, kabp_retourennummer, kabp_lagerretoure, kabp_gwv, kabp_mwst_typ, kabp_basispreis, kabp_awal_key_fili, kabp_awal_Kasse, kabp_awal_key_Kast, kabp_awal_Bonnr, kabp_awal_Bonpos, kabp_agru_prwert, kabp_agru_prae)
	SELECT @kabp_mandant, @kabp_key_fili, @kabp_kasse, @kabp_key_kast, @kabp_bonnr, @kabp_bonpos, @kabp_key_pers, @kabp_bezeichnung, @kabp_posart, @kabp_warengrp, @kabp_anr, @kabp_key_agru, @kabp_key_aaus, @kabp_pos_ref, @kabp_groesse, @kabp_menge, @kabp_vk_soll, @kabp_vk_akt, @kabp_rabatt, @kabp_mwst, @kabp_gesamt, @kabp_redgru, @kabp_reklgru, @kabp_set, @kabp_eingabe, @kabp_status, @kabp_fehler, @kabp_rabatt_betrag, @kabp_mwst_betrag, @kabp_datumbis, @kabp_memo1, @kabp_memo2, @kabp_editor, @kabp_editdat, @kabp_vkakt_hauswaer, @kabp_vksoll_hauswaer, @kabp_vk_ist, @kabp_vkist_hauswaer, @kabp_rundung, @kabp_rundung_mwst, @kabp_vkist_gesamt, @kabp_mwst_gesamt, @kabp_vk_vksoll, @kabp_direktbuchung, @kabp_zugabe, @kabp_tbst_was, @kabp_tbst_wo, @kabp_hat_ersatz, @kabp_retourennummer, @kabp_lagerretoure, @kabp_gwv, @kabp_mwst_typ, @kabp_basispreis, @Awal_key_fili, @Awal_kasse, @Awal_key_kast, @Awal_BonNr, @Awal_BonPos, @nKabpAgruPrwert, @cKabpAgruPrae
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kabp WHERE kabp_mandant = @kabp_mandant AND kabp_key_fili = @kabp_key_fili AND kabp_kasse = @kabp_kasse AND kabp_key_kast = @kabp_key_kast AND kabp_bonnr = @kabp_bonnr AND kabp_bonpos = @kabp_bonpos);
END
GO

CREATE PROCEDURE dbo.SWR_Insert_Imda
	@imda_mandant tinyint,
	@imda_ImportNr int,
	@imda_Importtyp smallint,
	@imda_Satznr int,
	@imda_Daten varchar(max),
	@imda_Status tinyint,
	@imda_editor smallint,
	@imda_editdat datetime,
	@imda_bkor_nummer varchar(255)
AS
BEGIN
	INSERT INTO dbo.imda (imda_mandant, imda_importnr, imda_importtyp, imda_satznr, imda_daten, imda_status, imda_editor, imda_editdat, imda_bkor_nummer)
	VALUES (@imda_mandant, @imda_ImportNr, @imda_Importtyp, @imda_Satznr, @imda_Daten, @imda_Status, @imda_editor, @imda_editdat, @imda_bkor_nummer);
END
GO

CREATE PROCEDURE dbo.SWR_Insert_klbz
	@klbz_mandant tinyint,
	@klbz_key_fili int,
	@klbz_kasse tinyint,
	@klbz_key_kast int,
	@klbz_bonnr int,
	@klbz_posnr smallint,
	@klbz_zahlungsart tinyint,
	@klbz_betrag decimal(18,4),
	@klbz_belegnr varchar(255),
	@klbz_belegdatum datetime,
	@klbz_kartentyp varchar(255),
	@klbz_waer varchar(255),
	@klbz_waer_betrag decimal(18,4),
	@klbz_status tinyint,
	@klbz_dt_satzc1 varchar(255),
	@klbz_dt_satzc2 varchar(255),
	@klbz_transfer tinyint,
	@klbz_transdat datetime,
	@klbz_editor smallint,
	@klbz_editdat datetime,
	@klbz_key_guts int,
	@klbz_kurs decimal(18,6),
	@klbz_mwst_betrag decimal(18,4),
	@klbz_mwst decimal(18,4)
AS
BEGIN
	INSERT INTO dbo.klbz (klbz_mandant, klbz_key_fili, klbz_kasse, klbz_key_kast, klbz_bonnr, klbz_posnr, klbz_zahlungsart, klbz_betrag, klbz_belegnr, klbz_belegdatum, klbz_kartentyp, klbz_waer, klbz_waer_betrag, klbz_status, klbz_dt_satzc1, klbz_dt_satzc2, klbz_transfer, klbz_transdat, klbz_editor, klbz_editdat, klbz_key_guts, klbz_kurs, klbz_mwst_betrag, klbz_mwst)
	VALUES (@klbz_mandant, @klbz_key_fili, @klbz_kasse, @klbz_key_kast, @klbz_bonnr, @klbz_posnr, @klbz_zahlungsart, @klbz_betrag, @klbz_belegnr, @klbz_belegdatum, @klbz_kartentyp, @klbz_waer, @klbz_waer_betrag, @klbz_status, @klbz_dt_satzc1, @klbz_dt_satzc2, @klbz_transfer, @klbz_transdat, @klbz_editor, @klbz_editdat, @klbz_key_guts, @klbz_kurs, @klbz_mwst_betrag, @klbz_mwst);
END
GO

CREATE PROCEDURE dbo.Sp_ImpKassZahlung
	@kabz_mandant tinyint,
	@kabz_key_fili int,
	@kabz_kasse tinyint,
	@kabz_key_kast int,
	@kabz_bonnr int,
	@kabz_posnr smallint,
	@kabz_zahlungsart tinyint,
	@kabz_betrag decimal(18,4),
	@kabz_belegnr varchar(255),
	@kabz_belegdatum datetime,
	@kabz_kartentyp varchar(255),
	@kabz_waer varchar(255),
	@kabz_waer_betrag decimal(18,4),
	@kabz_status tinyint,
	@kabz_dt_satzc1 varchar(255),
	@kabz_dt_satzc2 varchar(255),
	@kabz_transfer tinyint,
	@kabz_transdat datetime,
	@kabz_editor smallint,
	@kabz_editdat datetime,
	@kabz_key_guts int,
	@kabz_kurs decimal(18,6),
	@kabz_mwst_betrag decimal(18,4),
	@kabz_mwst decimal(18,4)
AS
BEGIN
	UPDATE dbo.kabz
	   SET kabz_zahlungsart = @kabz_zahlungsart,
	       kabz_betrag = @kabz_betrag,
	       kabz_belegnr = @kabz_belegnr,
	       kabz_belegdatum = @kabz_belegdatum,
	       kabz_kartentyp = @kabz_kartentyp,
	       kabz_waer = @kabz_waer,
	       kabz_waer_betrag = @kabz_waer_betrag,
	       kabz_status = @kabz_status,
	       kabz_dt_satzc1 = @kabz_dt_satzc1,
	       kabz_dt_satzc2 = @kabz_dt_satzc2,
	       kabz_transfer = @kabz_transfer,
	       kabz_transdat = @kabz_transdat,
	       kabz_editor = @kabz_editor,
	       kabz_editdat = @kabz_editdat,
	       kabz_key_guts = @kabz_key_guts,
	       kabz_kurs = @kabz_kurs,
	       kabz_mwst_betrag = @kabz_mwst_betrag,
	       kabz_mwst = @kabz_mwst
	 WHERE kabz_mandant = @kabz_mandant AND kabz_key_fili = @kabz_key_fili AND kabz_kasse = @kabz_kasse AND kabz_key_kast = @kabz_key_kast AND kabz_bonnr = @kabz_bonnr AND kabz_posnr = @kabz_posnr;

	INSERT INTO dbo.kabz (kabz_mandant, kabz_key_fili, kabz_kasse, kabz_key_kast, kabz_bonnr, kabz_posnr, kabz_zahlungsart, kabz_betrag, kabz_belegnr, kabz_belegdatum, kabz_kartentyp, kabz_waer, kabz_waer_betrag, kabz_status, kabz_dt_satzc1, kabz_dt_satzc2, kabz_transfer, kabz_transdat, kabz_editor, kabz_editdat, kabz_key_guts, kabz_kurs, kabz_mwst_betrag, kabz_mwst)
	SELECT @kabz_mandant, @kabz_key_fili, @kabz_kasse, @kabz_key_kast, @kabz_bonnr, @kabz_posnr, @kabz_zahlungsart, @kabz_betrag, @kabz_belegnr, @kabz_belegdatum, @kabz_kartentyp, @kabz_waer, @kabz_waer_betrag, @kabz_status, @kabz_dt_satzc1, @kabz_dt_satzc2, @kabz_transfer, @kabz_transdat, @kabz_editor, @kabz_editdat, @kabz_key_guts, @kabz_kurs, @kabz_mwst_betrag, @kabz_mwst
	 WHERE NOT EXISTS (SELECT 1 FROM dbo.kabz WHERE kabz_mandant = @kabz_mandant AND kabz_key_fili = @kabz_key_fili AND kabz_kasse = @kabz_kasse AND kabz_key_kast = @kabz_key_kast AND kabz_bonnr = @kabz_bonnr AND kabz_posnr = @kabz_posnr);
END
GO
