namespace Entities
{
    /// <summary>
    /// A district of a province.
    /// </summary>
    public class DistrictEntity
    {
        public DistrictEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual int NationalID { get; set; }
        public virtual int ProvinceID { get; set; }
    }
}
