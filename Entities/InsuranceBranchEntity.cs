namespace Entities
{
    /// <summary>
    /// A branch of the health insurance.
    /// </summary>
    public class InsuranceBranchEntity
    {
        public InsuranceBranchEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Insurance_Branch_Name { get; set; }
    }
}
