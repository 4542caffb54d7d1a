/*
 * Drives the login form against the database. Each test fills in the company, user and password
 * fields, runs the login button's click handler, and checks the messages shown, the dialog result,
 * and the static company and user ids that a successful login sets.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, so these logins never overlap the
    /// call-form tests that use the same database and static ids.
    /// </summary>
    [Collection("Veritabani")]
    public class GirisTestleri
    {
        private static FrmGiris Giris(object firmaID, string kullanici, string sifre)
        {
            // Both ids are reset to zero first, so a later check for 0 or 1 reflects only what
            // this login did.
            Veriler.FirmaID = Veriler.KullaniciID = 0;
            FrmGiris giris = Ekran.Ac(new FrmGiris());
            Ekran.Alan<LookUpEdit>(giris, "lookUpFirma").EditValue = firmaID;
            Ekran.Alan<TextEdit>(giris, "txtKullaniciAdi").Text = kullanici;
            Ekran.Alan<TextEdit>(giris, "txtSifre").Text = sifre;
            return giris;
        }

        [Fact]
        public void SeededUserLogsIn()
        {
            FrmGiris giris = Giris(1, "SEKRETER", "1234");
            // Calistir returns the messages the handler showed, and a good login shows none.
            Assert.Empty(Ekran.Calistir(giris, "btnGiris_Click"));
            Assert.Equal(DialogResult.OK, giris.DialogResult);
            Assert.Equal(1, Veriler.FirmaID);
            Assert.Equal(1, Veriler.KullaniciID);
            giris.Close();
        }

        [Fact]
        public void WrongPasswordOrNoCompanyStaysOnLogin()
        {
            FrmGiris giris = Giris(1, "sekreter", "yanlis");
            Assert.Equal(new[] { "Kullanıcı adı veya şifre hatalı!" }, Ekran.Calistir(giris, "btnGiris_Click"));
            Assert.Equal(DialogResult.None, giris.DialogResult);
            Assert.Equal(0, Veriler.KullaniciID);
            giris.Close();

            // With no company chosen, the handler reports through the lookup's ErrorText rather
            // than a message, and it leaves the user id at zero.
            giris = Giris(null, "sekreter", "1234");
            Ekran.Calistir(giris, "btnGiris_Click");
            Assert.Equal("Firma Seçin", Ekran.Alan<LookUpEdit>(giris, "lookUpFirma").ErrorText);
            Assert.Equal(0, Veriler.KullaniciID);
            giris.Close();
        }
    }
}
