/*
 * Prepares and looks up employee records on the device. The three-argument constructor trims the
 * number and names, cuts them to 30 and 50 characters, and holds them in a new record in
 * m_employee. CreateNew then adds an ID, sync status and GUID and inserts that record on the
 * shared utility connection. GetEmployee works apart from that record and loads a caller-supplied
 * object by employee number. Both methods report failure as false instead of throwing.
 */
using System;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtEmployeeRules
    {
        private Pelmevia.Generated.WtEmployee m_employee;

        /// <summary>
        /// With this constructor m_employee stays null, so CreateNew ends in its catch and returns
        /// false.
        /// </summary>
        public WtEmployeeRules()
        {
        }

        public WtEmployeeRules(string sEmployee, string sFirstName, string sLastName)
        {
            m_employee = new Pelmevia.Generated.WtEmployee();

            // Trimming comes before the length check, so surrounding spaces don't count: a
            // 35-character number keeps its first 30 characters.
            sEmployee = sEmployee.Trim();
            if (sEmployee.Length > 30)
                m_employee.EmployeeNumber = sEmployee.Substring(0, 30);
            else
                m_employee.EmployeeNumber = sEmployee;

            sFirstName = sFirstName.Trim();
            if (sFirstName.Length > 50)
                m_employee.FirstName = sFirstName.Substring(0, 50);
            else
                m_employee.FirstName = sFirstName;

            sLastName = sLastName.Trim();
            if (sLastName.Length > 50)
                m_employee.LastName = sLastName.Substring(0, 50);
            else
                m_employee.LastName = sLastName;
        }

        public bool GetEmployee(string EmployeeNo, ref Pelmevia.Generated.WtEmployee employee)
        {
            try
            {
                // This makes employee_number the key for Retrieve, so the lookup matches on the
                // number set next. Any exception returns false, the same as no match.
                employee.AddKeyField("employee_number");
                employee.EmployeeNumber = EmployeeNo;
                if (employee.Retrieve(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool CreateNew(ref string ErrorMsg)
        {
            bool b;
            try
            {
                // These values are set just before the insert. ErrorMsg is changed only on
                // failure.
                m_employee.EmployeeId = Pelmevia.Mobile.PPC.Utility.WtPpcUtility.NextEmployeeID;
                m_employee.SyncStatus = 1;
                m_employee.GUID = System.Guid.NewGuid().ToString();
                m_employee.Insert(Pelmevia.Mobile.PPC.Utility.WtPpcUtility.cn, null);
                b = true;
            }
            catch(Exception ex)
            {
                ErrorMsg = ex.Message;
                b = false;
            }
            return b;
        }
    }
}
