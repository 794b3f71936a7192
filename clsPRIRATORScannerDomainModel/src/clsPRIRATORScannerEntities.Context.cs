/*
 * Defines an eight-value entity state enum and an interface exposing it read-write.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    public enum EntityState
    {
        /// <summary>
        /// Value 0, so a default EntityState reads Unchanged.
        /// </summary>
        Unchanged,
        Added,
        Modified,
        Deleted,
        New,
        Created,
        Changed,
        Updated
    }  // EntityState

    public interface IEntity
    {
        EntityState EntityState { get; set; }
    } // IEntity

}
