/*
 * Loads FunctionEntity records for a set of module ids given as one comma-separated string, sorted
 * by DisplayOrder. ParseIdList turns that string into typed values, which NHibernate binds to an
 * IN list.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Cfg;
using DAOInterfaces;
using Entities;
using System.Collections;
using HibernateDAO.Base;
using AppcationExceptions ;
using ExceptionTranslator;

namespace HibernateDAO
{
    public class FunctionDAO : BaseDAO<FunctionEntity, System.String>, IFunctionDAO
    {
        /// <summary>
        /// Overrides the base class's OrderProperty with DisplayOrder, the same property
        /// SelectAllByModuleIDList sorts on.
        /// </summary>
        public override string OrderProperty
        {
            get { return "DisplayOrder"; }
        }
        #region IFunctionDAO Members

        public IList<FunctionEntity> SelectAllByModuleIDList(string moduleIDList)
        {
            ISession session = createSession();
            try
            {
                string queryString = "FROM FunctionEntity AS functionEntity WHERE  functionEntity.Module.Id IN ( :moduleIds )  ORDER BY functionEntity.DisplayOrder ASC ";
                IQuery query = session.CreateQuery(queryString);
                // The parsed values are bound as a parameter list, so each becomes its own bound
                // value in the IN clause rather than being pasted into the query text.
                query.SetParameterList("moduleIds", ParseIdList(moduleIDList));
                return query.List<FunctionEntity>();
            }
            catch (ADOException e)
            {
                CloseSession(session);
                throw CheckDisConnection(e);
            }
            catch
            {
                CloseSession(session);
                CommonException Exception = new CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                Exception.ErrorCode = (int)ExceptionCode.ErrorSqlSelect;
                throw Exception;
            }
        }

        /// <summary>
        /// Splits on every comma and trims each part. A part wrapped in single quotes loses them
        /// and has doubled quotes undone; a part that parses as an integer becomes an Int32;
        /// anything else stays a string. For example, "1, 'AB', 'O''K', x" gives 1, "AB", "O'K",
        /// "x", and "'12'" stays the string "12". An empty input yields one empty string, and a
        /// comma inside quotes still splits. A null list throws inside the caller's try and
        /// surfaces as a CommonException.
        /// </summary>
        private static ArrayList ParseIdList(string list)
        {
            ArrayList values = new ArrayList();
            foreach (string part in list.Split(','))
            {
                string item = part.Trim();
                int number;
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    values.Add(item.Substring(1, item.Length - 2).Replace("''", "'"));
                }
                else if (Int32.TryParse(item, out number))
                {
                    values.Add(number);
                }
                else
                {
                    values.Add(item);
                }
            }
            return values;
        }
        #endregion
    }
}
