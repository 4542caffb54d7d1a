/*
 * SMS sending screen: a message goes either to every customer in a chosen group or to the single
 * number in the GSM field. A list of saved ready messages can fill the message box, and the box's
 * text can be stored as a new one or the chosen one deleted. btnGonder_Click collects the
 * receivers and checks Depo.GetBakiye against their count. It then sends one message per receiver
 * through SmsServisi.Gonder, records each accepted send with Depo.SMSKaydet, and lowers the
 * balance by the number sent. The balance label is read when the form opens and again after each
 * send.
 */
namespace SekreterTakipProgrami
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using SmsGateway;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmMesajGonder : Form
    {
        // The customer the GSM field belongs to; 0 when the form was opened with no customer.
        private int musteriID;
        private TextEdit txtGSM;
        private LookUpEdit lookUpGrup;
        private LookUpEdit lookUpHazirMesaj;
        private MemoEdit txtMesaj;
        private TextEdit txtHazirMesajAdi;
        private SimpleButton btnHazirMesajKaydet;
        private SimpleButton btnHazirMesajSil;
        private SimpleButton btnGonder;
        private Label lblBakiye;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private IContainer components = null;

        /// <summary>
        /// The main menu passes 0 and an empty string, so the number is typed in. The group lookup
        /// shows Adi and yields GrupID as its EditValue.
        /// </summary>
        public FrmMesajGonder(int musteriID, string gsm)
        {
            this.InitializeComponent();
            this.musteriID = musteriID;
            this.txtGSM.Text = gsm;
            this.lookUpGrup.Properties.DataSource = Depo.GetGrup(true);
            this.lookUpGrup.Properties.DisplayMember = "Adi";
            this.lookUpGrup.Properties.ValueMember = "GrupID";
            this.FillHazirMesaj();
            this.lblBakiye.Text = "SMS Bakiyesi: " + Depo.GetBakiye();
        }

        /// <summary>
        /// The list is reassigned at opening and after each save or delete, so the lookup matches
        /// the stored messages.
        /// </summary>
        private void FillHazirMesaj()
        {
            this.lookUpHazirMesaj.Properties.DataSource = Depo.GetHazirMesaj();
            this.lookUpHazirMesaj.Properties.DisplayMember = "Adi";
            this.lookUpHazirMesaj.Properties.ValueMember = "HazirMesajID";
        }

        /// <summary>
        /// Choosing a ready message replaces the whole message text with the one Depo.GetMesaj
        /// returns for its id. A null EditValue, as when the lookup is cleared, leaves the text
        /// unchanged.
        /// </summary>
        private void lookUpHazirMesaj_EditValueChanged(object sender, EventArgs e)
        {
            if (this.lookUpHazirMesaj.EditValue != null)
            {
                this.txtMesaj.Text = Depo.GetMesaj(Convert.ToInt32(this.lookUpHazirMesaj.EditValue));
            }
        }

        /// <summary>
        /// Name and text are checked in order, and the first empty one stops the save with its
        /// error text. On success only the name field is cleared, so the text stays ready to send.
        /// </summary>
        private void btnHazirMesajKaydet_Click(object sender, EventArgs e)
        {
            if (this.txtHazirMesajAdi.Text.Trim() == "")
            {
                this.txtHazirMesajAdi.ErrorText = "Hazır Mesaj Adı Girin";
                return;
            }
            if (this.txtMesaj.Text.Trim() == "")
            {
                this.txtMesaj.ErrorText = "Mesaj Girin";
                return;
            }
            if (Depo.HazirMesajEkle(new HazirMesaj { Adi = this.txtHazirMesajAdi.Text, Mesaj = this.txtMesaj.Text }) > 0)
            {
                Veriler.IslemTamamlandi();
                this.txtHazirMesajAdi.Text = "";
                this.FillHazirMesaj();
            }
            else
            {
                Veriler.HataOlustu();
            }
        }

        /// <summary>
        /// Deletes the ready message chosen in the lookup by its HazirMesajID, then reloads the
        /// list.
        /// </summary>
        private void btnHazirMesajSil_Click(object sender, EventArgs e)
        {
            if (this.lookUpHazirMesaj.EditValue == null)
            {
                this.lookUpHazirMesaj.ErrorText = "Hazır Mesaj Seçin";
                return;
            }
            if (Depo.SilHazirMesaj(Convert.ToInt32(this.lookUpHazirMesaj.EditValue)) > 0)
            {
                Veriler.IslemTamamlandi();
                this.FillHazirMesaj();
            }
            else
            {
                Veriler.HataOlustu();
            }
        }

        private void btnGonder_Click(object sender, EventArgs e)
        {
            if (this.txtMesaj.Text.Trim() == "")
            {
                this.txtMesaj.ErrorText = "Mesaj Girin";
                return;
            }
            // With a group chosen the message goes to every customer of the group, not to the
            // GSM field. Each receiver is a customer id (0 for a typed number) and a number.
            List<KeyValuePair<int, string>> alicilar = new List<KeyValuePair<int, string>>();
            if (this.lookUpGrup.EditValue != null)
            {
                foreach (DataRow row in Depo.GetMusteriFromGrupID(Convert.ToInt32(this.lookUpGrup.EditValue)).Rows)
                {
                    alicilar.Add(new KeyValuePair<int, string>(Convert.ToInt32(row["MusteriID"]), row["GSM"].ToString()));
                }
            }
            else if (this.txtGSM.Text.Trim() != "")
            {
                alicilar.Add(new KeyValuePair<int, string>(this.musteriID, this.txtGSM.Text.Trim()));
            }
            // An empty group or an empty GSM field stops here. The error goes on the GSM field
            // even when a group was chosen.
            if (alicilar.Count == 0)
            {
                this.txtGSM.ErrorText = "GSM Numarası Girin";
                return;
            }
            // The whole batch is refused when the balance can't cover one SMS per receiver. For
            // example, a balance of 5 against a group of 8 sends none.
            if (Depo.GetBakiye() < alicilar.Count)
            {
                MessageBox.Show("SMS bakiyeniz yetersiz!");
                return;
            }
            // adet counts only the sends Gonder reported as successful, so failed receivers are
            // neither recorded nor charged. For example, 8 receivers with 2 failures record 6,
            // lower the balance by 6, and then report an error because 6 is not 8.
            int adet = 0;
            foreach (KeyValuePair<int, string> alici in alicilar)
            {
                if (SmsServisi.Gonder(alici.Value, this.txtMesaj.Text))
                {
                    Depo.SMSKaydet(alici.Key, alici.Value, this.txtMesaj.Text);
                    adet++;
                }
            }
            // The balance is lowered once after the loop with the total, and this call runs even
            // when adet is 0.
            Depo.SMSAdetAzalt(adet);
            this.lblBakiye.Text = "SMS Bakiyesi: " + Depo.GetBakiye();
            if (adet == alicilar.Count)
            {
                Veriler.IslemTamamlandi();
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
            this.txtGSM = new TextEdit();
            this.lookUpGrup = new LookUpEdit();
            this.lookUpHazirMesaj = new LookUpEdit();
            this.txtMesaj = new MemoEdit();
            this.txtHazirMesajAdi = new TextEdit();
            this.btnHazirMesajKaydet = new SimpleButton();
            this.btnHazirMesajSil = new SimpleButton();
            this.btnGonder = new SimpleButton();
            this.lblBakiye = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "GSM";
            this.txtGSM.Location = new Point(100, 12);
            this.txtGSM.Name = "txtGSM";
            this.txtGSM.Size = new Size(200, 20);
            this.txtGSM.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Grup";
            this.lookUpGrup.Location = new Point(100, 38);
            this.lookUpGrup.Name = "lookUpGrup";
            this.lookUpGrup.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookUpGrup.Properties.NullText = "";
            this.lookUpGrup.Size = new Size(200, 20);
            this.lookUpGrup.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "Hazır Mesaj";
            this.lookUpHazirMesaj.Location = new Point(100, 64);
            this.lookUpHazirMesaj.Name = "lookUpHazirMesaj";
            this.lookUpHazirMesaj.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookUpHazirMesaj.Properties.NullText = "";
            this.lookUpHazirMesaj.Size = new Size(200, 20);
            this.lookUpHazirMesaj.TabIndex = 2;
            this.lookUpHazirMesaj.EditValueChanged += new EventHandler(this.lookUpHazirMesaj_EditValueChanged);
            this.btnHazirMesajSil.Location = new Point(310, 61);
            this.btnHazirMesajSil.Name = "btnHazirMesajSil";
            this.btnHazirMesajSil.Size = new Size(90, 25);
            this.btnHazirMesajSil.TabIndex = 3;
            this.btnHazirMesajSil.Text = "Sil";
            this.btnHazirMesajSil.Click += new EventHandler(this.btnHazirMesajSil_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Text = "Mesaj";
            this.txtMesaj.Location = new Point(100, 90);
            this.txtMesaj.Name = "txtMesaj";
            this.txtMesaj.Size = new Size(300, 90);
            this.txtMesaj.TabIndex = 4;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 192);
            this.label5.Name = "label5";
            this.label5.Text = "Mesaj Adı";
            this.txtHazirMesajAdi.Location = new Point(100, 189);
            this.txtHazirMesajAdi.Name = "txtHazirMesajAdi";
            this.txtHazirMesajAdi.Size = new Size(200, 20);
            this.txtHazirMesajAdi.TabIndex = 5;
            this.btnHazirMesajKaydet.Location = new Point(310, 186);
            this.btnHazirMesajKaydet.Name = "btnHazirMesajKaydet";
            this.btnHazirMesajKaydet.Size = new Size(90, 25);
            this.btnHazirMesajKaydet.TabIndex = 6;
            this.btnHazirMesajKaydet.Text = "Hazır Kaydet";
            this.btnHazirMesajKaydet.Click += new EventHandler(this.btnHazirMesajKaydet_Click);
            this.lblBakiye.AutoSize = true;
            this.lblBakiye.Location = new Point(12, 228);
            this.lblBakiye.Name = "lblBakiye";
            this.btnGonder.Location = new Point(300, 220);
            this.btnGonder.Name = "btnGonder";
            this.btnGonder.Size = new Size(100, 30);
            this.btnGonder.TabIndex = 7;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.Click += new EventHandler(this.btnGonder_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(415, 262);
            base.Controls.AddRange(new Control[] { this.txtGSM, this.lookUpGrup, this.lookUpHazirMesaj, this.btnHazirMesajSil, this.txtMesaj, this.txtHazirMesajAdi, this.btnHazirMesajKaydet, this.btnGonder, this.lblBakiye, this.label1, this.label2, this.label3, this.label4, this.label5 });
            base.Name = "FrmMesajGonder";
            this.Text = "Mesaj Gönder";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
