/*
 * Lists the supplier-material links of one supplier in one session, which is closed once the list
 * has been read. Errors go to CheckDisConnection for an ADOException, and any other failure
 * becomes a CommonException coded ErrorSqlSelect.
 */
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;
using Entities.PrimaryKeys;
using Entities.TOs;
using Entities.Commons;

using DAOInterfaces;

using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    public class Supplier_MaterialsDAO : BaseDAO<Supplier_MaterialsEntity, Supplier_MaterialsPK>, ISupplier_MaterialsDAO
    {
        public IList<Supplier_MaterialsEntity> SelectSupplier_MaterialsByIdSupplier(int idSupplier)
        {            
            ISession session = createSession();
            try
            {
                // Matches on the Supplier association's Id; the results are whole entities keyed
                // by Supplier_MaterialsPK, and an unknown supplier gives an empty list.
                string HQL = "FROM Supplier_MaterialsEntity as entity WHERE entity.Supplier.Id = ? ";

                IQuery query = session.CreateQuery(HQL);                
                    query.SetInt32(0, idSupplier);

                IList<Supplier_MaterialsEntity> list = query.List<Supplier_MaterialsEntity>();
                //Select and close session, this work is over
                session.Close();
                return list;
            }
            catch (ADOException adoEx) { CloseSession(session); throw CheckDisConnection(adoEx); }
            catch
            {
                CloseSession(session);
                CommonException sqlE = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                sqlE.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw sqlE;
            }
        }               
    }
}
