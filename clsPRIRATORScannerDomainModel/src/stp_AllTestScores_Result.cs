/*
 * Holds one student per row with twenty-one nullable score columns, Score1 to Score21, side by
 * side rather than as a list. Adding a further score position means adding another property here
 * and in whatever fills it.
 */
using clsPRIRATORScannerDomainModel.Model;
using System;
namespace clsPRIRATORScannerDomainModel.Model
{
    public class stp_AllTestScores_Result
    {
        public int Studentid { get; set; }
        public string Studentnumber { get; set; }
        public string Studentname { get; set; }
        /// <summary>
        /// Each numbered score is a nullable decimal, so null is distinct from 0 and must be
        /// handled on its own when totaling or ranking.
        /// </summary>
        public Nullable<decimal> Score1 { get; set; }
        public Nullable<decimal> Score2 { get; set; }
        public Nullable<decimal> Score3 { get; set; }
        public Nullable<decimal> Score4 { get; set; }
        public Nullable<decimal> Score5 { get; set; }
        public Nullable<decimal> Score6 { get; set; }
        public Nullable<decimal> Score7 { get; set; }
        public Nullable<decimal> Score8 { get; set; }
        public Nullable<decimal> Score9 { get; set; }
        public Nullable<decimal> Score10 { get; set; }
        public Nullable<decimal> Score11 { get; set; }
        public Nullable<decimal> Score12 { get; set; }
        public Nullable<decimal> Score13 { get; set; }
        public Nullable<decimal> Score14 { get; set; }
        public Nullable<decimal> Score15 { get; set; }
        public Nullable<decimal> Score16 { get; set; }
        public Nullable<decimal> Score17 { get; set; }
        public Nullable<decimal> Score18 { get; set; }
        public Nullable<decimal> Score19 { get; set; }
        public Nullable<decimal> Score20 { get; set; }
        public Nullable<decimal> Score21 { get; set; }
    }
}
