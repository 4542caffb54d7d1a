/*
 * Mutable record of a GrupID, a string Adi and a FirmaID, exposed through plain properties that
 * store whatever they are given, including null.
 */
namespace SekreterTakipProgrami
{
    public class Grup
    {
        private int grupID;
        private string adi;
        private int firmaID;

        public int GrupID
        {
            get { return grupID; }
            set { grupID = value; }
        }

        public string Adi
        {
            get { return adi; }
            set { adi = value; }
        }

        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }

    }
}
