using System;
using Pelmevia.DataAccess.SqlCe;
using Pelmevia.Generated;
using System.Collections.Generic;

namespace Pelmevia.Mobile.PPC.Asset.Rules
{
	/// <summary>
	/// Class to handle Data capture forms rules
	/// </summary>
	public class WtDCFRules
	{
		/// <summary>
		/// Value of DCF_type_id that marks asset-type forms.
		/// </summary>
		public enum DCFIdentifier { AssetType = 1 }
		private Pelmevia.Generated.WtDCFItem m_DCFItem;
		private Pelmevia.Generated.WtDCFValue m_DCFValue;

		/// <summary>
		/// Return all the required controls for item
		/// </summary>
		public WtSqlResults GetControls(int nItemId)
		{
			try
			{
				WtSqlSelect sql = new WtSqlSelect();
				//if the item id is 0 then get all the asset type DCF's
				if (nItemId != 0)
				{
					sql.AddFromTable("custom_field_setting");
					sql.AddFromTable("DCF_item");
					sql.AddFromTable("DCF");
					sql.AddSelectColumn("custom_field_setting.label");
					sql.AddSelectColumn("custom_field_setting.data_type");
					sql.AddSelectColumn("custom_field_setting.DCF_id");
					sql.AddSelectColumn("custom_field_setting.required");
					sql.AddSelectColumn("custom_field_setting.user_editable");
					sql.AddSelectColumn("DCF_type_id");
					sql.AddWhereCriteria("DCF_item.item_id", "=", nItemId);
					// The false argument makes the value a column reference, turning these
					// criteria into joins.
					sql.AddWhereCriteria("DCF_item.DCF_id", "=", "custom_field_setting.DCF_id", false);
					sql.AddWhereCriteria("DCF.DCF_id", "=", "DCF_item.DCF_id", false);
					//set order by Position column
					sql.SetOrderBy("DCF_item.position");
				}
				else
				{
					//Static controls
					sql.AddFromTable("DCF");
					sql.AddFromTable("custom_field_setting");
					sql.AddSelectColumn("custom_field_setting.label");
					sql.AddSelectColumn("custom_field_setting.data_type");
					sql.AddSelectColumn("custom_field_setting.DCF_id");
					sql.AddSelectColumn("custom_field_setting.required");
					sql.AddSelectColumn("custom_field_setting.user_editable");
					sql.AddSelectColumn("DCF_type_id");
					sql.AddWhereCriteria("DCF.DCF_id", "=", "custom_field_setting.DCF_id", false);
					sql.AddWhereCriteria("DCF.DCF_type_id", "=", (int)DCFIdentifier.AssetType);
					sql.SetOrderBy("custom_field_setting.label");
				}
				return sql.ExecuteSql();
			}
			catch (Exception)
			{
				// Returns null on failure, so callers must check for null before reading rows.
				return null;
			}
		}//fn

		public WtSqlResults GetDefault(int DCFId)
		{
			try
			{
				WtSqlSelect sql = new WtSqlSelect();
				sql.AddFromTable("custom_values");
				sql.AddSelectColumn("custom_value");
				sql.AddWhereCriteria("form_id", "=", DCFId);
				// Brackets are needed because default is a reserved word in SQL.
				sql.AddWhereCriteria("[default]", "=", 1);
				sql.AddWhereCriteria("custom_field", "=", "DCF");
				return sql.ExecuteSql();
			}
			catch (Exception)
			{
				return null;
			}
		}//fn

		/// <summary>
		/// Get the saved value for AssetId-DCFId combination
		/// </summary>
		public string GetSavedValues(int nAssetId, int DCFId, int data_type)
		{
			string sValue = "";
			try
			{
				//check if the record exists for the asset id , item number
				WtSqlSelect sql = new WtSqlSelect();
				sql.AddFromTable("DCF_value");
				// Data type 1 is text, 2 is number, and every other value reads the date column.
				if (data_type == 1)
				{
					sql.AddSelectColumn("DCF_text_value");
				}
				else if (data_type == 2)
				{
					sql.AddSelectColumn("DCF_number_value");
				}
				else
				{
					sql.AddSelectColumn("DCF_date_value");
				}
				sql.AddWhereCriteria("asset_id", "=", nAssetId);
				sql.AddWhereCriteria("DCF_id", "=", DCFId);
				WtSqlResults results = sql.ExecuteSql();

				// A value is returned only when exactly one row matches; none or duplicates give
				// an empty string.
				if (results.RowCount == 1)
				{
					if (data_type == 1)
					{
						sValue = results.GetValueAsString("DCF_text_value", 0);
					}
					else if (data_type == 2)
					{
						sValue = results.GetValueAsString("DCF_number_value", 0);
					}
					else
					{
						sValue = results.GetValueAsString("DCF_date_value", 0);
					}
				}
			}
			catch (Exception)
			{
				return sValue;
			}
			return sValue;
		}//fn

		/// <summary>
		/// Save the form's value in the DCF_value table
		/// </summary>
		public bool SaveDCFValue(int nAssetId , int nDCFId ,int dataType , string sValue , decimal nValue , DateTime dtValue  )
		{
			try
			{
				
				//check if the record exists for the asset id , item number
				WtSqlSelect sql1 = new WtSqlSelect();
				sql1.AddFromTable("DCF_value");
				sql1.AddSelectColumn("DCF_value_id");
				sql1.AddWhereCriteria("asset_id", "=", nAssetId);
				sql1.AddWhereCriteria("DCF_id", "=", nDCFId);
				WtSqlResults results = sql1.ExecuteSql();
				//if results count is 1 then just update the value
				if (results.RowCount == 1)
				{
					WtSqlUpdate updt = new WtSqlUpdate();
					updt.SetTableName("DCF_value");
					//based on the data type
					if (dataType == 1)
					{
						updt.AddColumnValue("DCF_text_value", sValue);
					}
					else if (dataType == 2)
					{
						updt.AddColumnValue("DCF_number_value", nValue);
					}
					else if (dataType == 3 && dtValue!=DateTime.MinValue)
					{
						updt.AddColumnValue("DCF_date_value", dtValue);
					}
					// Marks the row as changed so it is picked up for syncing.
					updt.AddColumnValue("sync_status", 1);
					updt.AddWhereCriteria("DCF_value_id", "=", results.GetValueAsInt("DCF_value_id", 0));
					updt.ExecuteSql();
					return true;
				}
				else
				{
					//if count is 0 then insert a new row in the dcf_value table
					if (results.RowCount == 0)
					{
						WtSqlInsert insrt = new WtSqlInsert();
						insrt.SetTableName("DCF_value");
						insrt.AddColumnValue("DCF_value_id", Pelmevia.Mobile.PPC.Utility.WtPpcUtility.NextDCFValueID);
						insrt.AddColumnValue("asset_id", nAssetId);
						insrt.AddColumnValue("DCF_id", nDCFId);
						//based on the data type
						if (dataType == 1)
						{
							insrt.AddColumnValue("DCF_text_value", sValue);
						}
						else if (dataType == 2)
						{
							insrt.AddColumnValue("DCF_number_value", nValue);
						}
						else if (dataType == 3 && dtValue != DateTime.MinValue)
						{
							insrt.AddColumnValue("DCF_date_value", dtValue);
						}
						insrt.AddColumnValue("sync_status", 1);
						insrt.AddColumnValue("record_status", 1);
						insrt.ExecuteSql();
						return true;
					}
				}
				// More than one matching row is not written at all and reports false.
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}//fn

		//Method to sort key value pair based on its key
		private static int Compare1(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
		{
			// Ordinal-free CompareTo on the label key gives the culture-aware string order used
			// for positions.
			return a.Key.CompareTo(b.Key);
		}//fn

		/// <summary>
		/// Method to add the Global DCF to DCF_item table so that its available in the Mobile
		/// </summary>
		public static bool AddGlobalField(int nItemId)
		{
			try
			{
				//Get the list of global DCFs
				WtSqlSelect sql = new WtSqlSelect();
				sql.AddFromTable("DCF");
				sql.AddFromTable("custom_field_setting");
				sql.AddSelectColumn("custom_field_setting.label");
				sql.AddSelectColumn("DCF.DCF_id");
				sql.Distinct = true;
				sql.AddWhereCriteria("DCF_type_id", "=", (int)DCFIdentifier.AssetType);
				// Only forms with identifier 1 are added to every item.
				sql.AddWhereCriteria("DCF_identifier_id", "=", 1);
				sql.AddWhereCriteria("DCF.DCF_id", "=", "custom_field_setting.DCF_id", false);
				WtSqlResults results = sql.ExecuteSql();
				if (results.RowCount > 0)
				{
					List<KeyValuePair<string, int>> DCFlist = new List<KeyValuePair<string, int>>();
					//put into a key value pair so that the DCF can be sorted by the label
					for (int i = 0; i < results.RowCount; i++)
					{
						DCFlist.Add(new KeyValuePair<string, int>(results.GetValueAsString("label", i), results.GetValueAsInt("DCF_id", i)));
					}
					//sort the pair that was collected
					DCFlist.Sort(Compare1);
					//insert the sorted DCfs into dcf_item table
					int nPosition = 1;
					foreach (KeyValuePair<string, int> pair in DCFlist)
					{
						WtSqlInsert ins = new WtSqlInsert();
						ins.SetTableName("DCF_item");
						ins.AddColumnValue("DCF_id", pair.Value);
						ins.AddColumnValue("item_id", nItemId);
						ins.AddColumnValue("position", nPosition);
						ins.ExecuteSql();
						nPosition++;
					}
					// Returns true even when no global fields exist, since nothing needed adding.
					return true;
				}
				else
				{
					//no global fields defined
					return true;
				}
				
			}
			catch (Exception)
			{
				return false; 
			}
		}

		/// <summary>
		/// Method to check is options are used in the table
		/// </summary>
		public static bool CustomValuesContains(int DCF_id, string textValue)
		{	
			try
			{
				WtSqlSelect sql = new WtSqlSelect();
				sql.AddFromTable("custom_values");
				sql.AddSelectColumn("custom_value");
				sql.AddWhereCriteria("custom_field", "=", "DCF");
				sql.AddWhereCriteria("custom_value", "=", textValue);
				sql.AddWhereCriteria("form_id", "=", DCF_id);
				WtSqlResults results = sql.ExecuteSql();
				// Only one exact match counts; duplicate stored options return false.
				if (results.RowCount == 1)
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
		

	}//CL
}
