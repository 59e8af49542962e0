-- Schema of db/base.db. The program makes the database from this file when it is absent.
-- ===================== reference / sync tables =====================
CREATE TABLE IF NOT EXISTS json ( name TEXT );                    -- code also creates it (MainForm.cs)

CREATE TABLE IF NOT EXISTS artikli (                              -- same layout as the code's own rebuild (MainForm.cs)
  id_art          integer(25) NOT NULL,
  sifra           TEXT,
  barcode         TEXT,
  naziv_artikla   TEXT,
  dopunski_naziv  TEXT,
  cena            real,
  kolicina        real,
  jm              TEXT,
  sn_dozvoljeno   INTEGER DEFAULT 0,
  nazivStope      TEXT,
  naziv_podgrupe  TEXT,
  naziv_grupe     TEXT,
  id_p_stope      TEXT,
  procenat_stope  TEXT,
  roba            TEXT,
  record_time     text,
  id              INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT      -- required: MainForm.cs, MainForm.svi_artikli.cs
);
CREATE INDEX IF NOT EXISTS art_1 ON artikli (id_art ASC);
CREATE INDEX IF NOT EXISTS art_2 ON artikli (sifra ASC);
CREATE INDEX IF NOT EXISTS art_3 ON artikli (naziv_artikla ASC);
CREATE INDEX IF NOT EXISTS art_4 ON artikli (dopunski_naziv ASC);
CREATE INDEX IF NOT EXISTS art_5 ON artikli (naziv_podgrupe ASC);
CREATE INDEX IF NOT EXISTS art_6 ON artikli (naziv_grupe ASC);

CREATE TABLE IF NOT EXISTS prefiksi (                             -- rows are seeded by the code (MainForm.cs)
  prefix TEXT NOT NULL UNIQUE,                                    -- declared type required for "prefix = 50"
  naziv  TEXT
);

CREATE TABLE IF NOT EXISTS vta (
  id_stope       INTEGER PRIMARY KEY,
  procenat_stope REAL,
  ime_stope      TEXT                                             -- must equal taxItems.label text
);

CREATE TABLE IF NOT EXISTS kasiri (
  id             INTEGER PRIMARY KEY,
  ime            TEXT,
  korisnicko_ime TEXT,
  password       TEXT,
  token_id       TEXT,
  kasir          INTEGER,
  manager        INTEGER,
  dozvoljeno     INTEGER
);

CREATE TABLE IF NOT EXISTS pp (
  id_pp    INTEGER PRIMARY KEY,                                   -- MUST stay the first column (GetString(0), system_table.cs)
  naziv_pp TEXT,
  pib      TEXT,
  mb       TEXT,
  adresa   TEXT,
  mesto    TEXT
);

CREATE TABLE IF NOT EXISTS dogovorene_cene (
  id_art INTEGER,
  id_pp  INTEGER,
  cena   REAL
);
CREATE INDEX IF NOT EXISTS dogovorene_cene_idx1 ON dogovorene_cene (id_art, id_pp);

CREATE TABLE IF NOT EXISTS system_table (                         -- needs >= 1 row (system_table.cs)
  naziv       TEXT,
  pib         TEXT,
  mb          TEXT,
  adresa      TEXT,
  mesto       TEXT,
  sync_period INTEGER DEFAULT 180,
  licenca     TEXT DEFAULT ''                                       -- licence date (yyyy-MM-dd), shipped empty
);
INSERT INTO system_table (naziv, pib, mb, adresa, mesto, sync_period)
  SELECT 'Test prodavac d.o.o.', '100000009', '12345678', 'Testna ulica 1', 'Beograd', 180 WHERE NOT EXISTS (SELECT 1 FROM system_table);

-- ===================== documents =====================
CREATE TABLE IF NOT EXISTS racuni (
  id                     INTEGER PRIMARY KEY AUTOINCREMENT,       -- 0
  id_magacina            INTEGER,                                 -- 1
  id_kasira              INTEGER,                                 -- 2
  datum                  TEXT,                                    -- 3
  sdcDateTime            TEXT,                                    -- 4  GetString(4)  (ISO yyyy-MM-ddTHH:mm:ss+01:00, non-NULL)
  invoiceType            INTEGER NOT NULL DEFAULT 0,              -- 5
  transactionType        INTEGER NOT NULL DEFAULT 0,              -- 6
  godina                 INTEGER,                                 -- 7
  idPP                   INTEGER NOT NULL DEFAULT 0,              -- 8
  ukupno                 REAL,                                    -- 9
  invoiceNumber          TEXT,                                    -- 10 GetString(10) (non-NULL)
  referentDocumentNumber TEXT DEFAULT '',
  _Cash                  REAL DEFAULT 0,
  _Card                  REAL DEFAULT 0,
  _Check                 REAL DEFAULT 0,
  _Wire_Transfer         REAL DEFAULT 0,
  _Mobile_Money          REAL DEFAULT 0,
  _Voucher               REAL DEFAULT 0,
  _Other                 REAL DEFAULT 0,
  prodavac               TEXT,
  napomena               TEXT,
  Voucher_no             TEXT,
  InvoiceId              TEXT,
  _invoice_text          TEXT,
  _vericationUrl         TEXT,                                    -- spelled like this in MainForm.cs
  datum_sinhronizacije   TEXT DEFAULT NULL,
  avans_id               INTEGER NOT NULL DEFAULT 0,
  ponistenje             INTEGER NOT NULL DEFAULT 0,
  _CashDat               REAL DEFAULT 0,
  _CardDat               REAL DEFAULT 0,
  _CheckDat              REAL DEFAULT 0,
  _Wire_TransferDat      REAL DEFAULT 0,
  _Mobile_MoneyDat       REAL DEFAULT 0,
  _VoucherDat            REAL DEFAULT 0,
  _OtherDat              REAL DEFAULT 0
);
CREATE INDEX IF NOT EXISTS racuni_idx1 ON racuni (invoiceNumber);  -- name expected by MainForm.cs
CREATE INDEX IF NOT EXISTS racuni_idx2 ON racuni (referentDocumentNumber);
CREATE INDEX IF NOT EXISTS racuni_idx3 ON racuni (avans_id);
CREATE INDEX IF NOT EXISTS racuni_idx4 ON racuni (datum_sinhronizacije);

CREATE TABLE IF NOT EXISTS st_racuni (
  id                  INTEGER PRIMARY KEY AUTOINCREMENT,
  id_racuna           INTEGER,
  id_art              INTEGER,
  sifra               TEXT,
  bar_code            TEXT,
  naziv               TEXT,
  kolicina            REAL,
  jm                  TEXT,
  id_poreske_stope    INTEGER,
  vrednost_stope      REAL,
  oznaka_stope        TEXT,
  prodajna_cena       REAL,
  ukupno              REAL,
  vrednost_bez_poreza REAL,
  vrednost_poreza     REAL,
  sn                  TEXT,
  roba                INTEGER,
  popust              REAL DEFAULT 0,
  cena_sa_popustom    REAL,
  ukupno_sa_popustom  REAL
);
CREATE INDEX IF NOT EXISTS st_racuni_idx1 ON st_racuni (id_racuna);

CREATE TABLE IF NOT EXISTS taxItems (
  id           INTEGER PRIMARY KEY AUTOINCREMENT,
  id_racuna    INTEGER,
  categoryType INTEGER,
  label        TEXT,
  amount       REAL,
  rate         REAL,
  categoryName TEXT
);
CREATE INDEX IF NOT EXISTS taxItems_idx1 ON taxItems (id_racuna);

CREATE TABLE IF NOT EXISTS dnevni_izvestaji (
  id                   INTEGER PRIMARY KEY AUTOINCREMENT,
  id_kasira            INTEGER,
  datumKnjizenja       TEXT,
  prodavac             TEXT,
  datum                TEXT,
  opisKnjizenja        TEXT,
  zaduzenje            REAL DEFAULT 0,
  razduzenje           REAL DEFAULT 0,
  _Cash                REAL DEFAULT 0,
  _Card                REAL DEFAULT 0,
  _Check               REAL DEFAULT 0,
  _Mobile_Money        REAL DEFAULT 0,
  _Wire_Transfer       REAL DEFAULT 0,
  _Voucher             REAL DEFAULT 0,
  _Other               REAL DEFAULT 0,
  _prometRobe          REAL DEFAULT 0,
  _prometUsluge        REAL DEFAULT 0,
  godina               INTEGER,
  datum_sinhronizacije TEXT DEFAULT NULL
);

-- views (myClass.create_view runs this part)
DROP VIEW IF EXISTS racuni_view;
CREATE VIEW racuni_view AS
SELECT r.*,
       p.naziv_pp AS naziv_pp,
       p.pib      AS pib,
       CAST(substr(r.sdcDateTime, 1, 4) || substr(r.sdcDateTime, 6, 2) || substr(r.sdcDateTime, 9, 2) AS INTEGER) AS _datum
FROM racuni r
LEFT JOIN pp p ON p.id_pp = r.idPP;

DROP VIEW IF EXISTS st_racuni_view;
CREATE VIEW st_racuni_view AS
SELECT s.id, s.id_racuna, s.id_art, s.sifra, s.bar_code, s.naziv, s.kolicina, s.jm,
       s.id_poreske_stope, s.vrednost_stope, s.oznaka_stope, s.prodajna_cena, s.ukupno,
       s.vrednost_bez_poreza, s.vrednost_poreza, s.sn, s.roba,
       COALESCE(s.popust, 0)                         AS popust,
       COALESCE(s.cena_sa_popustom, s.prodajna_cena) AS cena_sa_popustom,
       COALESCE(s.ukupno_sa_popustom, s.ukupno)      AS ukupno_sa_popustom,
       r.invoiceNumber, r.sdcDateTime, r.datum, r.invoiceType, r.transactionType,
       r.avans_id, r.ponistenje,
       CAST(substr(r.sdcDateTime, 1, 4) || substr(r.sdcDateTime, 6, 2) || substr(r.sdcDateTime, 9, 2) AS INTEGER) AS _datum
FROM st_racuni s
JOIN racuni r ON r.id = s.id_racuna;

DROP VIEW IF EXISTS tax_view;
CREATE VIEW tax_view AS
SELECT t.id, t.id_racuna, t.categoryType, t.label, t.amount, t.rate, t.categoryName,
       r.invoiceNumber, r.invoiceType, r.transactionType,
       CAST(substr(r.sdcDateTime, 1, 4) || substr(r.sdcDateTime, 6, 2) || substr(r.sdcDateTime, 9, 2) AS INTEGER) AS _datum
FROM taxItems t
JOIN racuni r ON r.id = t.id_racuna;
