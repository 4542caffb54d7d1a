-- The program's database (SQL Server), with one company and one user to log in with.
CREATE TABLE tblFirma (
    FirmaID int IDENTITY(1,1) PRIMARY KEY,
    Adi varchar(100) NOT NULL
);

CREATE TABLE tblKullanici (
    KullaniciID int IDENTITY(1,1) PRIMARY KEY,
    FirmaID int NOT NULL,
    KullaniciAdi varchar(50) NOT NULL,
    Sifre varchar(50) NOT NULL,
    Adi varchar(50),
    Soyadi varchar(50),
    SMSAdet int NOT NULL DEFAULT 0,
    SilindiMi bit NOT NULL DEFAULT 0
);

CREATE TABLE tblGrup (
    GrupID int IDENTITY(1,1) PRIMARY KEY,
    Adi varchar(100) NOT NULL,
    FirmaID int NOT NULL,
    SilindiMi bit NOT NULL DEFAULT 0
);

CREATE TABLE tblMusteri (
    MusteriID int IDENTITY(1,1) PRIMARY KEY,
    Adi varchar(100) NOT NULL,
    Adres varchar(250),
    Tel varchar(20),
    GSM varchar(20),
    EMail varchar(100),
    GrupID int,
    Aciklama varchar(500),
    FirmaID int NOT NULL,
    SilindiMi bit NOT NULL DEFAULT 0
);

CREATE TABLE tblIsTur (
    IsTurID int IDENTITY(1,1) PRIMARY KEY,
    Adi varchar(100) NOT NULL,
    FirmaID int NOT NULL,
    SilindiMi bit NOT NULL DEFAULT 0
);

CREATE TABLE tblGorusme (
    GorusmeID int IDENTITY(1,1) PRIMARY KEY,
    MusteriID int NOT NULL,
    GorusmeTur varchar(50),
    Referans varchar(100),
    IsTurID int NOT NULL,
    RandevuTar date NULL,
    RandevuSaat time NULL,
    RandevuNot varchar(500),
    Sonuc varchar(50),
    Aciklama varchar(500),
    FirmaID int NOT NULL,
    KullaniciID int NOT NULL,
    KayitTar datetime NOT NULL DEFAULT GETDATE(),
    SilindiMi bit NOT NULL DEFAULT 0
);

CREATE TABLE tblHazirMesaj (
    HazirMesajID int IDENTITY(1,1) PRIMARY KEY,
    Adi varchar(100) NOT NULL,
    Mesaj varchar(1000) NOT NULL,
    FirmaID int NOT NULL
);

CREATE TABLE tblSMS (
    GonderilenSMSID int IDENTITY(1,1) PRIMARY KEY,
    MusteriID int NULL,
    GSM varchar(20) NOT NULL,
    Mesaj varchar(1000) NOT NULL,
    FirmaID int NOT NULL,
    KullaniciID int NOT NULL
);

INSERT INTO tblFirma (Adi) VALUES ('Merkez Ofis');
INSERT INTO tblKullanici (FirmaID, KullaniciAdi, Sifre, Adi, Soyadi, SMSAdet) VALUES (1, 'sekreter', '1234', 'Ayşe', 'Yılmaz', 100);
