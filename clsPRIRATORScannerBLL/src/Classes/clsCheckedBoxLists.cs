using System;
using System.Windows.Forms;
using System.Reflection;

namespace clsPRIRATORScannerBLL.Classes
{
    /// <summary>
    /// A class to contain the list for printing.
    /// </summary>
    public class clsCheckedBoxLists
    {

        /// <summary>
        /// A method to create a list of print destinations.
        /// </summary>
        /// <returns>checkBoxList</returns>
        public CheckedListBox PrinterSelect()
        {
            try
            {

                var checkBoxList = new CheckedListBox();
                // The printer entry is added checked, so printing to the printer is the default
                // choice.
                checkBoxList.Items.Add("Print To Printer", true);
                checkBoxList.Items.Add("Print To Screen", false);
                return checkBoxList;
            }
            catch (Exception ex)
            {

                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                "PrinterSelect error.  Error = " + ex.StackTrace);

                // Only the stack trace is logged, not the message, and the new exception carries
                // no inner exception, so callers see just this friendly text.
                throw new Exception("There was an error selecting printer.");
            }
        }
    }
}
