/*
 * Shows the customer list in a read-only grid and runs add, edit and delete from the grid's
 * right-click menu. The constructor loads the grid through GetVeri. The delete handler calls
 * GetVeri again after a delete, and so does the FormClosed handler of each editor it opens. Yeni
 * opens FrmMusteriEkle with id 0, and Güncelle opens it with the focused row's MusteriID. The rows
 * must carry MusteriID and SilindiMi columns.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmMusteri : Form
    {
        private GridControl gridControl1;
        private GridView gridView1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem yeniToolStripMenuItem;
        private ToolStripMenuItem guncelleToolStripMenuItem;
        private ToolStripMenuItem silToolStripMenuItem;
        private IContainer components = null;

        public FrmMusteri()
        {
            this.InitializeComponent();
            this.GetVeri();
        }

        /// <summary>
        /// Each call swaps in a fresh table from Depo and refits the column widths to it.
        /// </summary>
        private void GetVeri()
        {
            this.gridControl1.DataSource = Depo.GetMusteri(false);
            this.gridView1.BestFitColumns();
        }

        private void MusteriEkleAc(int musteriID)
        {
            // The list reloads when the add/edit form closes, so a saved customer shows at once.
            FrmMusteriEkle ekle = new FrmMusteriEkle(musteriID) {
                MdiParent = base.MdiParent
            };
            ekle.FormClosed += delegate { this.GetVeri(); };
            // Show is not modal, so the list stays usable and several editors can be open, each
            // reloading the list when it closes.
            ekle.Show();
        }

        private void yeniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In FrmMusteriEkle, id 0 means a new customer.
            this.MusteriEkleAc(0);
        }

        private void guncelleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow row = this.gridView1.GetFocusedDataRow();
            // With no focused row, for example in an empty grid, the menu item does nothing.
            if (row != null)
            {
                this.MusteriEkleAc(Convert.ToInt32(row["MusteriID"]));
            }
        }

        private void silToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sil flips SilindiMi, so a deleted customer is brought back the same way.
            DataRow row = this.gridView1.GetFocusedDataRow();
            if (row != null)
            {
                // A result above 0 counts as success. For example, a row whose SilindiMi is true
                // sends false. Any other result shows the error message and keeps the grid as it
                // was.
                if (Depo.SilMusteri(Convert.ToInt32(row["MusteriID"]), !Convert.ToBoolean(row["SilindiMi"])) > 0)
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
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.yeniToolStripMenuItem = new ToolStripMenuItem();
            this.guncelleToolStripMenuItem = new ToolStripMenuItem();
            this.silToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.yeniToolStripMenuItem, this.guncelleToolStripMenuItem, this.silToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.yeniToolStripMenuItem.Name = "yeniToolStripMenuItem";
            this.yeniToolStripMenuItem.Text = "Yeni";
            this.yeniToolStripMenuItem.Click += new EventHandler(this.yeniToolStripMenuItem_Click);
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
            base.Name = "FrmMusteri";
            this.Text = "Müşteriler";
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
