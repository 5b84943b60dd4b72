/*
 * Concrete DAO factory for the NHibernate layer. InitFactory sets up the shared PersistentObject
 * from the connection info and then installs this layer's TransactionManager. The two
 * checkConnection overloads test a connection by closing and reopening it, and they turn database
 * errors into DBConnectionException. Every Create method returns a new DAO instance on each call,
 * so the factory holds no DAO state of its own.
 */
using System;
using DAOInterfaces.Factories;
using DAOInterfaces;
using NHibernate;
using System.Data;
using System.Data.Common;
using AppcationExceptions.ConnectionException;
using HibernateDAO.Transactions;

namespace HibernateDAO.Factories
{
    public class DAOFactory : AbstractDAOFactory
    {
        /// <summary>
        /// Persistence is set up before TransactionManager.Init, which then replaces the static
        /// transaction handle with an instance of this layer's manager.
        /// </summary>
        public override void InitFactory(Entities.Commons.ConnectInfo connectinfo)
        {
            PersistentObject.InitPersistent(connectinfo);
            TransactionManager.Init();
        }

        /// <summary>
        /// Tests the connection info passed in, rather than the shared PersistentObject used by the
        /// parameterless overload.
        /// </summary>
        public override bool checkConnection(Entities.Commons.ConnectInfo connectinfo)
        {
            // Starts null so the catch blocks can tell whether createSession was reached before
            // the failure.
            ISession session = null;
            try
            {
                PersistentObject persistent = PersistentObject.getPersistentToCheck(connectinfo);
                session = persistent.createSession();
                // An already open connection is closed and reopened, so the check always performs
                // a fresh Open against the database.
                if (session.IsOpen)
                {
                    session.Connection.Close();
                }
                session.Connection.Open();
                // True only if the reopened connection reports Open.
                Boolean retValue = session.Connection.State == ConnectionState.Open;
                session.Close();
                return retValue;
            }
            catch (Exception e) when (e is ADOException || e is DbException)
            {
                // An ADOException or DbException is reported as DBConnectionException after the
                // session is closed. Any other error is rethrown after the same close.
                if (session != null) session.Close();
                throw new DBConnectionException();
            }
            catch (Exception e)
            {
                if (session != null) session.Close();
                throw e;
            }
        }

        /// <summary>
        /// Tests the shared PersistentObject, the same one TransactionManager uses. Unlike the
        /// overload above, createSession runs outside the try, so a failure there propagates
        /// untranslated.
        /// </summary>
        public override Boolean checkConnection()
        {
            PersistentObject persistent = PersistentObject.getPersistentObject();
            ISession session = persistent.createSession();
            try
            {
                if (session.IsOpen)
                {
                    session.Connection.Close();
                }
                session.Connection.Open();
                // The session is closed before returning, so no reopened connection is left behind
                // whichever value comes back.
                Boolean retValue = session.Connection.State == ConnectionState.Open;
                session.Close();
                return retValue;
            }
            catch (Exception e) when (e is ADOException || e is DbException)
            {
                session.Close();
                throw new DBConnectionException();
            }
            catch (Exception e)
            {
                session.Close();
                throw e;
            }
        }

        /// <summary>
        /// Each Create method builds a fresh instance on every call. A caller that wants to reuse a
        /// DAO has to keep the reference itself.
        /// </summary>
        public override IUserDAO CreateUserDAO()
        {
            return new UserDAO();
        }

        public override IGroupDAO CreateGroupDAO()
        {
            return new GroupDAO();
        }

        public override IGroup_PermissionDAO CreateGroup_PermissionDAO()
        {
            return new Group_PermissionDAO();
        }

        public override IFunctionDAO CreateFunctionDAO()
        {
            return new FunctionDAO();
        }

        /// <summary>
        /// Access_LevelDAO has no members of its own, so the returned object offers only what
        /// BaseDAO provides.
        /// </summary>
        public override IAccess_LevelDAO CreateAccess_LevelDAO()
        {
            return new Access_LevelDAO();
        }

        /// <summary>
        /// The returned interface is ITypeActionIDAO while the concrete class is TypeActionDAO.
        /// Like Access_LevelDAO, it adds nothing to BaseDAO.
        /// </summary>
        public override ITypeActionIDAO CreateTypeActionDAO()
        {
            return new TypeActionDAO();
        }

        public override IModuleDAO CreateModuleDAO()
        {
            return new ModuleDAO();
        }

        public override IAdditional_User_PermissionDAO CreateAdditional_User_PermissionDAO()
        {
            return new Additional_User_PermissionDAO();
        }

        public override IPatientDAO CreatePatientDAO()
        {
            return new PatientDAO();
        }

        public override IProfessionDAO CreateProfessionDAO()
        {
            return new ProfessionDAO();
        }

        public override IChairDAO CreateChairDAO()
        {
            return new ChairDAO();
        }

        /// <summary>
        /// MedicineDAO adds SaveOrUpdate, name and code searches, a lookup by code, and a lookup of
        /// medicines by ParamPrescription id.
        /// </summary>
        public override IMedicineDAO CreateMedicineDAO()
        {
            return new MedicineDAO();
        }

        public override IEmployeeDAO CreateEmployeeDAO()
        {
            return new EmployeeDAO();
        }

        /// <summary>
        /// MaterialsDAO adds only a substring search on the material name.
        /// </summary>
        public override IMaterialsDAO CreateMaterialsDAO()
        {
            return new MaterialsDAO();
        }

        public override IAdditionalMaterialDAO CreateAdditionalMaterialDAO()
        {
            return new AdditionalMaterialDAO();
        }

        public override ICourse_ExamineDAO CreateCourse_ExamineDAO()
        {
            return new Course_ExamineDAO();

        }

        public override ITime_ExamineDAO CreateTime_ExamineDAO()
        {
            return new Time_ExamineDAO();
        }

        public override IPrescriptionDAO CreatePrescriptionDAO()
        {
            return new PrescriptionDAO();
        }

        public override IPrescription_DetailDAO CreatePrescription_DetailDAO()
        {
            return new Prescription_DetailDAO();
        }

        public override IParamActDAO CreateParamActDAO()
        {
            return new ParamActDAO();
        }

        /// <summary>
        /// ParamAct_MaterialsDAO is keyed by ParamAct_MaterialsPK instead of int, so id-based calls
        /// take that composite key.
        /// </summary>
        public override IParamAct_MaterialsDAO CreateParamAct_MaterialsDAO()
        {
            return new ParamAct_MaterialsDAO();
        }

        public override ISupplier_MaterialsDAO CreateSupplier_MaterialsDAO()
        {
            return new Supplier_MaterialsDAO();
        }

        public override IAppointmentDAO CreateAppointmentDAO()
        {
            return new AppointmentDAO();
        }

        /// <summary>
        /// ExaminationDAO adds lookups by patient and the multi-filter SearchForExamination.
        /// </summary>
        public override IExaminationDAO CreateExaminationDAO()
        {
            return new ExaminationDAO();
        }

        public override IExamination_ActDAO CreateExamination_ActDAO()
        {
            return new Examination_ActDAO();
        }

        /// <summary>
        /// ParamPrescriptionDAO adds a code-and-name search, a lookup by code, and a search through
        /// examine types.
        /// </summary>
        public override IParamPrescriptionDAO CreateParamPrescriptionDAO()
        {
            return new ParamPrescriptionDAO();
        }

        public override IParamPrescription_MedicineDAO CreateParamPrescription_MedicineDAO()
        {
            return new ParamPrescription_MedicineDAO();
        }

        public override IAdditionalPayrollDAO CreateAdditionalPayrollDAO()
        {
            return new AdditionalPayrollDAO();
        }

        public override IExamineType_ParamActDAO CreateExamineType_ParamActDAO()
        {
            return new ExamineType_ParamActDAO();
        }

        public override IExamineTypeDAO CreateExamineTypeDAO()
        {
            return new ExamineTypeDAO();
        }

        /// <summary>
        /// PayrollDAO is keyed by the composite PayrollPK and adds per-employee checks and sums for
        /// a given month and year.
        /// </summary>
        public override IPayrollDAO CreatePayrollDAO()
        {
            return new PayrollDAO();
        }

        public override ISalaryDAO CreateSalaryDAO()
        {
            return new SalaryDAO();
        }

        public override ISubtractPayrollDAO CreateSubtractPayrollDAO()
        {
            return new SubtractPayrollDAO();
        }

        public override ICommonDebtDAO CreateCommonDebtDAO()
        {
            return new CommonDebtDAO();
        }

        public override IExamination_PaymentDAO CreateExamination_PaymentDAO()
        {
            return new Examination_PaymentDAO();
        }

        public override IOtherReceiving_SpendingDAO CreateOtherReceiving_SpendingDAO()
        {
            return new OtherReceiving_SpendingDAO();
        }

        public override IPaymentRecordDAO CreatePaymentRecordDAO()
        {
            return new PaymentRecordDAO();
        }

        public override IReceipt_ExpenseDAO CreateReceipt_ExpenseDAO()
        {
            return new Receipt_ExpenseDAO();
        }

        public override IPayment_ExaminationActDAO CreatePayment_ExaminationActDAO()
        {
            return new Payment_ExaminationActDAO();
        }

        public override IAct_MaterialsDAO CreateAct_MaterialsDAO()
        {
            return new Act_MaterialsDAO();
        }

        public override IClinicalRecordDAO CreateClinicalRecordDAO()
        {
            return new ClinicalRecordDAO();
        }

        public override IDiagnosisDAO CreateDiagnosisDAO()
        {
            return new DiagnosisDAO();
        }

        public override IExpenseOtherDAO CreateExpenseOtherDAO()
        {
            return new ExpenseOtherDAO();
        }

        public override IReceiveOtherDAO CreateReceiveOtherDAO()
        {
            return new ReceiveOtherDAO();
        }

        public override INationalDAO CreateNationalDAO()
        {
            return new NationalDAO();
        }

        public override IProvinceDAO CreateProvinceDAO()
        {
            return new ProvinceDAO();
        }

        public override IDistrictDAO CreateDistrictDAO()
        {
            return new DistrictDAO();
        }

        /// <summary>
        /// Keyed by the composite Patient_ClinicalRecordPK. The class adds no members beyond
        /// BaseDAO.
        /// </summary>
        public override IPatient_ClinicalRecordDAO CreatePatient_ClinicalRecordDAO()
        {
            return new Patient_ClinicalRecordDAO();
        }

        public override IConfigurationDAO CreateConfigurationDAO()
        {
            return new ConfigurationDAO();
        }

        /// <summary>
        /// The two lower-case create methods here override abstract members with the same spelling
        /// in AbstractDAOFactory.
        /// </summary>
        public override IRelativeParamActeDAO createRelativeParamActeDAO()
        {
            return new RelativeParamActeDAO();
        }

        public override IRecommendedResourcesDAO createRecommendedResourcesDAO()
        {
            return new RecommendedResourcesDAO();
        }
        public override ISupplierDAO CreateSupplierDAO()
        {
            return new SupplierDAO();
        }

        public override IInsuranceBranchDAO CreateInsuranceBranchDAO()
        {
            return new InsuranceBranchDAO();
        }

        public override IExpenseLaboDAO CreateExpenseLaboDAO()
        {
            return new ExpenseLaboDAO();
        }

        /// <summary>
        /// The method is named CreateLogDAO, but the class it returns is LogsDAO behind ILogsDAO.
        /// </summary>
        public override ILogsDAO CreateLogDAO()
        {
            return new LogsDAO();
        }
    }
}
