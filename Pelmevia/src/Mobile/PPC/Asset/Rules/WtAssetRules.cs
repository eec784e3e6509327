/*
 * Applies asset edits to the device's SQL Server CE database and answers asset lookups for the
 * mobile client. An instance wraps one WtAsset and two lists of child asset tags. CreateNew and
 * Update write the asset, re-parent or detach those children, and for each change insert an
 * edit-history row followed by a WtTrans row that points at that history row through SELECT
 * @@IDENTITY, all inside one transaction on the shared WtPpcUtility.cn connection. Picture helpers
 * insert, replace or soft-delete rows in the asset picture table, several of them inside a
 * transaction the caller passes in. Static helpers fetch assets by tag, id or serial number, walk
 * parent and child links in both directions, and check site access and transact-as-whole flags up
 * the parent chain.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using Pelmevia.Mobile.Resources;
using Pelmevia.Mobile.Utility;
using Pelmevia.Mobile.PPC.Utility;
using Pelmevia.Utility;


namespace Pelmevia.Mobile.PPC.Asset.Rules
{
	public class WtAssetRules
	{
		/// <summary>
		/// Result kinds set by GetAssetOrSerial: a tag hit, a single serial-number hit, or a serial
		/// number shared by several assets, in which case no asset is returned.
		/// </summary>
		public enum MatchType
		{
			MatchNone = 0,
			MatchAsset = 1,
			MatchSerialOneAsset = 2,
			MatchSerialMultipleAssets = 3
		}
		/// <summary>
		/// Grant id that means no grant filter; AssetHasChild adds the grant_assets join only for
		/// ids above zero, so -1 falls through to an unfiltered query.
		/// </summary>
		const int NO_GRANT = -1;
		/// <summary>
		/// Value written to TransType on every WtTrans row this class inserts.
		/// </summary>
		const int ASSET_TRANS_TYPE = 999;

		/// <summary>
		/// Asset being created or edited; it stays null after the parameterless constructor, so
		/// CreateNew, Update, the asset-id RemovePictures and DuplicateSN need one of the other
		/// constructors.
		/// </summary>
		WtAsset m_asset = null;
		/// <summary>
		/// Tags of assets that CreateNew and Update make direct children of m_asset; the
		/// constructors fill it with the current direct children, and it is public so callers can
		/// add or remove tags before saving.
		/// </summary>
		public ArrayList m_ChildList = new ArrayList();
		/// <summary>
		/// Tags of assets that Update detaches by setting their ParentID to 0; only callers fill
		/// it.
		/// </summary>
		public ArrayList m_RemovedChildList = new ArrayList();

		public WtAssetRules()
		{
		}

		/// <summary>
		/// Loads the current direct child tags of the asset, so saving without touching the list
		/// writes the same parent links again.
		/// </summary>
		public WtAssetRules(WtAsset asset)
		{
			m_asset = asset;

			//Get child asset tag(s)
			m_ChildList.Clear();

			// AssetHasChild clears the list itself and leaves it empty, returning false, when the
			// asset has no children.
			WtAssetRules.AssetHasChild(asset.AssetTag, ref m_ChildList);
		}

		/// <summary>
		/// With bNoChild true the child list stays empty, so CreateNew and Update re-parent nothing
		/// unless the caller adds tags.
		/// </summary>
		public WtAssetRules(WtAsset asset, bool bNoChild)
		{
			m_asset = asset;

			//Get child asset tag(s)
			m_ChildList.Clear();

			if (bNoChild == false)
			{
				WtAssetRules.AssetHasChild(asset.AssetTag, ref m_ChildList);
			}
		}

		/// <summary>
		/// Inserts m_asset under the given id, plus all related rows, in one transaction. On any
		/// exception it rolls back, logs, puts the exception message in ErrorMsg and returns false;
		/// otherwise it commits and returns true.
		/// </summary>
		public bool CreateNew(int nAssetId, ref string ErrorMsg)
		{
			SqlCeTransaction sqlTrans=WtPpcUtility.cn.BeginTransaction();

			try
			{
				// The id comes from the caller and is set on the object before the insert.
				m_asset.AssetId = nAssetId;
				//Create new asset audit indicator can't be set to 1 because if it is then it won't show in page 2
				//then the date audited can't save and will give an error if the user make some change and trying to save again
				m_asset.AuditInd = "0";
				m_asset.SyncStatus = (int)WtSyncStatus.Dirty;
				m_asset.GUID = Guid.NewGuid().ToString();
				m_asset.Insert(WtPpcUtility.cn,sqlTrans);

				//Insert edit history
				WtAssetEditHistory history = (WtAssetEditHistory)m_asset;
				m_asset.AuditInd = "0";
				history.SyncStatus = (int)WtSyncStatus.Dirty;
				history.Insert(WtPpcUtility.cn,sqlTrans);
				//Insert transaction
				SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
				// @@IDENTITY returns the last identity value generated on this connection, here
				// the history row just inserted. It is stored as text in OtherId so the
				// transaction row refers to that history row, which requires the select to run
				// right after the history insert.
				int nId = int.Parse(cmd.ExecuteScalar().ToString());

				WtTrans transValue=new WtTrans();
				transValue.AssetId=m_asset.AssetId;
				transValue.TransType=ASSET_TRANS_TYPE;
				transValue.TransDate=DateTime.Now;
				transValue.UserId=WtPpcUtility.UserLoggedOn.UserID;
				transValue.SyncStatus=(int)WtSyncStatus.Dirty;
				transValue.GUID=Guid.NewGuid().ToString();
				transValue.OtherId=nId.ToString();
				transValue.Insert(WtPpcUtility.cn,sqlTrans);

				// Each listed child that still exists is re-pointed to the new asset and gets its
				// own history and transaction pair; tags that no longer resolve are skipped
				// without error.
				if (m_ChildList.Count > 0)
				{
					for (int i=0; i<m_ChildList.Count; i++)
					{
						WtAsset asset = GetAsset(m_ChildList[i].ToString());
						if (null != asset) 
						{
							asset.ParentID = m_asset.AssetId;
							asset.SyncStatus = (int)WtSyncStatus.Dirty;
							asset.Update(WtPpcUtility.cn,sqlTrans);

							//Insert edit history
							WtAssetEditHistory h_asset =  (WtAssetEditHistory)asset;
							h_asset.ParentID = m_asset.AssetId;
							h_asset.SyncStatus = (int)WtSyncStatus.Dirty;
							h_asset.Insert(WtPpcUtility.cn,sqlTrans);
							//Insert transaction
							SqlCeCommand cmd_h_asset = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
							int h_nId = int.Parse(cmd_h_asset.ExecuteScalar().ToString());
							WtTrans transValue_h=new WtTrans();
							// The child's transaction row carries the parent's asset id, while
							// OtherId points at the child's history row.
							transValue_h.AssetId=m_asset.AssetId;
							transValue_h.TransType=ASSET_TRANS_TYPE;
							transValue_h.TransDate=DateTime.Now;
							transValue_h.UserId=WtPpcUtility.UserLoggedOn.UserID;
							transValue_h.SyncStatus=(int)WtSyncStatus.Dirty;
							transValue_h.GUID=Guid.NewGuid().ToString();
							transValue_h.OtherId=h_nId.ToString();
							transValue_h.Insert(WtPpcUtility.cn,sqlTrans);
						}
					}
				}
				// Commit comes only after the asset, its history, its transaction row and every
				// child link are written, so a failure in any of them leaves none of them saved.
				sqlTrans.Commit();
				return true;
			}
			catch(Exception ex)
			{
				ErrorMsg=ex.Message;

				sqlTrans.Rollback();
				PelmeviaLogger.Log(WtLogLevel.error,"WtAssetRules.CreateNew(): " + ex.ToString());

				return false;
			}
		}

		/// <summary>
		/// Saves edits to an existing m_asset. It reads the stored row by asset_id, copies the
		/// editable fields onto it and writes it, records history and transaction rows, and
		/// re-parents and detaches children. When the location changed it hands the move to
		/// WtMoveRules inside the same transaction. It returns false with ErrorMsg set on any
		/// failure.
		/// </summary>
		public bool Update(ref string ErrorMsg)
		{
			try
			{
				bool bAuditIndicatorChanged = false;
				bool bLocationChanged = false;
				int nOldLocationId = 0;

				// oldAsset holds the stored copy; the update below is written through this object
				// after the edited values are copied onto it.
				WtAsset oldAsset=new WtAsset();

				oldAsset.AddKeyField("asset_id");
				oldAsset.AssetId=m_asset.AssetId;
				oldAsset.Retrieve(WtPpcUtility.cn);

				//Compare location only
				if (oldAsset.LocationId == m_asset.LocationId)
				{
					// Same location: the field update below runs and no move is made.
					bAuditIndicatorChanged = true;
				}
				else
				{
					// Different location: the move step runs after the field update.
					bLocationChanged = true;

					// LocationId is among the compared fields and differs in this branch, so this
					// condition holds and the field update also runs here.
					if (oldAsset.AssetTag != m_asset.AssetTag ||
						oldAsset.AssetDescription != m_asset.AssetDescription ||
						oldAsset.ItemId != m_asset.ItemId ||
						oldAsset.ItemNumber != m_asset.ItemNumber ||
						oldAsset.LocationId != m_asset.LocationId ||
						oldAsset.SerialNumber != m_asset.SerialNumber ||
						oldAsset.ParentID != m_asset.ParentID ||
						oldAsset.Department != m_asset.Department ||
						oldAsset.TransactAsWhole != m_asset.TransactAsWhole ||
						oldAsset.ConditionId != m_asset.ConditionId ||
						oldAsset.Model != m_asset.Model ||
						oldAsset.ManufacturerId != m_asset.ManufacturerId ||
						oldAsset.SupplierId != m_asset.SupplierId ||
						oldAsset.CheckOutDuration != m_asset.CheckOutDuration ||
						oldAsset.LeadTime != m_asset.LeadTime ||
						oldAsset.Usrdefdate1 != m_asset.Usrdefdate1 ||
						oldAsset.Usrdefdate2 != m_asset.Usrdefdate2 ||
						oldAsset.Usrdefdate3 != m_asset.Usrdefdate3 ||
						oldAsset.Usrdefdate4 != m_asset.Usrdefdate4 ||
						oldAsset.Usrdefdate5 != m_asset.Usrdefdate5 ||
						oldAsset.Usrdefnumber1 != m_asset.Usrdefnumber1 ||
						oldAsset.Usrdefnumber2 != m_asset.Usrdefnumber2 ||
						oldAsset.Usrdefnumber3 != m_asset.Usrdefnumber3 ||
						oldAsset.Usrdefnumber4 != m_asset.Usrdefnumber4 ||
						oldAsset.Usrdefnumber5 != m_asset.Usrdefnumber5 ||
						oldAsset.Usrdeftext1 != m_asset.Usrdeftext1 ||
						oldAsset.Usrdeftext2 != m_asset.Usrdeftext2 ||
						oldAsset.Usrdeftext3 != m_asset.Usrdeftext3 ||
						oldAsset.Usrdeftext4 != m_asset.Usrdeftext4 ||
						oldAsset.Usrdeftext5 != m_asset.Usrdeftext5 ||
						oldAsset.Usrdeftext6 != m_asset.Usrdeftext6 ||
						oldAsset.Usrdeftext7 != m_asset.Usrdeftext7 ||
						oldAsset.Usrdeftext8 != m_asset.Usrdeftext8 ||
						oldAsset.Usrdeftext9 != m_asset.Usrdeftext9 ||
						oldAsset.Usrdeftext10 != m_asset.Usrdeftext10)
					{
						bAuditIndicatorChanged = true;
					}
					if (oldAsset.LocationId != m_asset.LocationId)
					{
						// nOldLocationId receives the edited location while m_asset goes back to
						// the stored one. The field update therefore keeps the stored location,
						// and the edited value reaches WtMoveRules below. Example: stored 10,
						// edited 25 gives nOldLocationId 25 and m_asset.LocationId 10 during the
						// field update.
						nOldLocationId = m_asset.LocationId;//backup new location id
						m_asset.LocationId = oldAsset.LocationId;//set it temporary
					}
				}

				#region update asset the asset without location
				// The transaction is opened only after the stored row is read; an exception before
				// this point goes to the outer catch, which has no transaction to roll back.
				SqlCeTransaction sqlTrans=WtPpcUtility.cn.BeginTransaction();

				try
				{
					if (bAuditIndicatorChanged)
					{
						oldAsset.AssetTag = m_asset.AssetTag;
						oldAsset.AssetDescription = m_asset.AssetDescription;
						oldAsset.AuditInd = m_asset.AuditInd;
						oldAsset.CustomerId = m_asset.CustomerId;
						oldAsset.EmployeeId = m_asset.EmployeeId;
						oldAsset.ItemId = m_asset.ItemId;
						oldAsset.ItemNumber = m_asset.ItemNumber;
						oldAsset.LocationId = m_asset.LocationId;
						oldAsset.SerialNumber = m_asset.SerialNumber;
						oldAsset.ParentID = m_asset.ParentID;
						oldAsset.Department = m_asset.Department;
						oldAsset.TransactAsWhole = m_asset.TransactAsWhole;
						oldAsset.DepartmentId = m_asset.DepartmentId;
						oldAsset.ConditionId = m_asset.ConditionId;
						oldAsset.Model = m_asset.Model;
						oldAsset.ManufacturerId = m_asset.ManufacturerId;
						oldAsset.SupplierId = m_asset.SupplierId;
						oldAsset.CheckOutDuration = m_asset.CheckOutDuration;
						oldAsset.LeadTime = m_asset.LeadTime;
						oldAsset.Usrdefdate1 = m_asset.Usrdefdate1;
						oldAsset.Usrdefdate2 = m_asset.Usrdefdate2;
						oldAsset.Usrdefdate3 = m_asset.Usrdefdate3;
						oldAsset.Usrdefdate4 = m_asset.Usrdefdate4;
						oldAsset.Usrdefdate5 = m_asset.Usrdefdate5;
						oldAsset.Usrdefnumber1 = m_asset.Usrdefnumber1;
						oldAsset.Usrdefnumber2 = m_asset.Usrdefnumber2;
						oldAsset.Usrdefnumber3 = m_asset.Usrdefnumber3;
						oldAsset.Usrdefnumber4 = m_asset.Usrdefnumber4;
						oldAsset.Usrdefnumber5 = m_asset.Usrdefnumber5;
						oldAsset.Usrdeftext1 = m_asset.Usrdeftext1;
						oldAsset.Usrdeftext2 = m_asset.Usrdeftext2;
						oldAsset.Usrdeftext3 = m_asset.Usrdeftext3;
						oldAsset.Usrdeftext4 = m_asset.Usrdeftext4;
						oldAsset.Usrdeftext5 = m_asset.Usrdeftext5;
						oldAsset.Usrdeftext6 = m_asset.Usrdeftext6;
						oldAsset.Usrdeftext7 = m_asset.Usrdeftext7;
						oldAsset.Usrdeftext8 = m_asset.Usrdeftext8;
						oldAsset.Usrdeftext9 = m_asset.Usrdeftext9;
						oldAsset.Usrdeftext10 = m_asset.Usrdeftext10;
						oldAsset.SyncStatus = (int)WtSyncStatus.Dirty;
						// Written through oldAsset, carrying the edited values copied above.
						oldAsset.Update(WtPpcUtility.cn,sqlTrans);
						//Insert edit history
						WtAssetEditHistory history = (WtAssetEditHistory)m_asset;
						history.SyncStatus = (int)WtSyncStatus.Dirty;
						history.Insert(WtPpcUtility.cn,sqlTrans);
						//Insert transaction
						SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
						int nId = int.Parse(cmd.ExecuteScalar().ToString());

						WtTrans transValue=new WtTrans();
						transValue.AssetId=m_asset.AssetId;
						transValue.TransType=ASSET_TRANS_TYPE;
						transValue.TransDate=DateTime.Now;
						transValue.UserId=WtPpcUtility.UserLoggedOn.UserID;
						transValue.SyncStatus=(int)WtSyncStatus.Dirty;
						transValue.GUID=Guid.NewGuid().ToString();
						transValue.OtherId=nId.ToString();
						transValue.Insert(WtPpcUtility.cn,sqlTrans);

						// Same re-parenting as in CreateNew; with the list loaded by the
						// constructor this rewrites existing links and adds a history pair for
						// each child.
						if (m_ChildList.Count > 0)
						{
							for (int i=0; i<m_ChildList.Count; i++)
							{
								WtAsset asset = GetAsset(m_ChildList[i].ToString());
								if (null != asset) 
								{
									asset.ParentID = m_asset.AssetId;
									asset.SyncStatus = (int)WtSyncStatus.Dirty;
									asset.Update(WtPpcUtility.cn,sqlTrans);
			
									//Insert edit history
									WtAssetEditHistory h_asset =  (WtAssetEditHistory)asset;
									h_asset.ParentID = m_asset.AssetId;
									h_asset.SyncStatus = (int)WtSyncStatus.Dirty;
									h_asset.Insert(WtPpcUtility.cn,sqlTrans);
									//Insert transaction
									SqlCeCommand cmd_h_asset = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
									int h_nId = int.Parse(cmd_h_asset.ExecuteScalar().ToString());

									WtTrans transValue_h=new WtTrans();
									transValue_h.AssetId=m_asset.AssetId;
									transValue_h.TransType=ASSET_TRANS_TYPE;
									transValue_h.TransDate=DateTime.Now;
									transValue_h.UserId=WtPpcUtility.UserLoggedOn.UserID;
									transValue_h.SyncStatus=(int)WtSyncStatus.Dirty;
									transValue_h.GUID=Guid.NewGuid().ToString();
									transValue_h.OtherId=h_nId.ToString();
									transValue_h.Insert(WtPpcUtility.cn,sqlTrans);
								}
							}
						}

						// Detached children get ParentID 0, which the parent walks in this class
						// treat as having no parent.
						if (m_RemovedChildList.Count > 0)
						{
							for (int i=0; i<m_RemovedChildList.Count; i++)
							{
								WtAsset asset1 = GetAsset(m_RemovedChildList[i].ToString());
								if (null != asset1) 
								{
									asset1.ParentID = 0;
									asset1.SyncStatus = (int)WtSyncStatus.Dirty;
									asset1.Update(WtPpcUtility.cn,sqlTrans);
			
									//Insert edit history
									WtAssetEditHistory h_asset =  (WtAssetEditHistory)asset1;
									h_asset.ParentID = 0;
									h_asset.SyncStatus = (int)WtSyncStatus.Dirty;
									h_asset.Insert(WtPpcUtility.cn,sqlTrans);
									//Insert transaction
									SqlCeCommand cmd_h_asset = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
									int h_nId = int.Parse(cmd_h_asset.ExecuteScalar().ToString());

									WtTrans transValue_h=new WtTrans();
									transValue_h.AssetId=m_asset.AssetId;
									transValue_h.TransType=ASSET_TRANS_TYPE;
									transValue_h.TransDate=DateTime.Now;
									transValue_h.UserId=WtPpcUtility.UserLoggedOn.UserID;
									transValue_h.SyncStatus=(int)WtSyncStatus.Dirty;
									transValue_h.GUID=Guid.NewGuid().ToString();
									transValue_h.OtherId=h_nId.ToString();
									transValue_h.Insert(WtPpcUtility.cn,sqlTrans);
								}
							}
							//Insert edit history
							WtAssetEditHistory history2 = (WtAssetEditHistory)m_asset;
							history2.SyncStatus = (int)WtSyncStatus.Dirty;
							history2.Insert(WtPpcUtility.cn,sqlTrans);
							//Insert transaction
							SqlCeCommand cmd2 = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn,sqlTrans);
							int nId2 = int.Parse(cmd2.ExecuteScalar().ToString());

							WtTrans transValue2 = new WtTrans();
							transValue2.AssetId=m_asset.AssetId;
							transValue2.TransType=ASSET_TRANS_TYPE;
							transValue2.TransDate=DateTime.Now;
							transValue2.UserId=WtPpcUtility.UserLoggedOn.UserID;
							transValue2.SyncStatus=(int)WtSyncStatus.Dirty;
							transValue2.GUID=Guid.NewGuid().ToString();
							transValue2.OtherId=nId2.ToString();
							transValue2.Insert(WtPpcUtility.cn,sqlTrans);
						}
					}
					// CommitMove runs in the same transaction, so a failed move also undoes the
					// field, history and child changes.
					if (bLocationChanged)
					{
						//set back new location id
						WtMoveRules move = new WtMoveRules(m_asset, nOldLocationId);
						if(!move.CommitMove(sqlTrans))
						{
							// Rolling back and returning here skips the commit below; ErrorMsg
							// gets a localized message rather than exception text.
							sqlTrans.Rollback();
							ErrorMsg = WtLanguageStrings.MOBILEASSET_PPC_EDITASSET_FAIL_TO_MOVE;
							return false;
						}
					}
				}
				catch(Exception ex1)
				{
					// Inner failures roll back and set ErrorMsg to a localized database error, two
					// line breaks and the exception message.
					sqlTrans.Rollback();
					PelmeviaLogger.Log(WtLogLevel.error,"AssetRules.Update.1(): " + ex1.ToString());
					ErrorMsg=WtLanguageStrings.MOBILEASSET_PPC_UPDATEITEM_DB_ERROR + "\n\n" + ex1.Message;
					return false;
				}

				// Reached only when the field update and any move succeeded.
				sqlTrans.Commit();
				return true;
				#endregion
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"AssetRules.Update.2(): " + ex.ToString());
				ErrorMsg=ex.Message;
				return false;
			}
		}


		/// <summary>
		/// Adds one picture row for an asset within the caller's transaction, taking a new id from
		/// WtPpcUtility.NextPictureID. Errors are logged and reported as false, leaving commit or
		/// rollback to the caller.
		/// </summary>
		public bool InsertPicture(int nAssetId, int nPosition, string sFileName, byte[] imgBytes, WtFormType form, SqlCeTransaction sqlTrans )
		{
			try
			{
				//Insert picture record
				WtSqlInsert sqlPicture=new WtSqlInsert();
				sqlPicture.SetTableName(WtAssetPicture.dbTableName);
				sqlPicture.AddBinaryColumnValue("picture", imgBytes);
				sqlPicture.AddColumnValue("picture_id",WtPpcUtility.NextPictureID);
				sqlPicture.AddColumnValue("asset_id",nAssetId);
				sqlPicture.AddColumnValue("picture_position",nPosition);
				sqlPicture.AddColumnValue("file_name",sFileName);
				sqlPicture.AddColumnValue("record_status",(int)WtDatabaseRecordStatus.Active);
				sqlPicture.AddColumnValue("sync_status",(int)WtSyncStatus.Dirty);
				// The form type is stored as the lowercased enum member name.
				sqlPicture.AddColumnValue("form_type",form.ToString().ToLower());
				sqlPicture.AddColumnValue("guid",Guid.NewGuid().ToString());
					
				WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, sqlTrans, sqlPicture.ToSqlString(), sqlPicture.GetParmList());
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"WtAssetRules.InsertPicture() : " + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Replaces a stored picture's bytes by deleting its row and inserting a new one with the
		/// same picture_id, in its own transaction. When GetAssetPictureId finds no single match it
		/// returns 0, nothing is written, the empty transaction commits and the method still
		/// returns true.
		/// </summary>
		public bool UpdateExistingPicture(int nAssetId, string sFileName,string sFormType, int nPosition, byte[] imgBytes)
		{
			SqlCeTransaction sqlTrans=WtPpcUtility.cn.BeginTransaction();
			try
			{
				//Remove the picture if it exists
				int pictureId = GetAssetPictureId(nAssetId, sFileName, sFormType);
				if (pictureId > 0)
				{
					WtSqlDelete sqlDeletePics=new WtSqlDelete();
					sqlDeletePics.SetTableName("asset_picture");
					sqlDeletePics.AddWhereCriteria("picture_id", WtSqlConstants.COMPARE_EQUALS, pictureId);
					sqlDeletePics.ExecuteSql(WtPpcUtility.cn,sqlTrans);


					//Insert picture record
					WtSqlInsert sqlPicture=new WtSqlInsert();
					sqlPicture.SetTableName(WtAssetPicture.dbTableName);
					sqlPicture.AddBinaryColumnValue("picture", imgBytes);
					sqlPicture.AddColumnValue("picture_id", pictureId);
					sqlPicture.AddColumnValue("asset_id",nAssetId);
					sqlPicture.AddColumnValue("picture_position",nPosition);
					sqlPicture.AddColumnValue("file_name",sFileName);
					sqlPicture.AddColumnValue("record_status",(int)WtDatabaseRecordStatus.Active);
					// The re-inserted row gets sync_status 0 and no guid column, unlike the rows
					// written by InsertPicture.
					sqlPicture.AddColumnValue("sync_status",0);
					sqlPicture.AddColumnValue("form_type",sFormType);

					WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, sqlTrans, sqlPicture.ToSqlString(), sqlPicture.GetParmList());
				}
				
				sqlTrans.Commit();
			}
			catch(Exception ex)
			{
				sqlTrans.Rollback();
				PelmeviaLogger.Log(WtLogLevel.error,"WtAssetRules.UpdateExistingPicture() : " + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the picture_id of the row matching asset, file name and form type. It returns 0
		/// when no row or more than one row matches, or when the query throws (the error is
		/// logged).
		/// </summary>
		public int GetAssetPictureId(int nAssetId, string sFileName, string sFormType)
		{
			int pictureId = 0;
			try
			{
				WtSqlSelect sql=new WtSqlSelect();
				sql.AddSelectColumn("picture_id");
				sql.AddFromTable("asset_picture");
				sql.AddWhereCriteria("asset_id", WtSqlConstants.COMPARE_EQUALS, nAssetId);
				sql.AddWhereCriteria("file_name", WtSqlConstants.COMPARE_EQUALS, sFileName);
				sql.AddWhereCriteria("form_type", WtSqlConstants.COMPARE_EQUALS, sFormType);
				WtSqlResults rsPic=sql.ExecuteSql(WtPpcUtility.cn);

				if (rsPic.RowCount == 1)
				{
					pictureId = rsPic.GetValueAsInt("picture_id", 0);
				}
			}
			catch(Exception e)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"WtAssetRules.GetAssetPictureId() : " + e.ToString());
			}

			return pictureId;
		}

		/// <summary>
		/// Same insert as the asset-id overload, but links the picture through trans_guid instead
		/// of asset_id.
		/// </summary>
		public bool InsertPicture( int nPosition,string GUID, string sFileName, byte[] imgBytes, WtFormType form, SqlCeTransaction sqlTrans )
		{
			try
			{
				//Insert picture record
				WtSqlInsert sqlPicture=new WtSqlInsert();
				sqlPicture.SetTableName(WtAssetPicture.dbTableName);
				sqlPicture.AddBinaryColumnValue("picture", imgBytes);
				sqlPicture.AddColumnValue("picture_id",WtPpcUtility.NextPictureID);
				sqlPicture.AddColumnValue("trans_guid",GUID);
				sqlPicture.AddColumnValue("picture_position",nPosition);
				sqlPicture.AddColumnValue("file_name",sFileName);
				sqlPicture.AddColumnValue("record_status",(int)WtDatabaseRecordStatus.Active);
				sqlPicture.AddColumnValue("sync_status",(int)WtSyncStatus.Dirty);
				sqlPicture.AddColumnValue("form_type",form.ToString().ToLower());
				sqlPicture.AddColumnValue("guid",Guid.NewGuid().ToString());

				WtDbConnectionMgr.ExecuteSqlWithParameters(WtPpcUtility.cn, sqlTrans, sqlPicture.ToSqlString(), sqlPicture.GetParmList());
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"WtAssetRules.InsertPicture() : " + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Soft-deletes the listed pictures of m_asset: the image column is set to NULL,
		/// record_status to Delete and sync_status to Dirty, and the rows are kept. An empty list
		/// does nothing and returns true.
		/// </summary>
		public bool RemovePictures(List<int> listPictureIds, SqlCeTransaction sqlTrans)
		{
			try
			{
				if (listPictureIds.Count > 0)
				{
					// Delete deleted pics
					WtSqlUpdate sqlDeletePics=new WtSqlUpdate();
					sqlDeletePics.SetTableName(WtAssetPicture.dbTableName);
					sqlDeletePics.AddColumnValue("picture", "NULL", false);
					sqlDeletePics.AddColumnValue("record_status", (int)WtDatabaseRecordStatus.Delete);
					sqlDeletePics.AddColumnValue("sync_status", (int)WtSyncStatus.Dirty);
					sqlDeletePics.AddWhereCriteria("asset_id", WtSqlConstants.COMPARE_EQUALS, m_asset.AssetId);
					// The ids are joined into a literal list, so [4, 7] becomes "(4,7)", and
					// passed unquoted. Both criteria must hold, so ids that belong to another
					// asset are left alone.
					sqlDeletePics.AddWhereCriteria("picture_id", "IN", "(" + string.Join(",", Enumerable.ToArray(Enumerable.Select(listPictureIds, id => id.ToString()))) + ")", false);
					sqlDeletePics.ExecuteSql(WtPpcUtility.cn, sqlTrans);
				}
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"WtPackageRules.RemovePictures() : " + ex.ToString());
				return false;
			}
			return true;
		}
		/// <summary>
		/// Same soft delete, scoped by trans_guid instead of the asset id.
		/// </summary>
		public bool RemovePictures(List<int> listPictureIds,string GUID, SqlCeTransaction sqlTrans)
		{
			try
			{
				if (listPictureIds.Count > 0)
				{
					// Delete deleted pics
					WtSqlUpdate sqlDeletePics=new WtSqlUpdate();
					sqlDeletePics.SetTableName(WtAssetPicture.dbTableName);
					sqlDeletePics.AddColumnValue("picture", "NULL", false);
					sqlDeletePics.AddColumnValue("record_status", (int)WtDatabaseRecordStatus.Delete);
					sqlDeletePics.AddColumnValue("sync_status", (int)WtSyncStatus.Dirty);
					sqlDeletePics.AddWhereCriteria("trans_guid", WtSqlConstants.COMPARE_EQUALS, GUID);
					sqlDeletePics.AddWhereCriteria("picture_id", "IN", "(" + string.Join(",", Enumerable.ToArray(Enumerable.Select(listPictureIds, id => id.ToString()))) + ")", false);
					sqlDeletePics.ExecuteSql(WtPpcUtility.cn, sqlTrans);
				}
			}
			catch(Exception ex)
			{
				PelmeviaLogger.Log(WtLogLevel.error,"WtPackageRules.RemovePictures() : " + ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the caller's object by tag and adds asset_tag as a key field on it. It returns
		/// true when a row was found, and false when none was or the lookup threw.
		/// </summary>
		public bool GetAsset(string AssetTag, ref WtAsset asset)
		{
			try
			{
				asset.AddKeyField("asset_tag");
				asset.AssetTag=AssetTag;

				if(asset.Retrieve(WtPpcUtility.cn))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				string s=ex.Message;
				return false;
			}			
		}

		/// <summary>
		/// Tries the input as an asset tag first, then as a serial number. One serial match returns
		/// that asset; several matches return null with MatchSerialMultipleAssets; no match returns
		/// null with MatchNone.
		/// </summary>
		public WtAsset GetAssetOrSerial(string sInput, ref MatchType matchType)
		{
			matchType = MatchType.MatchNone;
			WtAsset asset = GetAsset(sInput);
			if (asset == null)
			{
				//Search for serial number, if its one match get it
				WtSqlSelect sql=new WtSqlSelect();
				sql.AddFromTable("assets");
				sql.AddSelectColumn(WtSqlConstants.SELECT_ALL);
				sql.AddWhereCriteria("serial_number", WtSqlConstants.COMPARE_EQUALS, sInput, true);
				WtSqlResults rsAsset=sql.ExecuteSql(WtPpcUtility.cn);

				if(rsAsset.GetRowCount()==1)
				{
					// Builds the asset from row 0 of the serial-number result.
					asset = WtAsset.PopulateObject(rsAsset,0);
					matchType = MatchType.MatchSerialOneAsset;
				}
				else if (rsAsset.GetRowCount() > 1)
				{
					matchType = MatchType.MatchSerialMultipleAssets;
				}
			}
			else
			{
				matchType = MatchType.MatchAsset;
			}

			return asset;
		}

		/// <summary>
		/// Static tag lookup that returns a new WtAsset, or null when the tag is not found or on
		/// any exception. CreateNew, Update and NoChildAssetSecured use it to resolve child tags.
		/// </summary>
		static public WtAsset GetAsset(string AssetTag)
		{
			WtAsset asset=new WtAsset();

			try
			{
				asset.AddKeyField("asset_tag");
				asset.AssetTag = AssetTag;

				if(asset.Retrieve(WtPpcUtility.cn))
				{
					return asset;
				}
				else
				{
					return null;
				}
			}
			catch(Exception)
			{
				return null;				
			}			
		}

		/// <summary>
		/// Same lookup by asset_id, outside any transaction.
		/// </summary>
		static public WtAsset GetAsset(int AssetID)
		{
			WtAsset asset=new WtAsset();

			try
			{
				asset.AddKeyField("asset_id");
				asset.AssetId = AssetID;

				if(asset.Retrieve(WtPpcUtility.cn))
				{
					return asset;
				}
				else
				{
					return null;
				}
			}
			catch(Exception )
			{
				return null;				
			}			
		}

		/// <summary>
		/// Same as the previous overload, but retrieves through the caller's transaction.
		/// </summary>
		static public WtAsset GetAsset(int AssetID, SqlCeTransaction trans)
		{
			WtAsset asset=new WtAsset();

			try
			{
				asset.AddKeyField("asset_id");
				asset.AssetId = AssetID;

				if(asset.Retrieve(WtPpcUtility.cn, trans))
				{
					return asset;
				}
				else
				{
					return null;
				}
			}
			catch(Exception)
			{
				return null;				
			}			
		}

		/// <summary>
		/// Returns the id for a tag, or 0 when the tag is unknown or the lookup throws, so 0 also
		/// means not found.
		/// </summary>
		static public int GetAssetID(string AssetTag)
		{
			try
			{
				WtAsset asset=new WtAsset();
				asset.AddKeyField("asset_tag");
				asset.AssetTag=AssetTag;

				if(asset.Retrieve(WtPpcUtility.cn))
				{
					return asset.AssetId;
				}
				else
				{
					return 0;
				}
			}
			catch(Exception)
			{
				return 0;				
			}			
		}

		/// <summary>
		/// Returns the asset's guid, or an empty string when there is not exactly one row or the
		/// query throws; only the exception message is logged.
		/// </summary>
		static public string GetAssetGUID(int nAssetId)
		{
			try
			{
				WtSqlSelect sql=new WtSqlSelect();
				sql.AddFromTable("assets");
				sql.AddSelectColumn("guid");
				sql.AddWhereCriteria("asset_id", WtSqlConstants.COMPARE_EQUALS, nAssetId);
				WtSqlResults rs=sql.ExecuteSql(WtPpcUtility.cn);

				if(rs.RowCount==1)
				{
					return rs.GetValueAsString(0,0);
				}
			}
			catch(Exception e)
			{
				PelmeviaLogger.Log(WtLogLevel.error, "GetAssetGUID(): " + e.Message);
			}

			return string.Empty;
		}

		/// <summary>
		/// Breadth-first walk down from sAssetTag that appends the tag itself and every descendant
		/// tag to alChildAssets. Example: A has children B and C, and B has child D; starting at A
		/// the list becomes A, B, C, D. The Contains check adds each tag once, so a loop in parent
		/// links still ends. The list is not cleared, so tags already in it count as visited.
		/// </summary>
		static public void GetAllChildTags(string sAssetTag, ref ArrayList alChildAssets)
		{
			//Add new value to check list
			ArrayList tagList = new ArrayList();
			tagList.Add(sAssetTag);
			//Add new value to return
			alChildAssets.Add(sAssetTag);
			while (tagList.Count > 0)
			{ 
				// tagList works as a queue: take the front, query its direct children, and append
				// unseen ones to the back.
				string sTag = (string)tagList[0];
				//Remove that value from check list
				tagList.RemoveAt(0);
				//Get all child of it
				ArrayList directChildList = new ArrayList();
				if (WtAssetRules.AssetHasChild(sTag, ref directChildList))
				{ 
					//Loop throught the child and check if it already in check list
					//This to avoid duplicate on it and its child
					//If it is already there, skip it
					for (int i = 0; i < directChildList.Count; i++)
					{ 
						if (!alChildAssets.Contains((string)directChildList[i]))
						{ 
							//Add it to check list
							tagList.Add((string)directChildList[i]);
							//add it also to return
							alChildAssets.Add((string)directChildList[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks all descendants without a grant filter by passing NO_GRANT.
		/// </summary>
		static public void GetAllChildAssetIDs(int nAssetId, ref ArrayList alChildAssets)
		{
			GetAllChildAssetIDs(nAssetId, ref alChildAssets, NO_GRANT);
		}

		/// <summary>
		/// Id-based version of GetAllChildTags. When nGrantId is positive, only children listed in
		/// grant_assets for that grant are followed, so descendants reached through an unlisted
		/// child are left out as well.
		/// </summary>
		static public void GetAllChildAssetIDs(int nAssetId, ref ArrayList alChildAssets, int nGrantId)
		{
			//Add new value to check list
			ArrayList idList = new ArrayList();
			idList.Add((int)nAssetId);
			//Add new value to return
			alChildAssets.Add((int)nAssetId);
			// nLayer goes up once per processed asset, so the label numbers count processed assets
			// rather than tree depth.
			int nLayer = 1;
			while (idList.Count > 0)
			{ 
				int nId = (int)idList[0];
				//Remove that value from check list
				idList.RemoveAt(0);
				//Get all child of it
				ArrayList directChildList = new ArrayList();
				WtMobileUtility.GetDeviceMemory(String.Format("Get layer {0} children assets", nLayer), false);
				if (WtAssetRules.AssetHasChild(nId, ref directChildList, nGrantId))
				{ 
					//Loop throught the child and check if it already in check list
					//This to avoid duplicate on it and its child
					//If it is already there, skip it
					for (int i = 0; i < directChildList.Count; i++)
					{ 
						if (!alChildAssets.Contains((int)directChildList[i]))
						{ 
							//Add it to check list
							idList.Add((int)directChildList[i]);
							//add it also to return
							alChildAssets.Add((int)directChildList[i]);
						}
					}
				}
				WtMobileUtility.GetDeviceMemory(String.Format("Done get layer {0} children assets", nLayer), false);
				nLayer++;
			}
		}

		/// <summary>
		/// Queries the direct children of the asset with this tag by joining assets to itself on
		/// root.asset_id = child.parent_id. The output list is cleared first, so it is empty
		/// whenever false is returned.
		/// </summary>
		static public bool AssetHasChild(string sAssetTag, ref ArrayList alDirectChildTag)
		{
			alDirectChildTag.Clear();
			WtMobileUtility.GetDeviceMemory("Start exec sql", false);
			WtSqlSelect sql=new WtSqlSelect();
			sql.AddSelectColumn("child.asset_tag");
			sql.AddFromTable("assets","root");
			sql.AddFromTable("assets","child");
			sql.AddWhereCriteria("root.asset_id","=","child.parent_id", false);
			sql.AddWhereCriteria("root.asset_tag", "=", sAssetTag);
			WtSqlResults rs=sql.ExecuteSql(WtPpcUtility.cn);

			if (rs.GetRowCount() > 0)
			{
				for (int i=0; i<rs.GetRowCount(); i++)
				{
					alDirectChildTag.Add(rs.GetValueAsString("asset_tag", i));
				}
				WtMobileUtility.GetDeviceMemory("End exec sql", false);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Id version of the direct-child query. A positive nGrantId adds grant_assets to the join
		/// and keeps only children granted under that id; zero or NO_GRANT returns all direct
		/// children.
		/// </summary>
		static public bool AssetHasChild(int nAssetID, ref ArrayList alDirectChildID, int nGrantId)
		{
			alDirectChildID.Clear();
			WtSqlSelect sql = new WtSqlSelect();
			sql.AddSelectColumn("child.asset_id");
			sql.AddFromTable("assets", "root");
			sql.AddFromTable("assets", "child");
			if (nGrantId > 0)
			{
				sql.AddFromTable("grant_assets");
			}
			sql.AddWhereCriteria("root.asset_id", "=", "child.parent_id", false);
			sql.AddWhereCriteria("root.asset_id", "=", nAssetID);
			if (nGrantId > 0)
			{
				sql.AddWhereCriteria("grant_assets.asset_id=child.asset_id");
				// The grant id is an int concatenated into the criterion text.
				sql.AddWhereCriteria("grant_assets.grant_id=" + nGrantId);
			}
			WtSqlResults rs=sql.ExecuteSql(WtPpcUtility.cn);

			if (rs.GetRowCount() > 0)
			{
				for (int i=0; i<rs.GetRowCount(); i++)
				{
					alDirectChildID.Add(rs.GetValueAsInt("asset_id", i));
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Reports whether any ancestor of the asset has TransactAsWhole set, walking up one
		/// ParentID at a time. With bProvidedIdIsSelf true the starting asset's own flag is
		/// ignored. Example: asset 5 has the flag off and parent 3, and asset 3 has the flag on;
		/// the call (5, true) skips 5, recurses with (3, false) and returns true. A missing asset,
		/// ParentID 0 or any exception gives false.
		/// </summary>
		static public bool IsParentAssetTransactAsWhole(int nAssetId, bool bProvidedIdIsSelf)
		{
			try
			{
				WtAsset asset = new WtAsset();
				asset.AddKeyField("asset_id");
				asset.AssetId = nAssetId;
				if (asset.Retrieve(WtPpcUtility.cn))
				{
					if (false == bProvidedIdIsSelf && WtPpcUtility.ConvertToBoolean(asset.TransactAsWhole) == true)
					{
						return true;
					}
					else if (asset.ParentID == 0)
					{
						return false;
					}
					else
					{
						return IsParentAssetTransactAsWhole(asset.ParentID, false);
					}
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

		/// <summary>
		/// Clears TransactAsWhole on every ancestor that has it set, with the same
		/// bProvidedIdIsSelf rule as IsParentAssetTransactAsWhole, and writes history and
		/// transaction rows for each change. It returns true once it reaches an asset with ParentID
		/// 0.
		/// </summary>
		static public bool TurnOffTransactAsWholeForParents(int nAssetId, bool bProvidedIdIsSelf)
		{
			SqlCeTransaction sqlTrans = WtPpcUtility.cn.BeginTransaction();

			try
			{
				WtAsset asset = new WtAsset();
				asset.AddKeyField("asset_id");
				asset.AssetId = nAssetId;
				if (asset.Retrieve(WtPpcUtility.cn, sqlTrans))
				{
					if (false == bProvidedIdIsSelf && WtPpcUtility.ConvertToBoolean(asset.TransactAsWhole) == true)
					{
						// The flag is cleared by writing "F".
						asset.TransactAsWhole = "F";
						asset.SyncStatus = (int)WtSyncStatus.Dirty;
						asset.Update(WtPpcUtility.cn, sqlTrans);

						//Insert edit history
						WtAssetEditHistory history = (WtAssetEditHistory)asset;
						history.TransactAsWhole = "F";
						history.SyncStatus = (int)WtSyncStatus.Dirty;
						history.Insert(WtPpcUtility.cn, sqlTrans);
						//Insert transaction
						SqlCeCommand cmd = new SqlCeCommand("SELECT @@IDENTITY;", WtPpcUtility.cn, sqlTrans);
						int nId = int.Parse(cmd.ExecuteScalar().ToString());

						WtTrans transValue_h = new WtTrans();
						transValue_h.AssetId = nAssetId;
						transValue_h.TransType = ASSET_TRANS_TYPE;
						transValue_h.TransDate = DateTime.Now;
						transValue_h.UserId = WtPpcUtility.UserLoggedOn.UserID;
						transValue_h.SyncStatus = (int)WtSyncStatus.Dirty;
						transValue_h.GUID = Guid.NewGuid().ToString();
						transValue_h.OtherId = nId.ToString();
						transValue_h.Insert(WtPpcUtility.cn, sqlTrans);
					}
					// Each level commits its own transaction before recursing, so if a higher
					// ancestor fails, the lower levels stay changed while the method returns
					// false.
					sqlTrans.Commit();
					if (asset.ParentID == 0)
						return true;
					return TurnOffTransactAsWholeForParents(asset.ParentID, false);
				}
				else
				{
					sqlTrans.Rollback();
					return false;
				}
			}
			catch
			{
				sqlTrans.Rollback();
				return false;
			}
		}

		/// <summary>
		/// Returns true when the asset exists, has a location, and that location's site is one the
		/// logged-on user may access; any exception gives false.
		/// </summary>
		static public bool HasAccessTo(int nAssetId)
		{
			bool bHasRight = false;

			try
			{
				WtSqlSelect sql=new WtSqlSelect();
				sql.AddFromTable("assets");
				sql.AddFromTable("locations");
				sql.AddSelectColumn("asset_id");
				sql.AddWhereCriteria("assets.asset_id", WtSqlConstants.COMPARE_EQUALS, nAssetId);
				sql.AddWhereCriteria("assets.location_id", WtSqlConstants.COMPARE_EQUALS, "locations.location_id", false);
				
				//If user can access all sites show everything
				if (!WtPpcUtility.UserLoggedOn.CanAccessAllSite)
				{
					// Users without all-site access are limited to the site list from
					// WtSiteRules.GetINSecureSites, inserted unquoted as an IN list.
					sql.AddWhereCriteria("locations.site_id", "in", WtSiteRules.GetINSecureSites(), false);
				}
				else
				{
					// Users with all-site access still need a location whose site_id is positive.
					sql.AddWhereCriteria("locations.site_id", ">", 0);
				}
                
				// This query runs through WtSqlSelect.ExecuteSql without the shared connection
				// argument used elsewhere in this class.
				WtSqlResults rsSite=sql.ExecuteSql();
				if (rsSite.RowCount >= 1)
				{
					bHasRight = true;
				}
			}
			catch(Exception)
			{}

			return bHasRight;
		}

		/// <summary>
		/// Returns true when another asset, one with a different asset_id, has the given item
		/// number and m_asset's serial number. It has no try block, so query errors reach the
		/// caller.
		/// </summary>
		public bool DuplicateSN(string sItemNumber)
		{
			WtSqlSelect sql = new WtSqlSelect();
			sql.AddSelectColumn("asset_tag");
			sql.AddFromTable("assets");
			sql.AddWhereCriteria("asset_id", WtSqlConstants.COMPARE_NOT_EQUALS, m_asset.AssetId);
			sql.AddWhereCriteria("item_number", WtSqlConstants.COMPARE_EQUALS, sItemNumber);
			sql.AddWhereCriteria("serial_number", WtSqlConstants.COMPARE_EQUALS, m_asset.SerialNumber);
			WtSqlResults rs = WtDbConnectionMgr.ExecuteSql(sql);

			if (rs.GetRowCount() != 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Returns true only when the asset passes HasAccessTo and, with bTransactAsWhole, all its
		/// descendants and ancestors pass too. The parent walk and the child walk each check the
		/// asset itself.
		/// </summary>
		static public bool CanSecureAsset(WtAsset asset, bool bTransactAsWhole)
		{
			return (NoChildAssetSecured(asset, bTransactAsWhole) && NoParentAssetSecured(asset, bTransactAsWhole));

		}

		/// <summary>
		/// Recursive depth-first check: the asset must pass HasAccessTo, and with bTransactAsWhole
		/// each direct child, resolved by tag, must pass the same check. The first failure ends the
		/// walk. With bTransactAsWhole false, only the asset itself is checked.
		/// </summary>
		static private bool NoChildAssetSecured(WtAsset asset, bool bTransactAsWhole)
		{
			//If not accessible then return false
			if (!HasAccessTo(asset.AssetId))
				return false;

			ArrayList directChildList = new ArrayList();
			if (bTransactAsWhole && AssetHasChild(asset.AssetTag, ref directChildList))
			{
				for (int i = 0; i < directChildList.Count; i++)
				{
					WtAsset childAsset = GetAsset(directChildList[i].ToString());
					if (!NoChildAssetSecured(childAsset, bTransactAsWhole))
					{
						// If just one child is not accessible then return false
						return false;
					}
				}
				//If loop done and all child assets accessible then return true
				return true;

			}
			//No child assets
			return true;
		}

		/// <summary>
		/// Walks up the ParentID chain, checking HasAccessTo at each level. A parent id that no
		/// longer resolves ends the walk with true. With bTransactAsWhole false, only the asset
		/// itself is checked.
		/// </summary>
		static private bool NoParentAssetSecured(WtAsset asset, bool bTransactAsWhole)
		{
			if (!HasAccessTo(asset.AssetId))
				return false;

			if (bTransactAsWhole && asset.ParentID != 0)
			{
				WtAsset parentAsset = GetAsset(asset.ParentID);
				if (parentAsset == null)
					return true;
				return NoParentAssetSecured(parentAsset, bTransactAsWhole);
			}

			//No parent assets to check
			return true;
		}
	}
}
