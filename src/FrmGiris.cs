/*
 * Login dialog: the user picks a company from the list Depo.GetFirma returns and types a user name
 * and password. On a successful Depo.Giris check the form sets DialogResult to OK, which closes a
 * form shown with ShowDialog and tells its caller the login happened.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmGiris : Form
    {
        private LookUpEdit lookUpFirma;
        private TextEdit txtKullaniciAdi;
        private TextEdit txtSifre;
        private SimpleButton btnGiris;
        private Label label1;
        private Label label2;
        private Label label3;
        private IContainer components = null;

        public FrmGiris()
        {
            this.InitializeComponent();
            // The lookup shows each row's Adi column, but its EditValue is the row's FirmaID,
            // which btnGiris_Click converts to int.
            this.lookUpFirma.Properties.DataSource = Depo.GetFirma();
            this.lookUpFirma.Properties.DisplayMember = "Adi";
            this.lookUpFirma.Properties.ValueMember = "FirmaID";
        }

        /// <summary>
        /// With no company chosen, only the lookup's error text is set. A false result from
        /// Depo.Giris shows a message and leaves the dialog open for another try.
        /// </summary>
        private void btnGiris_Click(object sender, EventArgs e)
        {
            if (this.lookUpFirma.EditValue == null)
            {
                this.lookUpFirma.ErrorText = "Firma Seçin";
                return;
            }
            if (Depo.Giris(Convert.ToInt32(this.lookUpFirma.EditValue), this.txtKullaniciAdi.Text, this.txtSifre.Text))
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Kullanıcı adı veya şifre hatalı!");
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
        /// AcceptButton is set to btnGiris, so pressing Enter in any field runs the same check as
        /// clicking Giriş.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUpFirma = new LookUpEdit();
            this.txtKullaniciAdi = new TextEdit();
            this.txtSifre = new TextEdit();
            this.btnGiris = new SimpleButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lookUpFirma.Properties.BeginInit();
            this.txtKullaniciAdi.Properties.BeginInit();
            this.txtSifre.Properties.BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Firma";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Kullanıcı Adı";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Text = "Şifre";
            this.lookUpFirma.Location = new Point(92, 12);
            this.lookUpFirma.Name = "lookUpFirma";
            this.lookUpFirma.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookUpFirma.Properties.NullText = "";
            this.lookUpFirma.Size = new Size(180, 20);
            this.lookUpFirma.TabIndex = 0;
            this.txtKullaniciAdi.Location = new Point(92, 40);
            this.txtKullaniciAdi.Name = "txtKullaniciAdi";
            this.txtKullaniciAdi.Size = new Size(180, 20);
            this.txtKullaniciAdi.TabIndex = 1;
            this.txtSifre.Location = new Point(92, 68);
            this.txtSifre.Name = "txtSifre";
            this.txtSifre.Properties.PasswordChar = '*';
            this.txtSifre.Size = new Size(180, 20);
            this.txtSifre.TabIndex = 2;
            this.btnGiris.Location = new Point(172, 96);
            this.btnGiris.Name = "btnGiris";
            this.btnGiris.Size = new Size(100, 27);
            this.btnGiris.TabIndex = 3;
            this.btnGiris.Text = "Giriş";
            this.btnGiris.Click += new System.EventHandler(this.btnGiris_Click);
            base.AcceptButton = this.btnGiris;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(290, 135);
            base.Controls.Add(this.btnGiris);
            base.Controls.Add(this.txtSifre);
            base.Controls.Add(this.txtKullaniciAdi);
            base.Controls.Add(this.lookUpFirma);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "FrmGiris";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Giriş";
            this.lookUpFirma.Properties.EndInit();
            this.txtKullaniciAdi.Properties.EndInit();
            this.txtSifre.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
