/*
 * Entity row recording an override against one answer, with the active flag and audit columns that
 * the other tables share.
 */
namespace clsPRIRATORScannerDomainModel.Model
{
    using System;

    public class tblAnswerOverride : IEntity
    {
        public EntityState EntityState { get; set; }

        public int AnswerOverrideID { get; set; }
        public int AnswerID { get; set; }
        public bool Active { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public string ModifiedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }

        /// <summary>
        /// Navigation to the overridden answer, whose key is held in AnswerID.
        /// </summary>
        public virtual tblAnswer tblAnswer { get; set; }
    }
}
