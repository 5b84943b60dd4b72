/*
 * Integration tests for the patient-side data access objects, run against a database reached
 * through TestDatabase. Each test saves its own professions, insurance branches, patients and
 * lookup rows through DAOs from a shared factory, then reads them back with the query under test.
 * Rows may already exist in the database, so names come from TestDatabase.Unique and results are
 * narrowed to the rows the test saved before they are compared. The ordering assertions assume
 * that ids grow in the order rows are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAOInterfaces;
using Entities;
using Entities.PrimaryKeys;
using HibernateDAO.Factories;
using Xunit;

namespace HibernateDAO.Tests
{
    public class PatientTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own factory from
        /// TestDatabase.
        /// </summary>
        private readonly DAOFactory factory = TestDatabase.Factory();

        /// <summary>
        /// When code is null a unique code is generated. Passing one lets a test control how
        /// professions sort against each other.
        /// </summary>
        private ProfessionEntity SaveProfession(string code = null)
        {
            ProfessionEntity profession = new ProfessionEntity
            {
                ProfessionName = TestDatabase.Unique("prof"),
                ProfessionIDCode = code ?? TestDatabase.Unique("code")
            };
            factory.CreateProfessionDAO().Save(profession);
            return profession;
        }

        /// <summary>
        /// Each call saves a new insurance branch first, so the patient can refer to it. The
        /// birthday is stored twice: as a DateTime at 23:30 and as separate Day, Month and Year
        /// fields. The picture is non-empty, so queries that are meant to drop it can be checked.
        /// </summary>
        private PatientEntity SavePatient(ProfessionEntity profession, int day = 3, int month = 4, int year = 1990)
        {
            InsuranceBranchEntity branch = new InsuranceBranchEntity { Insurance_Branch_Name = TestDatabase.Unique("branch") };
            factory.CreateInsuranceBranchDAO().Save(branch);
            PatientEntity patient = new PatientEntity
            {
                FirstName = TestDatabase.Unique("first"), Name = TestDatabase.Unique("last"),
                Birthday = new DateTime(year, month, day, 23, 30, 0), Sex = "Nam", Address = "addr",
                IdentityCard = TestDatabase.Unique("card"), Phone = "1", MobiPhone = "2", Email = "e@x", Note = "n",
                Profession = profession, Day = day, Month = month, Year = year, Age = 30,
                Number_Insurance = "INS1", InsuranceBranchEntity = branch, Picture = new byte[] { 1, 2, 3 }
            };
            factory.CreatePatientDAO().Save(patient);
            return patient;
        }

        /// <summary>
        /// Keeps only the ids of the given patients, in the order the query returned them. This
        /// lets a test assert ordering even when the table holds other rows.
        /// </summary>
        private static List<int> Mine(IEnumerable<PatientEntity> list, params PatientEntity[] mine)
        {
            return list.Where(p => mine.Any(m => m.Id == p.Id)).Select(p => p.Id).ToList();
        }

        [Fact]
        public void PatientListsLeaveOutThePictureAndFilter()
        {
            IPatientDAO dao = factory.CreatePatientDAO();
            ProfessionEntity profession = SaveProfession();
            // A random year from 1900 to 1949 makes it unlikely that patients left by earlier runs
            // share this birthday.
            int year = 1900 + new Random().Next(50);
            PatientEntity a = SavePatient(profession, 27, 2, year);
            PatientEntity b = SavePatient(profession, 27, 2, year);
            // A different profession and a different day, so this patient should be excluded by
            // both the birthday filter and the profession filter.
            PatientEntity other = SavePatient(SaveProfession(), 28, 2, year);

            PatientEntity all = dao.SelectAllNotPicture().Single(p => p.Id == a.Id);
            Assert.Equal(a.FirstName, all.FirstName);
            Assert.Equal(profession.Id, all.Profession.Id);
            Assert.Equal(a.InsuranceBranchEntity.Id, all.InsuranceBranchEntity.Id);
            Assert.Equal(30, all.Age);
            // The row carries profession, branch and age but no picture, even though a picture was
            // saved.
            Assert.Null(all.Picture);

            // b is listed before a although a was saved first, so these lists are expected newest
            // first.
            Assert.Equal(new List<int> { b.Id, a.Id }, Mine(dao.SelectAllPatientByBirthDay(27, 2, year), a, b, other));
            Assert.Equal(new List<int> { b.Id, a.Id }, Mine(dao.SelectAllPatientByProfesionalID(profession.Id), a, b, other));
            // A profession id of 0 is expected to return patients of every profession, again
            // newest first.
            Assert.Equal(new List<int> { other.Id, b.Id, a.Id }, Mine(dao.SelectAllPatientByProfesionalID(0), a, b, other));
            // The patient saved last is expected to carry the highest id.
            Assert.Equal(other.Id, dao.SelectMaxPatient());

            // Both values of the second argument must give the same two newest patients with no
            // pictures.
            foreach (bool lazy in new[] { true, false })
            {
                IList<PatientEntity> newest = dao.SelectAllNotPictureByResulftMax(2, lazy);
                Assert.Equal(new List<int> { other.Id, b.Id }, newest.Select(p => p.Id).ToList());
                Assert.All(newest, p => Assert.Null(p.Picture));
            }
        }

        [Fact]
        public void PatientByIdAndByInfoMatchEachPartInItsPlace()
        {
            IPatientDAO dao = factory.CreatePatientDAO();
            PatientEntity p = SavePatient(SaveProfession());

            PatientEntity byId = dao.SelectByIdWithNOPicture(p.Id);
            Assert.Equal(p.Name, byId.Name);
            Assert.Null(byId.Picture);
            PatientEntity withInsurance = dao.SelectAllNotPictureContainInsuranceByIdPatient(p.Id);
            Assert.Equal("INS1", withInsurance.Number_Insurance);
            Assert.Equal(p.Profession.Id, withInsurance.Profession.Id);
            Assert.Null(withInsurance.Picture);
            // An id that matches no row gives null rather than an exception.
            Assert.Null(dao.SelectByIdWithNOPicture(int.MaxValue));
            Assert.Null(dao.SelectAllNotPictureContainInsuranceByIdPatient(int.MaxValue));

            // The search is given only the tail of each saved value, so it must match on part of a
            // field.
            string last = p.Name.Substring(4), first = p.FirstName.Substring(5), card = p.IdentityCard.Substring(4);
            PatientEntity found = Assert.Single(dao.SelectPatientWithNoPicture(p.Id, last, first, card));
            Assert.Null(found.Picture);
            // Swapping last and first names finds nothing, so each argument is matched against its
            // own column.
            Assert.Empty(dao.SelectPatientWithNoPicture(p.Id, first, last, card));
            // With the id off by one nothing matches, so the id must match as well as the text
            // fields.
            Assert.Empty(dao.SelectPatientWithNoPicture(p.Id + 1, last, first, card));
            Assert.Equal(p.Id, Assert.Single(dao.SelectPatientWithNoPictureByInfo(last, first, card)).Id);
            Assert.Empty(dao.SelectPatientWithNoPictureByInfo(first, last, card));
            // Putting a name part where the card part belongs also finds nothing.
            Assert.Empty(dao.SelectPatientWithNoPictureByInfo(last, first, last));
        }

        [Fact]
        public void NamedListsFindTheirRowsByName()
        {
            // late is saved first with a code built from "zz", and early second with one built
            // from "aa".
            ProfessionEntity late = SaveProfession(TestDatabase.Unique("zz"));
            ProfessionEntity early = SaveProfession(TestDatabase.Unique("aa"));
            Assert.Equal(early.Id, Assert.Single(factory.CreateProfessionDAO().SelectProfessionByName(early.ProfessionName.Substring(4))).Id);
            // early comes first although it was saved second, so SelectAll is expected to sort by
            // something other than save order; the code is the only value the test sets
            // differently.
            Assert.Equal(new List<int> { early.Id, late.Id }, factory.CreateProfessionDAO().SelectAll()
                .Where(x => x.Id == early.Id || x.Id == late.Id).Select(x => x.Id).ToList());

            InsuranceBranchEntity branch = new InsuranceBranchEntity { Insurance_Branch_Name = TestDatabase.Unique("branch") };
            factory.CreateInsuranceBranchDAO().Save(branch);
            // Only part of the name is given, and exactly this branch is expected back. The
            // national and clinical record lookups below follow the same pattern.
            Assert.Equal(branch.Id, Assert.Single(factory.CreateInsuranceBranchDAO().SelectInsuranceBranchByName(branch.Insurance_Branch_Name.Substring(3))).Id);

            NationalEntity nation = new NationalEntity { NationalName = TestDatabase.Unique("nation") };
            factory.CreateNationalDAO().Save(nation);
            Assert.Equal(nation.Id, Assert.Single(factory.CreateNationalDAO().SelectNationalByName(nation.NationalName.Substring(3))).Id);

            ClinicalRecordEntity record = new ClinicalRecordEntity { ClinicalRecordName = TestDatabase.Unique("record") };
            factory.CreateClinicalRecordDAO().Save(record);
            Assert.Equal(record.Id, Assert.Single(factory.CreateClinicalRecordDAO().SelectClinicalRecordByName(record.ClinicalRecordName.Substring(3))).Id);
        }

        [Fact]
        public void ProvincesAndDistrictsFilterByNationAndProvince()
        {
            IProvinceDAO provinces = factory.CreateProvinceDAO();
            IDistrictDAO districts = factory.CreateDistrictDAO();
            NationalEntity nation = new NationalEntity { NationalName = TestDatabase.Unique("nation") };
            factory.CreateNationalDAO().Save(nation);
            ProvinceEntity p1 = new ProvinceEntity { NationalID = nation.Id }, p2 = new ProvinceEntity { NationalID = nation.Id };
            provinces.Save(p1);
            provinces.Save(p2);
            DistrictEntity d1 = new DistrictEntity { NationalID = nation.Id, ProvinceID = p1.Id };
            DistrictEntity d2 = new DistrictEntity { NationalID = nation.Id, ProvinceID = p2.Id };
            districts.Save(d1);
            districts.Save(d2);

            // The ids are sorted before comparison, so only the set of provinces for the nation is
            // checked, not their order.
            Assert.Equal(new[] { p1.Id, p2.Id }, provinces.SelectAllProvinceByIdNational(nation.Id).Select(x => x.Id).OrderBy(x => x));
            Assert.Equal(nation.Id, provinces.SelectAllProvinceById(p2.Id).NationalID);
            Assert.Null(provinces.SelectAllProvinceById(int.MaxValue));
            // p1 and p2 each have one district, so filtering by nation and p1 must leave only d1.
            Assert.Equal(d1.Id, Assert.Single(TestDatabase.ClosesItsSessions(() => districts.SelectAllDistrictByIdNationalandIDProvince(nation.Id, p1.Id))).Id);
            Assert.Equal(p2.Id, districts.SelectAllDistrictById(d2.Id).ProvinceID);
            Assert.Null(districts.SelectAllDistrictById(int.MaxValue));
        }

        [Fact]
        public void ClinicalRecordsOfPatientsAndDebtsAreStoredByPatient()
        {
            PatientEntity p = SavePatient(SaveProfession()), other = SavePatient(SaveProfession());
            ClinicalRecordEntity record = new ClinicalRecordEntity { ClinicalRecordName = TestDatabase.Unique("record") };
            factory.CreateClinicalRecordDAO().Save(record);

            IPatient_ClinicalRecordDAO links = factory.CreatePatient_ClinicalRecordDAO();
            Patient_ClinicalRecordPK key = new Patient_ClinicalRecordPK { PatientID = p.Id, ClinicalRecordID = record.Id };
            links.Save(new Patient_ClinicalRecordEntity { Id = key });
            // Lookup with a separately built key of equal values must find the row, so composite
            // keys compare by value.
            Assert.Equal(key, links.SelectById(new Patient_ClinicalRecordPK { PatientID = p.Id, ClinicalRecordID = record.Id }).Id);
            Assert.Contains(links.SelectAll(), x => key.Equals(x.Id));
            links.Delete(new Patient_ClinicalRecordEntity { Id = key });
            // After Delete, lookup by the same key gives null.
            Assert.Null(links.SelectById(key));

            ICommonDebtDAO debts = factory.CreateCommonDebtDAO();
            CommonDebtEntity debt = new CommonDebtEntity { Patient = p };
            debts.Save(debt);
            // A debt for a second patient checks that the per-patient query filters.
            debts.Save(new CommonDebtEntity { Patient = other });
            CommonDebtEntity found = Assert.Single(debts.SelectAllCommonDebtByIdPatient(p.Id));
            Assert.Equal(debt.Id, found.Id);
            // The debt's patient is loaded with its fields, not just its id.
            Assert.Equal(p.FirstName, found.Patient.FirstName);
        }
    }
}
