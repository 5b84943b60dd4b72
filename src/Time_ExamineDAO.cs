using System.Data.OleDb;

using Entities;
using ExceptionTranslator;
using DAOInterfaces;
using DAOInterfaces.Base;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Type;
using NHibernate.Criterion;
using log4net;
using AppcationExceptions;
using HibernateDAO.Base;

namespace HibernateDAO
{
    /// <summary>
    /// Chuyên các phương thức truy cập cơ sở dữ liệu cho Time_ExamineEntity
    /// </summary>
    public class Time_ExamineDAO : BaseDAO<Time_ExamineEntity, int> , ITime_ExamineDAO 
    {
    }
}
