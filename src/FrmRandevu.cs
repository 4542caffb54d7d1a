/*
 * Lists appointments from Depo.GetRandevu in a read-only grid, loaded once in the constructor and
 * not refreshed later. The button opens FrmMesajGonder for the focused row, passing its MusteriID
 * and GSM.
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

    public class FrmRandevu : Form
    {
        private PanelControl panelControl1;
        private SimpleButton btnMesajGonder;
        private GridControl gridControl1;
        private GridView gridView1;
        private IContainer components = null;

        public FrmRandevu()
        {
            this.InitializeComponent();
            // The logged-in user's appointments from today on.
            this.gridControl1.DataSource = Depo.GetRandevu();
            this.gridView1.BestFitColumns();
        }

        private void btnMesajGonder_Click(object sender, EventArgs e)
        {
            DataRow row = this.gridView1.GetFocusedDataRow();
            // With no focused row, for example in an empty list, the user is asked to pick an
            // appointment.
            if (row == null)
            {
                MessageBox.Show("Randevu Seçin!");
                return;
            }
            // The dialog is modal. The rows need MusteriID and GSM columns, and a DBNull GSM
            // reaches the dialog as "" through ToString.
            new FrmMesajGonder(Convert.ToInt32(row["MusteriID"]), row["GSM"].ToString()).ShowDialog();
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
            this.panelControl1 = new PanelControl();
            this.btnMesajGonder = new SimpleButton();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            ((ISupportInitialize) this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize) this.gridControl1).BeginInit();
            ((ISupportInitialize) this.gridView1).BeginInit();
            base.SuspendLayout();
            this.panelControl1.Controls.Add(this.btnMesajGonder);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(900, 40);
            this.panelControl1.TabIndex = 0;
            this.btnMesajGonder.Location = new Point(8, 7);
            this.btnMesajGonder.Name = "btnMesajGonder";
            this.btnMesajGonder.Size = new Size(120, 27);
            this.btnMesajGonder.TabIndex = 0;
            this.btnMesajGonder.Text = "Mesaj Gönder";
            this.btnMesajGonder.Click += new EventHandler(this.btnMesajGonder_Click);
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] { this.gridView1 });
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(900, 400);
            base.Controls.Add(this.gridControl1);
            base.Controls.Add(this.panelControl1);
            base.Name = "FrmRandevu";
            this.Text = "Randevularım";
            ((ISupportInitialize) this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize) this.gridControl1).EndInit();
            ((ISupportInitialize) this.gridView1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
