/*
 * Holds one configuration entry as a name and a value, both strings, with an integer id.
 */
namespace Entities
{
    /// <summary>
    /// A named configuration value.
    /// </summary>
    public class ConfigurationEntity
    {
        public ConfigurationEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string ConfigurationName { get; set; }
        public virtual string ConfigurationValue { get; set; }
    }
}
