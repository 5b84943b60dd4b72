namespace Entities
{
    /// <summary>
    /// A debt of a patient.
    /// </summary>
    public class CommonDebtEntity
    {
        public CommonDebtEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual PatientEntity Patient { get; set; }
    }
}
