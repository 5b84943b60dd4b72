namespace Entities
{
    /// <summary>
    /// A province of a nation.
    /// </summary>
    public class ProvinceEntity
    {
        public ProvinceEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual int NationalID { get; set; }
    }
}
