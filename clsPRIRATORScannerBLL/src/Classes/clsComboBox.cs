using System;
using System.Linq;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using System.Reflection;

namespace clsPRIRATORScannerBLL.Classes
{
    /// <summary>
    /// A class to contain a combo box.
    /// </summary>
    public class clsComboBox
    {

        /// <summary>
        /// A method contained in clsComboBox to create a combobox for a country in any given form.
        /// </summary>
        /// <returns>cbxCountry</returns>
        public ComboBox cbxCountry()
        {
            try
            {
                var cbxCountry = new ComboBox();

                IBusinessLayer busLaySource = new BuinessLayer();

                var bindingSource1 = new BindingSource();
                // OrderBy is deferred, so the sort runs when the binding source enumerates the
                // list, not here.
                bindingSource1.DataSource = busLaySource.GetAllCountrys().OrderBy(x => x.Country);
                // Binding is suspended on the source before the combo box is attached to it.
                bindingSource1.SuspendBinding();

                // DropDownList keeps the box read-only, so only a listed country can be chosen.
                cbxCountry.DropDownStyle = ComboBoxStyle.DropDownList;
                cbxCountry.DisplayMember = "Country";
                cbxCountry.ValueMember = "Country";

                // Display and value members are set before the data source so both resolve to the
                // Country property.
                cbxCountry.DataSource = bindingSource1;

                return cbxCountry;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(),
                    "cbxCountry error.  Error = " + ex.StackTrace);

                // The original exception is dropped here; the log holds its stack trace only.
                throw new Exception("There was an error with the country feild.");
            }

        }
    }
}
