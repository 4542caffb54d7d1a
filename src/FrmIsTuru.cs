namespace SekreterTakipProgrami
{
    /// <summary>
    /// The company's job types, which calls are filed under.
    /// </summary>
    public class FrmIsTuru : FrmTanim
    {
        public FrmIsTuru()
            : base("İş Türü", "IsTurID", Depo.GetIsTurleri, adi => Depo.IsTurEkle(new IsTur { Adi = adi }), Depo.GuncelleIsTur, Depo.SilIsTur)
        {
            base.Name = "FrmIsTuru";
        }
    }
}
