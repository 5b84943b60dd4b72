/*
 * Declares the generic data contract that each entity DAO interface here extends, with EntityType
 * as the stored entity and IdType as its key. Reads come as plain calls and, for most of them, an
 * overload with a lazyState flag, and each write comes in a pair, one taking a TransactionState.
 */
using System.Collections.Generic;

namespace DAOInterfaces.Base
{
    /// <summary>Data methods every DAO offers for its entity type and id type.</summary>
    public interface IBaseDAO<EntityType, IdType>
    {
        EntityType SelectById(IdType id);
        EntityType SelectById(IdType id, bool lazyState);
        IList<EntityType> SelectAll();
        IList<EntityType> SelectAll(bool lazyState);
        IList<EntityType> SelectAllByResulftMax(bool lazyState, int max);
        /// <summary>
        /// The property is named by a string and the value is typed object, so one method serves
        /// any property type.
        /// </summary>
        IList<EntityType> SelectPropertyValueLike(string PropertyName, object like_Value, bool lazyState);
        IList<EntityType> SelectPropertyValueEqual(string PropertyName, object eq_Value);
        IList<EntityType> SelectPropertyValueEqual(string PropertyName, object eq_Value, bool lazyState);
        IList<EntityType> SelectPropertyValueBetween(string PropertyName, object low, object hi);
        void Save(EntityType entity);
        /// <summary>
        /// Each write method has this second overload that also takes a TransactionState.
        /// </summary>
        void Save(EntityType entity, DAOInterfaces.TransactionState state);
        void Update(EntityType entity);
        void Update(EntityType entity, DAOInterfaces.TransactionState state);
        void SaveOrUpdate(EntityType entity);
        void SaveOrUpdate(EntityType entity, DAOInterfaces.TransactionState state);
        void Delete(EntityType entity);
        void Delete(EntityType entity, DAOInterfaces.TransactionState state);
    }
}
