/*
 * One form serves several name lists. The caller passes the title, the name of the id column and
 * four delegates, so the form itself does no data access. The constructor loads the grid through
 * getVeri(false). Kaydet calls guncelle while the id field holds a row picked by Güncelle, and
 * calls ekle otherwise. Sil calls sil with the row's SilindiMi negated. The id field is the only
 * state the handlers share besides the delegates, and Kaydet clears it after every attempt.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The screen of a company's name list (job types, customer groups): a grid of the names,
    /// a name field and Kaydet that adds or renames, and the grid menu's Güncelle and Sil.
    /// </summary>
    public class FrmTanim : Form
    {
        private readonly string baslik;
        /// <summary>
        /// getVeri is always called with false here. ekle takes the name. guncelle takes the id and
        /// the name. sil takes the id and the new SilindiMi value. The handlers treat any result
        /// above 0 as success.
        /// </summary>
        private readonly Func<bool, DataTable> getVeri;
        private readonly Func<string, int> ekle;
        private readonly Func<int, string, int> guncelle;
        private readonly Func<int, bool, int> sil;
        // The id of the row that the grid menu's "Güncelle" loaded; 0 while Kaydet adds.
        private int id;
        private PanelControl panelControl1;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colID;
        private GridColumn colAdi;
        private GridColumn colSilindiMi;
        private TextEdit txtAdi;
        private SimpleButton btnKaydet;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem guncelleToolStripMenuItem;
        private ToolStripMenuItem silToolStripMenuItem;
        private IContainer components = null;

        public FrmTanim(string baslik, string idAlani, Func<bool, DataTable> getVeri, Func<string, int> ekle, Func<int, string, int> guncelle, Func<int, bool, int> sil)
        {
            this.InitializeComponent();
            this.baslik = baslik;
            this.getVeri = getVeri;
            this.ekle = ekle;
            this.guncelle = guncelle;
            this.sil = sil;
            // colID gets no FieldName in InitializeComponent and is never made visible. Binding it
            // here to the caller's column, for example "GrupID", lets
            // GetFocusedRowCellValue(colID) read that id.
            this.colID.FieldName = idAlani;
            // The one title serves as the label, the name column's caption and the start of the
            // window title.
            this.label1.Text = this.colAdi.Caption = baslik;
            this.Text = baslik + " Ekle";
            this.GetVeri();
        }

        private void GetVeri()
        {
            this.gridControl1.DataSource = this.getVeri(false);
            this.gridView1.BestFitColumns();
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (this.txtAdi.Text.Trim() == "")
            {
                this.txtAdi.ErrorText = this.baslik + " Adı Girin";
                return;
            }
            // For example, after Güncelle on a row with id 5, Kaydet calls guncelle(5, name).
            // guncelle gets the trimmed name, while ekle gets the text as typed.
            int sonuc = (this.id > 0) ? this.guncelle(this.id, this.txtAdi.Text.Trim()) : this.ekle(this.txtAdi.Text);
            if (sonuc > 0)
            {
                Veriler.IslemTamamlandi();
                this.GetVeri();
                this.txtAdi.Text = "";
            }
            else
            {
                Veriler.HataOlustu();
            }
            // This runs after both success and failure, so the next Kaydet adds unless Güncelle is
            // chosen again. After a failure, the typed text stays in the box.
            this.id = 0;
            this.Text = this.baslik + " Ekle";
        }

        private void guncelleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.gridView1.GetFocusedDataRow() != null)
            {
                // Values are read through the column objects, so this works for whatever field
                // idAlani names.
                this.id = Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.colID));
                this.txtAdi.Text = this.gridView1.GetFocusedRowCellValue(this.colAdi).ToString();
                this.Text = this.baslik + " Güncelle";
            }
        }

        private void silToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sil flips SilindiMi, so a deleted row is brought back the same way.
            if (this.gridView1.GetFocusedDataRow() != null)
            {
                int id = Convert.ToInt32(this.gridView1.GetFocusedRowCellValue(this.colID));
                // For example, a row with SilindiMi false calls sil(id, true). Any result of 0 or
                // less shows the error message and keeps the grid as it was.
                if (this.sil(id, !Convert.ToBoolean(this.gridView1.GetFocusedRowCellValue(this.colSilindiMi))) > 0)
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

        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelControl1 = new PanelControl();
            this.label1 = new Label();
            this.txtAdi = new TextEdit();
            this.btnKaydet = new SimpleButton();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.colID = new GridColumn();
            this.colAdi = new GridColumn();
            this.colSilindiMi = new GridColumn();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.guncelleToolStripMenuItem = new ToolStripMenuItem();
            this.silToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            this.txtAdi.Properties.BeginInit();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.txtAdi);
            this.panelControl1.Controls.Add(this.btnKaydet);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(400, 45);
            this.panelControl1.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.txtAdi.Location = new Point(70, 12);
            this.txtAdi.Name = "txtAdi";
            this.txtAdi.Size = new Size(200, 20);
            this.txtAdi.TabIndex = 0;
            this.btnKaydet.Location = new Point(285, 9);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new Size(100, 27);
            this.btnKaydet.TabIndex = 1;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colID, this.colAdi, this.colSilindiMi });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.colID.Name = "colID";
            this.colAdi.FieldName = "Adi";
            this.colAdi.Name = "colAdi";
            this.colAdi.Visible = true;
            this.colAdi.VisibleIndex = 0;
            this.colSilindiMi.Caption = "Silindi Mi";
            this.colSilindiMi.FieldName = "SilindiMi";
            this.colSilindiMi.Name = "colSilindiMi";
            this.colSilindiMi.Visible = true;
            this.colSilindiMi.VisibleIndex = 1;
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
            base.ClientSize = new Size(400, 350);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panelControl1);
            base.Name = "FrmTanim";
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.txtAdi.Properties.EndInit();
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
