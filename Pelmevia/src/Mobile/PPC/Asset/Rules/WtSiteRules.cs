/*
 * Decides which sites the logged-on user may use and checks a typed site name against them.
 * GetINSecureSites turns the user_site links into a list of site ids. HaveAccessTo tests one id
 * against that list, GetSites filters every site row through HaveAccessTo, and SiteExists puts the
 * same limit into its lookup query. ProcessSite runs the blank, format and existence checks in
 * turn and throws an exception with a localized message for the first one that fails. Users whose
 * CanAccessAllSite is set skip the list entirely.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Pelmevia.Generated;


using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Mobile.Resources;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
    public class WtSiteRules
    {
        public WtSiteRules()
        {
        }

        /// <summary>
        /// Check if the site as a valid site name format
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns>TRUE/FALSE</returns>
        public bool SiteValid(string siteId)
        {
            // Accepts a trimmed length from 1 to 50: "  ab  " trims to 2 and passes, while a blank
            // or 51-character name fails. A null siteId throws NullReferenceException from Trim.
            if (siteId.Trim().Length > 0 && siteId.Trim().Length <= 50)
                return true;
            else
                return false;
        }

        
        /// <summary>
        /// Check if the site exits
        /// </summary>
        /// <param name="siteName"></param>
        /// <returns>The site, or null if it cannot be found</returns>
        public WtSite SiteExists(string siteName)
        {
            WtSite site = null;

            // Any exception is swallowed. One thrown before the WtSite is created returns null;
            // one thrown by Retrieve returns the object created so far.
            try
            {
                WtSqlSelect selSite = new WtSqlSelect();

                selSite.AddFromTable("sites");
                selSite.AddSelectColumn("site_id");

                selSite.AddWhereCriteria("site_name", "=", siteName.Trim());

                // Restricted users may match only the ids from GetINSecureSites. All other users
                // get site_id > 0, which keeps out the site with id 0.
                if (!WtPpcUtility.UserLoggedOn.CanAccessAllSite)
                {
                    selSite.AddWhereCriteria("site_id", " IN ", GetINSecureSites(), false);
                }
                else
                    selSite.AddWhereCriteria("site_id", " > ", 0);

                WtSqlResults results = selSite.ExecuteSql();
                if (results != null && results.RowCount > 0)
                {
                    // A row only proves that a visible site with this name exists. The full WtSite
                    // is then loaded by a second query keyed on site_name.
                    site = new WtSite();
                    site.ClearKeys();
                    site.AddKeyField("site_name");
                    site.SiteName = siteName.Trim();
                    site.Retrieve(WtPpcUtility.cn);
                }
            }
            catch (Exception ex)
            { }

            return site;
        }

        public static bool HaveAccessTo(int nSiteId)
        {
            bool bRet = false;

            try
            {
                // For a restricted user each call reruns the GetINSecureSites query, so GetSites
                // over N sites issues N such queries. ArrayList.Contains compares the boxed ints
                // by value, and any exception yields false.
                if (!WtPpcUtility.UserLoggedOn.CanAccessAllSite)
                {
                    ArrayList alSecureSites = GetINSecureSites();
                    bRet = alSecureSites.Contains(nSiteId);
                }
                else
                    bRet = true;

            }
            catch (Exception ex)
            {
            }

            return bRet;
        }

        public WtSite GetASite()
        {
            List<WtSite> list = GetSites();
            if (list.Count > 0)
                return list[0];
            else
                return null;
        }
        /// <summary>
        /// Returns the sites the user can access
        /// </summary>
        /// <returns>List of WtSite</returns>
        public List<WtSite> GetSites()
        {
            List<WtSite> aList = new List<WtSite>();
            WtSite site = new WtSite();
            WtSite[] sites = site.RetrieveArray();

            for (int i = 0; i < sites.Length; i++ )
            {
                if (HaveAccessTo(sites[i].SiteId))
                {
                    aList.Add(sites[i]);
                }
            }

            return aList;
        }

        public WtSite ProcessSite(string  site)
        {
            WtSite siteRv = null;
            // Blank input is tested before SiteValid so it gets its own message, even though
            // SiteValid would reject it too.
            if (site.Trim().Equals(String.Empty))
                throw new Exception(WtLanguageStrings.MOBILEASSET_PPC_SITE_BLANK);
            
            if (!SiteValid(site))
                throw new Exception(WtLanguageStrings.MOBILEASSET_PPC_SITE_NOTVALID);
            
            if ((siteRv = SiteExists(site)) == null)
                throw new Exception(WtLanguageStrings.MOBILEASSET_PPC_SITE_NOTEXISTS);

            return siteRv;
        }

        /// <summary>
        /// Return an arraylist of the Site IDs the logged on user can access.
        /// If none can be found, 0 is returned in the list.
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetINSecureSites()
        {
            ArrayList rv = new ArrayList();
            int nUserId = WtPpcUtility.UserLoggedOn.UserID;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddFromTable("sites");
            sqlSelect.AddSelectColumn("site_id");


            // Returns every site the user is linked to through user_site, or every site when the
            // user has a user_site row with site_id 0. Site 0 itself is never returned.
            sqlSelect.AddWhereCriteria("(site_id in (select site_id from user_site where user_id = " + nUserId + " and site_id <> 0)" +
                                        " or 0 in (select site_id from user_site where user_id = " + nUserId + " and site_id = 0))" +
                                        " and site_id <> 0");

            WtSqlResults results = sqlSelect.ExecuteSql();

            for (int i = 0; i < results.GetRowCount(); i++)
            {
                int nSiteID = results.GetValueAsInt("site_id", i);
                rv.Add(nSiteID );
            }

            // The query never yields 0, so a {0} list means the user has no accessible site. It
            // also keeps the IN list used by SiteExists from being empty.
            if (rv.Count == 0)
                rv.Add(0);


            return rv;

        }
    }
}
