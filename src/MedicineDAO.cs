/*
 * Medicine data access over the int-keyed BaseDAO: a save-or-update, two substring searches, a
 * lookup by code, and a lookup through ParamPrescription_MedicineEntity. Each read opens its own
 * session and closes it after loading the result. On failure it closes the session and translates
 * the error: an ADOException goes through CheckDisConnection, and anything else becomes a
 * CommonException with ErrorSqlSelect. SaveOrUpdate instead rethrows its error unchanged.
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
    public class MedicineDAO : BaseDAO<MedicineEntity, int>, IMedicineDAO
    {
        /// <summary>
        /// The existence check by Id decides between Save for a new row and Update for an existing
        /// one. A failure rolls the transaction back, closes the session and is rethrown as it is.
        /// </summary>
        public void SaveOrUpdate(MedicineEntity entity)
        {
            ISession session = this.createSession();
            try
            {
                session.Transaction.Begin();
                // An entity whose Id matches no row is saved as new. For example, Id 0 with no row
                // 0 goes to Save, while Id 12 with row 12 present goes to Update.
                MedicineEntity dbEntity = this.SelectById(entity.Id);
                if (dbEntity == null)
                {
                    session.Save(entity);
                }
                else
                {
                    session.Update(entity);
                }
                session.Transaction.Commit();
                session.Close();
            }
            catch
            {
                this.CloseSession(session);
                throw;
            }
        }

        /// <summary>
        /// Substring match on MedicineName. An empty or null name becomes %% and returns every
        /// medicine with a non-null name.
        /// </summary>
        public IList<MedicineEntity> SelectMedicineRecordByName(string name)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM MedicineEntity as entity WHERE entity.MedicineName LIKE :name ";

                IQuery query = session.CreateQuery(hql);

                query.SetString("name", "%" + name + "%");

                IList<MedicineEntity> response = query.List<MedicineEntity>();
                // The loaded list outlives the session, so closing before the return does not
                // empty it.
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

        /// <summary>
        /// Selects the Medicine side of each ParamPrescription_MedicineEntity whose composite key
        /// carries the given ParamPrescriptionID. No match gives an empty list.
        /// </summary>
        public IList<MedicineEntity> SelectAllMedicineByParamPrescriptionID(int paramPrescriptionID)
        {
            ISession session = this.createSession();
            try
            {
                // The single ? is a positional parameter, bound below at index 0.
                String hql = "SELECT medicine FROM ParamPrescription_MedicineEntity as entity INNER JOIN entity.Medicine as medicine WHERE entity.Id.ParamPrescriptionID = ? ";

                IQuery query = session.CreateQuery(hql);

                query.SetInt32(0, paramPrescriptionID);

                IList<MedicineEntity> list = query.List<MedicineEntity>();
                session.Close();
                return list;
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

        /// <summary>
        /// Both filters must match. Passing empty strings for both returns every medicine with a
        /// non-null code and name.
        /// </summary>
        public IList<MedicineEntity> SearchMedicine(string code, string name)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM MedicineEntity as entity WHERE entity.MedicineCode like :code AND entity.MedicineName like :name";

                IQuery query = session.CreateQuery(hql);

                // For example, "PA" and "" return the medicines whose code contains PA, whatever
                // their name.
                query.SetString("code", "%" + code + "%");
                query.SetString("name", "%" + name + "%");
                IList<MedicineEntity> list = query.List<MedicineEntity>();
                session.Close();
                return list;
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

        /// <summary>
        /// Finds at most one medicine by code. The code is not wrapped in %, so LIKE acts as an
        /// equality test unless the code itself holds % or _.
        /// </summary>
        public MedicineEntity SelectByCode(String code)
        {
            ISession session = this.createSession();
            try
            {
                String hql = "FROM MedicineEntity as entity WHERE entity.MedicineCode like :code ";

                IQuery query = session.CreateQuery(hql);

                query.SetString("code", code);

                // UniqueResult gives null when no row matches. More than one match throws, and
                // that error leaves through the general catch as a CommonException.
                MedicineEntity medicine = query.UniqueResult<MedicineEntity>();
                session.Close();
                return medicine;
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
