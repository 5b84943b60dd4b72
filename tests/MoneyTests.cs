/*
 * Integration tests for the money DAOs: payment records and their links to examinations and acts,
 * receipts and expenses, other receiving and spending, and lab expenses. Each test builds a few
 * related rows, mostly dated Day, then checks each finder by comparing sorted id arrays, using
 * Contains where rows from other runs could share the dates. Rows are placed just inside or just
 * outside a day, so the date-range finders show whether a range runs to the end of its last day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entities;
using Entities.PrimaryKeys;
using HibernateDAO.Factories;
using Xunit;

namespace HibernateDAO.Tests
{
    public class MoneyTests
    {
        // Late in the day, so whole-day ranges must reach the end of their last day.
        private static readonly DateTime Day = new DateTime(2031, 3, 14, 23, 30, 0);

        /// <summary>
        /// Sorts ascending; expected arrays list rows in saving order, so they assume each save
        /// gets a larger id.
        /// </summary>
        private static int[] Ids<T>(IEnumerable<T> rows, Func<T, int> id)
        {
            return rows.Select(id).OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// The Name is unique, so name-based lookups can only hit this test's patient.
        /// </summary>
        private static PatientEntity NewPatient(DAOFactory f)
        {
            PatientEntity p = new PatientEntity { FirstName = "Money", Name = TestDatabase.Unique("pat"), Birthday = new DateTime(1990, 1, 1) };
            f.CreatePatientDAO().Save(p);
            return p;
        }

        /// <summary>
        /// p may be null, as the other-receiving test uses a receipt with no patient.
        /// </summary>
        private static Receipt_ExpenseEntity NewReceipt(DAOFactory f, PatientEntity p, DateTime when)
        {
            Receipt_ExpenseEntity r = new Receipt_ExpenseEntity { OccurringDate = when, Patient = p };
            f.CreateReceipt_ExpenseDAO().Save(r);
            return r;
        }

        [Fact]
        public void PaymentsAndReceiptsAreFoundByExaminationActDateAndPatient()
        {
            DAOFactory f = TestDatabase.Factory();
            PatientEntity patient = NewPatient(f);
            ExaminationEntity exam = new ExaminationEntity { Patient = patient, StartDate = Day, EndDate = Day };
            ExaminationEntity unpaid = new ExaminationEntity { Patient = patient, StartDate = Day, EndDate = Day };
            f.CreateExaminationDAO().Save(exam);
            f.CreateExaminationDAO().Save(unpaid);
            Receipt_ExpenseEntity receipt = NewReceipt(f, patient, Day);
            // Midnight after Day, half an hour after the first receipt, so a whole-day search for
            // Day must exclude it.
            Receipt_ExpenseEntity nextDay = NewReceipt(f, patient, Day.Date.AddDays(1));

            PaymentRecordEntity first = new PaymentRecordEntity { Amount = 150, Receipt_Expense = receipt };
            PaymentRecordEntity second = new PaymentRecordEntity { Amount = 50, Receipt_Expense = receipt };
            // Two payments on the same receipt, 150 and 50, both linked to exam; unpaid gets none.
            foreach (PaymentRecordEntity pr in new[] { first, second })
            {
                f.CreatePaymentRecordDAO().Save(pr);
                f.CreateExamination_PaymentDAO().Save(new Examination_PaymentEntity
                {
                    Id = new Examination_PaymentPK { ExaminationID = exam.Id, PaymentRecordID = pr.Id }
                });
            }
            int[] paymentIds = { first.Id, second.Id };

            // exam's payments sum to 150 + 50 = 200, and an examination without payments gives 0
            // rather than null or an error.
            Assert.Equal(200, TestDatabase.ClosesItsSessions(() => f.CreateExamination_PaymentDAO().SumMoneyPaymentOfExamination(exam.Id)));
            Assert.Equal(0, f.CreateExamination_PaymentDAO().SumMoneyPaymentOfExamination(unpaid.Id));
            Examination_PaymentEntity link = Assert.Single(TestDatabase.ClosesItsSessions(() => f.CreateExamination_PaymentDAO().SelectByPaymentRecordId(first.Id)));
            Assert.Equal(exam.Id, link.Examination.Id);

            // The entity and int overloads must agree.
            Assert.Equal(paymentIds, Ids(f.CreatePaymentRecordDAO().SelectAllByExaminationID(exam), p => p.Id));
            Assert.Equal(paymentIds, Ids(f.CreatePaymentRecordDAO().SelectAllByExaminationID(exam.Id), p => p.Id));
            Assert.Empty(f.CreatePaymentRecordDAO().SelectAllByExaminationID(unpaid));
            Assert.Equal(paymentIds, Ids(f.CreatePaymentRecordDAO().SelectAllPaymentRecordByReceipt_expenseID(receipt.Id), p => p.Id));

            Examination_ActEntity act = new Examination_ActEntity { ExaminationID = exam.Id, StartTime = Day };
            f.CreateExamination_ActDAO().Save(act);
            Payment_ExaminationActEntity paid = new Payment_ExaminationActEntity
            {
                Examination_ActEntity = act, ExaminationID = exam.Id, PaymentDate = Day, Receipt_ExpenseEntity = receipt
            };
            f.CreatePayment_ExaminationActDAO().Save(paid);
            var actPayments = f.CreatePayment_ExaminationActDAO();
            Assert.Equal(new[] { paid.Id }, Ids(actPayments.SelectAllPayment_ExaminationActByExamActId(act.Id), p => p.Id));
            Assert.Equal(new[] { paid.Id }, Ids(actPayments.SelectAllPayment_ExaminationActByExamActId_And_ExaminationID(act.Id, exam.Id), p => p.Id));
            // The act's payment is tied to exam, so pairing the act with unpaid's id finds
            // nothing.
            Assert.Empty(actPayments.SelectAllPayment_ExaminationActByExamActId_And_ExaminationID(act.Id, unpaid.Id));
            Assert.Contains(actPayments.GetListPayment_ExaminationActByDate(Day.Date, Day.Date.AddDays(1)), p => p.Id == paid.Id);
            Assert.Equal(new[] { paid.Id }, Ids(actPayments.SelectAllPayment_ExaminationActReceiptExpenseId(receipt.Id), p => p.Id));

            // Whole days: the 23:30 receipt is in its day, the next day's receipt is not.
            var receipts = f.CreateReceipt_ExpenseDAO();
            Assert.Contains(receipts.SelectAllReceipt_ExpenseByDateTime(Day.Date, Day.Date), r => r.Id == receipt.Id);
            Assert.DoesNotContain(receipts.SelectAllReceipt_ExpenseByDateTime(Day.Date, Day.Date), r => r.Id == nextDay.Id);
            // With start and end both at Day's 23:30, the receipt stamped exactly then is found
            // and the next day's is not.
            Assert.Equal(new[] { receipt.Id }, Ids(receipts.SelectAllReceipt_ExpenseByDateTimePatientId(Day, Day, patient.Id), r => r.Id));
            // Without a date filter, both of the patient's receipts are listed.
            Assert.Equal(new[] { receipt.Id, nextDay.Id }, Ids(receipts.SelectAllReceipt_Expense_ByIdPatient(patient.Id), r => r.Id));
        }

        [Fact]
        public void OtherReceivingAndSpendingAreSplitByIsReceiveAndFoundByKind()
        {
            DAOFactory f = TestDatabase.Factory();
            string name = TestDatabase.Unique("other");
            ExpenseOtherEntity expenseKind = new ExpenseOtherEntity { ExpenseOtherName = name + "exp" };
            ReceiveOtherEntity receiveKind = new ReceiveOtherEntity { ReceiveOtherName = name + "rec" };
            f.CreateExpenseOtherDAO().Save(expenseKind);
            f.CreateReceiveOtherDAO().Save(receiveKind);
            Receipt_ExpenseEntity receipt = NewReceipt(f, null, Day);

            var dao = f.CreateOtherReceiving_SpendingDAO();
            // IsReceive 0 marks the row the IN searches find and 1 the row the OUT searches find;
            // each row carries only its own kind id.
            OtherReceiving_SpendingEntity inRow = new OtherReceiving_SpendingEntity
            {
                Name = name + " in", IsReceive = 0, DateReceiving = Day, Receipt_Expense = receipt, ReceiveOtherID = receiveKind.Id
            };
            OtherReceiving_SpendingEntity outRow = new OtherReceiving_SpendingEntity
            {
                Name = name + " out", IsReceive = 1, DateReceiving = Day, Receipt_Expense = receipt, ExpenseOtherID = expenseKind.Id
            };
            dao.Save(inRow);
            dao.Save(outRow);

            Assert.Equal(new[] { inRow.Id }, Ids(dao.SearchByNameIN(name), r => r.Id));
            Assert.Equal(new[] { outRow.Id }, Ids(dao.SearchByNameOUT(name), r => r.Id));
            Assert.Equal(new[] { inRow.Id }, Ids(dao.SearchByNameDateIN(name, Day.Date, Day.Date), r => r.Id));
            Assert.Equal(new[] { outRow.Id }, Ids(dao.SearchByNameDateOUT(name, Day.Date, Day.Date), r => r.Id));
            // Both rows are dated Day, so a range over the two following days finds nothing.
            Assert.Empty(dao.SearchByNameDateOUT(name, Day.Date.AddDays(1), Day.Date.AddDays(2)));
            int[] both = Ids(new[] { inRow, outRow }, r => r.Id);
            // By receipt, the IN and OUT queries both return both rows; unlike the name searches
            // they do not split on IsReceive.
            Assert.Equal(both, Ids(dao.SelectAllOtherReceving_SpendingINbyReceiptExpenseId(receipt.Id), r => r.Id));
            Assert.Equal(both, Ids(dao.SelectAllOtherReceving_SpendingOUTbyReceiptExpenseId(receipt.Id), r => r.Id));
            Assert.Equal(new[] { outRow.Id }, Ids(dao.SelectAllOtherReceiving_SpendingByIdExpenseOther(expenseKind.Id), r => r.Id));
            Assert.Equal(new[] { inRow.Id }, Ids(dao.SelectAllOtherReceiving_SpendingByIdReceiveOther(receiveKind.Id), r => r.Id));

            Assert.Equal(new[] { expenseKind.Id }, Ids(f.CreateExpenseOtherDAO().SelectExpenseOtherByName(name), e => e.Id));
            Assert.Equal(new[] { receiveKind.Id }, Ids(f.CreateReceiveOtherDAO().SelectReceiveOtherByName(name), e => e.Id));
        }

        [Fact]
        public void LabExpensesAreFoundByLabMaterialPeopleCodeAndWholeDays()
        {
            DAOFactory f = TestDatabase.Factory();
            SupplierEntity lab = new SupplierEntity { Supplier_Name = TestDatabase.Unique("lab"), Is_Supplier_Labo = 1 };
            SupplierEntity otherLab = new SupplierEntity { Supplier_Name = TestDatabase.Unique("lab"), Is_Supplier_Labo = 1 };
            MaterialsEntity material = new MaterialsEntity { MaterialsName = TestDatabase.Unique("mat") };
            MaterialsEntity otherMaterial = new MaterialsEntity { MaterialsName = TestDatabase.Unique("mat") };
            // otherLab first, so lab's and material's ids differ and swapped bindings would show.
            f.CreateSupplierDAO().Save(otherLab);
            f.CreateSupplierDAO().Save(lab);
            f.CreateMaterialsDAO().Save(material);
            f.CreateMaterialsDAO().Save(otherMaterial);
            EmployeeEntity employee = new EmployeeEntity { FirstName = "Lab", Name = TestDatabase.Unique("emp"), Birthday = Day, DateJoin = Day };
            f.CreateEmployeeDAO().Save(employee);
            PatientEntity patient = NewPatient(f);

            var dao = f.CreateExpenseLaboDAO();
            // The first expense is late on Day; the second is the next day, at another lab with another material.
            ExpenseLaboEntity first = new ExpenseLaboEntity
            {
                Expense_Date = Day, Expense_Labo_Code = TestDatabase.Unique("code"), SupplierEntity = lab,
                MaterialEntity = material, PatientEntity = patient, EmployeeEntity = employee
            };
            ExpenseLaboEntity second = new ExpenseLaboEntity
            {
                Expense_Date = Day.AddHours(1), Expense_Labo_Code = TestDatabase.Unique("code"), SupplierEntity = otherLab,
                MaterialEntity = otherMaterial, PatientEntity = patient, EmployeeEntity = employee
            };
            dao.Save(first);
            dao.Save(second);
            int[] one = { first.Id };
            int[] both = { first.Id, second.Id };
            DateTime d = Day.Date;

            // Day.AddHours(1) is 2031-03-15 00:30, so the range d to d holds first but not second,
            // while d to d plus one day holds both.
            Assert.Contains(dao.SelectAllExpenseLaboByDateTime(d, d), e => e.Id == first.Id);
            Assert.DoesNotContain(dao.SelectAllExpenseLaboByDateTime(d, d), e => e.Id == second.Id);
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdLabo(lab.Id), e => e.Id));
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByExpenseCode(first.Expense_Labo_Code), e => e.Id));
            Assert.Equal(both, Ids(dao.SelectAllExpenseLabo_ByPatientID(patient.Id), e => e.Id));
            Assert.Equal(both, Ids(dao.SelectAllExpenseLabo_ByEmployeeID(employee.Id), e => e.Id));
            // The patient's Name is unique, so searching by it returns both of this patient's
            // expenses.
            Assert.Equal(both, Ids(dao.SelectAllExpenseLabo_ByPatientName(patient.Name), e => e.Id));
            // Lab and material must both match: lab with otherMaterial finds nothing, since
            // otherMaterial was only used with otherLab.
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdLaboAndIdMaterial(lab.Id, material.Id), e => e.Id));
            Assert.Empty(dao.SelectAllExpenseLabo_ByIdLaboAndIdMaterial(lab.Id, otherMaterial.Id));
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdMaterialLabo(material.Id), e => e.Id));

            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdDateTimeLabo(lab.Id, d, d), e => e.Id));
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdDateTimeEmployeeID(employee.Id, d, d), e => e.Id));
            Assert.Equal(both, Ids(dao.SelectAllExpenseLabo_ByIdDateTimeEmployeeID(employee.Id, d, d.AddDays(1)), e => e.Id));
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByIdDateTimeMaterialLabo(material.Id, d, d), e => e.Id));
            Assert.Equal(one, Ids(dao.SelectAllExpenseLabo_ByDateTimeIdLaboIdMaterial(lab.Id, material.Id, d, d), e => e.Id));
            // otherLab has an expense in this two-day range but only with otherMaterial, so
            // pairing it with material stays empty.
            Assert.Empty(dao.SelectAllExpenseLabo_ByDateTimeIdLaboIdMaterial(otherLab.Id, material.Id, d, d.AddDays(1)));
        }
    }
}
