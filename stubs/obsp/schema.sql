-- Stand-in for the ObSp sales database: the tables, view and functions Konektor uses, with the
-- install data an ObSp database comes with. Text columns that Konektor reads are NOT NULL DEFAULT ''.

CREATE TABLE klient (
    _id serial PRIMARY KEY,
    _guid text NOT NULL DEFAULT gen_random_uuid()::text,
    spelnanazwa text NOT NULL DEFAULT '',
    snazwaskrocona text NOT NULL DEFAULT '',
    simie text NOT NULL DEFAULT '',
    snazwisko text NOT NULL DEFAULT '',
    semail text NOT NULL DEFAULT '',
    skodpocztowy text NOT NULL DEFAULT '',
    smiasto text NOT NULL DEFAULT '',
    sulica text NOT NULL DEFAULT '',
    snrdomu text NOT NULL DEFAULT '',
    snip text NOT NULL DEFAULT '',
    spanstwo text NOT NULL DEFAULT '',
    stelefon text NOT NULL DEFAULT '',
    latrybuty integer NOT NULL DEFAULT 0,
    cnasz integer NOT NULL DEFAULT 0
);

CREATE TABLE jednmiar (
    _id serial PRIMARY KEY,
    snazwa text NOT NULL DEFAULT '',
    latrybut integer NOT NULL DEFAULT 0
);

CREATE TABLE stawki_p (
    _id serial PRIMARY KEY,
    sopispodatku text NOT NULL DEFAULT '',
    sstawkapodatkulubcla text NOT NULL DEFAULT '0',
    latrybut integer NOT NULL DEFAULT 0
);

CREATE VIEW __stawki_vat AS
    SELECT _id, sstawkapodatkulubcla::float8 AS rstawka, sopispodatku FROM stawki_p;

CREATE TABLE __towary (
    _id serial PRIMARY KEY,
    _guid text NOT NULL DEFAULT gen_random_uuid()::text,
    rodzaj text NOT NULL DEFAULT 'T',
    kod_towaru text NOT NULL DEFAULT '',
    nazwa_towaru text NOT NULL DEFAULT '',
    jm_id integer NOT NULL REFERENCES jednmiar,
    jm_nazwa text NOT NULL DEFAULT '',
    stawka_id integer NOT NULL REFERENCES stawki_p,
    stawka float8 NOT NULL DEFAULT 0,
    stan float8,
    cena_sp numeric(14,2) NOT NULL DEFAULT 0
);

-- jm_nazwa and stawka follow from jm_id and stawka_id.
CREATE FUNCTION towary_nazwy() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    NEW.jm_nazwa := (SELECT snazwa FROM jednmiar WHERE _id = NEW.jm_id);
    NEW.stawka := (SELECT sstawkapodatkulubcla::float8 FROM stawki_p WHERE _id = NEW.stawka_id);
    RETURN NEW;
END $$;
CREATE TRIGGER towary_nazwy BEFORE INSERT OR UPDATE ON __towary FOR EACH ROW EXECUTE FUNCTION towary_nazwy();

CREATE TABLE __config (
    cfg_key text NOT NULL DEFAULT '',
    cfg_val text NOT NULL DEFAULT '',
    cfg_set integer NOT NULL DEFAULT 1
);

CREATE TABLE uzytkow (
    _id serial PRIMARY KEY,
    snazwa text NOT NULL DEFAULT ''
);

CREATE TABLE spospl (
    _id serial PRIMARY KEY,
    snazwa text NOT NULL DEFAULT ''
);

-- Document kinds; fa gives each warehouse (_sect) its own documents of a kind.
CREATE TABLE __fainfo (
    rodzaj text PRIMARY KEY,
    nazwa text NOT NULL DEFAULT '',
    typ text NOT NULL DEFAULT '',
    netto boolean
);

CREATE TABLE fa (
    _id serial PRIMARY KEY,
    crodzaj text NOT NULL REFERENCES __fainfo,
    _sect text NOT NULL
);

CREATE TABLE gcs (
    _id serial PRIMARY KEY,
    _sect text NOT NULL,
    snazwagrupy text NOT NULL DEFAULT ''
);

-- Booked orders and their lines.
CREATE TABLE zm_ (
    _id serial PRIMARY KEY,
    _origguid text NOT NULL DEFAULT '',
    klient_guid text NOT NULL,
    uwagi text NOT NULL DEFAULT ''
);

CREATE TABLE zm_poz (
    zm_id integer NOT NULL REFERENCES zm_,
    towar_guid text NOT NULL,
    ilosc numeric(14,3) NOT NULL,
    cena numeric(14,2) NOT NULL
);

-- An order is built in this session's buffer: zam_prep empties it, zam_addtow adds a line,
-- zam_do books the buffer as an order of the customer.
CREATE FUNCTION zam_prep() RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    CREATE TEMP TABLE IF NOT EXISTS zam_bufor (towar_guid text, ilosc numeric, cena numeric);
    DELETE FROM zam_bufor;
END $$;

CREATE FUNCTION zam_addtow(guid text, ilosc numeric, cena numeric) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM __towary WHERE _guid = guid) THEN
        RAISE EXCEPTION 'Nie znaleziono towaru %', guid;
    END IF;
    INSERT INTO zam_bufor VALUES (guid, ilosc, cena);
END $$;

CREATE FUNCTION zam_do(referencja text, kontrahent text, uwagi text) RETURNS integer LANGUAGE plpgsql AS $$
DECLARE
    nowy integer;
BEGIN
    IF NOT EXISTS (SELECT 1 FROM klient WHERE _guid = kontrahent) THEN
        RAISE EXCEPTION 'Nie znaleziono kontrahenta %', kontrahent;
    END IF;
    INSERT INTO zm_ (_origguid, klient_guid, uwagi) VALUES (referencja, kontrahent, uwagi) RETURNING _id INTO nowy;
    INSERT INTO zm_poz SELECT nowy, towar_guid, ilosc, cena FROM zam_bufor;
    DELETE FROM zam_bufor;
    RETURN nowy;
END $$;

-- Install data.
INSERT INTO uzytkow (snazwa) VALUES ('Administrator'), ('Sprzedawca');
INSERT INTO spospl (snazwa) VALUES ('Gotówka'), ('Przelew'), ('Karta');
INSERT INTO klient (spelnanazwa, snazwaskrocona, cnasz) VALUES
    ('Magazyn główny', 'Magazyn główny', 78),
    ('Magazyn sklepowy', 'Magazyn sklepowy', 78);
INSERT INTO __fainfo VALUES
    ('PRO', 'Proforma', 'P', false),
    ('PRON', 'Proforma netto', 'P', true),
    ('ZAM', 'Zamówienie od odbiorcy', 'A', false),
    ('ZAMN', 'Zamówienie od odbiorcy netto', 'A', true),
    ('FV', 'Faktura VAT', 'F', NULL);
INSERT INTO fa (crodzaj, _sect)
    SELECT rodzaj, lpad(k._id::text, 8, '0') FROM __fainfo, klient k WHERE k.cnasz = 78 ORDER BY k._id, rodzaj;
INSERT INTO gcs (_sect, snazwagrupy) VALUES ('00000001', 'Cennik detaliczny'), ('00000001', 'Cennik hurtowy');
INSERT INTO stawki_p (sopispodatku, sstawkapodatkulubcla, latrybut) VALUES ('23%', '0.23', 66);
INSERT INTO jednmiar (snazwa, latrybut) VALUES ('szt', 1);
