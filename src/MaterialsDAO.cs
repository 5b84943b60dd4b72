/*
 * Adds a name search for materials to the generic int-keyed BaseDAO, using one session per call
 * that is closed on both the success and failure paths.
 */
using System;
using System.Collections.Generic;
using DAOInterfaces;
using HibernateDAO.Base;
using Entities;
using NHibernate;
using HibernateDAO.Transactions;

namespace HibernateDAO
{
    public class MaterialsDAO : BaseDAO<MaterialsEntity, int>, IMaterialsDAO
    {
        public IList<MaterialsEntity> SelectParamMaterialByName(string name)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM MaterialsEntity as entity WHERE entity.MaterialsName LIKE :name ";

                IQuery query = session.CreateQuery(hql);

                // Wrapping the name in % makes it a substring match: "gauze" finds "Sterile gauze
                // pad", and an empty name matches every non-null name.
                query.SetString("name", "%" + name + "%");

                IList<MaterialsEntity> response = query.List<MaterialsEntity>();
                // List has already loaded the rows, so the session can close before the caller
                // reads them.
                session.Close();

                return response;
            }
            catch (ADOException e)
            {
                this.CloseSession(session);
                throw base.CheckDisConnection(e);
            }
            catch
            {
                this.CloseSession(session);
                AppcationExceptions.CommonException exception = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                exception.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw exception;
            }
        }
    }
}
