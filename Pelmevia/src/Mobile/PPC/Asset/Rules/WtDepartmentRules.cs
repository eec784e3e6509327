using System;

using Pelmevia.Generated;
using Pelmevia.Mobile.PPC.Utility;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    /// <summary>
    /// Builds department records from user input and reads them back by department code.
    /// </summary>
    public class WtDepartmentRules
    {
        WtDepartment m_department;

        public WtDepartmentRules()
        {
            //do nothing
        }

        //a constructor for create new department
        public WtDepartmentRules(string sDepartment, string sName)
        {
            //add the content to db table
            //assetType table
            m_department = new WtDepartment();

            //trim the input
            sDepartment = sDepartment.Trim();

            //make sure the length doesn't exceed the limit
            if (sDepartment.Length > 30)
            {
                // Codes are cut to 30 characters after trimming, so two inputs that share their
                // first 30 characters give the same code.
                m_department.DepartmentCode = sDepartment.Substring(0, 30);
            }
            else
            {
                m_department.DepartmentCode = sDepartment;
            }

            //trim the name
            sName = sName.Trim();
            //make sure the length doesn't exceed the limit
            if (sName.Length > 255)
            {
                // Names are cut to 255 characters after trimming.
                m_department.DepartmentName = sName.Substring(0, 255);
            }
            else
            {
                m_department.DepartmentName = sName;
            }
        }

        //this function return the department info
        public bool GetDepartment(string DepartmentCode, ref WtDepartment department)
        {
            // Any failure, including a lookup exception, is reported only as false, so callers
            // cannot tell "not found" apart from an error.
            try
            {
                //retrieve department info
                department.AddKeyField(WtDepartment.cnDepartmentCode);
                // The key field has to be registered before the value is set so that Retrieve
                // filters on the department code.
                department.DepartmentCode = DepartmentCode;
                if (department.Retrieve(WtPpcUtility.cn, null))
                {
                    //success
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        //return true, if succeed
        //return false, if failed
        public bool CreateNew(ref String ErrorMsg)
        {
            // Valid only after the two-argument constructor, because m_department is null
            // otherwise and the call fails into the catch block.
            try
            {
                //insert into departmentType
                //prepare a new department id
                m_department.DepartmentId = WtPpcUtility.NextDepartmentID;

                // The new row is marked as a full insert and given a fresh GUID so it can be
                // synchronized as a new record.
                m_department.SyncStatus = (int)WtSyncStatus.Dirty;
                m_department.GUID = Guid.NewGuid().ToString();
                m_department.Insert(WtPpcUtility.cn, null);
                //success
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is handed back to the caller through ErrorMsg instead of
                // being thrown.
                ErrorMsg = ex.Message;
                //failed
                return false;
            }
        }
    }
}
