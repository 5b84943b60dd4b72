namespace Entities
{
    /// <summary>
    /// A login account. Its Id is the Id of its employee.
    /// </summary>
    public class UserEntity
    {
        public UserEntity()
        {
        }

        public UserEntity(int id)
        {
            Id = id;
        }

        public virtual int Id { get; set; }
        public virtual string UserName { get; set; }
        public virtual string Password { get; set; }
        public virtual GroupEntity Group { get; set; }
        public virtual EmployeeEntity Employee { get; set; }
    }
}
