/*
 * Runs one shared add, rename and delete check against both the job-type screen and the group
 * screen. Both screens use the same control and handler names.
 */
using DevExpress.XtraEditors;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    /// <summary>Job types and customer groups: the two name lists with the same screen.</summary>
    [Collection("Veritabani")]
    public class TanimTestleri
    {
        public TanimTestleri()
        {
            Ekran.GirisYap();
        }

        private static DataRow[] Ara(DataTable tablo, string adi)
        {
            return tablo.Select("Adi='" + adi + "'");
        }

        /// <summary>
        /// liste(true) is the list without deleted rows and liste(false) includes them, as the
        /// assertions rely on. bos is the error text expected for an empty name.
        /// </summary>
        private static void EkleGuncelleSil(Form form, string idAlani, string bos, System.Func<bool, DataTable> liste)
        {
            Ekran.Calistir(form, "btnKaydet_Click");
            Assert.Equal(bos, Ekran.Alan<TextEdit>(form, "txtAdi").ErrorText);

            Ekran.Alan<TextEdit>(form, "txtAdi").Text = "Birinci";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            // The id captured here is reused to focus the row and to prove the rename kept the
            // same record.
            object id = Ara(liste(true), "Birinci")[0][idAlani];

            Ekran.Odakla(form, idAlani, id);
            Ekran.Calistir(form, "guncelleToolStripMenuItem_Click");
            Assert.Equal("Birinci", Ekran.Alan<TextEdit>(form, "txtAdi").Text);
            Ekran.Alan<TextEdit>(form, "txtAdi").Text = "İkinci";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.Empty(Ara(liste(false), "Birinci"));
            Assert.Equal(id, Ara(liste(true), "İkinci")[0][idAlani]);

            Ekran.Odakla(form, idAlani, id);
            Ekran.Calistir(form, "silToolStripMenuItem_Click");
            // Delete is a soft delete: the row leaves the active list but stays in the full list
            // with SilindiMi set to true.
            Assert.Empty(Ara(liste(true), "İkinci"));
            Assert.Equal(true, Ara(liste(false), "İkinci")[0]["SilindiMi"]);
            form.Close();
        }

        [Fact]
        public void JobTypeIsAddedRenamedAndDeleted()
        {
            EkleGuncelleSil(Ekran.Ac(new FrmIsTuru()), "IsTurID", "İş Türü Adı Girin", Depo.GetIsTurleri);
        }

        [Fact]
        public void GroupIsAddedRenamedAndDeleted()
        {
            EkleGuncelleSil(Ekran.Ac(new FrmGrup()), "GrupID", "Grup Adı Girin", Depo.GetGrup);
        }
    }
}
