/*
 * Exercises the form that records contacts with customers: the customer, work type, contact kind,
 * result and an optional appointment. Tests create customers, work types and contacts directly
 * through Depo, open the form with Ekran, set its controls, and run its handlers by name. They
 * then check the grid's DataTable, validation texts, the print preview's page text, and the MDI
 * children of FrmAna. Data piles up across tests, so checks pick rows by the ids just created or
 * compare counts with Depo rather than with fixed numbers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SekreterTakipProgrami.Tests
{
    [Collection("Veritabani")]
    public class GorusmeTestleri
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this login runs before each one.
        /// </summary>
        public GorusmeTestleri()
        {
            Ekran.GirisYap();
        }

        /// <summary>
        /// Reads back the id as the last row with this name in GetMusteri(false)'s order, so a name
        /// reused by an earlier run resolves to that last row.
        /// </summary>
        internal static int MusteriEkle(string adi, string gsm, int grupID = 0)
        {
            Depo.MusteriEkle(new Musteri { Adi = adi, Adres = "", Tel = "", GSM = gsm, EMail = "", GrupID = grupID, Aciklama = "" });
            return Depo.GetMusteri(false).AsEnumerable().Last(r => r["Adi"].ToString() == adi).Field<int>("MusteriID");
        }

        internal static int IsTurEkle(string adi)
        {
            Depo.IsTurEkle(new IsTur { Adi = adi });
            return Depo.GetIsTurleri(true).AsEnumerable().Last(r => r["Adi"].ToString() == adi).Field<int>("IsTurID");
        }

        internal static int GrupEkle(string adi)
        {
            Depo.GrupEkle(new Grup { Adi = adi });
            // Takes the last row of GetGrup(true) regardless of name, so this relies on a new
            // group being listed last.
            return Depo.GetGrup(true).AsEnumerable().Last().Field<int>("GrupID");
        }

        private static DataRow[] Gorusmeler(FrmGorusme form, int musteriID)
        {
            // Filters the grid's table by customer, so contacts that other tests left behind do
            // not disturb the checks.
            return ((DataTable)Ekran.Alan<GridControl>(form, "gridControl1").DataSource).Select("MusteriID=" + musteriID);
        }

        [Fact]
        public void SavingWithNothingChosenMarksTheFourFields()
        {
            FrmGorusme form = Ekran.Ac(new FrmGorusme());
            // The count before saving proves later that a failed validation stores nothing.
            int once = Depo.GetGorusme(0).Rows.Count;
            // On a failed validation the handler shows no message; each empty field gets its own
            // ErrorText instead.
            Assert.Empty(Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.Equal("Müşteri Seçin", Ekran.Alan<LookUpEdit>(form, "lookUpMusteri").ErrorText);
            Assert.Equal("İş Türü Seçin", Ekran.Alan<LookUpEdit>(form, "lookUpIsTur").ErrorText);
            Assert.Equal("Sonuç Seçin", Ekran.Alan<ComboBoxEdit>(form, "cmbSonuc").ErrorText);
            Assert.Equal("Görüşme Türü Seçin", Ekran.Alan<ComboBoxEdit>(form, "cmbGorusmeTur").ErrorText);
            Assert.Equal(once, Depo.GetGorusme(0).Rows.Count);
            form.Close();
        }

        [Fact]
        public void CallWithAppointmentIsAddedUpdatedAndDeletedThroughTheGridMenu()
        {
            int musteriID = MusteriEkle("Görüşme Müşterisi", "05551110001");
            int isTurID = IsTurEkle("Danışmanlık");
            int digerID = MusteriEkle("Öteki Müşteri", "05551110005");
            // A contact for a second customer lets the update step show that only the row chosen
            // for editing changes.
            Depo.GorusmeEkle(new Gorusme { MusteriID = digerID, IsTurID = isTurID, GorusmeTur = "Telefon", Referans = "", RandevuNot = "", Sonuc = "İptal", Aciklama = "öteki" });
            FrmGorusme form = Ekran.Ac(new FrmGorusme());
            Ekran.Alan<LookUpEdit>(form, "lookUpMusteri").EditValue = musteriID;
            Ekran.Alan<LookUpEdit>(form, "lookUpIsTur").EditValue = isTurID;
            // Index 4 is saved as the contact kind "Referans", as checked after the save.
            Ekran.Alan<ComboBoxEdit>(form, "cmbGorusmeTur").SelectedIndex = 4;
            Ekran.Alan<TextEdit>(form, "txtReferans").Text = "Ali Bey";
            // Choosing result index 1 makes the appointment panel visible, which is what lets the
            // date and time below be entered.
            Ekran.Alan<ComboBoxEdit>(form, "cmbSonuc").SelectedIndex = 1;
            Assert.True(Ekran.Alan<Panel>(form, "pnlRandevu").Visible);
            Ekran.Alan<DateEdit>(form, "dateRandevuTar").EditValue = new DateTime(2030, 5, 6);
            // The time is given with 20 seconds, but the row holds 14:35:00, so seconds are
            // dropped on save.
            Ekran.Alan<TimeEdit>(form, "timeEdit1").EditValue = new DateTime(2030, 5, 6, 14, 35, 20);
            Ekran.Alan<MemoEdit>(form, "txtAciklama").Text = "ilk görüşme";
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));

            DataRow satir = Gorusmeler(form, musteriID).Single();
            Assert.Equal(new DateTime(2030, 5, 6), satir["RandevuTar"]);
            Assert.Equal(new TimeSpan(14, 35, 0), satir["RandevuSaat"]);
            Assert.Equal("Referans", satir["GorusmeTur"]);
            Assert.Equal("Ali Bey", satir["Referans"]);
            Assert.Equal(DateTime.Today, ((DateTime)satir["KayitTar"]).Date);

            Ekran.Odakla(form, "MusteriID", musteriID);
            // The update menu loads the focused row back into the editors and switches the title
            // to update mode.
            Ekran.Calistir(form, "guncelleToolStripMenuItem_Click");
            Assert.Equal("Görüşme Güncelle", form.Text);
            Assert.Equal("ilk görüşme", Ekran.Alan<MemoEdit>(form, "txtAciklama").Text);
            // Switching the result to index 2 makes the saved row lose its appointment date, as
            // checked after the save.
            Ekran.Alan<ComboBoxEdit>(form, "cmbSonuc").SelectedIndex = 2;
            Ekran.Alan<MemoEdit>(form, "txtAciklama").Text = "iş bitti";
            // Focus moves to the other customer before saving, yet that row keeps "öteki": the
            // update targets the row picked when editing began, not the one focused at save time.
            Ekran.Odakla(form, "MusteriID", digerID);
            Assert.Equal(new[] { "İşlem Tamamlandı" }, Ekran.Calistir(form, "btnKaydet_Click"));
            Assert.Equal("öteki", Gorusmeler(form, digerID).Single()["Aciklama"]);
            satir = Gorusmeler(form, musteriID).Single();
            Assert.Equal("iş bitti", satir["Aciklama"]);
            Assert.Equal(DBNull.Value, satir["RandevuTar"]);
            // After an update is saved, the form returns to add mode.
            Assert.Equal("Görüşme Ekle", form.Text);

            Ekran.Odakla(form, "MusteriID", musteriID);
            Ekran.Calistir(form, "silToolStripMenuItem_Click");
            Assert.Empty(Gorusmeler(form, musteriID));
            Assert.Empty(Depo.GetGorusme(0).Select("MusteriID=" + musteriID));
            form.Close();
        }

        [Fact]
        public void CallsAreFilteredByRecordDateAndReportedWithTheirCount()
        {
            int musteriID = MusteriEkle("Rapor Müşterisi", "05551110004");
            Depo.GorusmeEkle(new Gorusme { MusteriID = musteriID, IsTurID = IsTurEkle("Rapor İşi"), GorusmeTur = "Telefon", Referans = "", RandevuNot = "", Sonuc = "İptal", Aciklama = "" });
            FrmGorusme form = Ekran.Ac(new FrmGorusme());
            GridControl grid = Ekran.Alan<GridControl>(form, "gridControl1");
            // A window from tomorrow to the day after excludes every contact, since each one was
            // recorded today.
            Ekran.Alan<DateEdit>(form, "dtBaslangicTar").EditValue = DateTime.Today.AddDays(1);
            Ekran.Alan<DateEdit>(form, "dtBitisTar").EditValue = DateTime.Today.AddDays(2);
            Ekran.Calistir(form, "btnFiltrele_Click");
            Assert.Empty(((DataTable)grid.DataSource).Rows);

            Ekran.Alan<DateEdit>(form, "dtBaslangicTar").EditValue = DateTime.Today;
            Ekran.Alan<DateEdit>(form, "dtBitisTar").EditValue = DateTime.Today.AddDays(1);
            Ekran.Calistir(form, "btnFiltrele_Click");
            // The filtered grid is compared with Depo's full count, so this holds only while every
            // stored contact carries today's record date.
            int adet = Depo.GetGorusme(0).Rows.Count;
            Assert.Equal(adet, ((DataTable)grid.DataSource).Rows.Count);

            Ekran.Calistir(form, "btnRaporla_Click");
            // The preview is found by its title, and its page text is read from the Tag of its
            // first nested control.
            Form onizleme = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Baskı Önizleme");
            string sayfa = (string)onizleme.Controls[0].Controls[0].Tag;
            Assert.Contains("Rapor Müşterisi", sayfa);
            // With so few rows the report fits one page, giving "Sayfa 1 - 1".
            Assert.Contains("Sayfa 1 - 1", sayfa);
            Assert.Contains("Kayıt Sayısı: " + adet, sayfa);
            onizleme.Close();
            form.Close();
        }

        [Fact]
        public void AutoFilterRowShowsPrintsAndCountsOnlyTheMatchingCalls()
        {
            int isTurID = IsTurEkle("Süzme İşi");
            foreach (string adi in new[] { "Zerrin Süzgeç", "Zeki Başka" })
                Depo.GorusmeEkle(new Gorusme { MusteriID = MusteriEkle(adi, ""), IsTurID = isTurID, GorusmeTur = "Telefon", Referans = "", RandevuNot = "", Sonuc = "İptal", Aciklama = "" });
            FrmGorusme form = Ekran.Ac(new FrmGorusme());
            GridControl grid = Ekran.Alan<GridControl>(form, "gridControl1");
            // The grid's filter row is a panel with a text box per column. The text "zerrin s"
            // matches "Zerrin Süzgeç" regardless of case, but not "Zeki Başka".
            grid.Controls.OfType<Panel>().Single().Controls["Musteri"].Text = "zerrin s";
            // The count label counts only the rows that pass the filter row.
            Assert.Equal("Görüşme Sayısı: 1", grid.Controls.OfType<Label>().Single().Text);
            DataGridView tablo = grid.Controls.OfType<DataGridView>().Single();
            Assert.Equal(new[] { "Zerrin Süzgeç" }, tablo.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => ((DataRowView)r.DataBoundItem)["Musteri"]));

            Ekran.Alan<DateEdit>(form, "dtBaslangicTar").EditValue = DateTime.Today;
            Ekran.Alan<DateEdit>(form, "dtBitisTar").EditValue = DateTime.Today.AddDays(1);
            // Filtering by date reloads the data, but the filter-row text still applies, so the
            // count stays at 1 and the report omits the other customer.
            Ekran.Calistir(form, "btnFiltrele_Click");
            Assert.Equal("Görüşme Sayısı: 1", grid.Controls.OfType<Label>().Single().Text);
            Ekran.Calistir(form, "btnRaporla_Click");
            Form onizleme = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Baskı Önizleme");
            string sayfa = (string)onizleme.Controls[0].Controls[0].Tag;
            Assert.Contains("Zerrin Süzgeç", sayfa);
            Assert.DoesNotContain("Zeki Başka", sayfa);
            Assert.Contains("Kayıt Sayısı: " + ((DataTable)grid.DataSource).Rows.Count, sayfa);
            onizleme.Close();
            form.Close();
        }

        [Fact]
        public void LookUpButtonsOpenTheAddFormsInsideFrmAnaAndReload()
        {
            FrmAna ana = Ekran.Ac(new FrmAna());
            Ekran.Calistir(ana, "gorusmeToolStripMenuItem_Click");
            FrmGorusme form = ana.MdiChildren.OfType<FrmGorusme>().Single();

            // The Up button opens the add-customer form as an MDI child of FrmAna, not as a
            // separate window.
            Ekran.Calistir(form, "lookUpMusteri_ButtonClick", new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Up)));
            FrmMusteriEkle ekle = ana.MdiChildren.OfType<FrmMusteriEkle>().Single();
            Ekran.Alan<TextEdit>(ekle, "txtAdi").Text = "Yeni Gelen";
            Ekran.Alan<TextEdit>(ekle, "txtGSM").Text = "05551110002";
            Ekran.Calistir(ekle, "btnKaydet_Click");
            LookUpEdit lookUp = Ekran.Alan<LookUpEdit>(form, "lookUpMusteri");
            // The Glyph button reloads the lookup's data source, which now includes the customer
            // just saved.
            Ekran.Calistir(form, "lookUpMusteri_ButtonClick", new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Glyph)));
            Assert.Contains(((DataTable)lookUp.Properties.DataSource).AsEnumerable(), r => r["Adi"].ToString() == "Yeni Gelen");

            // The work-type lookup's Up button opens FrmIsTuru inside FrmAna in the same way.
            Ekran.Calistir(form, "lookUpIsTur_ButtonClick", new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Up)));
            Assert.Single(ana.MdiChildren.OfType<FrmIsTuru>());
            ana.Close();
        }

        [Fact]
        public void MesajGonderNeedsACustomerAndOpensWithItsGsm()
        {
            int musteriID = MusteriEkle("Mesajlık Müşteri", "05551110003");
            FrmGorusme form = Ekran.Ac(new FrmGorusme());
            // With no customer chosen, the handler shows this message and opens nothing.
            Assert.Equal(new[] { "Müşteri Seçin!" }, Ekran.Calistir(form, "btnMesajGonder_Click"));

            Ekran.Alan<LookUpEdit>(form, "lookUpMusteri").EditValue = musteriID;
            // SonDiyalog is cleared so the check below sees the dialog this click opened, not one
            // left by an earlier test.
            Ekran.SonDiyalog = null;
            Assert.Empty(Ekran.Calistir(form, "btnMesajGonder_Click"));
            // The message dialog opens with the chosen customer's GSM already filled in.
            Assert.Equal("05551110003", Ekran.Alan<TextEdit>(Ekran.SonDiyalog, "txtGSM").Text);
            form.Close();
        }
    }
}
