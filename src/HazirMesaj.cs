/*
 * Mutable record of a HazirMesajID, an Adi and a Mesaj text, with a FirmaID alongside; the
 * properties pass values straight through.
 */
namespace SekreterTakipProgrami
{
    public class HazirMesaj
    {
        private int hazirMesajID;
        private string adi;
        /// <summary>
        /// Mesaj takes any string, including null or empty, and no length limit is enforced here.
        /// </summary>
        private string mesaj;
        private int firmaID;

        public int HazirMesajID
        {
            get { return hazirMesajID; }
            set { hazirMesajID = value; }
        }

        public string Adi
        {
            get { return adi; }
            set { adi = value; }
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

    }
}
