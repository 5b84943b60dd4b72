/*
 * Integration tests for the appointment, examination, act and material data-access objects, run
 * against the test database. Each test saves new employees, patients and related rows with unique
 * names, then calls the DAO queries. Every query result is narrowed with Ids to the ids the test
 * created, so rows left by other tests or runs cannot change the assertions. Each test places its
 * rows on a randomly chosen day, so date-range queries also return few foreign rows. The summary
 * test wraps its query in ClosesItsSessions, which checks that the sessions the query opens are
 * all closed again.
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
    public class VisitTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// factory, initialised with the test database settings.
        /// </summary>
        private readonly DAOFactory factory = TestDatabase.Factory();

        // A day of its own for each test, so date windows hold few foreign rows.
        private static readonly Random random = new Random();
        /// <summary>
        /// Random.Next(0, 9000) gives 0 to 8999 days, so the result is a midnight between 2001 and
        /// about 2025. Offsets such as AddHours(9) are therefore times of that day.
        /// </summary>
        private static DateTime SomeDay()
        {
            return new DateTime(2001, 1, 1).AddDays(random.Next(0, 9000));
        }

        /// <summary>
        /// The tests read the Id of the returned entity after Save, so they depend on Save filling
        /// it in.
        /// </summary>
        private EmployeeEntity Employee()
        {
            EmployeeEntity e = new EmployeeEntity { FirstName = TestDatabase.Unique("ef"), Name = TestDatabase.Unique("en") };
            factory.CreateEmployeeDAO().Save(e);
            return e;
        }

        private PatientEntity Patient()
        {
            PatientEntity p = new PatientEntity { FirstName = TestDatabase.Unique("pf"), Name = TestDatabase.Unique("pn"),
                Address = TestDatabase.Unique("addr"), Phone = TestDatabase.Unique("ph") };
            factory.CreatePatientDAO().Save(p);
            return p;
        }

        /// <summary>
        /// PersonSetting is always the doctor, which is why the read-back check expects the
        /// doctor's id twice.
        /// </summary>
        private AppointmentEntity Appointment(EmployeeEntity doctor, PatientEntity patient, DateTime start, DateTime end, int state)
        {
            AppointmentEntity a = new AppointmentEntity { Content = TestDatabase.Unique("c"), StartTime = start, EndTime = end,
                Doctor = doctor, Patient = patient, PersonSetting = doctor, State = state };
            factory.CreateAppointmentDAO().Save(a);
            return a;
        }

        /// <summary>
        /// EndDate is fixed at one hour after StartDate. Amount, CurrentAmount and Promotion are
        /// what the patient summary adds up.
        /// </summary>
        private ExaminationEntity Examination(PatientEntity patient, EmployeeEntity setter, ExamineTypeEntity type,
            DateTime start, double amount, double current, double promotion)
        {
            ExaminationEntity e = new ExaminationEntity { Patient = patient, PersonSetting = setter, ExamineType = type,
                StartDate = start, EndDate = start.AddHours(1), Amount = amount, CurrentAmount = current, Promotion = promotion };
            factory.CreateExaminationDAO().Save(e);
            return e;
        }

        /// <summary>
        /// The act refers to its examination by raw id, not by entity.
        /// </summary>
        private Examination_ActEntity Act(int examinationId, ParamActEntity paramAct, DateTime start, int state, int common)
        {
            Examination_ActEntity a = new Examination_ActEntity { ExaminationID = examinationId, ParamAct = paramAct,
                StartTime = start, State = state, IsCommonAct = common };
            factory.CreateExamination_ActDAO().Save(a);
            return a;
        }

        /// <summary>
        /// Maps each row to its id, drops ids not in mine, and sorts ascending. For example, rows
        /// with ids 12, 3, 99 and 7, with mine = {3, 7, 12}, give [3, 7, 12]. A row returned twice
        /// stays twice, so the equality checks also catch duplicates.
        /// </summary>
        private static int[] Ids<T>(IEnumerable<T> rows, Func<T, int> id, params int[] mine)
        {
            return rows.Select(id).Where(mine.Contains).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Sorts the expected ids the same way Ids sorts the actual ones, so arrays compare element
        /// by element.
        /// </summary>
        private static int[] Sorted(params int[] ids)
        {
            return ids.OrderBy(i => i).ToArray();
        }

        [Fact]
        public void AppointmentsAreFoundByDaysDoctorPatientAndState()
        {
            IAppointmentDAO dao = factory.CreateAppointmentDAO();
            EmployeeEntity doctor = Employee(), other = Employee();
            PatientEntity patient = Patient();
            DateTime day = SomeDay();
            AppointmentEntity morning = Appointment(doctor, patient, day.AddHours(9), day.AddHours(10), 1);
            // Late in the last day of the range, and one that runs past its midnight.
            AppointmentEntity late = Appointment(doctor, patient, day.AddDays(2).AddHours(22.5), day.AddDays(2).AddHours(23.75), 0);
            AppointmentEntity overnight = Appointment(other, patient, day.AddDays(2).AddHours(23.5), day.AddDays(3).AddHours(0.5), 1);
            int[] all = { morning.Id, late.Id, overnight.Id };
            Func<AppointmentEntity, int> id = a => a.Id;

            // The query instant is 15:00, after the morning appointment ends, yet it is expected.
            // This shows the single-date form matches on the calendar day.
            Assert.Equal(new[] { morning.Id }, Ids(dao.SelectAppointmentByDate(day.AddHours(15)), id, all));
            // The end day is midnight, and the 22:30 appointment on that day is still expected.
            // The overnight one, which ends on the following day, is not.
            Assert.Equal(Sorted(morning.Id, late.Id), Ids(dao.SelectAppointmentByDate(day.AddHours(15), day.AddDays(2)), id, all));
            IList<AppointmentEntity> full = dao.SelectAppointmentByDateWithEmployeeAndPatient(day, day.AddDays(2).AddHours(1));
            Assert.Equal(Sorted(morning.Id, late.Id), Ids(full, id, all));
            Assert.Equal(patient.Name, full.First(a => a.Id == late.Id).Patient.Name);
            Assert.Equal(Sorted(all), Ids(dao.SelectPatientByDate(day, day.AddDays(2)), id, all));
            Assert.Equal(Sorted(morning.Id, late.Id), Ids(dao.SelectPatientByDateAndDoctor(day, day.AddDays(2), doctor.Id), id, all));
            Assert.Equal(Sorted(morning.Id, late.Id), Ids(dao.SelectAppointmentByEmployeeID(doctor.Id), id, all));
            Assert.Equal(Sorted(all), Ids(dao.SelectAppointmentByPatientId(patient.Id), id, all));

            // Reads back the overnight appointment to check that every saved field, including the
            // three references and State 1, comes back unchanged.
            AppointmentEntity read = dao.SelectAllAppointmentWithNotCommponent().Single(a => a.Id == overnight.Id);
            Assert.Equal(new object[] { overnight.Content, overnight.StartTime, overnight.EndTime, other.Id, patient.Id, other.Id, 1 },
                new object[] { read.Content, read.StartTime, read.EndTime, read.Doctor.Id, read.Patient.Id, read.PersonSetting.Id, read.State });

            // State 1 only, from the exact instant on.
            Assert.Equal(Sorted(morning.Id, overnight.Id), Ids(dao.SelectAppointmentByPatientIDandDate(patient.Id, day.AddHours(9)), id, all));
            // One minute after the morning start, only the overnight appointment is left. The late
            // one never appears because its state is 0.
            Assert.Equal(new[] { overnight.Id }, Ids(dao.SelectAppointmentByPatientIDandDate(patient.Id, day.AddHours(9).AddMinutes(1)), id, all));
        }

        [Fact]
        public void ExaminationsAndTheirActsAreFoundByPatientParamActDayAndState()
        {
            EmployeeEntity setter = Employee();
            PatientEntity patient = Patient();
            ExamineTypeEntity type = new ExamineTypeEntity { ExamineTypeName = TestDatabase.Unique("t") };
            factory.CreateExamineTypeDAO().Save(type);
            ParamActEntity paramAct = new ParamActEntity { ParamActCode = TestDatabase.Unique("pc"), ParamActName = TestDatabase.Unique("pa") };
            factory.CreateParamActDAO().Save(paramAct);
            MaterialsEntity material = new MaterialsEntity { MaterialsName = TestDatabase.Unique("m") };
            factory.CreateMaterialsDAO().Save(material);
            DateTime day = SomeDay();
            ExaminationEntity exam = Examination(patient, setter, type, day.AddHours(10), 100, 60, 10);
            ExaminationEntity second = Examination(patient, setter, type, day.AddDays(3).AddHours(8), 50, 50, 0);

            IExaminationDAO examinations = factory.CreateExaminationDAO();
            Func<ExaminationEntity, int> eid = e => e.Id;
            Assert.Equal(Sorted(exam.Id, second.Id), Ids(examinations.SelectAllByPatientID(patient), eid, exam.Id, second.Id));
            Assert.Equal(Sorted(exam.Id, second.Id), Ids(examinations.SelectAllByPatientID(patient.Id), eid, exam.Id, second.Id));
            // Checks that the PatientID property is filled in on returned rows, not only the
            // Patient reference.
            Assert.Equal(patient.Id, examinations.SelectAllByPatientID(patient.Id).First().PatientID);
            // Zero ids, empty strings, MinValue dates and a false checkTime act as no filter, so
            // only the patient id narrows the result.
            Assert.Equal(Sorted(exam.Id, second.Id), Ids(examinations.SearchForExamination(patient.Id, "", "", 0, "", "", 0, 0,
                DateTime.MinValue, DateTime.MinValue, false), eid, exam.Id, second.Id));

            // The first act is at 23:30 on the day, with state 1 and flagged as common. The second
            // is at 10:00 the next day, with state 0 and not common.
            Examination_ActEntity common = Act(exam.Id, paramAct, day.AddHours(23.5), 1, 1);
            Examination_ActEntity next = Act(exam.Id, paramAct, day.AddDays(1).AddHours(10), 0, 0);
            int[] acts = { common.Id, next.Id };
            Func<Examination_ActEntity, int> aid = a => a.Id;
            IExamination_ActDAO dao = factory.CreateExamination_ActDAO();

            Assert.Equal(common.Id, dao.SelectCommonActByExaminationId(exam.Id).Id);
            // Start and end are both midnight of the same day, yet the 23:30 act is found. The end
            // date therefore covers its whole day.
            Assert.Equal(new[] { common.Id }, Ids(dao.GetListExamine_Act(day, day), aid, acts));
            Assert.Equal(Sorted(acts), Ids(dao.GetListExamine_Act(day, day.AddDays(1)), aid, acts));
            Assert.Equal(Sorted(acts), Ids(dao.SelectAllExamination_ActByParamActId(paramAct.Id), aid, acts));
            Assert.Equal(new[] { next.Id }, Ids(dao.SelectAllExamination_ActByParamActIdStatus(paramAct.Id, 0), aid, acts));
            Assert.Equal(new[] { common.Id }, Ids(dao.GetListExamine_Act_ByDateStatus(day, day.AddDays(1), 1), aid, acts));
            Assert.Equal(new[] { next.Id }, Ids(dao.GetListExamine_Act_ByDateStatusParamActId(day, day.AddDays(1), 0, paramAct.Id), aid, acts));
            Assert.Equal(new[] { next.Id }, Ids(dao.GetListExamine_ActbyStatus(0), aid, acts));
            // Both acts fall within these dates, but only the common, state-1 act is expected.
            Assert.Equal(new[] { common.Id }, Ids(dao.GetListExamine_ActEmployee(day, day.AddDays(1)), aid, acts));

            // The link row's key is the pair of act id and material id.
            Act_MaterialsEntity used = new Act_MaterialsEntity { Id = new Act_MaterialsPK { ExaminationActID = common.Id, MaterialID = material.Id } };
            factory.CreateAct_MaterialsDAO().Save(used);
            // The material is new, so exactly one link is expected.
            Act_MaterialsEntity found = Assert.Single(factory.CreateAct_MaterialsDAO().SelectAllAct_MaterialsByIdMaterial(material.Id));
            Assert.Equal(common.Id, found.Id.ExaminationActID);
            Assert.Equal(material.MaterialsName, found.Material.MaterialsName);
        }

        [Fact]
        public void SearchForExaminationAppliesOnlyTheGivenFilters()
        {
            EmployeeEntity setter = Employee(), other = Employee();
            PatientEntity patient = Patient();
            ExamineTypeEntity type = new ExamineTypeEntity { ExamineTypeName = TestDatabase.Unique("t") };
            factory.CreateExamineTypeDAO().Save(type);
            DateTime day = SomeDay();
            ExaminationEntity first = Examination(patient, setter, type, day.AddHours(10), 1, 1, 0);
            // This examination has a different setter, no type, and lies five days later, so each
            // filter below can tell the two apart.
            ExaminationEntity later = Examination(patient, other, null, day.AddDays(5).AddHours(10), 1, 1, 0);
            int[] mine = { first.Id, later.Id };
            // The argument order follows the call: patient id, a blank, patient name, employee id,
            // two blanks, examination id, type id, start, end, check flag. The start is always the
            // test day.
            Func<int, string, int, int, int, bool, DateTime, int[]> search = (patientId, patientName, employeeId, examId, typeId, checkTime, end) =>
                Ids(factory.CreateExaminationDAO().SearchForExamination(patientId, "", patientName, employeeId, "", "", examId, typeId,
                    day, end, checkTime), e => e.Id, mine);

            // The name is "pn" plus ten hex characters. Substring(3) keeps the last nine, so the
            // name must match as a fragment, not a prefix. With checkTime false, the end date (the
            // same day) does not exclude the later examination.
            Assert.Equal(Sorted(mine), search(0, patient.Name.Substring(3), 0, 0, 0, false, day));
            Assert.Equal(new[] { later.Id }, search(patient.Id, "", other.Id, 0, 0, false, day));
            Assert.Equal(new[] { first.Id }, search(patient.Id, "", 0, first.Id, 0, false, day));
            Assert.Equal(new[] { first.Id }, search(patient.Id, "", 0, 0, type.Id, false, day));
            // With checkTime true and an end of the next day, the examination five days later
            // drops out.
            Assert.Equal(new[] { first.Id }, search(patient.Id, "", 0, 0, 0, true, day.AddDays(1)));
            // Setter and examination id each match a different row, so the filters combine and
            // nothing is returned.
            Assert.Empty(search(patient.Id, "", setter.Id, later.Id, 0, false, day));
        }

        [Fact]
        public void PatientSummaryTotalsTheExaminationsAndGivesFirstAndLastVisit()
        {
            EmployeeEntity setter = Employee();
            PatientEntity patient = Patient(), without = Patient();
            DateTime day = SomeDay();
            // The later visit is recorded first.
            Examination(patient, setter, null, day.AddDays(7).AddHours(16), 40, 30, 5);
            // Totals expected: 40 + 100 = 140 amount, 30 + 60 = 90 paid, 5 + 10 = 15 promotion.
            // The first and last times come from the dates, not from the order the rows were
            // saved.
            Examination(patient, setter, null, day.AddHours(9), 100, 60, 10);

            IList<Entities.TOs.PatientSummaryEntity> summaries = TestDatabase.ClosesItsSessions(() => factory.CreatePatientDAO().getPatientSummary());

            // A patient must appear exactly once, with one row that sums all their examinations.
            Entities.TOs.PatientSummaryEntity s = Assert.Single(summaries, x => x.PatientID == patient.Id);
            Assert.Equal(new object[] { 140.0, 90.0, 15.0, day.AddHours(9), day.AddDays(7).AddHours(16) },
                new object[] { s.Total, s.Paymented, s.Promotion, s.FirstTime, s.EndTime });
            Assert.Equal(new[] { patient.FirstName, patient.Name, patient.Address, patient.Phone },
                new[] { s.FirstName, s.LastName, s.Address, s.PhoneNumber });
            // A patient with no examinations gets no summary row.
            Assert.DoesNotContain(summaries, x => x.PatientID == without.Id);
        }
    }
}
