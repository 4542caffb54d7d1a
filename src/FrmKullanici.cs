/*
 * User administration screen: a grid of users from Depo.GetKullanici sits above an entry panel
 * that both adds and updates. The kullaniciID field picks the mode. The grid menu's Güncelle
 * copies the focused row into the panel and sets that id. Kaydet then updates that user, or adds a
 * new one under the typed company name when the id is 0. After each Kaydet the id is reset to 0
 * and the panel returns to add mode. Sil toggles the row's SilindiMi flag and reloads the grid.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmKullanici : Form
    {
        // The id of the user that the grid menu's "Güncelle" loaded; 0 while Kaydet adds.
        private int kullaniciID;
        private PanelControl panelControl1;
        private ComboBoxEdit cmbFirma;
        private TextEdit txtKullaniciAdi;
        private TextEdit txtSifre;
        private TextEdit txtAdi;
        private TextEdit txtSoyadi;
        private NumericUpDown numSMSAdet;
        private SimpleButton btnKaydet;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private GridControl gridControl1;
        private GridView gridView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem guncelleToolStripMenuItem;
        private ToolStripMenuItem silToolStripMenuItem;
        private IContainer components = null;

        public FrmKullanici()
        {
            this.InitializeComponent();
            this.GetVeri();
        }

        /// <summary>
        /// Reloads both the grid and the company list. It is called at construction and after each
        /// successful save or delete, so both show the database's current rows. The combo items are
        /// cleared first, or each reload would append every name again.
        /// </summary>
        private void GetVeri()
        {
            this.gridControl1.DataSource = Depo.GetKullanici();
            this.gridView1.BestFitColumns();
            // The known company names to choose from; a new name typed in makes a new company.
            this.cmbFirma.Properties.Items.Clear();
            foreach (DataRow row in Depo.GetFirma().Rows)
            {
                this.cmbFirma.Properties.Items.Add(row["Adi"].ToString());
            }
        }

        /// <summary>
        /// All three required fields are checked before returning, so every empty one gets its
        /// error text on the same click. Name, surname and SMS count may stay empty or 0.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            bool eksikVar = false;
            if (this.cmbFirma.Text.Trim() == "")
            {
                this.cmbFirma.ErrorText = "Firma Girin";
                eksikVar = true;
            }
            if (this.txtKullaniciAdi.Text.Trim() == "")
            {
                this.txtKullaniciAdi.ErrorText = "Kullanıcı Adı Girin";
                eksikVar = true;
            }
            if (this.txtSifre.Text.Trim() == "")
            {
                this.txtSifre.ErrorText = "Şifre Girin";
                eksikVar = true;
            }
            if (eksikVar)
            {
                return;
            }
            Kullanici kullanici = new Kullanici {
                KullaniciID = this.kullaniciID,
                KullaniciAdi = this.txtKullaniciAdi.Text,
                Sifre = this.txtSifre.Text,
                Adi = this.txtAdi.Text,
                Soyadi = this.txtSoyadi.Text,
                SMSAdet = (int) this.numSMSAdet.Value
            };
            // A loaded row means update; the company text is passed, trimmed, only when adding.
            int sonuc = (this.kullaniciID > 0) ? Depo.GuncelleKullanici(kullanici) : Depo.KullaniciEkle(this.cmbFirma.Text.Trim(), kullanici);
            if (sonuc > 0)
            {
                Veriler.IslemTamamlandi();
                this.GetVeri();
                // The chained assignment empties the four text fields, while the company and SMS
                // count keep their values for the next entry.
                this.txtKullaniciAdi.Text = this.txtSifre.Text = this.txtAdi.Text = this.txtSoyadi.Text = "";
            }
            else
            {
                Veriler.HataOlustu();
            }
            // These resets run after success and failure alike. After a failed update, pressing
            // Kaydet again with the same fields adds a new user instead.
            this.kullaniciID = 0;
            this.cmbFirma.Enabled = true;
            this.Text = "Kullanıcı Ekle";
        }

        private void guncelleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // GetFocusedDataRow gives null when no row is focused, as in an empty grid, and the
            // handler then does nothing.
            DataRow row = this.gridView1.GetFocusedDataRow();
            if (row != null)
            {
                this.kullaniciID = Convert.ToInt32(row["KullaniciID"]);
                this.cmbFirma.Text = row["Firma"].ToString();
                this.txtKullaniciAdi.Text = row["KullaniciAdi"].ToString();
                this.txtSifre.Text = row["Sifre"].ToString();
                this.txtAdi.Text = row["Adi"].ToString();
                this.txtSoyadi.Text = row["Soyadi"].ToString();
                // The control accepts 0 to 1000000, so a stored count outside that range makes
                // this assignment throw ArgumentOutOfRangeException.
                this.numSMSAdet.Value = Convert.ToInt32(row["SMSAdet"]);
                // GuncelleKullanici keeps the user's company, so it can't be changed here.
                this.cmbFirma.Enabled = false;
                this.Text = "Kullanıcı Güncelle";
            }
        }

        private void silToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sil flips SilindiMi, so a deleted user is brought back the same way.
            DataRow row = this.gridView1.GetFocusedDataRow();
            if (row != null)
            {
                // The flag sent is the negation of the row's current SilindiMi: a row showing
                // false is sent true, and one showing true is sent false. The grid is reloaded
                // only when a row was affected.
                if (Depo.SilKullanici(Convert.ToInt32(row["KullaniciID"]), !Convert.ToBoolean(row["SilindiMi"])) > 0)
                {
                    this.GetVeri();
                }
                else
                {
                    Veriler.HataOlustu();
                }
            }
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
        /// gridView1 is set not editable, so rows change only through the panel and the context
        /// menu's Güncelle and Sil.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelControl1 = new PanelControl();
            this.cmbFirma = new ComboBoxEdit();
            this.txtKullaniciAdi = new TextEdit();
            this.txtSifre = new TextEdit();
            this.txtAdi = new TextEdit();
            this.txtSoyadi = new TextEdit();
            this.numSMSAdet = new NumericUpDown();
            this.btnKaydet = new SimpleButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.guncelleToolStripMenuItem = new ToolStripMenuItem();
            this.silToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize) this.numSMSAdet).BeginInit();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.panelControl1.Controls.AddRange(new Control[] { this.cmbFirma, this.txtKullaniciAdi, this.txtSifre, this.txtAdi, this.txtSoyadi, this.numSMSAdet, this.btnKaydet, this.label1, this.label2, this.label3, this.label4, this.label5, this.label6 });
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(800, 90);
            this.panelControl1.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Firma";
            this.cmbFirma.Location = new Point(90, 9);
            this.cmbFirma.Name = "cmbFirma";
            this.cmbFirma.Size = new Size(160, 20);
            this.cmbFirma.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Text = "Kullanıcı Adı";
            this.txtKullaniciAdi.Location = new Point(90, 35);
            this.txtKullaniciAdi.Name = "txtKullaniciAdi";
            this.txtKullaniciAdi.Size = new Size(160, 20);
            this.txtKullaniciAdi.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 64);
            this.label3.Name = "label3";
            this.label3.Text = "Şifre";
            this.txtSifre.Location = new Point(90, 61);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.Size = new Size(160, 20);
            this.txtSifre.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(270, 12);
            this.label4.Name = "label4";
            this.label4.Text = "Adı";
            this.txtAdi.Location = new Point(340, 9);
            this.txtAdi.Name = "txtAdi";
            this.txtAdi.Size = new Size(160, 20);
            this.txtAdi.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(270, 38);
            this.label5.Name = "label5";
            this.label5.Text = "Soyadı";
            this.txtSoyadi.Location = new Point(340, 35);
            this.txtSoyadi.Name = "txtSoyadi";
            this.txtSoyadi.Size = new Size(160, 20);
            this.txtSoyadi.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(270, 64);
            this.label6.Name = "label6";
            this.label6.Text = "SMS Adet";
            this.numSMSAdet.Location = new Point(340, 61);
            this.numSMSAdet.Maximum = 1000000;
            this.numSMSAdet.Name = "numSMSAdet";
            this.numSMSAdet.Size = new Size(160, 20);
            this.numSMSAdet.TabIndex = 5;
            this.btnKaydet.Location = new Point(520, 55);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new Size(100, 27);
            this.btnKaydet.TabIndex = 6;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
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
            base.ClientSize = new Size(800, 400);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panelControl1);
            base.Name = "FrmKullanici";
            this.Text = "Kullanıcı Ekle";
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize) this.numSMSAdet).EndInit();
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
