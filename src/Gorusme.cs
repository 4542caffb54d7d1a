/*
 * Mutable record that holds one Gorusme's fields as private fields behind public properties, with
 * no logic beyond get and set. Integer IDs default to 0 and strings to null until assigned, so a
 * fresh instance cannot be told apart from one explicitly set to those values. MusteriID, IsTurID,
 * FirmaID and KullaniciID share names with ID properties of the other record classes, but nothing
 * here checks that they match.
 */
using System;

namespace SekreterTakipProgrami
{
    public class Gorusme
    {
        private int gorusmeID;
        private int musteriID;
        private string gorusmeTur;
        private string referans;
        private int isTurID;
        /// <summary>
        /// Nullable, so null means no date is set; it is kept apart from RandevuSaat, and the two
        /// are never combined here.
        /// </summary>
        private DateTime? randevuTar;
        private TimeSpan? randevuSaat;
        private string randevuNot;
        private string sonuc;
        private string aciklama;
        private int firmaID;
        private int kullaniciID;

        public int GorusmeID
        {
            get { return gorusmeID; }
            set { gorusmeID = value; }
        }

        public int MusteriID
        {
            get { return musteriID; }
            set { musteriID = value; }
        }

        public string GorusmeTur
        {
            get { return gorusmeTur; }
            set { gorusmeTur = value; }
        }

        public string Referans
        {
            get { return referans; }
            set { referans = value; }
        }

        public int IsTurID
        {
            get { return isTurID; }
            set { isTurID = value; }
        }

        public DateTime? RandevuTar
        {
            get { return randevuTar; }
            set { randevuTar = value; }
        }

        public TimeSpan? RandevuSaat
        {
            get { return randevuSaat; }
            set { randevuSaat = value; }
        }

        public string RandevuNot
        {
            get { return randevuNot; }
            set { randevuNot = value; }
        }

        public string Sonuc
        {
            get { return sonuc; }
            set { sonuc = value; }
        }

        public string Aciklama
        {
            get { return aciklama; }
            set { aciklama = value; }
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
