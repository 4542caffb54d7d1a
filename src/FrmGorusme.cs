/*
 * Records customer meetings in a form whose top panel collects one meeting and whose grid lists
 * the meetings that Depo returns. Kaydet checks the editors and then either adds a new record or
 * updates the one that the grid's context menu loaded. The islemTipi and gorusmeID fields carry
 * that choice from the menu click to the save. Two combo boxes show or hide the reference and
 * appointment panels, and that visibility decides which extra fields Kaydet requires and stores.
 * The grid can also be narrowed by record date, have its focused row deleted, or be printed as a
 * landscape report.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraPrinting;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmGorusme : Form
    {
        /// <summary>
        /// Selects the branch Kaydet takes: Guncelle calls Depo.GuncelleGorusme with gorusmeID, and
        /// Kaydet calls Depo.GorusmeEkle. It is reset to Kaydet after every save that gets past the
        /// checks, whether or not the database call succeeded.
        /// </summary>
        private IslemTipi islemTipi;
        // The id of the meeting that the grid menu's "Güncelle" loaded.
        private int gorusmeID;
        private PanelControl panelControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private MemoEdit txtAciklama;
        private LookUpEdit lookUpIsTur;
        private LookUpEdit lookUpMusteri;
        private SimpleButton btnKaydet;
        private ComboBoxEdit cmbSonuc;
        private ComboBoxEdit cmbGorusmeTur;
        private Panel pnlReferans;
        private TextEdit txtReferans;
        private Label label6;
        private Panel pnlRandevu;
        private Label label8;
        private Label label7;
        private MemoEdit txtRandevuNot;
        private DateEdit dateRandevuTar;
        private GridColumn colGorusmeID;
        private GridColumn colMusteri;
        private GridColumn colGorusmeTur;
        private GridColumn colReferans;
        private GridColumn colIsTur;
        private GridColumn colRandevuTar;
        private GridColumn colRandevuNot;
        private GridColumn colSonuc;
        private GridColumn colAciklama;
        private TimeEdit timeEdit1;
        private GridColumn colRandevuSaat;
        private RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private SimpleButton btnMesajGonder;
        private GridColumn colGorusmeci;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private RepositoryItemButtonEdit repositoryItemBtnGuncelle;
        private RepositoryItemComboBox repositoryItemCmbGorusmeTur;
        private RepositoryItemLookUpEdit repositoryItemLookUpIsTur;
        private RepositoryItemComboBox repositoryItemCmbSonuc;
        private GridColumn colKayitTar;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private Panel panel1;
        private DateEdit dtBitisTar;
        private DateEdit dtBaslangicTar;
        private Label label9;
        private Label label11;
        private SimpleButton btnFiltrele;
        private SimpleButton btnRaporla;
        private RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private RepositoryItemMemoEdit repositoryItemMemoEdit5;
        private RepositoryItemMemoEdit repositoryItemMemoEdit6;
        private RepositoryItemMemoEdit repositoryItemMemoEdit7;
        private GridColumn colGorusmeciID;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem guncelleToolStripMenuItem;
        private ToolStripMenuItem silToolStripMenuItem;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it does.
        /// The constructor then binds the two lookups, loads the grid, and starts in insert mode.
        /// </summary>
        public FrmGorusme()
        {
            this.InitializeComponent();
            this.FillLookUpEdits(true, true);
            // Gives the appointment panel today's date, so showing it with "Randevu Alındı"
            // already passes the date check in Kaydet.
            this.dateRandevuTar.EditValue = DateTime.Now;
            this.GetVeri();
            this.islemTipi = IslemTipi.Kaydet;
            this.repositoryItemLookUpIsTur.DataSource = Depo.GetIsTurleri(true);
            this.repositoryItemLookUpIsTur.DisplayMember = "Adi";
            this.repositoryItemLookUpIsTur.ValueMember = "IsTurID";
        }

        /// <summary>
        /// Rebinds either lookup or both, so the EditValue of each becomes the row's ID column
        /// while Adi is displayed. Each lookup's Glyph button calls this for its own list alone,
        /// which shows items added in another form without reopening this one.
        /// </summary>
        private void FillLookUpEdits(bool isMusteri, bool isIsTur)
        {
            if (isMusteri)
            {
                this.lookUpMusteri.Properties.DataSource = Depo.GetMusteri(false);
                this.lookUpMusteri.Properties.DisplayMember = "Adi";
                this.lookUpMusteri.Properties.ValueMember = "MusteriID";
            }
            if (isIsTur)
            {
                this.lookUpIsTur.Properties.DataSource = Depo.GetIsTurleri(false);
                this.lookUpIsTur.Properties.DisplayMember = "Adi";
                this.lookUpIsTur.Properties.ValueMember = "IsTurID";
            }
        }

        /// <summary>
        /// Reloads the grid from Depo.GetGorusme(0), which drops any date filter, and returns the
        /// same table so btnFiltrele can filter a fresh copy.
        /// </summary>
        private DataTable GetVeri()
        {
            DataTable gorusme = Depo.GetGorusme(0);
            this.gridControl1.DataSource = gorusme;
            this.gridView1.BestFitColumns();
            return (this.gridControl1.DataSource as DataTable);
        }

        /// <summary>
        /// Each missing required editor gets its own ErrorText before the method decides, so every
        /// error shows at once instead of only the first.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            bool eksikVar = false;
            if (this.lookUpMusteri.EditValue == null)
            {
                this.lookUpMusteri.ErrorText = "Müşteri Seçin";
                eksikVar = true;
            }
            if (this.lookUpIsTur.EditValue == null)
            {
                this.lookUpIsTur.ErrorText = "İş Türü Seçin";
                eksikVar = true;
            }
            // SelectedIndex below 0 means nothing is picked. Text editing is disabled on both
            // combos, so their Text is always one of the listed items.
            if (this.cmbSonuc.SelectedIndex < 0)
            {
                this.cmbSonuc.ErrorText = "Sonuç Seçin";
                eksikVar = true;
            }
            if (this.cmbGorusmeTur.SelectedIndex < 0)
            {
                this.cmbGorusmeTur.ErrorText = "Görüşme Türü Seçin";
                eksikVar = true;
            }
            if (!eksikVar)
            {
                Gorusme gorusme = new Gorusme {
                    Aciklama = this.txtAciklama.Text,
                    GorusmeTur = this.cmbGorusmeTur.Text,
                    MusteriID = Convert.ToInt32(this.lookUpMusteri.EditValue),
                    IsTurID = Convert.ToInt32(this.lookUpIsTur.EditValue),
                    Sonuc = this.cmbSonuc.Text
                };
                // The panel is visible only for meeting type index 4, "Referans". Otherwise an
                // empty string is stored, so the record never carries a stale reference from an
                // earlier entry.
                if (pnlReferans.Visible)
                {
                    if (this.txtReferans.Text.Trim() == "")
                    {
                        MessageBox.Show("Referans Girin");
                        return;
                    }
                    gorusme.Referans = this.txtReferans.Text;
                }
                else
                {
                    gorusme.Referans = "";
                }
                // The panel is visible only for outcome index 1, "Randevu Alındı". When it is
                // hidden, RandevuTar and RandevuSaat are left at their defaults on the new Gorusme
                // and only RandevuNot is set.
                if (this.pnlRandevu.Visible)
                {
                    if (this.dateRandevuTar.EditValue == null)
                    {
                        MessageBox.Show("Randevu Tarihi Girin!");
                        return;
                    }
                    else
                    {
                        if (this.timeEdit1.EditValue == null)
                        {
                            MessageBox.Show("Randevu Saatini Girin!");
                            return;
                        }
                        // The time editor holds a DateTime. Its short time string is parsed back
                        // to a TimeSpan, which keeps hours and minutes and drops the seconds, as
                        // in 14:30:45 becoming "14:30" and then 14:30:00.
                        gorusme.RandevuSaat = TimeSpan.Parse(Convert.ToDateTime(this.timeEdit1.EditValue).ToShortTimeString());
                        gorusme.RandevuNot = this.txtRandevuNot.Text.Trim();
                        gorusme.RandevuTar = Convert.ToDateTime(this.dateRandevuTar.EditValue);
                    }
                }
                else
                {
                    gorusme.RandevuNot = "";
                }
                if (this.islemTipi == IslemTipi.Guncelle)
                {
                    // The id is the one that BilgileriGetir loaded, so moving the grid's focus
                    // in between doesn't change which meeting is updated.
                    gorusme.GorusmeID = this.gorusmeID;
                    // Any result above 0 counts as success. The grid is reloaded and the form
                    // cleared only then, so on failure the user's input stays in the editors.
                    if (Depo.GuncelleGorusme(gorusme) > 0)
                    {
                        Veriler.IslemTamamlandi();
                        this.GetVeri();
                        this.ClearForm();
                    }
                    else
                    {
                        Veriler.HataOlustu();
                    }
                }
                else if (Depo.GorusmeEkle(gorusme) > 0)
                {
                    Veriler.IslemTamamlandi();
                    this.GetVeri();
                    this.ClearForm();
                }
                else
                {
                    Veriler.HataOlustu();
                }
                // Runs after both outcomes, so after a failed update the form is back in insert
                // mode, and pressing Kaydet again would add a meeting.
                this.islemTipi = IslemTipi.Kaydet;
                this.Text = "Görüşme Ekle";
            }
        }

        /// <summary>
        /// Clears only the free-text fields, the appointment date and the customer. Job type, both
        /// combos and the time keep their values for the next entry.
        /// </summary>
        private void ClearForm()
        {
            this.txtReferans.Text = this.txtRandevuNot.Text = this.txtAciklama.Text = "";
            this.dateRandevuTar.EditValue = DateTime.Now;
            this.lookUpMusteri.EditValue = null;
        }

        /// <summary>
        /// Index 4 is "Referans" in the item list set in InitializeComponent, so reordering those
        /// items changes which type asks for a reference.
        /// </summary>
        private void cmbGorusmeTur_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pnlReferans.Visible = this.cmbGorusmeTur.SelectedIndex == 4;
        }

        /// <summary>
        /// Index 1 is "Randevu Alındı". Its panel holds the only editors Kaydet checks for an
        /// appointment.
        /// </summary>
        private void cmbSonuc_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.pnlRandevu.Visible = this.cmbSonuc.SelectedIndex == 1;
        }

        /// <summary>
        /// The Up button opens the customer form as a non-modal child of the form named "FrmAna",
        /// so this lookup isn't refreshed when that form closes. The Glyph button rebinds the list.
        /// </summary>
        private void lookUpMusteri_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Up)
            {
                FrmMusteriEkle ekle = new FrmMusteriEkle(0) {
                    MdiParent = Application.OpenForms["FrmAna"] as FrmAna
                };
                ekle.Show();
            }
            else if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                this.FillLookUpEdits(true, false);
            }
        }

        /// <summary>
        /// A null EditValue converts to 0 rather than throwing. Any exception raised while fetching
        /// the customer or opening the message dialog shows the same "Müşteri Seçin!" prompt.
        /// </summary>
        private void btnMesajGonder_Click(object sender, EventArgs e)
        {
            try
            {
                Musteri musteri = Depo.GetMusteri(Convert.ToInt32(this.lookUpMusteri.EditValue));
                new FrmMesajGonder(Convert.ToInt32(this.lookUpMusteri.EditValue), musteri.GSM).ShowDialog();
            }
            catch (Exception)
            {
                MessageBox.Show("Müşteri Seçin!");
            }
        }

        /// <summary>
        /// Same pattern as the customer lookup: Up opens the job type form non-modally, and Glyph
        /// rebinds only this list.
        /// </summary>
        private void lookUpIsTur_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Up)
            {
                FrmIsTuru turu = new FrmIsTuru {
                    MdiParent = Application.OpenForms["FrmAna"] as FrmAna
                };
                turu.Show();
            }
            else if (e.Button.Kind == ButtonPredefines.Glyph)
            {
                this.FillLookUpEdits(false, true);
            }
        }

        /// <summary>
        /// Starts from a freshly loaded table, so filters don't stack. Both bounds are inclusive,
        /// and an empty date editor converts to DateTime.MinValue, so an empty start date leaves no
        /// lower limit.
        /// </summary>
        private void btnFiltrele_Click(object sender, EventArgs e)
        {
            DataTable data = this.GetVeri();
            try
            {
                data = data.Select("KayitTar >= '" + Convert.ToDateTime(this.dtBaslangicTar.EditValue) + "' and KayitTar <= '" + Convert.ToDateTime(this.dtBitisTar.EditValue) + "'").CopyToDataTable<DataRow>();
            }
            catch (Exception ex)
            {
                // Any failure leaves the grid empty; one other than finding no rows, such as a
                // format the expression parser rejects, is also reported.
                data.Clear();
                if (!(ex is InvalidOperationException))
                {
                    Veriler.HataOlustu();
                }
            }
            // The grid now shows a copied table, and the report footer counts that copy's rows.
            this.gridControl1.DataSource = data;
        }

        /// <summary>
        /// Does nothing when no row is focused, such as on an empty grid. The hidden GorusmeID
        /// column still supplies the id, because hiding a column doesn't remove its value from the
        /// row.
        /// </summary>
        private void guncelleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.gridView1.GetFocusedDataRow() != null)
            {
                int id = Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.colGorusmeID));
                this.gorusmeID = id;
                this.BilgileriGetir(id);
                this.islemTipi = IslemTipi.Guncelle;
                this.Text = "Görüşme Güncelle";
            }
        }

        /// <summary>
        /// Deletes the focused meeting straight away, with no confirmation, and reloads the grid
        /// only when Depo reports more than 0 affected rows.
        /// </summary>
        private void silToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.gridView1.GetFocusedDataRow() != null)
            {
                if (Depo.SilGorusme(Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.colGorusmeID)), true) > 0)
                {
                    this.GetVeri();
                }
                else
                {
                    Veriler.HataOlustu();
                }
            }
        }

        /// <summary>
        /// Expects Depo.GetGorusme(id) to return at least one row, and reads only the first.
        /// Setting SelectedItem on the two combos raises their SelectedIndexChanged handlers, which
        /// show or hide the reference and appointment panels to match the loaded record.
        /// </summary>
        private void BilgileriGetir(int id)
        {
            DataTable gorusme = Depo.GetGorusme(id);
            this.lookUpMusteri.EditValue = Convert.ToInt32(gorusme.Rows[0]["MusteriID"].ToString());
            this.lookUpIsTur.EditValue = Convert.ToInt32(gorusme.Rows[0]["IsTurID"].ToString());
            this.cmbGorusmeTur.SelectedItem = gorusme.Rows[0]["GorusmeTur"].ToString();
            this.cmbSonuc.SelectedItem = gorusme.Rows[0]["Sonuc"].ToString();
            this.txtAciklama.Text = gorusme.Rows[0]["Aciklama"].ToString();
            this.txtReferans.Text = gorusme.Rows[0]["Referans"].ToString();
            // The date and time are assigned as strings, and the editors parse them. A null
            // database value leaves the editor empty (null), so Kaydet asks for it.
            this.dateRandevuTar.EditValue = gorusme.Rows[0]["RandevuTar"] is DBNull ? null : gorusme.Rows[0]["RandevuTar"].ToString();
            this.timeEdit1.EditValue = gorusme.Rows[0]["RandevuSaat"] is DBNull ? null : gorusme.Rows[0]["RandevuSaat"].ToString();
            this.txtRandevuNot.Text = gorusme.Rows[0]["RandevuNot"].ToString();
        }

        /// <summary>
        /// Prints whatever table the grid holds, including a date-filtered copy, in landscape with
        /// a preview. Turning off the printed footer replaces the grid's "Görüşme Sayısı" summary
        /// with the count from link_CreateReportFooterArea, and this setting stays on the view
        /// afterwards.
        /// </summary>
        private void btnRaporla_Click(object sender, EventArgs e)
        {
            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem());
            link.CreateMarginalHeaderArea += new CreateAreaEventHandler(this.link_CreateMarginalHeaderArea);
            link.CreateMarginalFooterArea += new CreateAreaEventHandler(this.link_CreateMarginalFooterArea);
            link.CreateReportFooterArea += new CreateAreaEventHandler(this.link_CreateReportFooterArea);
            this.gridView1.OptionsPrint.PrintFooter = false;
            link.Component = this.gridControl1;
            link.Landscape = true;
            link.ShowPreview();
        }

        /// <summary>
        /// The format is the current date and time taken when the header area is built. It is drawn
        /// centered, bold and dark red across an 800-wide strip.
        /// </summary>
        private void link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            PageInfoBrick brick = new PageInfoBrick {
                Rect = new RectangleF(0f, 0f, 800f, 30f),
                BorderWidth = 0f,
                Font = new Font(FontFamily.GenericSansSerif, 13f, FontStyle.Bold),
                BackColor = Color.Transparent,
                BorderColor = Color.Transparent,
                ForeColor = Color.DarkRed,
                Alignment = BrickAlignment.Center,
                HorzAlignment = HorzAlignment.Center,
                Format = DateTime.Now.ToString()
            };
            e.Graph.DrawBrick(brick);
        }

        /// <summary>
        /// Counts the rows of the grid's DataSource table, not the rows left by the grid's auto
        /// filter row. With 12 rows the footer reads "Kayıt Sayısı: 12".
        /// </summary>
        private void link_CreateReportFooterArea(object sender, CreateAreaEventArgs e)
        {
            PageInfoBrick brick = new PageInfoBrick();
            DataTable dataSource = (DataTable) this.gridControl1.DataSource;
            brick.PageInfo = PageInfo.NumberOfTotal;
            brick.Rect = new RectangleF(0f, 0f, 250f, 20f);
            brick.BorderWidth = 0f;
            brick.BorderColor = Color.Transparent;
            brick.BackColor = Color.Transparent;
            brick.HorzAlignment = HorzAlignment.Near;
            brick.Format = "Kayıt Sayısı: "+dataSource.Rows.Count.ToString();
            e.Graph.DrawBrick(brick);
        }

        /// <summary>
        /// With PageInfo.NumberOfTotal, {0} is the current page and {1} the total, so the third of
        /// five pages reads "Sayfa 3 - 5".
        /// </summary>
        private void link_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            PageInfoBrick brick = new PageInfoBrick();
            brick.PageInfo = PageInfo.NumberOfTotal;
            brick.Rect = new RectangleF(0f, 0f, 300f, 20f);
            brick.BorderWidth = 0f;
            brick.BackColor = Color.Transparent;
            brick.BorderColor = Color.Transparent;
            brick.Format = "Sayfa {0} - {1}";
            e.Graph.DrawBrick(brick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches every event handler used above. The grid is not editable,
        /// so all changes go through the top panel and the context menu. GorusmeID and GorusmeciID
        /// are columns that are never made visible, and the Referans and Randevu panels start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmGorusme));
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            this.panelControl1 = new PanelControl();
            this.btnRaporla = new SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnFiltrele = new SimpleButton();
            this.dtBitisTar = new DateEdit();
            this.dtBaslangicTar = new DateEdit();
            this.label11 = new Label();
            this.label9 = new Label();
            this.btnMesajGonder = new SimpleButton();
            this.pnlRandevu = new System.Windows.Forms.Panel();
            this.timeEdit1 = new TimeEdit();
            this.txtRandevuNot = new MemoEdit();
            this.dateRandevuTar = new DateEdit();
            this.label8 = new Label();
            this.label7 = new Label();
            this.pnlReferans = new System.Windows.Forms.Panel();
            this.txtReferans = new TextEdit();
            this.label6 = new Label();
            this.cmbGorusmeTur = new ComboBoxEdit();
            this.cmbSonuc = new ComboBoxEdit();
            this.btnKaydet = new SimpleButton();
            this.txtAciklama = new MemoEdit();
            this.lookUpIsTur = new LookUpEdit();
            this.lookUpMusteri = new LookUpEdit();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.colGorusmeID = new GridColumn();
            this.colMusteri = new GridColumn();
            this.repositoryItemMemoEdit2 = new RepositoryItemMemoEdit();
            this.colGorusmeTur = new GridColumn();
            this.repositoryItemMemoEdit4 = new RepositoryItemMemoEdit();
            this.colReferans = new GridColumn();
            this.repositoryItemMemoEdit5 = new RepositoryItemMemoEdit();
            this.colIsTur = new GridColumn();
            this.repositoryItemMemoEdit6 = new RepositoryItemMemoEdit();
            this.colRandevuTar = new GridColumn();
            this.colRandevuSaat = new GridColumn();
            this.repositoryItemTimeEdit1 = new RepositoryItemTimeEdit();
            this.colRandevuNot = new GridColumn();
            this.colSonuc = new GridColumn();
            this.repositoryItemMemoEdit3 = new RepositoryItemMemoEdit();
            this.colAciklama = new GridColumn();
            this.repositoryItemMemoEdit1 = new RepositoryItemMemoEdit();
            this.colGorusmeciID = new GridColumn();
            this.colGorusmeci = new GridColumn();
            this.repositoryItemMemoEdit7 = new RepositoryItemMemoEdit();
            this.colKayitTar = new GridColumn();
            this.repositoryItemDateEdit1 = new RepositoryItemDateEdit();
            this.repositoryItemBtnGuncelle = new RepositoryItemButtonEdit();
            this.repositoryItemCmbGorusmeTur = new RepositoryItemComboBox();
            this.repositoryItemLookUpIsTur = new RepositoryItemLookUpEdit();
            this.repositoryItemCmbSonuc = new RepositoryItemComboBox();
            this.contextMenuStrip1 = new ContextMenuStrip();
            this.guncelleToolStripMenuItem = new ToolStripMenuItem();
            this.silToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.dtBitisTar.Properties.CalendarTimeProperties.BeginInit();
            this.dtBitisTar.Properties.BeginInit();
            this.dtBaslangicTar.Properties.CalendarTimeProperties.BeginInit();
            this.dtBaslangicTar.Properties.BeginInit();
            this.pnlRandevu.SuspendLayout();
            this.timeEdit1.Properties.BeginInit();
            this.txtRandevuNot.Properties.BeginInit();
            this.dateRandevuTar.Properties.CalendarTimeProperties.BeginInit();
            this.dateRandevuTar.Properties.BeginInit();
            this.pnlReferans.SuspendLayout();
            this.txtReferans.Properties.BeginInit();
            this.cmbGorusmeTur.Properties.BeginInit();
            this.cmbSonuc.Properties.BeginInit();
            this.txtAciklama.Properties.BeginInit();
            this.lookUpIsTur.Properties.BeginInit();
            this.lookUpMusteri.Properties.BeginInit();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.repositoryItemMemoEdit2.BeginInit();
            this.repositoryItemMemoEdit4.BeginInit();
            this.repositoryItemMemoEdit5.BeginInit();
            this.repositoryItemMemoEdit6.BeginInit();
            this.repositoryItemTimeEdit1.BeginInit();
            this.repositoryItemMemoEdit3.BeginInit();
            this.repositoryItemMemoEdit1.BeginInit();
            this.repositoryItemMemoEdit7.BeginInit();
            this.repositoryItemDateEdit1.BeginInit();
            this.repositoryItemDateEdit1.CalendarTimeProperties.BeginInit();
            this.repositoryItemBtnGuncelle.BeginInit();
            this.repositoryItemCmbGorusmeTur.BeginInit();
            this.repositoryItemLookUpIsTur.BeginInit();
            this.repositoryItemCmbSonuc.BeginInit();
            base.SuspendLayout();
            this.panelControl1.Controls.Add(this.btnRaporla);
            this.panelControl1.Controls.Add(this.panel1);
            this.panelControl1.Controls.Add(this.btnMesajGonder);
            this.panelControl1.Controls.Add(this.pnlRandevu);
            this.panelControl1.Controls.Add(this.pnlReferans);
            this.panelControl1.Controls.Add(this.cmbGorusmeTur);
            this.panelControl1.Controls.Add(this.cmbSonuc);
            this.panelControl1.Controls.Add(this.btnKaydet);
            this.panelControl1.Controls.Add(this.txtAciklama);
            this.panelControl1.Controls.Add(this.lookUpIsTur);
            this.panelControl1.Controls.Add(this.lookUpMusteri);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(1058, 160);
            this.panelControl1.TabIndex = 0;
            this.btnRaporla.Image = (Image) resources.GetObject("btnRaporla.Image");
            this.btnRaporla.Location = new Point(807, 115);
            this.btnRaporla.Name = "btnRaporla";
            this.btnRaporla.Size = new Size(100, 39);
            this.btnRaporla.TabIndex = 8;
            this.btnRaporla.Text = "Raporla";
            this.btnRaporla.Click += new EventHandler(this.btnRaporla_Click);
            this.panel1.Controls.Add(this.btnFiltrele);
            this.panel1.Controls.Add(this.dtBitisTar);
            this.panel1.Controls.Add(this.dtBaslangicTar);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new Point(527, 111);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(279, 48);
            this.panel1.TabIndex = 9;
            this.btnFiltrele.Image = (Image) resources.GetObject("btnFiltrele.Image");
            this.btnFiltrele.Location = new Point(174, 4);
            this.btnFiltrele.Name = "btnFiltrele";
            this.btnFiltrele.Size = new Size(100, 40);
            this.btnFiltrele.TabIndex = 2;
            this.btnFiltrele.Text = "Filtrele";
            this.btnFiltrele.Click += new EventHandler(this.btnFiltrele_Click);
            this.dtBitisTar.EditValue = null;
            this.dtBitisTar.Location = new Point(56, 24);
            this.dtBitisTar.Name = "dtBitisTar";
            this.dtBitisTar.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtBitisTar.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtBitisTar.Size = new Size(112, 20);
            this.dtBitisTar.TabIndex = 1;
            this.dtBaslangicTar.EditValue = null;
            this.dtBaslangicTar.Location = new Point(56, 2);
            this.dtBaslangicTar.Name = "dtBaslangicTar";
            this.dtBaslangicTar.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtBaslangicTar.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dtBaslangicTar.Size = new Size(112, 20);
            this.dtBaslangicTar.TabIndex = 0;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(3, 27);
            this.label11.Name = "label11";
            this.label11.Size = new Size(42, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Bit. Tar";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(3, 5);
            this.label9.Name = "label9";
            this.label9.Size = new Size(47, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Baş. Tar";
            this.btnMesajGonder.Image = (Image) resources.GetObject("btnMesajGonder.Image");
            this.btnMesajGonder.Location = new Point(315, 3);
            this.btnMesajGonder.Name = "btnMesajGonder";
            this.btnMesajGonder.Size = new Size(206, 23);
            this.btnMesajGonder.TabIndex = 5;
            this.btnMesajGonder.Text = "Mesaj Gönder";
            this.btnMesajGonder.Click += new EventHandler(this.btnMesajGonder_Click);
            this.pnlRandevu.Controls.Add(this.timeEdit1);
            this.pnlRandevu.Controls.Add(this.txtRandevuNot);
            this.pnlRandevu.Controls.Add(this.dateRandevuTar);
            this.pnlRandevu.Controls.Add(this.label8);
            this.pnlRandevu.Controls.Add(this.label7);
            this.pnlRandevu.Location = new Point(315, 51);
            this.pnlRandevu.Name = "pnlRandevu";
            this.pnlRandevu.Size = new Size(206, 60);
            this.pnlRandevu.TabIndex = 1;
            this.pnlRandevu.Visible = false;
            this.timeEdit1.EditValue = new DateTime(2016, 12, 2, 0, 0, 0, 0);
            this.timeEdit1.Location = new Point(136, 1);
            this.timeEdit1.Name = "timeEdit1";
            this.timeEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.timeEdit1.Size = new Size(69, 20);
            this.timeEdit1.TabIndex = 1;
            this.txtRandevuNot.Location = new Point(60, 23);
            this.txtRandevuNot.Name = "txtRandevuNot";
            this.txtRandevuNot.Size = new Size(143, 33);
            this.txtRandevuNot.TabIndex = 2;
            this.dateRandevuTar.EditValue = null;
            this.dateRandevuTar.Location = new Point(60, 1);
            this.dateRandevuTar.Name = "dateRandevuTar";
            this.dateRandevuTar.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateRandevuTar.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateRandevuTar.Size = new Size(75, 20);
            this.dateRandevuTar.TabIndex = 0;
            this.label8.AutoSize = true;
            this.label8.Location = new Point(3, 22);
            this.label8.Name = "label8";
            this.label8.Size = new Size(44, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "R. Notu";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(3, 4);
            this.label7.Name = "label7";
            this.label7.Size = new Size(47, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "R. Tarihi";
            this.pnlReferans.Controls.Add(this.txtReferans);
            this.pnlReferans.Controls.Add(this.label6);
            this.pnlReferans.Location = new Point(315, 27);
            this.pnlReferans.Name = "pnlReferans";
            this.pnlReferans.Size = new Size(206, 22);
            this.pnlReferans.TabIndex = 0;
            this.pnlReferans.Visible = false;
            this.txtReferans.Location = new Point(60, 1);
            this.txtReferans.Name = "txtReferans";
            this.txtReferans.Size = new Size(143, 20);
            this.txtReferans.TabIndex = 0;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(3, 4);
            this.label6.Name = "label6";
            this.label6.Size = new Size(51, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Referans";
            this.cmbGorusmeTur.Location = new Point(92, 26);
            this.cmbGorusmeTur.Name = "cmbGorusmeTur";
            this.cmbGorusmeTur.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cmbGorusmeTur.Properties.Items.AddRange(new object[] { "Telefon", "Yüz Yüze", "E-Mail", "Sosyal Medya", "Referans", "Diğer" });
            this.cmbGorusmeTur.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbGorusmeTur.Size = new Size(217, 20);
            this.cmbGorusmeTur.TabIndex = 1;
            this.cmbGorusmeTur.SelectedIndexChanged += new EventHandler(this.cmbGorusmeTur_SelectedIndexChanged);
            this.cmbSonuc.Location = new Point(92, 68);
            this.cmbSonuc.Name = "cmbSonuc";
            this.cmbSonuc.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cmbSonuc.Properties.Items.AddRange(new object[] { "Görüşme Devam Ediyor", "Randevu Alındı", "İş Tamamlandı", "Başarısız", "İptal" });
            this.cmbSonuc.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.cmbSonuc.Size = new Size(217, 20);
            this.cmbSonuc.TabIndex = 3;
            this.cmbSonuc.SelectedIndexChanged += new EventHandler(this.cmbSonuc_SelectedIndexChanged);
            this.btnKaydet.Image = (Image) resources.GetObject("btnKaydet.Image");
            this.btnKaydet.Location = new Point(315, 112);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new Size(206, 43);
            this.btnKaydet.TabIndex = 6;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.txtAciklama.Location = new Point(92, 89);
            this.txtAciklama.Name = "txtAciklama";
            this.txtAciklama.Size = new Size(217, 65);
            this.txtAciklama.TabIndex = 4;
            this.lookUpIsTur.Location = new Point(92, 47);
            this.lookUpIsTur.Name = "lookUpIsTur";
            this.lookUpIsTur.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) resources.GetObject("lookUpIsTur.Properties.Buttons"), new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true), new EditorButton(ButtonPredefines.Up) });
            this.lookUpIsTur.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("IsTurID", "IsTurID", 20, FormatType.None, "", false, HorzAlignment.Default), new LookUpColumnInfo("Adi", "Adi") });
            this.lookUpIsTur.Properties.NullText = "";
            this.lookUpIsTur.Size = new Size(217, 22);
            this.lookUpIsTur.TabIndex = 2;
            this.lookUpIsTur.ButtonClick += new ButtonPressedEventHandler(this.lookUpIsTur_ButtonClick);
            this.lookUpMusteri.Location = new Point(92, 5);
            this.lookUpMusteri.Name = "lookUpMusteri";
            this.lookUpMusteri.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, (Image) resources.GetObject("lookUpMusteri.Properties.Buttons"), new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true), new EditorButton(ButtonPredefines.Up) });
            this.lookUpMusteri.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("MusteriID", "MusteriID", 20, FormatType.None, "", false, HorzAlignment.Default), new LookUpColumnInfo("Adi", "Adi"), new LookUpColumnInfo("Adres", 60, "Adres"), new LookUpColumnInfo("Grup", "Grup"), new LookUpColumnInfo("Tel", "Tel"), new LookUpColumnInfo("GSM", "GSM") });
            this.lookUpMusteri.Properties.NullText = "";
            this.lookUpMusteri.Properties.PopupWidth = 850;
            this.lookUpMusteri.Size = new Size(217, 22);
            this.lookUpMusteri.TabIndex = 0;
            this.lookUpMusteri.ButtonClick += new ButtonPressedEventHandler(this.lookUpMusteri_ButtonClick);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 91);
            this.label5.Name = "label5";
            this.label5.Size = new Size(48, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Açıklama";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 71);
            this.label4.Name = "label4";
            this.label4.Size = new Size(36, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Sonuç";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "İş Türü";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 29);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Görüşme Türü";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Müşteri";
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 160);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemTimeEdit1, this.repositoryItemMemoEdit1, this.repositoryItemMemoEdit2, this.repositoryItemBtnGuncelle, this.repositoryItemCmbGorusmeTur, this.repositoryItemLookUpIsTur, this.repositoryItemCmbSonuc, this.repositoryItemDateEdit1, this.repositoryItemMemoEdit3, this.repositoryItemMemoEdit4, this.repositoryItemMemoEdit5, this.repositoryItemMemoEdit6, this.repositoryItemMemoEdit7 });
            this.gridControl1.Size = new Size(1058, 250);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colGorusmeID, this.colMusteri, this.colGorusmeTur, this.colReferans, this.colIsTur, this.colRandevuTar, this.colRandevuSaat, this.colRandevuNot, this.colSonuc, this.colAciklama, this.colGorusmeciID, this.colGorusmeci, this.colKayitTar });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.colGorusmeID.Caption = "GorusmeID";
            this.colGorusmeID.FieldName = "GorusmeID";
            this.colGorusmeID.Name = "colGorusmeID";
            this.colMusteri.Caption = "Müşteri";
            this.colMusteri.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colMusteri.FieldName = "Musteri";
            this.colMusteri.Name = "colMusteri";
            this.colMusteri.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, "Musteri", "Görüşme Sayısı: {0}") });
            this.colMusteri.Visible = true;
            this.colMusteri.VisibleIndex = 0;
            this.colMusteri.Width = 66;
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            this.colGorusmeTur.Caption = "Görüşme Tür";
            this.colGorusmeTur.ColumnEdit = this.repositoryItemMemoEdit4;
            this.colGorusmeTur.FieldName = "GorusmeTur";
            this.colGorusmeTur.Name = "colGorusmeTur";
            this.colGorusmeTur.Visible = true;
            this.colGorusmeTur.VisibleIndex = 1;
            this.colGorusmeTur.Width = 79;
            this.repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
            this.colReferans.Caption = "Referans";
            this.colReferans.ColumnEdit = this.repositoryItemMemoEdit5;
            this.colReferans.FieldName = "Referans";
            this.colReferans.Name = "colReferans";
            this.colReferans.Visible = true;
            this.colReferans.VisibleIndex = 2;
            this.colReferans.Width = 64;
            this.repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
            this.colIsTur.Caption = "İş Türü";
            this.colIsTur.ColumnEdit = this.repositoryItemMemoEdit6;
            this.colIsTur.FieldName = "IsTur";
            this.colIsTur.Name = "colIsTur";
            this.colIsTur.Visible = true;
            this.colIsTur.VisibleIndex = 3;
            this.colIsTur.Width = 64;
            this.repositoryItemMemoEdit6.Name = "repositoryItemMemoEdit6";
            this.colRandevuTar.Caption = "Randevu Tarihi";
            this.colRandevuTar.FieldName = "RandevuTar";
            this.colRandevuTar.Name = "colRandevuTar";
            this.colRandevuTar.Visible = true;
            this.colRandevuTar.VisibleIndex = 4;
            this.colRandevuTar.Width = 64;
            this.colRandevuSaat.Caption = "Randevu Saati";
            this.colRandevuSaat.ColumnEdit = this.repositoryItemTimeEdit1;
            this.colRandevuSaat.FieldName = "RandevuSaat";
            this.colRandevuSaat.Name = "colRandevuSaat";
            this.colRandevuSaat.Visible = true;
            this.colRandevuSaat.VisibleIndex = 5;
            this.colRandevuSaat.Width = 64;
            this.repositoryItemTimeEdit1.AutoHeight = false;
            this.repositoryItemTimeEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            this.colRandevuNot.Caption = "RandevuNot";
            this.colRandevuNot.FieldName = "RandevuNot";
            this.colRandevuNot.Name = "colRandevuNot";
            this.colRandevuNot.Visible = true;
            this.colRandevuNot.VisibleIndex = 6;
            this.colRandevuNot.Width = 64;
            this.colSonuc.Caption = "Sonuç";
            this.colSonuc.ColumnEdit = this.repositoryItemMemoEdit3;
            this.colSonuc.FieldName = "Sonuc";
            this.colSonuc.Name = "colSonuc";
            this.colSonuc.Visible = true;
            this.colSonuc.VisibleIndex = 7;
            this.colSonuc.Width = 64;
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            this.colAciklama.Caption = "Açıklama";
            this.colAciklama.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colAciklama.FieldName = "Aciklama";
            this.colAciklama.Name = "colAciklama";
            this.colAciklama.Visible = true;
            this.colAciklama.VisibleIndex = 8;
            this.colAciklama.Width = 64;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.colGorusmeciID.Caption = "GorusmeciID";
            this.colGorusmeciID.FieldName = "GorusmeciID";
            this.colGorusmeciID.Name = "colGorusmeciID";
            this.colGorusmeci.Caption = "Görüşmeci";
            this.colGorusmeci.ColumnEdit = this.repositoryItemMemoEdit7;
            this.colGorusmeci.FieldName = "Gorusmeci";
            this.colGorusmeci.Name = "colGorusmeci";
            this.colGorusmeci.Visible = true;
            this.colGorusmeci.VisibleIndex = 9;
            this.colGorusmeci.Width = 64;
            this.repositoryItemMemoEdit7.Name = "repositoryItemMemoEdit7";
            this.colKayitTar.Caption = "Kayıt Tar";
            this.colKayitTar.ColumnEdit = this.repositoryItemDateEdit1;
            this.colKayitTar.FieldName = "KayitTar";
            this.colKayitTar.Name = "colKayitTar";
            this.colKayitTar.Visible = true;
            this.colKayitTar.VisibleIndex = 10;
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemBtnGuncelle.AutoHeight = false;
            this.repositoryItemBtnGuncelle.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.repositoryItemBtnGuncelle.Name = "repositoryItemBtnGuncelle";
            this.repositoryItemCmbGorusmeTur.AutoHeight = false;
            this.repositoryItemCmbGorusmeTur.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemCmbGorusmeTur.Items.AddRange(new object[] { "Telefon", "Yüz Yüze", "E-Mail", "Sosyal Medya", "Referans", "Diğer" });
            this.repositoryItemCmbGorusmeTur.Name = "repositoryItemCmbGorusmeTur";
            this.repositoryItemLookUpIsTur.AutoHeight = false;
            this.repositoryItemLookUpIsTur.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemLookUpIsTur.Name = "repositoryItemLookUpIsTur";
            this.repositoryItemLookUpIsTur.NullText = "";
            this.repositoryItemCmbSonuc.AutoHeight = false;
            this.repositoryItemCmbSonuc.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.repositoryItemCmbSonuc.Name = "repositoryItemCmbSonuc";
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.guncelleToolStripMenuItem, this.silToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.guncelleToolStripMenuItem.Name = "guncelleToolStripMenuItem";
            this.guncelleToolStripMenuItem.Text = "Güncelle";
            this.guncelleToolStripMenuItem.Click += new EventHandler(this.guncelleToolStripMenuItem_Click);
            this.silToolStripMenuItem.Name = "silToolStripMenuItem";
            this.silToolStripMenuItem.Text = "Sil";
            this.silToolStripMenuItem.Click += new EventHandler(this.silToolStripMenuItem_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1058, 410);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panelControl1);
            base.Name = "FrmGorusme";
            this.Text = "Görüşme Ekle";
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.dtBitisTar.Properties.CalendarTimeProperties.EndInit();
            this.dtBitisTar.Properties.EndInit();
            this.dtBaslangicTar.Properties.CalendarTimeProperties.EndInit();
            this.dtBaslangicTar.Properties.EndInit();
            this.pnlRandevu.ResumeLayout(false);
            this.pnlRandevu.PerformLayout();
            this.timeEdit1.Properties.EndInit();
            this.txtRandevuNot.Properties.EndInit();
            this.dateRandevuTar.Properties.CalendarTimeProperties.EndInit();
            this.dateRandevuTar.Properties.EndInit();
            this.pnlReferans.ResumeLayout(false);
            this.pnlReferans.PerformLayout();
            this.txtReferans.Properties.EndInit();
            this.cmbGorusmeTur.Properties.EndInit();
            this.cmbSonuc.Properties.EndInit();
            this.txtAciklama.Properties.EndInit();
            this.lookUpIsTur.Properties.EndInit();
            this.lookUpMusteri.Properties.EndInit();
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.repositoryItemMemoEdit2.EndInit();
            this.repositoryItemMemoEdit4.EndInit();
            this.repositoryItemMemoEdit5.EndInit();
            this.repositoryItemMemoEdit6.EndInit();
            this.repositoryItemTimeEdit1.EndInit();
            this.repositoryItemMemoEdit3.EndInit();
            this.repositoryItemMemoEdit1.EndInit();
            this.repositoryItemMemoEdit7.EndInit();
            this.repositoryItemDateEdit1.CalendarTimeProperties.EndInit();
            this.repositoryItemDateEdit1.EndInit();
            this.repositoryItemBtnGuncelle.EndInit();
            this.repositoryItemCmbGorusmeTur.EndInit();
            this.repositoryItemLookUpIsTur.EndInit();
            this.repositoryItemCmbSonuc.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Guncelle sends Kaydet to the update call with the stored id, and Kaydet sends it to the
        /// insert call.
        /// </summary>
        private enum IslemTipi
        {
            Guncelle = 0,
            Kaydet = 1
        }
    }
}
