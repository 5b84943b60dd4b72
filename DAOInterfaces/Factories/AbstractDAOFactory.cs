/*
 * Defines the abstract factory that a data-access implementation subclasses to produce every DAO
 * the program uses. A caller passes connection details through InitFactory and can test
 * reachability either with explicit ConnectInfo or with the parameterless checkConnection. Each
 * Create method returns an interface from DAOInterfaces, so callers depend only on those contracts
 * and never on the concrete classes a subclass builds. Replacing the data layer means overriding
 * every abstract member here, since the class declares no default implementations.
 */
using System;

namespace DAOInterfaces.Factories
{
    /// <summary>Creates the DAOs of one data-access implementation.</summary>
    public abstract class AbstractDAOFactory
    {
        /// <summary>
        /// Receives the ConnectInfo describing the database to use; what the subclass keeps from it
        /// is up to that subclass.
        /// </summary>
        public abstract void InitFactory(Entities.Commons.ConnectInfo connectinfo);

        /// <summary>
        /// Tests the ConnectInfo passed in and returns the outcome as a bool, without needing
        /// InitFactory's details.
        /// </summary>
        public abstract bool checkConnection(Entities.Commons.ConnectInfo connectinfo);

        /// <summary>
        /// Takes no ConnectInfo, so it can only test against connection details the subclass
        /// already holds, such as those InitFactory was given.
        /// </summary>
        public abstract Boolean checkConnection();

        /// <summary>
        /// From here on, each method returns a new or shared DAO as the subclass decides, typed by
        /// its interface.
        /// </summary>
        public abstract IUserDAO CreateUserDAO();
        public abstract IGroupDAO CreateGroupDAO();
        public abstract IGroup_PermissionDAO CreateGroup_PermissionDAO();
        public abstract IFunctionDAO CreateFunctionDAO();
        public abstract IAccess_LevelDAO CreateAccess_LevelDAO();
        public abstract ITypeActionIDAO CreateTypeActionDAO();
        public abstract IModuleDAO CreateModuleDAO();
        public abstract IAdditional_User_PermissionDAO CreateAdditional_User_PermissionDAO();
        public abstract IPatientDAO CreatePatientDAO();
        public abstract IProfessionDAO CreateProfessionDAO();
        public abstract IChairDAO CreateChairDAO();
        public abstract IMedicineDAO CreateMedicineDAO();
        public abstract IEmployeeDAO CreateEmployeeDAO();
        public abstract IMaterialsDAO CreateMaterialsDAO();
        public abstract IAdditionalMaterialDAO CreateAdditionalMaterialDAO();
        public abstract ICourse_ExamineDAO CreateCourse_ExamineDAO();
        public abstract ITime_ExamineDAO CreateTime_ExamineDAO();
        public abstract IPrescriptionDAO CreatePrescriptionDAO();
        public abstract IPrescription_DetailDAO CreatePrescription_DetailDAO();
        public abstract IParamActDAO CreateParamActDAO();
        public abstract IParamAct_MaterialsDAO CreateParamAct_MaterialsDAO();
        public abstract ISupplier_MaterialsDAO CreateSupplier_MaterialsDAO();
        public abstract IAppointmentDAO CreateAppointmentDAO();
        public abstract IExaminationDAO CreateExaminationDAO();
        public abstract IExamination_ActDAO CreateExamination_ActDAO();
        public abstract IParamPrescriptionDAO CreateParamPrescriptionDAO();
        public abstract IParamPrescription_MedicineDAO CreateParamPrescription_MedicineDAO();
        public abstract IAdditionalPayrollDAO CreateAdditionalPayrollDAO();
        public abstract IExamineType_ParamActDAO CreateExamineType_ParamActDAO();
        public abstract IExamineTypeDAO CreateExamineTypeDAO();
        public abstract IPayrollDAO CreatePayrollDAO();
        public abstract ISalaryDAO CreateSalaryDAO();
        public abstract ISubtractPayrollDAO CreateSubtractPayrollDAO();
        public abstract ICommonDebtDAO CreateCommonDebtDAO();
        public abstract IExamination_PaymentDAO CreateExamination_PaymentDAO();
        public abstract IOtherReceiving_SpendingDAO CreateOtherReceiving_SpendingDAO();
        public abstract IPaymentRecordDAO CreatePaymentRecordDAO();
        public abstract IReceipt_ExpenseDAO CreateReceipt_ExpenseDAO();
        public abstract IPayment_ExaminationActDAO CreatePayment_ExaminationActDAO();
        public abstract IAct_MaterialsDAO CreateAct_MaterialsDAO();
        public abstract IClinicalRecordDAO CreateClinicalRecordDAO();
        public abstract IDiagnosisDAO CreateDiagnosisDAO();
        public abstract IExpenseOtherDAO CreateExpenseOtherDAO();
        public abstract IReceiveOtherDAO CreateReceiveOtherDAO();
        public abstract INationalDAO CreateNationalDAO();
        public abstract IProvinceDAO CreateProvinceDAO();
        public abstract IDistrictDAO CreateDistrictDAO();
        public abstract IPatient_ClinicalRecordDAO CreatePatient_ClinicalRecordDAO();
        public abstract IConfigurationDAO CreateConfigurationDAO();
        /// <summary>
        /// This method and the next start with a lowercase c, unlike the rest, and an overriding
        /// class must match that exact casing.
        /// </summary>
        public abstract IRelativeParamActeDAO createRelativeParamActeDAO();
        public abstract IRecommendedResourcesDAO createRecommendedResourcesDAO();
        public abstract ISupplierDAO CreateSupplierDAO();
        public abstract IInsuranceBranchDAO CreateInsuranceBranchDAO();
        public abstract IExpenseLaboDAO CreateExpenseLaboDAO();
        /// <summary>
        /// Named CreateLogDAO, yet it returns ILogsDAO, the contract for LogEntity.
        /// </summary>
        public abstract ILogsDAO CreateLogDAO();
    }
}
