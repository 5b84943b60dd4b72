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
    /// <summary>
    /// NHibernate-backed factory. InitFactory must run before any DAO or transaction call, since
    /// they all use the shared persistent object.
    /// </summary>
    public class DAOFactory : AbstractDAOFactory
    {
        public override void InitFactory(Entities.Commons.ConnectInfo connectinfo)
        {
            // The persistent object is set up before the transaction manager, because transaction
            // calls fetch sessions from it.
            PersistentObject.InitPersistent(connectinfo);
            TransactionManager.Init();
        }

        /// <summary>
        /// Tests the given connection settings on a separate persistent object, leaving the shared
        /// one untouched.
        /// </summary>
        public override bool checkConnection(Entities.Commons.ConnectInfo connectinfo)
        {
            ISession session = null;
            try
            {
                PersistentObject persistent = PersistentObject.getPersistentToCheck(connectinfo);
                session = persistent.createSession();
                // Any connection the session already holds is closed first, so the explicit Open
                // below starts from a closed state.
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
                // Database-level failures are reported as a connection failure rather than a raw
                // NHibernate error.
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
        /// Same probe as the overload above, but against the shared persistent object configured by
        /// InitFactory.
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
        /// Each Create method returns a new DAO instance on every call, with no caching.
        /// </summary>
        public override IUserDAO CreateUserDAO()
        {
            IUserDAO userDAO = new UserDAO();
            return userDAO;
        }

        public override IGroupDAO CreateGroupDAO()
        {
            IGroupDAO groupDAO = new GroupDAO();
            return groupDAO;
        }

        public override IGroup_PermissionDAO CreateGroup_PermissionDAO()
        {
            IGroup_PermissionDAO group_PermissionDAO = new Group_PermissionDAO();
            return group_PermissionDAO;
        }

        public override IFunctionDAO CreateFunctionDAO()
        {
            IFunctionDAO functionDAO = new FunctionDAO();
            return functionDAO;
        }

        public override IAccess_LevelDAO CreateAccess_LevelDAO()
        {
            IAccess_LevelDAO access_LevelDAO = new Access_LevelDAO();
            return access_LevelDAO;
        }

        public override ITypeActionIDAO CreateTypeActionDAO()
        {
            ITypeActionIDAO typeActionDAO = new TypeActionDAO();
            return typeActionDAO;
        }

        public override IModuleDAO CreateModuleDAO()
        {
            IModuleDAO moduleDAO = new ModuleDAO();
            return moduleDAO;
        }

        public override IAdditional_User_PermissionDAO CreateAdditional_User_PermissionDAO()
        {
            IAdditional_User_PermissionDAO additional_User_PermissionDAO = new Additional_User_PermissionDAO();
            return additional_User_PermissionDAO;
        }

        public override IPatientDAO CreatePatientDAO()
        {
            IPatientDAO patientDAO = new PatientDAO();
            return patientDAO;
        }

        public override IProfessionDAO CreateProfessionDAO()
        {
            IProfessionDAO professionDAO = new ProfessionDAO();
            return professionDAO;
        }

        public override IChairDAO CreateChairDAO()
        {
            IChairDAO chairDAO = new ChairDAO();
            return chairDAO;
        }

        public override IMedicineDAO CreateMedicineDAO()
        {
            IMedicineDAO medicineDAO = new MedicineDAO();
            return medicineDAO;
        }

        public override IEmployeeDAO CreateEmployeeDAO()
        {
            IEmployeeDAO employeeDAO = new EmployeeDAO();
            return employeeDAO;
        }

        public override IMaterialsDAO CreateMaterialsDAO()
        {
            IMaterialsDAO materialsDAO = new MaterialsDAO();
            return materialsDAO;
        }

        public override IAdditionalMaterialDAO CreateAdditionalMaterialDAO()
        {
            IAdditionalMaterialDAO additionalMaterialDAO = new AdditionalMaterialDAO();
            return additionalMaterialDAO;
        }

        public override ICourse_ExamineDAO CreateCourse_ExamineDAO()
        {
            ICourse_ExamineDAO coure_ExamineDAO = new Course_ExamineDAO();
            return coure_ExamineDAO;

        }

        public override ITime_ExamineDAO CreateTime_ExamineDAO()
        {
            ITime_ExamineDAO time_ExamineDAO = new Time_ExamineDAO();
            return time_ExamineDAO;
        }

        public override IPrescriptionDAO CreatePrescriptionDAO()
        {
            IPrescriptionDAO prescriptionDAO = new PrescriptionDAO();
            return prescriptionDAO;
        }

        public override IPrescription_DetailDAO CreatePrescription_DetailDAO()
        {
            IPrescription_DetailDAO prescription_DetailDAO = new Prescription_DetailDAO();
            return prescription_DetailDAO;
        }

        public override IParamActDAO CreateParamActDAO()
        {
            IParamActDAO paramActDAO = new ParamActDAO();
            return paramActDAO;
        }

        public override IParamAct_MaterialsDAO CreateParamAct_MaterialsDAO()
        {
            IParamAct_MaterialsDAO param_Act_MaterialsDAO = new ParamAct_MaterialsDAO();
            return param_Act_MaterialsDAO;
        }

        public override ISupplier_MaterialsDAO CreateSupplier_MaterialsDAO()
        {
            ISupplier_MaterialsDAO supplier_MaterialsDAO = new Supplier_MaterialsDAO();
            return supplier_MaterialsDAO;
        }

        public override IAppointmentDAO CreateAppointmentDAO()
        {
            IAppointmentDAO appointmentDAO = new AppointmentDAO();
            return appointmentDAO;
        }

        public override IExaminationDAO CreateExaminationDAO()
        {
            IExaminationDAO examinationDAO = new ExaminationDAO();
            return examinationDAO;
        }

        public override IExamination_ActDAO CreateExamination_ActDAO()
        {
            IExamination_ActDAO examination_ActDAO = new Examination_ActDAO();
            return examination_ActDAO;
        }

        public override IParamPrescriptionDAO CreateParamPrescriptionDAO()
        {
            IParamPrescriptionDAO paramPrescriptionDAO = new ParamPrescriptionDAO();
            return paramPrescriptionDAO;
        }

        public override IParamPrescription_MedicineDAO CreateParamPrescription_MedicineDAO()
        {
            IParamPrescription_MedicineDAO paramPrescription_MedicineDAO = new ParamPrescription_MedicineDAO();
            return paramPrescription_MedicineDAO;
        }

        public override IAdditionalPayrollDAO CreateAdditionalPayrollDAO()
        {
            IAdditionalPayrollDAO additionalPayrollDAO = new AdditionalPayrollDAO();
            return additionalPayrollDAO;
        }

        public override IExamineType_ParamActDAO CreateExamineType_ParamActDAO()
        {
            IExamineType_ParamActDAO examineType_ParamActDAO = new ExamineType_ParamActDAO();
            return examineType_ParamActDAO;
        }

        public override IExamineTypeDAO CreateExamineTypeDAO()
        {
            IExamineTypeDAO examineTypeDAO = new ExamineTypeDAO();
            return examineTypeDAO;
        }

        public override IPayrollDAO CreatePayrollDAO()
        {
            IPayrollDAO payrollDAO = new PayrollDAO();
            return payrollDAO;
        }

        public override ISalaryDAO CreateSalaryDAO()
        {
            ISalaryDAO salaryDAO = new SalaryDAO();
            return salaryDAO;
        }

        public override ISubtractPayrollDAO CreateSubtractPayrollDAO()
        {
            ISubtractPayrollDAO subtractPayrollDAO = new SubtractPayrollDAO();
            return subtractPayrollDAO;
        }

        public override ICommonDebtDAO CreateCommonDebtDAO()
        {
            ICommonDebtDAO commonDebtDAO = new CommonDebtDAO();
            return commonDebtDAO;
        }

        public override IExamination_PaymentDAO CreateExamination_PaymentDAO()
        {
            IExamination_PaymentDAO examination_PaymentDAO = new Examination_PaymentDAO();
            return examination_PaymentDAO;
        }

        public override IOtherReceiving_SpendingDAO CreateOtherReceiving_SpendingDAO()
        {
            IOtherReceiving_SpendingDAO otherReceiving_SpendingDAO = new OtherReceiving_SpendingDAO();
            return otherReceiving_SpendingDAO;
        }

        public override IPaymentRecordDAO CreatePaymentRecordDAO()
        {
            IPaymentRecordDAO paymentRecordDAO = new PaymentRecordDAO();
            return paymentRecordDAO;
        }

        public override IReceipt_ExpenseDAO CreateReceipt_ExpenseDAO()
        {
            IReceipt_ExpenseDAO receipt_ExpenseDAO = new Receipt_ExpenseDAO();
            return receipt_ExpenseDAO;
        }

        public override IPayment_ExaminationActDAO CreatePayment_ExaminationActDAO()
        {
            IPayment_ExaminationActDAO payment_ExaminationActDAO = new Payment_ExaminationActDAO();
            return payment_ExaminationActDAO;
        }

        public override IAct_MaterialsDAO CreateAct_MaterialsDAO()
        {
            IAct_MaterialsDAO act_materialsDAO = new Act_MaterialsDAO();
            return act_materialsDAO;
        }

        public override IClinicalRecordDAO CreateClinicalRecordDAO()
        {
            IClinicalRecordDAO clinicalRecordDAO = new ClinicalRecordDAO();
            return clinicalRecordDAO;
        }

        public override IDiagnosisDAO CreateDiagnosisDAO()
        {
            IDiagnosisDAO diagnosisDAO = new DiagnosisDAO();
            return diagnosisDAO;
        }

        public override IExpenseOtherDAO CreateExpenseOtherDAO()
        {
            IExpenseOtherDAO expenseOtherDAO = new ExpenseOtherDAO();
            return expenseOtherDAO;
        }

        public override IReceiveOtherDAO CreateReceiveOtherDAO()
        {
            IReceiveOtherDAO receiveOtherDAO = new ReceiveOtherDAO();
            return receiveOtherDAO;
        }

        public override INationalDAO CreateNationalDAO()
        {
            INationalDAO nationalDAO = new NationalDAO();
            return nationalDAO;
        }

        public override IProvinceDAO CreateProvinceDAO()
        {
            IProvinceDAO provinceDAO = new ProvinceDAO();
            return provinceDAO;
        }

        public override IDistrictDAO CreateDistrictDAO()
        {
            IDistrictDAO districtDAO = new DistrictDAO();
            return districtDAO;
        }

        public override IPatient_ClinicalRecordDAO CreatePatient_ClinicalRecordDAO()
        {
            IPatient_ClinicalRecordDAO patient_ClinicalRecordDAO = new Patient_ClinicalRecordDAO();
            return patient_ClinicalRecordDAO;
        }

        public override IConfigurationDAO CreateConfigurationDAO()
        {
            IConfigurationDAO configurationDAO = new ConfigurationDAO();
            return configurationDAO;
        }

        /// <summary>
        /// This method and createRecommendedResourcesDAO use a lower-case name, matching the
        /// abstract factory members they override.
        /// </summary>
        public override IRelativeParamActeDAO createRelativeParamActeDAO()
        {
            IRelativeParamActeDAO relativeParamActeDAO = new RelativeParamActeDAO();
            return relativeParamActeDAO;
        }

        public override IRecommendedResourcesDAO createRecommendedResourcesDAO()
        {
            IRecommendedResourcesDAO recommendedResourcesDAO = new RecommendedResourcesDAO();
            return recommendedResourcesDAO;
        }
        public override ISupplierDAO CreateSupplierDAO()
        {
            ISupplierDAO supplierDAO = new SupplierDAO();
            return supplierDAO;
        }

        public override IInsuranceBranchDAO CreateInsuranceBranchDAO()
        {
            IInsuranceBranchDAO insuranceBranchDAO = new InsuranceBranchDAO();
            return insuranceBranchDAO;
        }

        public override IExpenseLaboDAO CreateExpenseLaboDAO()
        {
            IExpenseLaboDAO expenseLaboDAO = new ExpenseLaboDAO();
            return expenseLaboDAO;
        }

        public override ILogsDAO CreateLogDAO()
        {
            ILogsDAO logsDAO = new LogsDAO();
            return logsDAO;
        }
    }
}
