/*
 * Reads the link rows between param prescriptions and medicines. Each row has a composite key
 * ParamPrescription_MedicinePK made of ParamPrescriptionID and MedicineID. One method lists every
 * link for a prescription by matching one key part. The other replaces the base SelectById with an
 * HQL query on both key parts. Both close the session before returning and translate failures the
 * same way.
 */
using System;
using System.Collections.Generic;

using Entities;
using Entities.PrimaryKeys;

using NHibernate;
using log4net;

using DAOInterfaces.Base;
using DAOInterfaces;

using HibernateDAO.Base;

namespace HibernateDAO
{
    public class ParamPrescription_MedicineDAO : BaseDAO<ParamPrescription_MedicineEntity, ParamPrescription_MedicinePK>, IParamPrescription_MedicineDAO
    {
        public IList<ParamPrescription_MedicineEntity> SelectByParamPrescriptionID(int paramPrescriptionID)
        {
            ISession session = createSession();
            try
            {
                // Here entity.Id is the composite key, so Id.ParamPrescriptionID filters on one of
                // its two parts.
                string sql = "FROM ParamPrescription_MedicineEntity as entity WHERE entity.Id.ParamPrescriptionID = ?";
                IQuery query = session.CreateQuery(sql);
                query.SetInt32(0, paramPrescriptionID);
                IList<ParamPrescription_MedicineEntity> list = query.List<ParamPrescription_MedicineEntity>();
                session.Close();
                return list;
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
        
        /// <summary>
        /// Looks up a row by matching both key parts explicitly. UniqueResult returns null when no
        /// row matches.
        /// </summary>
        public override ParamPrescription_MedicineEntity SelectById(ParamPrescription_MedicinePK id)
        {
            ISession session = createSession();
            try
            {
                String sql = "FROM ParamPrescription_MedicineEntity as entity WHERE (entity.Id.MedicineID=?)" +
                             " AND (entity.Id.ParamPrescriptionID=?)";
                IQuery query = session.CreateQuery(sql);

                // Index 0 is MedicineID and index 1 is ParamPrescriptionID, following the order of
                // the ? marks. A null id throws here; the general catch reports that as a read
                // error.
                query.SetInt32(0, id.MedicineID);
                query.SetInt32(1, id.ParamPrescriptionID);

                ParamPrescription_MedicineEntity entity = query.UniqueResult<ParamPrescription_MedicineEntity>();
                session.Close();
                return entity;
            }
            catch (ADOException adoEx)
            {
                CloseSession(session);
                throw CheckDisConnection(adoEx);
            }
            catch
            {
                CloseSession(session);
                AppcationExceptions.CommonException ex = new AppcationExceptions.CommonException("Không thể đọc được dữ liệu!", "BaseDAO", "Delete(EntityType entity,TransactionState state)");
                ex.ErrorCode = (int)AppcationExceptions.ExceptionCode.ErrorSqlSelect;
                throw ex;
            }
        }
    }
}
