/*
 * Tests the customer forms. FrmMusteriEkle adds a customer when built with id 0 and edits the
 * given customer otherwise. The FrmMusteri list deletes and restores a customer through the same
 * menu item. Groups and customers are created through helpers on GorusmeTestleri, and results are
 * read back through Depo.GetMusteri.
 */
using DevExpress.XtraEditors;
using System.Data;
using System.Linq;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    [Collection("Veritabani")]
    public class MusteriTestleri
    {
        public MusteriTestleri()
        {
            Ekran.GirisYap();
        }

        /// <summary>
        /// Returns the form so a new form can be opened, filled and passed on in one expression.
        /// </summary>
        private static FrmMusteriEkle Doldur(FrmMusteriEkle form, string adi, string gsm)
        {
            Ekran.Alan<TextEdit>(form, "txtAdi").Text = adi;
            Ekran.Alan<TextEdit>(form, "txtGSM").Text = gsm;
            return form;
        }

        [Fact]
        public void CustomerIsAddedAndADuplicateGsmOrEmptyNameIsRefused()
        {
            int grupID = GorusmeTestleri.GrupEkle("VIP");
            FrmMusteriEkle form = Doldur(Ekran.Ac(new FrmMusteriEkle(0)), "Veli Kaya", "05552220001");
            Ekran.Alan<LookUpEdit>(form, "lookUpGrup").EditValue = grupID;
            Ekran.Alan<MemoEdit>(form, "txtAdres").Text = "Ankara";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            DataRow satir = Depo.GetMusteri(true).AsEnumerable().Single(r => r["GSM"].ToString() == "05552220001");
            Assert.Equal("Veli Kaya", satir["Adi"]);
            Assert.Equal("VIP", satir["Grup"]);
            Assert.Equal("Ankara", satir["Adres"]);

            form = Doldur(Ekran.Ac(new FrmMusteriEkle(0)), "Başka Biri", "05552220001");
            // A second customer with the same GSM is refused with a message, and no row is added.
            Assert.Equal(new[] { "Bu GSM numarası başka bir müşteride kayıtlı!" }, Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.Single(Depo.GetMusteri(false).Select("GSM='05552220001'"));

            // A single space counts as an empty name. A fresh number is used so that a stored row
            // would show the validation was skipped.
            Doldur(form, " ", "05552220009");
            Ekran.Calistir(form, "btnKaydet_Click");
            Assert.Equal("Müşteri Adı Girin", Ekran.Alan<TextEdit>(form, "txtAdi").ErrorText);
            Assert.Empty(Depo.GetMusteri(false).Select("GSM='05552220009'"));
            form.Close();
        }

        [Fact]
        public void CustomersWithoutGsmAreAllSaved()
        {
            // Two customers with an empty GSM both save, so the duplicate check does not treat
            // empty numbers as equal.
            foreach (string adi in new[] { "GSM'siz Bir", "GSM'siz İki" })
                Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(Doldur(Ekran.Ac(new FrmMusteriEkle(0)), adi, ""), "btnKaydet_Click"));
        }

        [Fact]
        public void CustomerIsEditedWithItsOwnGsm()
        {
            int id = GorusmeTestleri.MusteriEkle("Eski Ad", "05552220002");
            FrmMusteriEkle form = Ekran.Ac(new FrmMusteriEkle(id));
            Assert.Equal("Eski Ad", Ekran.Alan<TextEdit>(form, "txtAdi").Text);
            Ekran.Alan<TextEdit>(form, "txtAdi").Text = "Yeni Ad";
            // Saving a customer with its own unchanged GSM is not a duplicate, and the edit leaves
            // a single row for that number.
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.Equal("Yeni Ad", Depo.GetMusteri(id).Adi);
            Assert.Single(Depo.GetMusteri(false).Select("GSM='05552220002'"));
        }

        [Fact]
        public void CustomerListDeletesAndBringsBackACustomer()
        {
            int id = GorusmeTestleri.MusteriEkle("Silinecek", "05552220003");
            FrmMusteri form = Ekran.Ac(new FrmMusteri());
            Ekran.Odakla(form, "MusteriID", id);
            Ekran.Calistir(form, "silToolStripMenuItem_Click");
            Assert.Empty(Depo.GetMusteri(true).Select("MusteriID=" + id));
            // Odakla finds the row again after the delete, so the list keeps showing deleted
            // customers. Running the same menu item again restores the customer to the active
            // list.
            Ekran.Odakla(form, "MusteriID", id);
            Ekran.Calistir(form, "silToolStripMenuItem_Click");
            Assert.Single(Depo.GetMusteri(true).Select("MusteriID=" + id));
            form.Close();
        }
    }
}
