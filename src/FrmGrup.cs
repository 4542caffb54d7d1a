namespace SekreterTakipProgrami
{
    /// <summary>
    /// The company's customer groups, which SMS messages can be sent to as a whole.
    /// </summary>
    public class FrmGrup : FrmTanim
    {
        public FrmGrup()
            : base("Grup", "GrupID", Depo.GetGrup, adi => Depo.GrupEkle(new Grup { Adi = adi }), Depo.GuncelleGrup, Depo.SilGrup)
        {
            base.Name = "FrmGrup";
        }
    }
}
