using System;
using HibernateDAO.Base;
using NHibernate;
using AppcationExceptions;
using ExceptionTranslator;
using DAOInterfaces;
using NHibernate.Criterion;
using Entities;

namespace HibernateDAO
{
    #region Course_ExamineDAO
    /// <summary>
    /// HibernateDAO : Course_ExamineDAO
    /// EntityType   : Course_ExamineEntity
    /// PrimaryType  : Int32
    /// </summary>
    public class Course_ExamineDAO
        : BaseDAO<Course_ExamineEntity, int>, ICourse_ExamineDAO
    {
    }

    #endregion
}
