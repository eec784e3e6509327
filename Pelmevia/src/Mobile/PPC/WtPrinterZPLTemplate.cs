using System;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;
using Pelmevia.DataAccess.SqlCe;


namespace Pelmevia.Mobile.PPC
{
    /// <summary>
    /// Holds one label template and a working copy of it. Keys named in m_TemplateNames are
    /// replaced in the working copy by SetValue, and Reload restores the working copy from the
    /// template.
    /// </summary>
    public class WtPrinterZPLTemplate
    {
        /// <summary>
        /// Working copy. It starts as the template and loses one placeholder with each accepted
        /// SetValue call.
        /// </summary>
        private string m_sPrintString = "";
        private string m_sPrintTemplate = "";
        /// <summary>
        /// Only keys in this list are substituted. Both loaders append to it and never clear it, so
        /// loading more than once on the same instance leaves duplicate entries, which is harmless
        /// for the Contains check.
        /// </summary>
        private System.Collections.ArrayList m_TemplateNames = new System.Collections.ArrayList();
        private const string m_PrintTemplateFile = "a_AssetTag.txt";

        public string GetString()
        {
            return m_sPrintString;
        }

        /// <summary>
        /// Replaces every occurrence of sKey in the working copy. A key not in m_TemplateNames is
        /// silently ignored. Once replaced, the key is gone from the string, so a second call with
        /// the same key does nothing until Reload.
        /// </summary>
        public void SetValue(string sKey, string sVal)
        {
            try
            {

                if (m_TemplateNames.Contains(sKey))
                {
                    string sNewPrint = m_sPrintString.Replace(sKey, sVal);
                    m_sPrintString = sNewPrint;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Call between labels so the next record's values go into a fresh copy of the template.
        /// </summary>
        public void Reload()
        {
            m_sPrintString = m_sPrintTemplate;
        }

        public enum TemplateType
        {
            AssetTag = 0,
            CheckOutReceipt = 1,
            CheckInReceipt = 2
        }

        #region Load Default Template
        /// <summary>
        /// Only AssetTag fills the working copy and registers keys. The receipt cases set only
        /// m_sPrintTemplate, so SetValue on them substitutes nothing until Reload copies the
        /// template in, and even then no keys are registered.
        /// </summary>
        public void LoadDefaultTemplate(TemplateType template)
        {
            switch (template)
            {
                case TemplateType.AssetTag:
                    m_sPrintString = "^XA^FO47,47^CI0^A0N,40,20^FR^FD#DESC#^FS^FO47,90^BY2,2.0,60^BCN,60,Y,N,N^FR^FD#ASSETTAG#^FS^XZ";
                    // The working copy and the template start out the same, so the first label can
                    // be filled without calling Reload.
                    m_sPrintTemplate = m_sPrintString;
                    m_TemplateNames.Add("#ASSETTAG#");
                    m_TemplateNames.Add("#DESC#");
                    break;
                case TemplateType.CheckOutReceipt:
                    /* This template holds a dynamic number of lines depending on how many barcodes are scanned and the dynamic information
                     * of the barcode (e.g. If it is a customer or employee, the customer number or employee # will be printed (see below)
                     * The goal is to iterate through this template and create 1 line for ever information that is needed. Any information
                     * enclosed in {} will be changed to the correct y value determined for the number of lines needed. Below you will find
                     * the description of every template. We have attempted to keep this template close to the same as the text base template
                     * that was used before. 
                     */
                    //STATIC TEXT -- WILL ALWAYS BE PRINTED
                    //#DATENOW#
                    //#ASSETTAG#
                    //#ASSETDESC#
                    //#DATEDUE#    
                    m_sPrintTemplate = "^XA"
                    + "^FX *** START HEADER *** ^FS"
                        //THE HEADER WILL ONLY PRINT ONCE SO IT DOESN'T HAVE TO BE SEPARATED EACH TIME
                    + "^FO50,{y}^ADN,18,10^FDCheck Out Receipt^FS"
                    + "^FO50,{y}^ADN,18,10^FDDate: #DATENOW#^FS"
                        //THIS HEADER ENDS
                    + "^FX *** END HEADER *** ^FS"
                    + "^FX *** START EACH ASSET *** ^FS"
                        //FOR EVERY ASSET, PRINT THIS INFORMATION
                    + "^FO50,{y}^ADN,18,10^FDAsset: #ASSETTAG#^FS"
                    + "^FO50,{y}^ADN,18,10^FDDescription: #ASSETDESC#^FS"
                    
                    //DYNAMIC TEXT -- THIS TEXT WILL EITHER CHANGE OR BE REMOVED AND CAN PRINT MULTIPLE LINES BASED ON THE ASSET AND JOB
                        //IF #ASSETNUMBER# IS CUSTOMER, PRINT THIS
                    + "^FX *** IF CUSTOMER *** ^FS"
                    + "^FO50,{y}^ADN,18,10^FDTo Customer: #CUSTOMERNUMBER#^FS"
                    + "^FX *** END IF CUSTOMER *** ^FS"
                        //IF #ASSETNUMBER# IS EMPLOYEE, PRINT THIS
                    + "^FX *** IF EMPLOYEE *** ^FS"
                    + "^FO50,{y}^ADN,18,10^FDTo Employee: #EMPLOYEENUMBER#^FS"
                    + "^FX *** END IF EMPLOYEE *** ^FS"
                    
                    + "^FO50,{y}^ADN,18,10^FDDue By: #DATEDUE#^FS"
                    + "^FX *** END EACH ASSET *** ^FS"
                    + "^XZ";
                    break;
                case TemplateType.CheckInReceipt:
                    // Same {y} and ^FX block markers as the check-out receipt, but with no
                    // customer, employee or due-date lines.
                    m_sPrintTemplate = "^XA"
                    + "^FX *** START HEADER *** ^FS"
                    + "^FO50,{y}^ADN,18,10^FDCheck In Receipt^FS"
                    + "^FO50,{y}^ADN,18,10^FDDate: #DATENOW#^FS"
                    + "^FX *** END HEADER *** ^FS"
                    + "^FX *** START EACH ASSET *** ^FS"
                    + "^FO50,{y}^ADN,18,10^FDAsset: #ASSETTAG#^FS"
                    + "^FO50,{y}^ADN,18,10^FDDescription: #ASSETDESC#^FS"
                    + "^FX *** END EACH ASSET *** ^FS"
                    + "^XZ";
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The built-in layout is used only when the database does not return exactly one row. The
        /// returned string is the raw template, with placeholders still in it.
        /// </summary>
        public string LoadTemplate(TemplateType template)
        {
            // First try to load from DB
            if (!LoadTemplateFromDB(template))
            {
                LoadDefaultTemplate(template);
            }
            return m_sPrintTemplate;

        }


        /// <summary>
        /// Returns true only when exactly one row matches. Zero or several rows, or any exception,
        /// are logged and return false, and the fields are left as they were.
        /// </summary>
        public bool LoadTemplateFromDB(TemplateType template)
        {
            bool bReturn = false;
            try
            {
                WtSqlSelect wtSelect = new WtSqlSelect();

                wtSelect.AddFromTable("print_template");

                wtSelect.AddSelectColumn("print_template");

                // Template type maps to a fixed id: 1 for AssetTag, 501 for check-out and 401 for
                // check-in. A database row must use these ids to override the built-in layout.
                int print_template_id = 0;
                switch (template)
                {
                    case TemplateType.AssetTag:
                        print_template_id = 1;
                        break;
                    case TemplateType.CheckOutReceipt:
                        print_template_id = 501;
                        break;
                    case TemplateType.CheckInReceipt:
                        print_template_id = 401;
                        break;
                }

                wtSelect.AddWhereCriteria("print_template_id", "=", print_template_id);

                WtSqlResults res = wtSelect.ExecuteSql(WtPpcUtility.cn, null);

                if (res.RowCount == 1)
                {
                    // record found
                    m_sPrintString = res.GetValueAsString(0, 0);
                    m_sPrintTemplate = m_sPrintString;

                    // parse template for key words
                    if (template == TemplateType.AssetTag)
                    {
                        string[] s = new string[] { "#ASSETTAG#", "#DESC#", "#ITEMID#", "#LOCATION#", "#SERIALNO#", "#SITE#" };
                        for (int x = 0; x < s.Length; x++)
                        {
                            if (m_sPrintString.Contains(s[x]))
                            {
                                m_TemplateNames.Add(s[x]);
                            }
                        }
                    }
                    bReturn = true;
                }
                else
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "MobilePrint.LoadTemplateFromDB() returned incorrect row count: " + res.RowCount);
                }
            }
            catch (Exception e)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "MobilePrint.LoadTemplateFromDB(): " + e.Message);
            }
            return bReturn;
        }
    }
}
