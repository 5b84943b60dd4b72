/*
 * Extends the int-keyed base DAO for ConfigurationEntity with name-based lookups, a
 * delete-and-update call and license key queries.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for ConfigurationEntity.</summary>
    public interface IConfigurationDAO : IBaseDAO<ConfigurationEntity, int>
    {
        ConfigurationEntity SelectByName(string name);
        void DeleteAndUpdateConfigurationByConfigName(string configName, string value);
        IList<ConfigurationEntity> SelectAllPartLicenseKey(string licensekey_name);
        /// <summary>
        /// Takes a TransactionState, like the base write overloads.
        /// </summary>
        void DeleteLicenseKey(string name, DAOInterfaces.TransactionState state);
    }
}
