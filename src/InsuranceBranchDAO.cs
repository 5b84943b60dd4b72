/*
 * Finds InsuranceBranchEntity records whose Insurance_Branch_Name contains a given text, using one
 * HQL LIKE query on a fresh session that is closed after the list is read. Failures go through
 * CheckDisConnection or become a CommonException with ADO_DATA_READ_CANNOT.
 */
using System;
using System.Collections.Generic;
using HibernateDAO.Base;
using DAOInterfaces;
using Entities;
using NHibernate;
using NHibernate.Criterion;
using System.Data.Odbc;
using AppcationExceptions;
using ExceptionTranslator;

namespace HibernateDAO
{
    #region InsuranceBranchDAO
    /// <summary>
    /// HibernateDAO : InsuranceBranchDAO
    /// EntityType   : InsuranceBranchEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class InsuranceBranchDAO
        : BaseDAO<InsuranceBranchEntity, int>, IInsuranceBranchDAO
    {
        public IList<InsuranceBranchEntity> SelectInsuranceBranchByName(string name)
        {
            ISession s = createSession();

            try
            {
                string hql = "FROM InsuranceBranchEntity as entity WHERE entity.Insurance_Branch_Name LIKE :name ";
                IQuery q = s.CreateQuery(hql);
                // The text is wrapped in % on both sides for a substring match, so "Ha" becomes
                // "%Ha%". A null name gives "%%", which matches every non-null name, and any % or
                // _ passed by the caller also acts as a wildcard.
                q.SetString("name", "%" + name + "%");
                IList<InsuranceBranchEntity> listInsuranceBranchEntity = q.List<InsuranceBranchEntity>();
                s.Close();
                return listInsuranceBranchEntity;
            }
            catch (NHibernate.ADOException ex)
            {
                CloseSession(s);
                throw CheckDisConnection(ex);
            }
            catch
            {
                CloseSession(s);
                CommonException exceptionError = new CommonException("Không thể đọc được dữ liệu!",
                        "BaseDAO",
                        "Delete(EntityType entity,TransactionState state)");

                exceptionError.ErrorCode = (int)ErrorCodes.ADO_DATA_READ_CANNOT;
                throw exceptionError;
            }
        }
    }

    #endregion
}
