/*
 * Pairs a receive date with one material under an integer key; every member is virtual, so a proxy
 * subclass can override it.
 */
using System;

namespace Entities
{
    /// <summary>
    /// A receipt of a material.
    /// </summary>
    public class AdditionalMaterialEntity
    {
        public AdditionalMaterialEntity()
        {
        }

        public virtual int Id { get; set; }
        public virtual DateTime DateReceive { get; set; }
        public virtual MaterialsEntity Material { get; set; }
    }
}
