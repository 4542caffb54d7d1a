/*
 * Mutable record of an IsTurID, an Adi and a FirmaID; its IsTurID shares the name and type of
 * Gorusme.IsTurID, though no link is enforced.
 */
namespace SekreterTakipProgrami
{
    public class IsTur
    {
        private int isTurID;
        private string adi;
        private int firmaID;

        public int IsTurID
        {
            get { return isTurID; }
            set { isTurID = value; }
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
