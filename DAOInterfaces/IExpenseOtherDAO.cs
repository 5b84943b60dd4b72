/*
 * Extends the Int32-keyed base DAO for ExpenseOtherEntity with a list lookup by name.
 */
using System;
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ExpenseOtherEntity.</summary>
    public interface IExpenseOtherDAO : IBaseDAO<ExpenseOtherEntity, Int32>
    {
        IList<ExpenseOtherEntity> SelectExpenseOtherByName(string name);
    }
}
