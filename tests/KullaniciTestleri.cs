/*
 * Exercises the user screen against the shared test database. Each test fills FrmKullanici through
 * its private controls, fires handlers with Ekran.Calistir and checks the outcome by logging in
 * through Depo.Giris. The first test covers a user whose company name is new and then edits that
 * user. The second covers joining an existing company, deleting the user and the required-field
 * errors.
 */
using DevExpress.XtraEditors;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    [Collection("Veritabani")]
    public class KullaniciTestleri
    {
        public KullaniciTestleri()
        {
            Ekran.GirisYap();
        }

        /// <summary>
        /// Surname and SMS count are fixed. The 25 set here is the balance the first test reads
        /// back after logging in as the new user.
        /// </summary>
        private static void Doldur(FrmKullanici form, string firma, string kullaniciAdi, string sifre, string adi)
        {
            Ekran.Alan<ComboBoxEdit>(form, "cmbFirma").Text = firma;
            Ekran.Alan<TextEdit>(form, "txtKullaniciAdi").Text = kullaniciAdi;
            Ekran.Alan<TextEdit>(form, "txtSifre").Text = sifre;
            Ekran.Alan<TextEdit>(form, "txtAdi").Text = adi;
            Ekran.Alan<TextEdit>(form, "txtSoyadi").Text = "Demir";
            Ekran.Alan<NumericUpDown>(form, "numSMSAdet").Value = 25;
        }

        /// <summary>
        /// Single throws unless exactly one company has this name. The database lives for the whole
        /// run, so each name passed here must be created only once per run.
        /// </summary>
        private static int FirmaID(string adi)
        {
            return Depo.GetFirma().AsEnumerable().Single(r => r["Adi"].ToString() == adi).Field<int>("FirmaID");
        }

        [Fact]
        public void UserWithANewCompanyLogsInWithTheirUserNameAndIsUpdated()
        {
            FrmKullanici form = Ekran.Ac(new FrmKullanici());
            Doldur(form, "Yeni Şirket", "mehmet", "gizli", "Ali");
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            int firmaID = FirmaID("Yeni Şirket");
            // Login takes the user name, not the first name: "Ali" fails while "mehmet" succeeds.
            // After that login, GetBakiye is expected to return the 25 from numSMSAdet.
            Assert.False(Depo.Giris(firmaID, "Ali", "gizli"));
            Assert.True(Depo.Giris(firmaID, "mehmet", "gizli"));
            Assert.Equal(25, Depo.GetBakiye());

            Ekran.Odakla(form, "KullaniciAdi", "mehmet");
            // Update loads the focused row back into the form with the company combo locked. After
            // the second save the combo is expected to be enabled again, and the old name and
            // password no longer log in.
            Ekran.Calistir(form, "guncelleToolStripMenuItem_Click");
            Assert.Equal("Yeni Şirket", Ekran.Alan<ComboBoxEdit>(form, "cmbFirma").Text);
            Assert.False(Ekran.Alan<ComboBoxEdit>(form, "cmbFirma").Enabled);
            Ekran.Alan<TextEdit>(form, "txtKullaniciAdi").Text = "mehmet2";
            Ekran.Alan<TextEdit>(form, "txtSifre").Text = "yeni";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.False(Depo.Giris(firmaID, "mehmet", "gizli"));
            Assert.True(Depo.Giris(firmaID, "mehmet2", "yeni"));
            Assert.True(Ekran.Alan<ComboBoxEdit>(form, "cmbFirma").Enabled);
            form.Close();
        }

        [Fact]
        public void UserWithAKnownCompanyJoinsItAndMissingFieldsAreMarked()
        {
            FrmKullanici form = Ekran.Ac(new FrmKullanici());
            int firmalar = Depo.GetFirma().Rows.Count;
            // The lower-case "merkez ofis" must match the existing company. The company count
            // stays the same and the user logs in under company 1.
            Doldur(form, "merkez ofis", "zeynep", "1", "Zeynep");
            Ekran.Calistir(form, "btnKaydet_Click");
            Assert.Equal(firmalar, Depo.GetFirma().Rows.Count);
            Assert.True(Depo.Giris(1, "zeynep", "1"));
            Ekran.Odakla(form, "KullaniciAdi", "zeynep");
            Ekran.Calistir(form, "silToolStripMenuItem_Click");
            Assert.False(Depo.Giris(1, "zeynep", "1"));

            // With every field empty, each of the three required fields gets its own error text.
            Doldur(form, "", "", "", "");
            Ekran.Calistir(form, "btnKaydet_Click");
            Assert.Equal("Firma Girin", Ekran.Alan<ComboBoxEdit>(form, "cmbFirma").ErrorText);
            Assert.Equal("Kullanıcı Adı Girin", Ekran.Alan<TextEdit>(form, "txtKullaniciAdi").ErrorText);
            Assert.Equal("Şifre Girin", Ekran.Alan<TextEdit>(form, "txtSifre").ErrorText);
            form.Close();
        }
    }
}
