/*
 * Holds one patient's personal and contact details, a note, profession, insurance number and
 * branch, picture bytes, and separate Day, Month, Year and Age integers. Its three constructors
 * chain: each longer one calls the shorter one first and then sets its extra fields.
 */
using System;

namespace Entities
{
    /// <summary>
    /// A patient of the clinic.
    /// </summary>
    public class PatientEntity
    {
        public PatientEntity()
        {
        }

        /// <summary>
        /// Sets identity, contact fields and note. Profession and InsuranceBranchEntity stay null,
        /// and Day, Month, Year and Age stay 0.
        /// </summary>
        public PatientEntity(int id, string firstName, string name, DateTime birthday, string sex, string address,
            string identityCard, string phone, string mobiPhone, string email, string note)
        {
            Id = id;
            FirstName = firstName;
            Name = name;
            Birthday = birthday;
            Sex = sex;
            Address = address;
            IdentityCard = identityCard;
            Phone = phone;
            MobiPhone = mobiPhone;
            Email = email;
            Note = note;
        }

        /// <summary>
        /// Builds Profession and InsuranceBranchEntity as new stubs holding only the given ids, so
        /// their other fields stay at defaults.
        /// </summary>
        public PatientEntity(int id, string firstName, string name, DateTime birthday, string sex, string address,
            string identityCard, string phone, string mobiPhone, string email, string note,
            int professionId, int day, int month, int year, string number_Insurance, int insuranceBranchId)
            : this(id, firstName, name, birthday, sex, address, identityCard, phone, mobiPhone, email, note)
        {
            Profession = new ProfessionEntity();
            Profession.Id = professionId;
            Day = day;
            Month = month;
            Year = year;
            Number_Insurance = number_Insurance;
            InsuranceBranchEntity = new InsuranceBranchEntity();
            InsuranceBranchEntity.Id = insuranceBranchId;
        }

        /// <summary>
        /// Adds Age after the full chain. Nothing here derives it from Birthday or from the Day,
        /// Month and Year values, so it holds whatever the caller passes.
        /// </summary>
        public PatientEntity(int id, string firstName, string name, DateTime birthday, string sex, string address,
            string identityCard, string phone, string mobiPhone, string email, string note,
            int professionId, int day, int month, int year, string number_Insurance, int insuranceBranchId, int age)
            : this(id, firstName, name, birthday, sex, address, identityCard, phone, mobiPhone, email, note,
                professionId, day, month, year, number_Insurance, insuranceBranchId)
        {
            Age = age;
        }

        public virtual int Id { get; set; }
        public virtual string FirstName { get; set; }
        public virtual string Name { get; set; }
        public virtual DateTime Birthday { get; set; }
        public virtual string Sex { get; set; }
        public virtual string Address { get; set; }
        public virtual string IdentityCard { get; set; }
        public virtual string Phone { get; set; }
        public virtual string MobiPhone { get; set; }
        public virtual string Email { get; set; }
        public virtual string Note { get; set; }
        public virtual ProfessionEntity Profession { get; set; }
        /// <summary>
        /// Day, Month and Year are stored as given, with no range check here.
        /// </summary>
        public virtual int Day { get; set; }
        public virtual int Month { get; set; }
        public virtual int Year { get; set; }
        public virtual int Age { get; set; }
        public virtual string Number_Insurance { get; set; }
        public virtual InsuranceBranchEntity InsuranceBranchEntity { get; set; }
        /// <summary>
        /// No constructor sets Picture, so it stays null until assigned.
        /// </summary>
        public virtual byte[] Picture { get; set; }
    }
}
