/*
 * Adds or updates one customer. The constructor fills the group drop-down from Depo.GetGrup(true)
 * and, for an id above 0, fills the fields from Depo.GetMusteri. Kaydet validates the input,
 * builds a Musteri and passes it to Depo.MusteriEkle for both cases, with MusteriID 0 or the
 * loaded id deciding which. On success it shows the done message and closes the form, which fires
 * the FormClosed handler through which FrmMusteri reloads its list.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmMusteriEkle : Form
    {
        // 0 adds a new customer; an id above 0 loads that customer and saves it back.
        private int musteriID;
        private TextEdit txtAdi;
        private MemoEdit txtAdres;
        private TextEdit txtTel;
        private TextEdit txtGSM;
        private TextEdit txtEMail;
        private LookUpEdit lookUpGrup;
        private MemoEdit txtAciklama;
        private SimpleButton btnKaydet;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private IContainer components = null;

        public FrmMusteriEkle(int musteriID)
        {
            this.InitializeComponent();
            this.musteriID = musteriID;
            // Rows are shown by their Adi column and give their GrupID column as the value.
            this.lookUpGrup.Properties.DataSource = Depo.GetGrup(true);
            this.lookUpGrup.Properties.DisplayMember = "Adi";
            this.lookUpGrup.Properties.ValueMember = "GrupID";
            if (musteriID > 0)
            {
                Musteri musteri = Depo.GetMusteri(musteriID);
                this.txtAdi.Text = musteri.Adi;
                this.txtAdres.Text = musteri.Adres;
                this.txtTel.Text = musteri.Tel;
                this.txtGSM.Text = musteri.GSM;
                this.txtEMail.Text = musteri.EMail;
                // The stored GrupID selects the drop-down row whose GrupID matches it.
                this.lookUpGrup.EditValue = musteri.GrupID;
                this.txtAciklama.Text = musteri.Aciklama;
                this.Text = "Müşteri Güncelle";
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // Only the name is required, and a name of only spaces counts as empty. The error mark
            // appears on the field and nothing is saved.
            if (this.txtAdi.Text.Trim() == "")
            {
                this.txtAdi.ErrorText = "Müşteri Adı Girin";
                return;
            }
            // The duplicate check runs only when adding (musteriID 0) and only for a non-blank
            // GSM. It compares the trimmed number.
            if (this.musteriID == 0 && this.txtGSM.Text.Trim() != "" && Depo.VarMiMusteriGSM(this.txtGSM.Text.Trim()))
            {
                MessageBox.Show("Bu GSM numarası başka bir müşteride kayıtlı!");
                return;
            }
            Musteri musteri = new Musteri {
                MusteriID = this.musteriID,
                Adi = this.txtAdi.Text,
                Adres = this.txtAdres.Text,
                Tel = this.txtTel.Text,
                GSM = this.txtGSM.Text,
                EMail = this.txtEMail.Text,
                GrupID = Convert.ToInt32(this.lookUpGrup.EditValue),
                Aciklama = this.txtAciklama.Text
            };
            // A result above 0 counts as success. Any other result leaves the form open with its
            // fields as typed.
            if (Depo.MusteriEkle(musteri) > 0)
            {
                Veriler.IslemTamamlandi();
                // Closing raises FormClosed, which FrmMusteri handles by reloading its grid.
                base.Close();
            }
            else
            {
                Veriler.HataOlustu();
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
            this.txtAdi = new TextEdit();
            this.txtAdres = new MemoEdit();
            this.txtTel = new TextEdit();
            this.txtGSM = new TextEdit();
            this.txtEMail = new TextEdit();
            this.lookUpGrup = new LookUpEdit();
            this.txtAciklama = new MemoEdit();
            this.btnKaydet = new SimpleButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Adı";
            this.txtAdi.Location = new Point(80, 12);
            this.txtAdi.Name = "txtAdi";
            this.txtAdi.Size = new Size(220, 20);
            this.txtAdi.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Adres";
            this.txtAdres.Location = new Point(80, 38);
            this.txtAdres.Name = "txtAdres";
            this.txtAdres.Size = new Size(220, 45);
            this.txtAdres.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 92);
            this.label3.Name = "label3";
            this.label3.Text = "Tel";
            this.txtTel.Location = new Point(80, 89);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new Size(220, 20);
            this.txtTel.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 118);
            this.label4.Name = "label4";
            this.label4.Text = "GSM";
            this.txtGSM.Location = new Point(80, 115);
            this.txtGSM.Name = "txtGSM";
            this.txtGSM.Size = new Size(220, 20);
            this.txtGSM.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 144);
            this.label5.Name = "label5";
            this.label5.Text = "E-Mail";
            this.txtEMail.Location = new Point(80, 141);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Size = new Size(220, 20);
            this.txtEMail.TabIndex = 4;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 170);
            this.label6.Name = "label6";
            this.label6.Text = "Grup";
            this.lookUpGrup.Location = new Point(80, 167);
            this.lookUpGrup.Name = "lookUpGrup";
            this.lookUpGrup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookUpGrup.Properties.NullText = "";
            this.lookUpGrup.Size = new Size(220, 20);
            this.lookUpGrup.TabIndex = 5;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 196);
            this.label7.Name = "label7";
            this.label7.Text = "Açıklama";
            this.txtAciklama.Location = new Point(80, 193);
            this.txtAciklama.Name = "txtAciklama";
            this.txtAciklama.Size = new Size(220, 60);
            this.txtAciklama.TabIndex = 6;
            this.btnKaydet.Location = new Point(200, 262);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new Size(100, 27);
            this.btnKaydet.TabIndex = 7;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(315, 300);
            base.Controls.AddRange(new Control[] { this.txtAdi, this.txtAdres, this.txtTel, this.txtGSM, this.txtEMail, this.lookUpGrup, this.txtAciklama, this.btnKaydet, this.label1, this.label2, this.label3, this.label4, this.label5, this.label6, this.label7 });
            base.Name = "FrmMusteriEkle";
            this.Text = "Müşteri Ekle";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
