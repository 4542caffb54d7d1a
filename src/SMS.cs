/*
 * Mutable record of one SMS entry: its GonderilenSMSID, the MusteriID and GSM it relates to, the
 * Mesaj text, and FirmaID and KullaniciID, with every property storing its value unchanged.
 */
namespace SekreterTakipProgrami
{
    public class SMS
    {
        private int gonderilenSMSID;
        private int musteriID;
        /// <summary>
        /// Kept as a string with no format or digit check, so leading zeros or a plus sign survive
        /// as given.
        /// </summary>
        private string gsm;
        private string mesaj;
        private int firmaID;
        private int kullaniciID;

        public int GonderilenSMSID
        {
            get { return gonderilenSMSID; }
            set { gonderilenSMSID = value; }
        }

        public int MusteriID
        {
            get { return musteriID; }
            set { musteriID = value; }
        }

        public string GSM
        {
            get { return gsm; }
            set { gsm = value; }
        }

        public string Mesaj
        {
            get { return mesaj; }
            set { mesaj = value; }
        }

        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }

        public int KullaniciID
        {
            get { return kullaniciID; }
            set { kullaniciID = value; }
        }

    }
}
