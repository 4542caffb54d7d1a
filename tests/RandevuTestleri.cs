/*
 * Checks the appointment list and its message button. Only the current user's appointments dated
 * today or later, and not deleted, may appear. The message button opens the send dialog filled
 * with the focused customer's number.
 */
using DevExpress.XtraGrid;
using System;
using System.Data;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    [Collection("Veritabani")]
    public class RandevuTestleri
    {
        public RandevuTestleri()
        {
            Ekran.GirisYap();
        }

        /// <summary>
        /// Veriler.KullaniciID is set before GorusmeEkle so the appointment belongs to the given
        /// user. The value stays changed after the call.
        /// </summary>
        private static void Gorusme(int musteriID, int isTurID, DateTime? tarih, int kullaniciID)
        {
            Veriler.KullaniciID = kullaniciID;
            Depo.GorusmeEkle(new Gorusme { MusteriID = musteriID, IsTurID = isTurID, GorusmeTur = "Telefon", Referans = "", RandevuTar = tarih, RandevuSaat = new TimeSpan(10, 0, 0), RandevuNot = "", Sonuc = "Randevu Alındı", Aciklama = "" });
        }

        [Fact]
        public void MyAppointmentsFromTodayOnAreListedAndMessaged()
        {
            int isTurID = GorusmeTestleri.IsTurEkle("Randevu İşi");
            int dunku = GorusmeTestleri.MusteriEkle("Dünkü", "05554440001");
            int bugunku = GorusmeTestleri.MusteriEkle("Bugünkü", "05554440002");
            int yarinki = GorusmeTestleri.MusteriEkle("Yarınki", "05554440003");
            int baskasinin = GorusmeTestleri.MusteriEkle("Başkasının", "05554440004");
            Gorusme(dunku, isTurID, DateTime.Today.AddDays(-1), 1);
            Gorusme(bugunku, isTurID, DateTime.Today, 1);
            Gorusme(yarinki, isTurID, DateTime.Today.AddDays(1), 1);
            Gorusme(baskasinin, isTurID, DateTime.Today.AddDays(1), 2);
            int silinen = GorusmeTestleri.MusteriEkle("Silinen", "05554440005");
            Gorusme(silinen, isTurID, DateTime.Today.AddDays(1), 1);
            // Switches back to user 1 for the lookup, the delete and the list the form shows.
            Veriler.KullaniciID = 1;
            // The GorusmeID of the appointment to delete is found through GetRandevu by its
            // customer.
            Depo.SilGorusme(Convert.ToInt32(Depo.GetRandevu().Select("MusteriID=" + silinen)[0]["GorusmeID"]), true);

            FrmRandevu form = Ekran.Ac(new FrmRandevu());
            DataTable liste = (DataTable)Ekran.Alan<GridControl>(form, "gridControl1").DataSource;
            // Yesterday's appointment, user 2's and the deleted one are left out. Today's and
            // tomorrow's each appear once.
            Assert.Empty(liste.Select("MusteriID=" + dunku));
            Assert.Single(liste.Select("MusteriID=" + bugunku));
            Assert.Single(liste.Select("MusteriID=" + yarinki));
            Assert.Empty(liste.Select("MusteriID=" + baskasinin));
            Assert.Empty(liste.Select("MusteriID=" + silinen));

            Ekran.Odakla(form, "MusteriID", yarinki);
            Ekran.Calistir(form, "btnMesajGonder_Click");
            // The dialog opened by the handler is modal, so Calistir closes it and keeps it as
            // SonDiyalog. Its txtGSM must hold the focused customer's number.
            Assert.Equal("05554440003", Ekran.Alan<DevExpress.XtraEditors.TextEdit>(Ekran.SonDiyalog, "txtGSM").Text);
            form.Close();
        }
    }
}
