/*
 * Finds nations whose NationalName contains a given text, opening one session per call and closing
 * it once the list is read. Database errors go through CheckDisConnection; other failures become a
 * CommonException coded ErrorSqlSelect.
 */
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Type;
using NHibernate.Criterion;

using log4net;

using Entities;

using DAOInterfaces;

using HibernateDAO.Base;
using AppcationExceptions;

namespace HibernateDAO
{
    public class NationalDAO : BaseDAO<NationalEntity, int>, INationalDAO
    {
        public IList<NationalEntity> SelectNationalByName(string name)
        {            
            ISession session = createSession();
            try
            {
                string HQL = "FROM NationalEntity as entity WHERE entity.NationalName LIKE :name ";

                IQuery query = session.CreateQuery(HQL);                
                    // The text is wrapped as %name% for a substring match, so "an" finds any name
                    // containing it; a null name concatenates to "%%", which matches every
                    // non-null name.
                    query.SetString("name", "%" + name +"%");

                IList<NationalEntity> list = query.List<NationalEntity>();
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
