/*
 * Recommended resource row with an Id and a Name, which the tests search by prefix.
 */
namespace Entities
{
    /// <summary>
    /// A recommended resource.
    /// </summary>
    public class RecommendedResourcesEntity
    {
        public RecommendedResourcesEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
    }
}
