/*
 * Reads and writes the program's SQL Server tables for firms, users, customers, groups, job types,
 * meetings, ready-made messages and SMS records, returning DataTables, single values or entity
 * objects to the caller. Giris must succeed first: it stores the firm and user IDs in the static
 * Veriler fields, and most other methods read them to scope queries and stamp inserted rows. Every
 * SQL statement gets its own new DbManager, whose DataCommand receives typed parameters before
 * RunCommand, ExecuteScalar or GetDataTable runs the text. Most rows are hidden with a SilindiMi
 * bit rather than deleted, and several list readers can filter on it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace SekreterTakipProgrami
{
    /// <summary>
    /// Holds no state of its own; the only shared state its methods touch is Veriler.FirmaID and
    /// Veriler.KullaniciID.
    /// </summary>
    public static class Depo
    {
        /// <summary>
        /// Saves a customer, choosing INSERT or UPDATE from MusteriID, and returns RunCommand's
        /// result.
        /// </summary>
        public static int MusteriEkle(Musteri tblMusteri)
        {
            DbManager dbManager = new DbManager();

            string query = @"Insert Into tblMusteri(Adi, Adres, Tel, GSM, EMail, GrupID, Aciklama, FirmaID) 
                               Values(@Adi, @Adres, @Tel, @GSM, @EMail, @GrupID, @Aciklama, @FirmaID)";

            // Example: MusteriID 0 inserts a new row under Veriler.FirmaID; MusteriID 42 updates
            // row 42 and leaves its FirmaID as it was, since the UPDATE has no FirmaID column.
            if (tblMusteri.MusteriID>0)
            {
                 query = @"Update tblMusteri Set Adi=@Adi, Adres=@Adres, Tel=@Tel, GSM=@GSM, EMail=@EMail, GrupID=@GrupID, Aciklama=@Aciklama
                            Where MusteriID=@MusteriID";
            }

            // Every string property is trimmed, so Adi, Adres, Tel, GSM, EMail and Aciklama must
            // be non-null; a null throws NullReferenceException before any SQL runs.
            dbManager.DataCommand.Parameters.Add("@Adi", SqlDbType.VarChar).Value = tblMusteri.Adi.Trim();
            dbManager.DataCommand.Parameters.Add("@Adres", SqlDbType.VarChar).Value = tblMusteri.Adres.Trim();
            dbManager.DataCommand.Parameters.Add("@Tel", SqlDbType.VarChar).Value = tblMusteri.Tel.Trim();
            dbManager.DataCommand.Parameters.Add("@GSM", SqlDbType.VarChar).Value = tblMusteri.GSM.Trim();
            dbManager.DataCommand.Parameters.Add("@EMail", SqlDbType.VarChar).Value = tblMusteri.EMail.Trim();
            dbManager.DataCommand.Parameters.Add("@GrupID", SqlDbType.Int).Value = tblMusteri.GrupID;
            dbManager.DataCommand.Parameters.Add("@Aciklama", SqlDbType.VarChar).Value = tblMusteri.Aciklama.Trim();
            // @FirmaID and @MusteriID are both added on either path, though the INSERT reads only
            // @FirmaID and the UPDATE only @MusteriID.
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;
            dbManager.DataCommand.Parameters.Add("@MusteriID", SqlDbType.Int).Value = tblMusteri.MusteriID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Checks a user's firm, name and password against undeleted users and, on success, records
        /// the session in Veriler.
        /// </summary>
        internal static bool Giris(int firmaID, string kullanici, string sifre)
        {
            DbManager dbManager = new DbManager();

            string query = "select * from tblKullanici where FirmaID=@FirmaID and kullaniciAdi=@Adi and sifre=@sifre and SilindiMi=0";

            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = firmaID;
            dbManager.DataCommand.Parameters.Add("@adi", System.Data.SqlDbType.VarChar).Value = kullanici;
            dbManager.DataCommand.Parameters.Add("@sifre", System.Data.SqlDbType.VarChar).Value = sifre;
            // The scalar result is taken as the user ID; a null result converts to 0 and counts as
            // a failed login.
            int id = Convert.ToInt32(dbManager.ExecuteScalar(query));
            if (id > 0)
            {
                // These two assignments are what later calls depend on; on failure Veriler is left
                // untouched, so any earlier session stays in place.
                Veriler.FirmaID = firmaID;
                Veriler.KullaniciID = id;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the current firm's groups; with isSilinmediMi true only rows with SilindiMi=0 are
        /// returned, with the default false deleted groups are included.
        /// </summary>
        internal static DataTable GetGrup(bool isSilinmediMi = false)
        {
            DbManager dbManager = new DbManager();

            string query = "Select * From tblGrup Where FirmaID=@FirmaID";
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;

            // Appending with " and" works because the base query already ends in a WHERE clause.
            if (isSilinmediMi)
                query += " and SilindiMi=0";

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Adds a group under the current firm with its name trimmed; grup.Adi must not be null.
        /// </summary>
        internal static int GrupEkle(Grup grup)
        {
            DbManager dbManager = new DbManager();

            string query = @"Insert Into tblGrup(Adi, FirmaID) 
                           Values(@Adi, @FirmaID)";

            dbManager.DataCommand.Parameters.Add("@Adi", SqlDbType.VarChar).Value = grup.Adi.Trim();
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;

            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Sets or clears a group's SilindiMi flag; passing false restores a hidden group.
        /// </summary>
        internal static int SilGrup(int grupID, bool silindiMi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblGrup set silindiMi=@silindiMi where GrupID=@GrupID";

            dbManager.DataCommand.Parameters.Add("@silindiMi", SqlDbType.Bit).Value = silindiMi;
            dbManager.DataCommand.Parameters.Add("@GrupID", SqlDbType.Int).Value = grupID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Renames a group; unlike GrupEkle, adi is stored as given, without trimming.
        /// </summary>
        internal static int GuncelleGrup(int grupID,string adi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblGrup set Adi=@Adi where GrupID=@GrupID";

            dbManager.DataCommand.Parameters.Add("@adi", SqlDbType.VarChar).Value = adi;
            dbManager.DataCommand.Parameters.Add("@GrupID", SqlDbType.Int).Value = grupID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Lists the current firm's customers with their group name, optionally leaving out
        /// soft-deleted ones.
        /// </summary>
        internal static DataTable GetMusteri(bool isSilinmediMi = false)
        {
            DbManager dbManager = new DbManager();

            // The LEFT JOIN keeps customers whose GrupID matches no group; for them the Grup
            // column is NULL instead of the row being dropped.
            string query = "Select tblMusteri.MusteriID, tblMusteri.Adi, tblGrup.Adi as Grup, Adres, Tel, GSM, Aciklama, tblMusteri.SilindiMi From tblMusteri LEFT JOIN tblGrup ON tblMusteri.GrupID=tblGrup.GrupID Where tblMusteri.FirmaID=@FirmaID";
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;

            if (isSilinmediMi)
                query += " and tblMusteri.SilindiMi=0";

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Loads one customer by ID into a Musteri, or returns null when no row matches.
        /// </summary>
        internal static Musteri GetMusteri(int musteriID)
        {
            DbManager dbManager = new DbManager();
            string query = "Select * From tblMusteri Where MusteriID=@MusteriID";
            dbManager.DataCommand.Parameters.Add("@MusteriID", System.Data.SqlDbType.Int).Value = musteriID;
            // MusteriID and FirmaID are not filled on the returned object, so both keep their
            // default 0; a NULL GrupID becomes an empty string, and Convert.ToInt32 then throws
            // FormatException.
            DataTable dt = dbManager.GetDataTable(query);
            if (dt.Rows.Count == 0)
                return null;
            else
                return new Musteri()
                {
                    Aciklama = dt.Rows[0]["Aciklama"].ToString(),
                    Adi = dt.Rows[0]["Adi"].ToString(),
                    Adres = dt.Rows[0]["Adres"].ToString(),
                    EMail = dt.Rows[0]["EMail"].ToString(),
                    GrupID = Convert.ToInt32(dt.Rows[0]["GrupID"].ToString()),
                    GSM = dt.Rows[0]["GSM"].ToString(),
                    Tel = dt.Rows[0]["Tel"].ToString()

                };
        }

        /// <summary>
        /// Sets or clears a customer's SilindiMi flag; false brings the customer back into filtered
        /// lists.
        /// </summary>
        internal static int SilMusteri(int musteriID, bool silindiMi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblMusteri set silindiMi=@silindiMi where musteriID=@musteriID";

            dbManager.DataCommand.Parameters.Add("@silindiMi", SqlDbType.Bit).Value = silindiMi;
            dbManager.DataCommand.Parameters.Add("@musteriID", SqlDbType.Int).Value = musteriID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Lists the current firm's job types, optionally only those with SilindiMi=0.
        /// </summary>
        internal static DataTable GetIsTurleri(bool isSilinmediMi = false)
        {
            DbManager dbManager = new DbManager();
            string query = "Select * From tblIsTur Where FirmaID=@FirmaID";
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;

            if (isSilinmediMi)
                query += " and SilindiMi=0";

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Adds a job type under the current firm, trimming its name.
        /// </summary>
        internal static int IsTurEkle(IsTur isTur)
        {
            DbManager dbManager = new DbManager();

            string query = @"Insert Into tblIsTur(Adi, FirmaID) 
                           Values(@Adi, @FirmaID)";

            dbManager.DataCommand.Parameters.Add("@Adi", SqlDbType.VarChar).Value = isTur.Adi.Trim();
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Sets or clears a job type's SilindiMi flag.
        /// </summary>
        internal static int SilIsTur(int isTurID, bool silindiMi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblIsTur set silindiMi=@silindiMi where IsTurID=@isTurID";

            dbManager.DataCommand.Parameters.Add("@silindiMi", SqlDbType.Bit).Value = silindiMi;
            dbManager.DataCommand.Parameters.Add("@isTurID", SqlDbType.Int).Value = isTurID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Renames a job type; the name is not trimmed.
        /// </summary>
        internal static int GuncelleIsTur(int isTurID, string adi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblIsTur set Adi=@Adi where IsTurID=@isTurID";

            dbManager.DataCommand.Parameters.Add("@adi", SqlDbType.VarChar).Value = adi;
            dbManager.DataCommand.Parameters.Add("@isTurID", SqlDbType.Int).Value = isTurID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Records a meeting for a customer, stamped with the logged-in firm and user from Veriler,
        /// so Giris must have run first.
        /// </summary>
        internal static int GorusmeEkle(Gorusme gorusme)
        {
            DbManager dbManager = new DbManager();

            string query = @"Insert Into tblGorusme(MusteriID, GorusmeTur, Referans, IsTurID, RandevuTar, RandevuSaat, RandevuNot, Sonuc, Aciklama, FirmaID, KullaniciID) 
                           Values(@MusteriID, @GorusmeTur, @Referans, @IsTurID, @RandevuTar, @RandevuSaat, @RandevuNot, @Sonuc, @Aciklama, @FirmaID, @KullaniciID)";

            dbManager.DataCommand.Parameters.Add("@MusteriID", SqlDbType.Int).Value = gorusme.MusteriID;
            dbManager.DataCommand.Parameters.Add("@GorusmeTur", SqlDbType.VarChar).Value = gorusme.GorusmeTur.Trim();
            dbManager.DataCommand.Parameters.Add("@Referans", SqlDbType.VarChar).Value = gorusme.Referans.Trim();
            dbManager.DataCommand.Parameters.Add("@IsTurID", SqlDbType.Int).Value = gorusme.IsTurID;
            // A C# null as parameter value would count as not supplied, so a missing appointment
            // date or time is sent as DBNull.Value and stored as SQL NULL.
            dbManager.DataCommand.Parameters.Add("@RandevuTar", SqlDbType.Date).Value = gorusme.RandevuTar ?? (object)DBNull.Value; 
            dbManager.DataCommand.Parameters.Add("@RandevuSaat", SqlDbType.Time).Value = gorusme.RandevuSaat??(object)DBNull.Value;
            // RandevuNot, Sonuc, Aciklama, GorusmeTur and Referans are trimmed and must all be
            // non-null.
            dbManager.DataCommand.Parameters.Add("@RandevuNot", SqlDbType.VarChar).Value = gorusme.RandevuNot.Trim();
            dbManager.DataCommand.Parameters.Add("@Sonuc", SqlDbType.VarChar).Value = gorusme.Sonuc.Trim();
            dbManager.DataCommand.Parameters.Add("@Aciklama", SqlDbType.VarChar).Value = gorusme.Aciklama.Trim();
            dbManager.DataCommand.Parameters.Add("@FirmaID", SqlDbType.Int).Value = Veriler.FirmaID;
            dbManager.DataCommand.Parameters.Add("@KullaniciID", SqlDbType.Int).Value = Veriler.KullaniciID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Returns the current firm's undeleted meetings with customer, job type and user names, or
        /// a single meeting when gorusmeID is positive.
        /// </summary>
        internal static DataTable GetGorusme(int gorusmeID)
        {
            DbManager dbManager = new DbManager();
            // INNER JOINs drop any meeting whose customer, job type or user row is missing;
            // soft-deleted customers and job types are still joined.
            string query = @"Select GorusmeID, tblMusteri.MusteriID, tblMusteri.Adi as Musteri, GorusmeTur, Referans, tblIsTur.IsTurID, tblIsTur.Adi as IsTur, RandevuTar, RandevuSaat, RandevuNot, Sonuc, tblGorusme.Aciklama, tblKullanici.KullaniciAdi as Gorusmeci, tblGorusme.KayitTar, tblGorusme.SilindiMi from tblGorusme
                           INNER JOIN tblMusteri ON tblGorusme.MusteriID=tblMusteri.MusteriID
                           INNER JOIN tblIsTur ON tblGorusme.IsTurID=tblIsTur.IsTurID
						   INNER JOIN tblKullanici ON tblGorusme.KullaniciID=tblKullanici.KullaniciID
                           Where tblGorusme.FirmaID=@FirmaID AND tblGorusme.SilindiMi=0";
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value =Veriler.FirmaID;

            // Example: gorusmeID 0 returns every undeleted meeting of the firm; gorusmeID 15 adds
            // a second filter and returns at most that one meeting.
            if (gorusmeID > 0)
            {
                query += " AND GorusmeID=@GorusmeID";
                dbManager.DataCommand.Parameters.Add("@GorusmeID", System.Data.SqlDbType.Int).Value = gorusmeID;
            }
            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Sets or clears a meeting's SilindiMi flag; since GetGorusme and GetRandevu both require
        /// SilindiMi=0, a flagged meeting vanishes from both.
        /// </summary>
        internal static int SilGorusme(int gorusmeID, bool silindiMi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblGorusme set SilindiMi=@SilindiMi Where GorusmeID=@GorusmeID";

            dbManager.DataCommand.Parameters.Add("@GorusmeID", SqlDbType.Int).Value = gorusmeID;
            dbManager.DataCommand.Parameters.Add("@SilindiMi", SqlDbType.Bit).Value = silindiMi;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Updates a meeting's editable fields by GorusmeID; MusteriID, FirmaID and KullaniciID
        /// keep their stored values.
        /// </summary>
        internal static int GuncelleGorusme(Gorusme gorusme)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblGorusme set GorusmeTur=@GorusmeTur, Referans=@Referans, IsTurID=@IsTurID, RandevuTar=@Randevutar, RandevuSaat=@RandevuSaat, RandevuNot=@RandevuNot, Sonuc=@Sonuc, Aciklama=@Aciklama Where GorusmeID=@GorusmeID";

            dbManager.DataCommand.Parameters.Add("@GorusmeTur", SqlDbType.VarChar).Value = gorusme.GorusmeTur.Trim();
            dbManager.DataCommand.Parameters.Add("@Referans", SqlDbType.VarChar).Value = gorusme.Referans.Trim();
            dbManager.DataCommand.Parameters.Add("@IsTurID", SqlDbType.Int).Value = gorusme.IsTurID;
            dbManager.DataCommand.Parameters.Add("@RandevuTar", SqlDbType.Date).Value = gorusme.RandevuTar ?? (object)DBNull.Value;
            dbManager.DataCommand.Parameters.Add("@RandevuSaat", SqlDbType.Time).Value = gorusme.RandevuSaat ?? (object)DBNull.Value;
            dbManager.DataCommand.Parameters.Add("@RandevuNot", SqlDbType.VarChar).Value = gorusme.RandevuNot.Trim();
            dbManager.DataCommand.Parameters.Add("@Sonuc", SqlDbType.VarChar).Value = gorusme.Sonuc.Trim();
            dbManager.DataCommand.Parameters.Add("@Aciklama", SqlDbType.VarChar).Value = gorusme.Aciklama.Trim();
            dbManager.DataCommand.Parameters.Add("@GorusmeID", SqlDbType.Int).Value = gorusme.GorusmeID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Returns the logged-in user's undeleted meetings whose appointment date is today or
        /// later, with customer name and GSM for contact.
        /// </summary>
        internal static DataTable GetRandevu()
        {
            DbManager dbManager = new DbManager();
            // Rows are matched on KullaniciID rather than FirmaID, so each user sees only the
            // appointments they recorded; meetings with a NULL RandevuTar fail the comparison and
            // are left out.
            string query = @"Select tblMusteri.MusteriID, GorusmeID, tblMusteri.Adi as Musteri, tblMusteri.GSM, GorusmeTur, Referans, tblIsTur.Adi as IsTur, RandevuTar, RandevuSaat, RandevuNot, Sonuc, tblGorusme.Aciklama from tblGorusme
                           INNER JOIN tblMusteri ON tblGorusme.MusteriID=tblMusteri.MusteriID
                           INNER JOIN tblIsTur ON tblGorusme.IsTurID=tblIsTur.IsTurID
                           Where tblGorusme.KullaniciID=@KullaniciID and RandevuTar >= @RandevuTar and tblGorusme.SilindiMi=0";
            dbManager.DataCommand.Parameters.Add("@KullaniciID", System.Data.SqlDbType.Int).Value = Veriler.KullaniciID;
            dbManager.DataCommand.Parameters.Add("@RandevuTar", System.Data.SqlDbType.Date).Value = DateTime.Now.ToShortDateString();

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Lists every ready-made message of the current firm; this table has no SilindiMi filter.
        /// </summary>
        internal static DataTable GetHazirMesaj()
        {
            DbManager dbManager = new DbManager();
            string query = @"Select * From tblHazirMesaj
                           Where FirmaID=@FirmaID";
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = Veriler.FirmaID;

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Stores a named ready-made message for the current firm; Adi and Mesaj are trimmed and
        /// must be non-null.
        /// </summary>
        internal static int HazirMesajEkle(HazirMesaj hazirMesaj)
        {
            DbManager dbManager = new DbManager();

            string query = @"Insert Into tblHazirMesaj(Adi, Mesaj, FirmaID) 
                           Values(@Adi, @Mesaj, @FirmaID)";

            dbManager.DataCommand.Parameters.Add("@Adi", System.Data.SqlDbType.VarChar).Value = hazirMesaj.Adi.Trim();
            dbManager.DataCommand.Parameters.Add("@Mesaj", System.Data.SqlDbType.VarChar).Value = hazirMesaj.Mesaj.Trim();
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = Veriler.FirmaID;

            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Unlike the other removal methods this one deletes the row outright, so it cannot be
        /// restored.
        /// </summary>
        internal static int SilHazirMesaj(int hazirMesajID)
        {
            DbManager dbManager = new DbManager();

            string query = @"Delete From tblHazirMesaj Where HazirMesajID=@HazirMesajID";

            dbManager.DataCommand.Parameters.Add("@HazirMesajID", SqlDbType.Int).Value = hazirMesajID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Returns the text of one ready-made message as a string via the scalar result.
        /// </summary>
        internal static string GetMesaj(int hazirMesajID)
        {
            DbManager dbManager = new DbManager();

            string query = @"Select Mesaj From tblHazirMesaj
                           Where HazirMesajID=@HazirMesajID";

            dbManager.DataCommand.Parameters.Add("@HazirMesajID", System.Data.SqlDbType.Int).Value=hazirMesajID;
            return dbManager.ExecuteScalar(query).ToString();
        }

        /// <summary>
        /// Reads the logged-in user's remaining SMS count from tblKullanici.
        /// </summary>
        internal static int GetBakiye()
        {
            DbManager dbManager = new DbManager();

            string query = @"Select SMSAdet From tblKullanici
                           Where KullaniciID=@KullaniciID";

            dbManager.DataCommand.Parameters.Add("@KullaniciID", System.Data.SqlDbType.Int).Value = Veriler.KullaniciID;
            return Convert.ToInt32(dbManager.ExecuteScalar(query));
        }

        /// <summary>
        /// Subtracts adet from the logged-in user's SMS count inside one UPDATE, so the new value
        /// is computed by the server from the stored one; example: 10 remaining and adet 3 leaves
        /// 7.
        /// </summary>
        internal static void SMSAdetAzalt(int adet)
        {
            DbManager dbManager = new DbManager();

            // No lower bound is applied here; comparing against GetBakiye before sending is up to
            // the caller.
            string query = @"Update tblKullanici Set SMSAdet=SMSAdet-@Adet From tblKullanici
                           Where KullaniciID=@KullaniciID";

            dbManager.DataCommand.Parameters.Add("@Adet", System.Data.SqlDbType.Int).Value = adet;
            dbManager.DataCommand.Parameters.Add("@KullaniciID", System.Data.SqlDbType.Int).Value = Veriler.KullaniciID;
            dbManager.RunCommand(query);
        }

        /// <summary>
        /// Lists the undeleted customers of one group within the current firm, including EMail,
        /// which the general customer list leaves out.
        /// </summary>
        internal static DataTable GetMusteriFromGrupID(int grupID)
        {
            DbManager dbManager = new DbManager();

            string query = @"Select MusteriID, Adi, Adres, Tel, GSM, EMail, Aciklama From tblMusteri
                           Where FirmaID=@FirmaID and GrupID=@GrupID and SilindiMi=0";

            dbManager.DataCommand.Parameters.Add("@GrupID", System.Data.SqlDbType.Int).Value = grupID;
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = Veriler.FirmaID;

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Lists every user of every firm with the firm name; it does not read Veriler, so it works
        /// without a login.
        /// </summary>
        internal static DataTable GetKullanici()
        {
            DbManager dbManager = new DbManager();

            // The INNER JOIN leaves out users whose FirmaID has no firm row.
            string query = @"Select tblFirma.Adi As Firma, KullaniciID, tblKullanici.Adi, Soyadi, KullaniciAdi, Sifre, SMSAdet, SilindiMi From tblKullanici
                           INNER JOIN tblFirma ON tblKullanici.FirmaID=tblFirma.FirmaID";

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Adds a user under the firm named firmaAdi, first creating that firm when no firm with
        /// that exact name exists.
        /// </summary>
        internal static int KullaniciEkle(string firmaAdi, Kullanici kullanici)
        {
            DbManager dbManager = new DbManager();

            string query = @"select * from tblFirma Where Adi=@Adi";

            dbManager.DataCommand.Parameters.Add("@Adi", System.Data.SqlDbType.VarChar).Value = firmaAdi;
            DataTable dt = dbManager.GetDataTable(query);

            // When several firms share the name, the first returned row's FirmaID is used.
            if (dt.Rows.Count > 0)
            {
                int firmaID = Convert.ToInt32(dt.Rows[0]["FirmaID"]);

                // A fresh DbManager keeps the lookup's @Adi parameter off the insert, which adds
                // its own @Adi for the user's name.
                dbManager = new DbManager();
                query = @"Insert Into tblKullanici(FirmaID, KullaniciAdi, Sifre, Adi, Soyadi, SMSAdet) 
                        Values(@FirmaID, @KullaniciAdi, @Sifre, @Adi, @Soyadi, @SMSAdet)";

                dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = firmaID;
                dbManager.DataCommand.Parameters.Add("@KullaniciAdi", System.Data.SqlDbType.VarChar).Value = kullanici.KullaniciAdi.Trim();
                dbManager.DataCommand.Parameters.Add("@Sifre", System.Data.SqlDbType.VarChar).Value = kullanici.Sifre.Trim();
                dbManager.DataCommand.Parameters.Add("@Adi", System.Data.SqlDbType.VarChar).Value = kullanici.Adi.Trim();
                dbManager.DataCommand.Parameters.Add("@Soyadi", System.Data.SqlDbType.VarChar).Value = kullanici.Soyadi.Trim();
                dbManager.DataCommand.Parameters.Add("@SMSAdet", System.Data.SqlDbType.Int).Value = kullanici.SMSAdet;
                return dbManager.RunCommand(query);
            }
            else
            {

                dbManager = new DbManager();

                // Both statements run as one batch, so SCOPE_IDENTITY returns the ID just
                // generated for the new firm row.
                query = @"Insert Into tblFirma(Adi) Values(@Adi); SELECT SCOPE_IDENTITY()";

                dbManager.DataCommand.Parameters.Add("@Adi", System.Data.SqlDbType.VarChar).Value = firmaAdi;
                // The identity value is converted to int so it can be passed as the new user's
                // FirmaID.
                int firmaID = Convert.ToInt32(dbManager.ExecuteScalar(query));

                dbManager = new DbManager();
                query = @"Insert Into tblKullanici(FirmaID, KullaniciAdi, Sifre, Adi, Soyadi, SMSAdet) 
                        Values(@FirmaID, @KullaniciAdi, @Sifre, @Adi, @Soyadi, @SMSAdet)";

                dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = firmaID;
                dbManager.DataCommand.Parameters.Add("@KullaniciAdi", System.Data.SqlDbType.VarChar).Value = kullanici.KullaniciAdi.Trim();
                dbManager.DataCommand.Parameters.Add("@Sifre", System.Data.SqlDbType.VarChar).Value = kullanici.Sifre.Trim();
                dbManager.DataCommand.Parameters.Add("@Adi", System.Data.SqlDbType.VarChar).Value = kullanici.Adi.Trim();
                dbManager.DataCommand.Parameters.Add("@Soyadi", System.Data.SqlDbType.VarChar).Value = kullanici.Soyadi.Trim();
                dbManager.DataCommand.Parameters.Add("@SMSAdet", System.Data.SqlDbType.Int).Value = kullanici.SMSAdet;
                return dbManager.RunCommand(query);
            }
        }

        /// <summary>
        /// Sets or clears a user's SilindiMi flag; Giris only accepts users with SilindiMi=0, so
        /// setting it blocks that login.
        /// </summary>
        internal static int SilKullanici(int kullaniciID, bool silindiMi)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblKullanici set silindiMi=@silindiMi where kullaniciID=@kullaniciID";

            dbManager.DataCommand.Parameters.Add("@silindiMi", SqlDbType.Bit).Value = silindiMi;
            dbManager.DataCommand.Parameters.Add("@kullaniciID", SqlDbType.Int).Value = kullaniciID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Updates a user's name, login, password and SMS count by KullaniciID; the user's firm is
        /// not changed.
        /// </summary>
        internal static int GuncelleKullanici(Kullanici kullanici)
        {
            DbManager dbManager = new DbManager();

            string query = @"Update tblKullanici set KullaniciAdi=@KullaniciAdi, Sifre=@Sifre, Adi=@Adi, Soyadi=@Soyadi, SMSAdet=@SMSAdet
                           Where KullaniciID=@KullaniciID";

            dbManager.DataCommand.Parameters.Add("@KullaniciAdi", SqlDbType.VarChar).Value = kullanici.KullaniciAdi.Trim();
            dbManager.DataCommand.Parameters.Add("@Sifre", SqlDbType.VarChar).Value = kullanici.Sifre.Trim();
            dbManager.DataCommand.Parameters.Add("@Adi", SqlDbType.VarChar).Value = kullanici.Adi.Trim();
            dbManager.DataCommand.Parameters.Add("@Soyadi", SqlDbType.VarChar).Value = kullanici.Soyadi.Trim();
            dbManager.DataCommand.Parameters.Add("@SMSAdet", SqlDbType.Int).Value = kullanici.SMSAdet;
            dbManager.DataCommand.Parameters.Add("@KullaniciID", SqlDbType.Int).Value = kullanici.KullaniciID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Returns every firm row, with no filter.
        /// </summary>
        internal static DataTable GetFirma()
        {
            DbManager dbManager = new DbManager();

            string query = @"Select * From tblFirma";

            return dbManager.GetDataTable(query);
        }

        /// <summary>
        /// Logs a sent SMS under the current firm and user.
        /// </summary>
        internal static int SMSKaydet(int musteriID, string tel, string mesaj)
        {
            DbManager dbManager = new DbManager();
            string query = @"Insert Into tblSMS(MusteriID, Mesaj, GSM, FirmaID, KullaniciID) 
                        Values(@MusteriID, @Mesaj, @GSM, @FirmaID, @KullaniciID)";

            // A musteriID of 0 is stored as NULL, for numbers that belong to no customer; example:
            // 0 gives NULL, 7 gives 7.
            dbManager.DataCommand.Parameters.Add("@MusteriID", System.Data.SqlDbType.Int).Value = musteriID==0?DBNull.Value:(object)musteriID;
            dbManager.DataCommand.Parameters.Add("@Mesaj", System.Data.SqlDbType.VarChar).Value = mesaj;
            dbManager.DataCommand.Parameters.Add("@GSM", System.Data.SqlDbType.VarChar).Value = tel;
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = Veriler.FirmaID;
            dbManager.DataCommand.Parameters.Add("@KullaniciID", System.Data.SqlDbType.Int).Value = Veriler.KullaniciID;
            return dbManager.RunCommand(query);
        }

        /// <summary>
        /// Reports whether any customer of the current firm already has this GSM value.
        /// </summary>
        internal static bool VarMiMusteriGSM(string gsm)
        {
            DbManager dbManager = new DbManager();
            // The match is exact on the string as passed, and soft-deleted customers count too,
            // since there is no SilindiMi condition.
            string query = @"Select * From tblMusteri Where GSM=@GSM And FirmaID=@FirmaID";
            dbManager.DataCommand.Parameters.Add("@GSM", System.Data.SqlDbType.VarChar).Value = gsm;
            dbManager.DataCommand.Parameters.Add("@FirmaID", System.Data.SqlDbType.Int).Value = Veriler.FirmaID;

            return dbManager.GetDataTable(query).Rows.Count > 0;
        }
    }

    /// <summary>
    /// Carries one tblKullanici row between forms and Depo.KullaniciEkle or GuncelleKullanici;
    /// those methods take the firm from a name or leave it unchanged, not from this FirmaID.
    /// </summary>
    public class Kullanici
    {
        private int kullaniciID;

        /// <summary>
        /// Key used by GuncelleKullanici's WHERE clause; KullaniciEkle does not read it.
        /// </summary>
        public int KullaniciID
        {
            get { return kullaniciID; }
            set { kullaniciID = value; }
        }

        private int firmaID;

        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }

        private string kullaniciAdi;

        public string KullaniciAdi
        {
            get { return kullaniciAdi; }
            set { kullaniciAdi = value; }
        }

        private string sifre;

        /// <summary>
        /// Trimmed when saved and compared as stored by Giris's login query.
        /// </summary>
        public string Sifre
        {
            get { return sifre; }
            set { sifre = value; }
        }

        private string adi;

        public string Adi
        {
            get { return adi; }
            set { adi = value; }
        }

        private string soyadi;

        public string Soyadi
        {
            get { return soyadi; }
            set { soyadi = value; }
        }

        private int sMSAdet;

        /// <summary>
        /// The count that GetBakiye reads and SMSAdetAzalt reduces after messages are sent.
        /// </summary>
        public int SMSAdet
        {
            get { return sMSAdet; }
            set { sMSAdet = value; }
        }
    }
}
