/*
 * Main window of the program: a maximized MDI container whose menu strip has one item per screen.
 * Each item's Click handler builds a new instance of its form and hands it to FormAc, which makes
 * it a child of this window and shows it. Repeated clicks therefore open further copies of a
 * screen rather than bringing an open one forward.
 */
namespace SekreterTakipProgrami
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmAna : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem gorusmeToolStripMenuItem;
        private ToolStripMenuItem musteriToolStripMenuItem;
        private ToolStripMenuItem grupToolStripMenuItem;
        private ToolStripMenuItem isTuruToolStripMenuItem;
        private ToolStripMenuItem randevuToolStripMenuItem;
        private ToolStripMenuItem mesajGonderToolStripMenuItem;
        private ToolStripMenuItem kullaniciToolStripMenuItem;
        private IContainer components = null;

        public FrmAna()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Setting MdiParent before Show makes the form open inside this window's client area,
        /// which works because InitializeComponent sets IsMdiContainer to true.
        /// </summary>
        private void FormAc(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        private void gorusmeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmGorusme());
        }

        private void musteriToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmMusteri());
        }

        private void grupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmGrup());
        }

        private void isTuruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmIsTuru());
        }

        private void randevuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmRandevu());
        }

        private void mesajGonderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened with no customer: the number is typed in, or a group is chosen.
            this.FormAc(new FrmMesajGonder(0, ""));
        }

        private void kullaniciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.FormAc(new FrmKullanici());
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
        /// Layout is suspended while the seven menu items are built and added, and resumed at the
        /// end, so the strip and form are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.gorusmeToolStripMenuItem = new ToolStripMenuItem();
            this.musteriToolStripMenuItem = new ToolStripMenuItem();
            this.grupToolStripMenuItem = new ToolStripMenuItem();
            this.isTuruToolStripMenuItem = new ToolStripMenuItem();
            this.randevuToolStripMenuItem = new ToolStripMenuItem();
            this.mesajGonderToolStripMenuItem = new ToolStripMenuItem();
            this.kullaniciToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.gorusmeToolStripMenuItem, this.musteriToolStripMenuItem, this.grupToolStripMenuItem, this.isTuruToolStripMenuItem, this.randevuToolStripMenuItem, this.mesajGonderToolStripMenuItem, this.kullaniciToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            this.gorusmeToolStripMenuItem.Name = "gorusmeToolStripMenuItem";
            this.gorusmeToolStripMenuItem.Text = "Görüşmeler";
            this.gorusmeToolStripMenuItem.Click += new EventHandler(this.gorusmeToolStripMenuItem_Click);
            this.musteriToolStripMenuItem.Name = "musteriToolStripMenuItem";
            this.musteriToolStripMenuItem.Text = "Müşteriler";
            this.musteriToolStripMenuItem.Click += new EventHandler(this.musteriToolStripMenuItem_Click);
            this.grupToolStripMenuItem.Name = "grupToolStripMenuItem";
            this.grupToolStripMenuItem.Text = "Gruplar";
            this.grupToolStripMenuItem.Click += new EventHandler(this.grupToolStripMenuItem_Click);
            this.isTuruToolStripMenuItem.Name = "isTuruToolStripMenuItem";
            this.isTuruToolStripMenuItem.Text = "İş Türleri";
            this.isTuruToolStripMenuItem.Click += new EventHandler(this.isTuruToolStripMenuItem_Click);
            this.randevuToolStripMenuItem.Name = "randevuToolStripMenuItem";
            this.randevuToolStripMenuItem.Text = "Randevularım";
            this.randevuToolStripMenuItem.Click += new EventHandler(this.randevuToolStripMenuItem_Click);
            this.mesajGonderToolStripMenuItem.Name = "mesajGonderToolStripMenuItem";
            this.mesajGonderToolStripMenuItem.Text = "Mesaj Gönder";
            this.mesajGonderToolStripMenuItem.Click += new EventHandler(this.mesajGonderToolStripMenuItem_Click);
            this.kullaniciToolStripMenuItem.Name = "kullaniciToolStripMenuItem";
            this.kullaniciToolStripMenuItem.Text = "Kullanıcılar";
            this.kullaniciToolStripMenuItem.Click += new EventHandler(this.kullaniciToolStripMenuItem_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(1100, 650);
            base.Controls.Add(this.menuStrip1);
            base.IsMdiContainer = true;
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "FrmAna";
            this.Text = "Sekreter Takip Programı";
            base.WindowState = FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
