/*
 * Tests message sending on FrmMesajGonder: single sends, group sends, a group with a member
 * lacking a number, refused sends and canned messages. Each check reads the traces a send leaves:
 * the outbox file named by the SmsOutbox app setting, the tblSMS table queried raw through
 * Ekran.Sorgu, and the balance from Depo.GetBakiye. The outbox and the table persist for the whole
 * run. Tests therefore use distinct numbers or compare against counts taken before the send.
 */
using DevExpress.XtraEditors;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    [Collection("Veritabani")]
    public class MesajTestleri
    {
        public MesajTestleri()
        {
            Ekran.GirisYap();
        }

        /// <summary>
        /// Each outbox line is number, tab, text, as the assertions compare. Before the first send
        /// the file may not exist, and that yields an empty array instead of an exception.
        /// </summary>
        private static string[] Giden()
        {
            string dosya = ConfigurationManager.AppSettings["SmsOutbox"];
            return File.Exists(dosya) ? File.ReadAllLines(dosya) : new string[0];
        }

        /// <summary>
        /// The number is pasted into a DataTable filter between single quotes, so it must not
        /// contain a quote.
        /// </summary>
        private static DataRow[] Kayitlar(string gsm)
        {
            return Ekran.Sorgu("Select * From tblSMS").Select("GSM='" + gsm + "'");
        }

        [Fact]
        public void MessageToACustomerIsSentRecordedAndCounted()
        {
            int id = GorusmeTestleri.MusteriEkle("SMS Alıcı", "05553330001");
            int bakiye = Depo.GetBakiye();
            FrmMesajGonder form = Ekran.Ac(new FrmMesajGonder(id, "05553330001"));
            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "Randevunuz yarın";
            // One send costs one unit. With a balance of 10 before, GetBakiye returns 9 and the
            // label reads "SMS Bakiyesi: 9".
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnGonder_Click"));
            Assert.Contains("05553330001\tRandevunuz yarın", Giden());
            DataRow kayit = Kayitlar("05553330001").Single();
            Assert.Equal(id, kayit["MusteriID"]);
            Assert.Equal(Veriler.KullaniciID, kayit["KullaniciID"]);
            Assert.Equal(bakiye - 1, Depo.GetBakiye());
            Assert.Equal("SMS Bakiyesi: " + (bakiye - 1), Ekran.Alan<Label>(form, "lblBakiye").Text);
            form.Close();
        }

        [Fact]
        public void MessageToAGroupGoesToEachOfItsCustomersInsteadOfTheNumber()
        {
            int grupID = GorusmeTestleri.GrupEkle("Toplu");
            GorusmeTestleri.MusteriEkle("Grup Bir", "05553330011", grupID);
            GorusmeTestleri.MusteriEkle("Grup İki", "05553330012", grupID);
            int bakiye = Depo.GetBakiye();
            // Customer id 0 is passed with a typed number that must be ignored. Once a group is
            // chosen only its members receive the text, so 05553330019 gets no record and the
            // balance drops by two, one per member.
            FrmMesajGonder form = Ekran.Ac(new FrmMesajGonder(0, "05553330019"));
            Ekran.Alan<LookUpEdit>(form, "lookUpGrup").EditValue = grupID;
            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "Kampanya";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnGonder_Click"));
            Assert.Contains("05553330011\tKampanya", Giden());
            Assert.Contains("05553330012\tKampanya", Giden());
            Assert.Empty(Kayitlar("05553330019"));
            Assert.Equal(bakiye - 2, Depo.GetBakiye());
            form.Close();
        }

        [Fact]
        public void GroupMemberWithoutGsmIsNeitherSentNorCharged()
        {
            int grupID = GorusmeTestleri.GrupEkle("Eksik");
            GorusmeTestleri.MusteriEkle("Numaralı", "05553330031", grupID);
            GorusmeTestleri.MusteriEkle("Numarasız", "", grupID);
            // Counts taken before the send let the test measure only what this send adds to the
            // shared outbox, table and balance.
            int bakiye = Depo.GetBakiye(), giden = Giden().Length, kayit = Ekran.Sorgu("Select * From tblSMS").Rows.Count;
            FrmMesajGonder form = Ekran.Ac(new FrmMesajGonder(0, ""));
            Ekran.Alan<LookUpEdit>(form, "lookUpGrup").EditValue = grupID;
            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "Duyuru";
            // The member with an empty number makes the handler report "Hata Oluştu". The numbered
            // member is still sent, recorded and charged exactly once.
            Assert.Equal(new[] { "Hata Oluştu" }, Ekran.Calistir(form, "btnGonder_Click"));
            Assert.Equal(new[] { "05553330031\tDuyuru" }, Giden().Skip(giden));
            Assert.Equal(kayit + 1, Ekran.Sorgu("Select * From tblSMS").Rows.Count);
            Assert.Equal(bakiye - 1, Depo.GetBakiye());
            form.Close();
        }

        [Fact]
        public void EmptyMessageNumberOrTooSmallBalanceIsRefused()
        {
            // This user has a zero SMS count. Logging in as it switches the session for this test
            // only, because xUnit builds a new class instance per test and the constructor logs in
            // as sekreter again.
            Depo.KullaniciEkle("Merkez Ofis", new Kullanici { KullaniciAdi = "bakiyesiz", Sifre = "1", Adi = "", Soyadi = "", SMSAdet = 0 });
            Assert.True(Depo.Giris(1, "bakiyesiz", "1"));
            FrmMesajGonder form = Ekran.Ac(new FrmMesajGonder(0, ""));
            // Each call fixes one field and expects the next refusal: empty message first, then
            // empty number, and only then the balance check.
            Ekran.Calistir(form, "btnGonder_Click");
            Assert.Equal("Mesaj Girin", Ekran.Alan<MemoEdit>(form, "txtMesaj").ErrorText);
            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "Merhaba";
            Ekran.Calistir(form, "btnGonder_Click");
            Assert.Equal("GSM Numarası Girin", Ekran.Alan<TextEdit>(form, "txtGSM").ErrorText);
            Ekran.Alan<TextEdit>(form, "txtGSM").Text = "05553330021";
            Assert.Equal(new[] { "SMS bakiyeniz yetersiz!" }, Ekran.Calistir(form, "btnGonder_Click"));
            Assert.DoesNotContain("05553330021\tMerhaba", Giden());
            Assert.Empty(Kayitlar("05553330021"));
            form.Close();
        }

        [Fact]
        public void CannedMessageIsSavedUsedAndDeleted()
        {
            FrmMesajGonder form = Ekran.Ac(new FrmMesajGonder(0, ""));
            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "Bayramınız kutlu olsun";
            Ekran.Alan<TextEdit>(form, "txtHazirMesajAdi").Text = "Bayram";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnHazirMesajKaydet_Click"));
            LookUpEdit hazir = Ekran.Alan<LookUpEdit>(form, "lookUpHazirMesaj");
            // The saved message must already appear in the lookup's own data table, which supplies
            // its HazirMesajID.
            DataRow satir = ((DataTable)hazir.Properties.DataSource).Select("Adi='Bayram'").Single();

            Ekran.Alan<MemoEdit>(form, "txtMesaj").Text = "";
            // Setting EditValue alone, with the memo cleared first, must fill the memo with the
            // stored text.
            hazir.EditValue = satir["HazirMesajID"];
            Assert.Equal("Bayramınız kutlu olsun", Ekran.Alan<MemoEdit>(form, "txtMesaj").Text);

            // With Bayram still selected, delete removes it from both the database and the
            // lookup's table.
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnHazirMesajSil_Click"));
            Assert.Empty(Depo.GetHazirMesaj().Select("Adi='Bayram'"));
            Assert.Empty(((DataTable)hazir.Properties.DataSource).Select("Adi='Bayram'"));
            form.Close();
        }
    }
}
