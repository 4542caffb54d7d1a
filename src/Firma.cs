/*
 * Plain data holder pairing an integer FirmaID with a string Adi, whose setters store values
 * unchecked.
 */
namespace SekreterTakipProgrami
{
    public class Firma
    {
        private int firmaID;
        private string adi;

        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }

        public string Adi
        {
            get { return adi; }
            set { adi = value; }
        }

    }
}
