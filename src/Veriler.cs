using System.Windows.Forms;

namespace SekreterTakipProgrami
{
    /// <summary>
    /// The logged-in company and user, set by Depo.Giris, and the messages every screen shows.
    /// </summary>
    public static class Veriler
    {
        public static int FirmaID;
        public static int KullaniciID;

        public static void IslemTamamlandi()
        {
            MessageBox.Show("İşlem Tamamlandı", "Bilgi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void HataOlustu()
        {
            MessageBox.Show("Hata Oluştu", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
