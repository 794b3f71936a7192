namespace clsPRIRATORScannerDomainModel.Model
{
    public partial class tblAnswer
    {
        /// <summary>
        /// The contest of the answer's test, read through tblTest like tblRoom.TestTypeName; 0
        /// when the test is not loaded. Not a column: answer overrides are filtered by contest
        /// through it.
        /// </summary>
        public int ContestID
        {
            get
            {
                if (this.tblTest == null)
                    return 0;
                else
                    return this.tblTest.ContestID;
            }
        }
    }
}
