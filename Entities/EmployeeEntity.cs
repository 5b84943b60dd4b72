/*
 * Holds one employee's personal and contact details, join date, colour string and picture bytes.
 * Its constructors build on one another: each fuller one chains to the shorter one and then sets
 * its extra fields.
 */
using System;

namespace Entities
{
    /// <summary>
    /// An employee of the clinic.
    /// </summary>
    public class EmployeeEntity
    {
        public EmployeeEntity()
        {
        }

        /// <summary>
        /// Sets only the picture. Every other property stays at its default, so Id is 0 and both
        /// dates are DateTime.MinValue.
        /// </summary>
        public EmployeeEntity(byte[] picture)
        {
            Picture = picture;
        }

        public EmployeeEntity(int id, string firstName, string name)
        {
            Id = id;
            FirstName = firstName;
            Name = name;
        }

        /// <summary>
        /// Runs the id-and-names constructor first, then adds the birthday. DateJoin is left at
        /// DateTime.MinValue.
        /// </summary>
        public EmployeeEntity(int id, string firstName, string name, DateTime birthday)
            : this(id, firstName, name)
        {
            Birthday = birthday;
        }

        /// <summary>
        /// Chains through the birthday constructor, so id, names and birthday are set before the
        /// remaining fields. Picture is not set here and stays null.
        /// </summary>
        public EmployeeEntity(int id, string firstName, string name, DateTime birthday, string sex, string nativeCountry,
            string address, string identityCard, string phone, string mobiPhone, DateTime dateJoin, string email, string color)
            : this(id, firstName, name, birthday)
        {
            Sex = sex;
            NativeCountry = nativeCountry;
            Address = address;
            IdentityCard = identityCard;
            Phone = phone;
            MobiPhone = mobiPhone;
            DateJoin = dateJoin;
            Email = email;
            Color = color;
        }

        public virtual int Id { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string Name { get; set; }
        public virtual DateTime Birthday { get; set; }
        public virtual string Sex { get; set; }
        public virtual string NativeCountry { get; set; }
        public virtual string Address { get; set; }
        public virtual string IdentityCard { get; set; }
        public virtual string Phone { get; set; }
        public virtual string MobiPhone { get; set; }
        public virtual DateTime DateJoin { get; set; }
        public virtual string Email { get; set; }
        public virtual string Color { get; set; }
        public virtual byte[] Picture { get; set; }
    }
}
