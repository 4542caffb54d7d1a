/*
 * Holds one customer's fields for Depo.MusteriEkle and Depo.GetMusteri(int); MusteriID decides
 * between insert and update, and the string fields must be non-null before saving because they are
 * trimmed.
 */
namespace SekreterTakipProgrami
{
    public class Musteri
    {
        private int musteriID;

        /// <summary>
        /// Zero or below makes MusteriEkle insert; a positive value selects the row to update.
        /// </summary>
        public int MusteriID
        {
            get { return musteriID; }
            set { musteriID = value; }
        }
        private string adi;

        public string Adi
        {
            get { return adi; }
            set { adi = value; }
        }
        private string adres;

        public string Adres
        {
            get { return adres; }
            set { adres = value; }
        }
        private string tel;

        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        private string gSM;

        public string GSM
        {
            get { return gSM; }
            set { gSM = value; }
        }
        private string eMail;

        public string EMail
        {
            get { return eMail; }
            set { eMail = value; }
        }
        private int grupID;

        public int GrupID
        {
            get { return grupID; }
            set { grupID = value; }
        }
        private string aciklama;

        public string Aciklama
        {
            get { return aciklama; }
            set { aciklama = value; }
        }

        private int firmaID;

        /// <summary>
        /// Not read when saving; MusteriEkle takes the firm from Veriler.FirmaID.
        /// </summary>
        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }
    }
}
