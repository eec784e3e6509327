/*
 * Exercises the generated table classes and the rule classes over a newly created database. The
 * tests cover insert, retrieve, update and delete by key, site filtering by user, identity
 * capture, schedule numbering across a reopened connection, dirty-row detection, primary-key
 * listing and picture sizing. The constructor builds a new database for each test and logs on user
 * 7.
 */
using System;
using System.Collections.Generic;
using Pelmevia.Generated;
using Pelmevia.Mobile.PPC;
using Pelmevia.Mobile.PPC.Asset.Rules;
using Pelmevia.Mobile.PPC.Utility;
using Xunit;

namespace MobileAsset.Tests
{
    /// <summary>
    /// The device database layer (Pelmevia.DataAccess.SqlCe over the SQL Server Compact stand-in)
    /// on a fresh database made from the schema script, through the program's own classes.
    /// </summary>
    public class DataAccessTests
    {
        public DataAccessTests()
        {
            TestDatabase.Create();
            WtPpcUtility.UserLoggedOn = new WtCurrentUser { UserID = 7 };
        }

        [Fact]
        public void LocationIsInsertedFoundCaseInsensitivelyUpdatedAndDeleted()
        {
            string sError = "";
            // The code is passed with spaces around it. The lookups below show it stored trimmed,
            // found regardless of case, and flagged with SyncStatus 1.
            Assert.True(new WtLocationRules(3, " Dock A ").CreateNew(ref sError), sError);

            WtLocation found = new WtLocation();
            Assert.True(new WtLocationRules().GetLocation(3, "DOCK a", ref found));
            Assert.Equal("Dock A", found.LocationCode);
            Assert.Equal(1, found.SyncStatus);

            WtLocation edit = new WtLocation();
            // Only the key and the changed column are set. The later read still sees site 3, so
            // Update leaves unset columns alone and matches the row by location_id.
            edit.AddKeyField(WtLocation.cnLocationId);
            edit.LocationId = found.LocationId;
            edit.LocationCode = "Dock B";
            edit.Update(WtPpcUtility.cn, null);

            WtLocation renamed = new WtLocation();
            Assert.True(new WtLocationRules().GetLocation("dock b", ref renamed));
            Assert.Equal(found.LocationId, renamed.LocationId);
            Assert.Equal(3, renamed.SiteId);

            renamed.Delete(WtPpcUtility.cn, null);
            Assert.False(new WtLocationRules().GetLocation("Dock B", ref renamed));
        }

        [Fact]
        public void SiteIsFoundOnlyAmongTheSitesOfARestrictedUser()
        {
            string[] asSites = { "Main Site", "North" };
            for (int i = 0; i < asSites.Length; i++)
            {
                WtSite site = new WtSite();
                site.SiteId = i + 1;
                site.SiteName = asSites[i];
                site.Insert(WtPpcUtility.cn);
            }
            // User 7 may use site 2 only.
            WtUserSite userSite = new WtUserSite();
            userSite.UserId = 7;
            userSite.SiteId = 2;
            userSite.Insert(WtPpcUtility.cn);

            // User 7's only user_site row is site 2, so "NORTH" matches North regardless of case,
            // while Main Site (site 1) is not returned.
            Assert.NotNull(new WtSiteRules().SiteExists("NORTH"));
            Assert.Null(new WtSiteRules().SiteExists("Main Site"));
        }

        [Fact]
        public void TurningOffTransactAsWholeLinksTheTransToTheNewHistoryIdentity()
        {
            // This earlier history row takes identity 1, so the row written by the call gets 2.
            // That shows OtherId comes from the newest identity, not from a fixed value.
            WtAssetEditHistory earlier = new WtAssetEditHistory();
            earlier.AssetId = 5;
            earlier.Insert(WtPpcUtility.cn, null);
            WtAsset asset = new WtAsset();
            asset.AssetId = 5;
            asset.AssetTag = "A5";
            asset.TransactAsWhole = "T";
            asset.Insert(WtPpcUtility.cn);

            Assert.True(WtAssetRules.TurnOffTransactAsWholeForParents(5, false));

            Assert.Equal("F", WtAssetRules.GetAsset(5).TransactAsWhole);
            WtTrans trans = new WtTrans();
            trans.AddKeyField(WtTrans.cnAssetId);
            trans.AssetId = 5;
            Assert.True(trans.Retrieve(WtPpcUtility.cn));
            // SELECT @@IDENTITY after the second asset_edit_history row.
            Assert.Equal("2", trans.OtherId);
        }

        [Fact]
        public void SchedulesCommittedAfterALeakedTransactionSurviveReopening()
        {
            // An unknown asset leaves this method's transaction neither committed nor rolled back.
            Assert.False(WtAssetRules.TurnOffTransactAsWholeForParents(99, false));

            // ISNULL(MAX(schedule_id), 0) + 1 numbers the schedules.
            Assert.Equal(1, WtScheduleRules.AddNew(-1, 5, "Service", new DateTime(2024, 1, 3), ""));
            // Numbering starts at 1 on the empty table, and the second schedule gets 2.
            Assert.Equal(2, WtScheduleRules.AddNew(-1, 5, "Inspect", new DateTime(2024, 2, 3), ""));

            // Reopening the connection discards anything still uncommitted on it, so reading
            // schedule 2 back afterwards shows both inserts were committed.
            WtPpcUtility.cn.Close();
            WtPpcUtility.cn.Open();
            Assert.Equal("Inspect", WtScheduleRules.GetSchedule(2).MaintDescription);
        }

        [Fact]
        public void DirtyRowsAreFoundInTheTablesWithASyncStatusColumn()
        {
            // A fresh database reports nothing dirty. One new location, saved with SyncStatus 1,
            // is enough to change that.
            Assert.False(MASync.IsDirtyTransactionFile());

            string sError = "";
            Assert.True(new WtLocationRules(1, "Bay").CreateNew(ref sError), sError);

            Assert.True(MASync.IsDirtyTransactionFile());
        }

        [Fact]
        public void PrimaryKeysOfTheNamedTablesAreListed()
        {
            Dictionary<string, string> dictKeys = WtPpcUtility.GetPrimaryKeyColumns(new List<string> { "assets", "locations", "trans" });

            // Keys are column names and values are table names. trans is asked for but gives no
            // entry.
            Assert.Equal(new Dictionary<string, string> { { "asset_id", "assets" }, { "location_id", "locations" } }, dictKeys);
        }

        [Fact]
        public void SizeOfPendingPicturesIsCountedInKilobytes()
        {
            WtAssetPicture picture = new WtAssetPicture();
            picture.PictureId = -1;
            picture.AssetId = 5;
            picture.Picture = new byte[3 * 1024];
            picture.SyncStatus = 1;
            picture.Insert(WtPpcUtility.cn, null);

            // The 3 × 1024 = 3072 bytes of picture -1 count as 3 kilobytes.
            Assert.Equal(3, WtUploadChecker.GetSizeOfPictures(new List<int> { -1 }));
        }
    }
}
