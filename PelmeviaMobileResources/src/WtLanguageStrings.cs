/*
 * Supplies the app's user-visible texts as static string properties. Each getter passes its own
 * property name as a key to FoundInHash, which looks in the shared m_htLanguageStrings table. When
 * that lookup yields an empty string, the getter returns its built-in English text instead.
 * Nothing in this class fills the table; it must be assigned from outside, and until then every
 * property returns its English text. Lookups run on every property read with no caching, so
 * assigning a new table changes every text at the next read. Translated values have each literal
 * backslash-n turned into a line break, while built-in texts are returned exactly as written.
 */
using System;
using System.Collections.Generic;

namespace Pelmevia.Mobile.Resources
{
	/// <summary>
	/// All data and all lookups are static, so an instance holds no state of its own; everything is
	/// reached through the type name.
	/// </summary>
	public class WtLanguageStrings
	{

		/// <summary>
		/// Maps a message label (the key) to its translated text (the value). It starts as null and
		/// is only assigned from outside this class. Values are read through ToString, so any
		/// object type can be stored, and the key must match the getter's key string character for
		/// character under whatever comparer the table was built with. While the table is null, and
		/// for any label it lacks, the getters fall back to English. Because the field is public,
		/// static and read on each access, replacing it switches language for every later read
		/// without touching the getters.
		/// </summary>
		public static System.Collections.Hashtable m_htLanguageStrings = null;
		/// <summary>
		/// The device table the translations are loaded from: msg_label is the key, msg_text the
		/// translated text.
		/// </summary>
		public const string LANGUAGE_STRINGS_TABLE = "language_strings";
		public const string MSG_LABEL_COL = "msg_label";
		public const string MSG_TEXT_COL = "msg_text";
		/// <summary>
		/// Backing store for ProductName. It starts as the empty string rather than null, so a
		/// reader can take its Length before anything has been assigned.
		/// </summary>
		private static string m_ProductName = "";
		/// <summary>
		/// Plain get and set over m_ProductName with no checks; null can be stored and is returned
		/// as null. The fixed-text getters in this class do not read it.
		/// </summary>
		public static string ProductName { get {return m_ProductName;} set { m_ProductName = value;} }

		/// <summary>
		/// Returns the translation stored under sKey, or the empty string when the table is null or
		/// has no such key. The getters treat that empty result as "use English". A found value is
		/// converted with ToString, and each backslash-n pair in it becomes a real newline. For
		/// example, a stored value Line one\nLine two, typed with a literal backslash and n, comes
		/// back as two lines. The conversion is applied only to table values, never to the English
		/// fallbacks.
		/// </summary>
		public static string FoundInHash( string sKey )
		{
			// A null table means no translations were loaded. Skipping straight to the
			// empty-string return lets every caller fall back to English instead of failing.
			if( m_htLanguageStrings != null )
			{
				// The ContainsKey check comes first because the Hashtable indexer returns null for
				// a missing key, and ToString on that null would throw. With the check, a missing
				// label simply yields the empty string.
				if( m_htLanguageStrings.ContainsKey( sKey ) )
					return m_htLanguageStrings[sKey].ToString().Replace( "\\n", "\n" );
			}

			// Empty string rather than null, so the getters can test Length directly. This is the
			// single value that means "not translated".
			return "";
		}


		/// <summary>
		/// Shows the pattern every property below follows: look up the property's own name, return
		/// the table text when it is non-empty, otherwise return the built-in text. Because the
		/// version text goes through the same lookup, a table row with this key replaces the
		/// version string this property returns. The fallback is an opaque literal that nothing
		/// here parses.
		/// </summary>
		public static string APPLICATION_VERSIONNUMBER { 
    		get 
			{ 
				// The key string here is what must appear as msg_label in the table. Renaming the
				// property alone keeps translations working, but editing this literal disconnects
				// them.
				String retStr = FoundInHash( "APPLICATION_VERSIONNUMBER" );
				// Testing Length instead of null works because FoundInHash never returns null. It
				// also means a translation stored as an empty string counts as missing, so the
				// table cannot blank out a label; it gets the English text instead.
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "7.1.3"; 
			} 
		} 

		/// <summary>
		/// Same override rule as the version number. A table row named APPLICATION_BUILDNUMBER
		/// replaces the build text, and the fallback literal is returned unchanged with no format
		/// checks.
		/// </summary>
		public static string APPLICATION_BUILDNUMBER { 
    		get 
			{ 
				String retStr = FoundInHash( "APPLICATION_BUILDNUMBER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "3.9.2017.1004"; 
			} 
		} 

		/// <summary>
		/// The fallback ends with a colon and a space, so a detail joined after it reads naturally.
		/// For example, this text plus "disk full" gives "Error: disk full". A translation should
		/// keep the trailing space if text is appended to it.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error: "; 
			} 
		} 

		/// <summary>
		/// The key shares the PROCESS_PC_DATA prefix with the progress messages further down, but
		/// this fallback is a short action caption rather than a please-wait sentence.
		/// </summary>
		public static string PROCESS_PC_DATA_DELETE_DIR { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_DELETE_DIR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Delete Incoming Data"; 
			} 
		} 

		/// <summary>
		/// Two sentences in one value. A translation replaces the whole string, so the translated
		/// row has to carry both sentences itself; nothing combines parts here.
		/// </summary>
		public static string NO_EDIT_RIGHT { 
    		get 
			{ 
				String retStr = FoundInHash( "NO_EDIT_RIGHT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You don't have the privilege to edit an asset record. You can only view the information."; 
			} 
		} 

		/// <summary>
		/// The key is the bare word WARNING, so the table row must use exactly that label. It is
		/// independent of longer keys such as SELECT_A_PRINTER_WARNING, which have their own rows.
		/// </summary>
		public static string WARNING { 
    		get 
			{ 
				String retStr = FoundInHash( "WARNING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Warning"; 
			} 
		} 

		/// <summary>
		/// Same fallback text as MOBILEASSET_PPC_LOGON_TITLE, MOBILEASSET_PPC_MAIN_TITLE and
		/// MOBILEASSET_PPC_PRODUCT_NAME, but each has its own key. Translating this row leaves
		/// those three on their own fallbacks until they get rows too.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset"; 
			} 
		} 

		/// <summary>
		/// The key abbreviates location as LOC while the text spells it out. The table matches on
		/// the key, so the abbreviation is what a translator's row must use.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_LOC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new location."; 
			} 
		} 

		/// <summary>
		/// The key says ITEM, but the fallback says "asset type". Throughout this class ITEM keys
		/// carry asset-type wording, so translations should follow the fallback text, not the key.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new asset type."; 
			} 
		} 

		/// <summary>
		/// Returns the same fallback sentence as MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MANUFACTURER.
		/// The two keys are separate, so a table can give them different translations or must list
		/// both to translate both.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new manufacturer."; 
			} 
		} 

		/// <summary>
		/// One of the FAIL_TO_CREATE_NEW_* texts, one key per record kind. Each is read on its own,
		/// so translating the customer text does not affect the employee or department texts.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new customer."; 
			} 
		} 

		/// <summary>
		/// The employee variant of the creation-failure text. It has no placeholder, so the
		/// sentence cannot name which employee failed.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new employee."; 
			} 
		} 

		/// <summary>
		/// The department variant. Like its siblings it ends with a period and carries no cause;
		/// any cause would have to come from a separate text.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_DEPARTMENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_DEPARTMENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new department."; 
			} 
		} 

		/// <summary>
		/// Second key with the "Failed to create new manufacturer." fallback; see
		/// MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MFG for the first.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MANUFACTURER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_MANUFACTURER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new manufacturer."; 
			} 
		} 

		/// <summary>
		/// The key says SUPPLIER, while the fallback says "vendor". Across these keys SUPPLIER maps
		/// to vendor wording, which a translation should follow.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_SUPPLIER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CREATE_NEW_SUPPLIER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create new vendor."; 
			} 
		} 

		/// <summary>
		/// Refers to site default settings and the database, but the property only returns text.
		/// Reading it has no effect on any stored setting.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_SAVE_SITE_DEFAULT_SETTING { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_SAVE_SITE_DEFAULT_SETTING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to save default site information to database."; 
			} 
		} 

		/// <summary>
		/// The fallback contains two spaces before "Please". That spacing is part of the returned
		/// value whenever no translation exists.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site does not exist or you do not have access to this site.  Please enter a valid site."; 
			} 
		} 

		/// <summary>
		/// A bare three-word message with no placeholder, so it cannot say which location was
		/// rejected.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid location."; 
			} 
		} 

		/// <summary>
		/// "Item" here means asset type, while MOBILEASSET_PPC_ASSET_ALREADY_EXIST covers an asset
		/// tag. The two duplicate checks have separate keys and texts.
		/// </summary>
		public static string MOBILEASSET_PPC_ITEM_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ITEM_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This asset type already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Worded as a yes/no question that names both customer and employee numbers, unlike
		/// MOBILEASSET_PPC_CUSTOMER_CREATE and MOBILEASSET_PPC_EMPLOYEE_CREATE, which name one
		/// each.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CUSTOMER_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CUSTOMER_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The customer/employee number you have entered does not exist. Do you want to create it?"; 
			} 
		} 

		/// <summary>
		/// Names the check-out duration. The lead-time counterpart is the separate key
		/// MOBILEASSET_PPC_INVALID_LEADTIME.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_DURATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_DURATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid value for check-out duration."; 
			} 
		} 

		/// <summary>
		/// Title-cased with no final period, unlike most sentences here. The casing and punctuation
		/// come straight from the literal, since nothing normalises them.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Manufacturer"; 
			} 
		} 

		/// <summary>
		/// The general invalid date/time text. The past-due case has its own key below rather than
		/// being built from this one.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_DATETIME_SELECTION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_DATETIME_SELECTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid date/time value."; 
			} 
		} 

		/// <summary>
		/// Repeats the general date/time sentence and adds the reason. It is a complete string of
		/// its own, so both keys need translating separately.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_DATETIME_SELECTION_PAST_DUE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_DATETIME_SELECTION_PAST_DUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid date/time value. Due date/time can not be in the past."; 
			} 
		} 

		/// <summary>
		/// Covers an asset tag collision, as opposed to MOBILEASSET_PPC_ITEM_ALREADY_EXIST for
		/// asset types.
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This asset tag already exists in the database."; 
			} 
		} 

		/// <summary>
		/// First of the *_NUMBER_BLANK texts. Each names the field that must not be empty: number
		/// for customers, employees and vendors, code for departments, name for manufacturers.
		/// </summary>
		public static string MOBILEASSET_PPC_CUSTOMER_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CUSTOMER_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new customer. The customer number cannot be blank."; 
			} 
		} 

		/// <summary>
		/// Employee version; the blank field it names is the employee number.
		/// </summary>
		public static string MOBILEASSET_PPC_EMPLOYEE_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EMPLOYEE_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new employee. The employee number cannot be blank."; 
			} 
		} 

		/// <summary>
		/// The key says NUMBER, but the fallback text says "department code". The key spelling is
		/// kept only for matching the table.
		/// </summary>
		public static string MOBILEASSET_PPC_DEPARTMENT_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEPARTMENT_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new department. The department code cannot be blank."; 
			} 
		} 

		/// <summary>
		/// The key says NUMBER, while the fallback refers to the manufacturer name, matching how
		/// manufacturers are identified elsewhere in these texts.
		/// </summary>
		public static string MOBILEASSET_PPC_MANUFACTURER_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MANUFACTURER_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new manufacturer. The manufacturer name cannot be blank."; 
			} 
		} 

		/// <summary>
		/// Vendor version, reached through a SUPPLIER key like the other vendor texts.
		/// </summary>
		public static string MOBILEASSET_PPC_SUPPLIER_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SUPPLIER_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new vendor. The vendor number cannot be blank."; 
			} 
		} 

		/// <summary>
		/// First of the *_ALREADY_EXIST creation failures. Each repeats "Failed to create the new
		/// ..." and then names the duplicated identifier.
		/// </summary>
		public static string MOBILEASSET_PPC_CUSTOMER_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CUSTOMER_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new customer. The customer number already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Employee version; the duplicate it reports is the employee number.
		/// </summary>
		public static string MOBILEASSET_PPC_EMPLOYEE_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EMPLOYEE_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new employee. The employee number already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Department version, naming the department code as the duplicate.
		/// </summary>
		public static string MOBILEASSET_PPC_DEPARTMENT_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEPARTMENT_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new department. The department code already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Manufacturer version, naming the manufacturer name as the duplicate.
		/// </summary>
		public static string MOBILEASSET_PPC_MANUFACTURER_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MANUFACTURER_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new manufacturer. The manufacturer name already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Vendor version under a SUPPLIER key; the duplicate named is the vendor number.
		/// </summary>
		public static string MOBILEASSET_PPC_SUPPLIER_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SUPPLIER_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new vendor. The vendor number already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Joins two causes in one sentence, a missing asset or no access through security
		/// settings. The text does not say which one applies.
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_NOT_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_NOT_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset doesn't exist or you do not have access to this asset because of security settings."; 
			} 
		} 

		/// <summary>
		/// A short form without the "Failed to create" or "Failed to update" tails that the
		/// NEWASSET and EDITASSET variants add.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset tag."; 
			} 
		} 

		/// <summary>
		/// Mentions locating an existing asset, unlike the NEWASSET and UPDATEITEM database-error
		/// texts, which name create and update.
		/// </summary>
		public static string MOBILEASSET_PPC_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to locate an existing asset."; 
			} 
		} 

		/// <summary>
		/// The sentence names the OK button, whose caption comes separately from OK_BUTTON. If that
		/// caption is translated, this text should name the button the same way.
		/// </summary>
		public static string MOBILEASSET_PPC_SELECT_ONE_RECORD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SELECT_ONE_RECORD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please select one record from the list, and click the OK button to return to the previous form."; 
			} 
		} 

		/// <summary>
		/// The fallback names a database file by its literal name. A translation that replaces this
		/// row replaces the file name too, so it should keep it.
		/// </summary>
		public static string MOBILEASSET_PPC_DB_MAIN_DATABSE_NOT_FOUND { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DB_MAIN_DATABSE_NOT_FOUND" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot find database MobileAsset.sdf."; 
			} 
		} 

		/// <summary>
		/// The location counterpart of the asset and asset-type duplicate messages, with its own
		/// key.
		/// </summary>
		public static string MOBILEASSET_PPC_LOCATION_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOCATION_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This location already exists in the database."; 
			} 
		} 

		/// <summary>
		/// A yes/no question about overwriting a transaction already made in this session. The
		/// check-out variant follows as a separate key.
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_ALREADY_CHECK_IN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_ALREADY_CHECK_IN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset has already been checked-in during this session. Would you like to overwrite the existing transaction?"; 
			} 
		} 

		/// <summary>
		/// Check-out twin of the check-in overwrite question, with the same structure and a
		/// separate key.
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_ALREADY_CHECK_OUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_ALREADY_CHECK_OUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset has already been checked-out during this session. Would you like to overwrite the existing transaction?"; 
			} 
		} 

		/// <summary>
		/// Requires both first and last name. Those field captions come from
		/// MOBILEASSET_PPC_NEW_EMPLOYEE_NAME and MOBILEASSET_PPC_NEW_EMPLOYEE_LASTNAME, so wording
		/// should stay consistent with them.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_EMPLOYEE_NAME_REQUIRED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_EMPLOYEE_NAME_REQUIRED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Employee first name and last name are required information."; 
			} 
		} 

		/// <summary>
		/// A longer login failure that also points at device rights. The shorter
		/// MOBILEASSET_PPC_INVALID_LOGIN is a separate key.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_INVALID_LOGIN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_INVALID_LOGIN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to login with the user name and password you entered. Please make sure the user has rights to logon to this device."; 
			} 
		} 

		/// <summary>
		/// Database failure on asset creation. The NEWASSET_* texts below each end with "Failed to
		/// create new asset." after their specific cause.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to create new asset."; 
			} 
		} 

		/// <summary>
		/// The cause is an invalid asset type, following the ITEM-means-asset-type naming.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_INVALID_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_INVALID_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset type. Failed to create new asset."; 
			} 
		} 

		/// <summary>
		/// The cause is an invalid asset tag, on the creation path.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_INVALID_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_INVALID_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset tag. Failed to create new asset."; 
			} 
		} 

		/// <summary>
		/// The cause is an invalid location, on the creation path.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_INVALID_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_INVALID_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid location. Failed to create new asset."; 
			} 
		} 

		/// <summary>
		/// The cause is an invalid site. The key adds _ASSET after SITE, and that full spelling is
		/// what the table must match.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_INVALID_SITE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_INVALID_SITE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid site. Failed to create new asset."; 
			} 
		} 

		/// <summary>
		/// EDITASSET_* texts mirror the NEWASSET_* ones but end with "Failed to update the asset."
		/// This one is for an invalid asset type.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset type. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// Update-path counterpart of MOBILEASSET_PPC_NEWASSET_INVALID_ASSET.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset tag. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// Update-path counterpart of MOBILEASSET_PPC_NEWASSET_INVALID_SITE_ASSET.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_SITE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_SITE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid site. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// Reports a move failure that happens while an asset's location is being changed during
		/// editing. It is distinct from the plain MOBILEASSET_PPC_MOVEASSET_FAIL.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_FAIL_TO_MOVE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_FAIL_TO_MOVE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset location being changed. Failed to move asset."; 
			} 
		} 

		/// <summary>
		/// The general move failure, a single sentence with no cause.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to move the asset."; 
			} 
		} 

		/// <summary>
		/// Check-in failure, phrased with a hyphen as "check-in". Matching captions elsewhere use
		/// "Check In" without one.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKINASSET_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKINASSET_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to check-in the asset."; 
			} 
		} 

		/// <summary>
		/// Check-out failure, hyphenated like the check-in text.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUTASSET_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUTASSET_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to check-out the asset."; 
			} 
		} 

		/// <summary>
		/// Database failure while creating an asset type. The maintenance-type equivalent is
		/// MOBILEASSET_PPC_NEWMAINT_DB_ERROR.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to create a new asset type."; 
			} 
		} 

		/// <summary>
		/// Bare asset-type rejection without a "Failed to ..." tail.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_INVALID_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_INVALID_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid asset type."; 
			} 
		} 

		/// <summary>
		/// Starts with the same access sentence used by the audit and maintenance variants, then
		/// ends with disposal-specific guidance.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_INVALID_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_INVALID_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset doesn't exist or you do not have access to this asset. Please enter a valid asset tag or select a record from the list to dispose."; 
			} 
		} 

		/// <summary>
		/// Generic disposal failure; the invalid-reason case has its own keys.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to dispose the asset."; 
			} 
		} 

		/// <summary>
		/// The key says SELECT_ONE_RECORD, but the text covers a missing or inaccessible asset
		/// during an audit, like the dispose variant above.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_SELECT_ONE_RECORD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_SELECT_ONE_RECORD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset doesn't exist or you do not have access to this asset. Please enter a valid asset tag or select a record from the list to perform an audit."; 
			} 
		} 

		/// <summary>
		/// Reports a size mismatch between received and sent files and asks for a resync. The text
		/// only reports; it does not itself detect anything.
		/// </summary>
		public static string REFRESH_PPC_DB_MAIN_FILE_NOT_MATCH { 
    		get 
			{ 
				String retStr = FoundInHash( "REFRESH_PPC_DB_MAIN_FILE_NOT_MATCH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The actual size of the received data files do not match what were sent by the PC. This may be caused by an error during transmission. Please resync the device."; 
			} 
		} 

		/// <summary>
		/// Tells the user another instance is already running. The product name is part of the
		/// literal.
		/// </summary>
		public static string REFRESH_PPC_DB_MA_RUNNING { 
    		get 
			{ 
				String retStr = FoundInHash( "REFRESH_PPC_DB_MA_RUNNING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset is already running."; 
			} 
		} 

		/// <summary>
		/// A longer demand with a retry instruction. REQUIRE_SIGNATURE and ASK_SIGNATURE further
		/// down are shorter, separate keys.
		/// </summary>
		public static string NEED_SIGNATURE { 
    		get 
			{ 
				String retStr = FoundInHash( "NEED_SIGNATURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "A signature is required for this transaction. Please collect a signature, and then submit transaction again."; 
			} 
		} 

		/// <summary>
		/// Contains the placeholder {0}. When formatted with String.Format(text, "12a"), the
		/// fallback reads "Invalid Custom Number: 12a. Custom number must be a valid numeric
		/// value." A translation must keep {0}; a translation using {1} would make that
		/// one-argument call throw FormatException.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CUSTOM_NUMBER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CUSTOM_NUMBER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Custom Number: {0}. Custom number must be a valid numeric value."; 
			} 
		} 

		/// <summary>
		/// Rejects linking the same asset twice; pairs with the self-link and circular-link texts.
		/// </summary>
		public static string MOBILEASSET_PPC_ALREADY_IN_LIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ALREADY_IN_LIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Selected asset is already in the list. Cannot link the same asset twice."; 
			} 
		} 

		/// <summary>
		/// PROCESS_PC_DATA_* progress texts follow one form: "Processing &lt;kind&gt;, please
		/// wait...", with three dots and no placeholder. This one covers condition values.
		/// </summary>
		public static string PROCESS_PC_DATA_CONDITION { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_CONDITION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing condition values, please wait..."; 
			} 
		} 

		/// <summary>
		/// Puts the flag name in square brackets. Keeping the same bracketed wording as the
		/// question in ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE keeps the two messages
		/// consistent.
		/// </summary>
		public static string FAIL_ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE { 
    		get 
			{ 
				String retStr = FoundInHash( "FAIL_ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Fail to turn off parent's [Transact As Whole] flag"; 
			} 
		} 

		/// <summary>
		/// Progress text for global values.
		/// </summary>
		public static string PROCESS_PC_DATA_GLOBAL { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_GLOBAL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing global values, please wait..."; 
			} 
		} 

		/// <summary>
		/// The cleanup step's progress text, which drops the "Processing" opening used by its
		/// siblings.
		/// </summary>
		public static string PROCESS_PC_DATA_CLEANUP { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_CLEANUP" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cleaning up, please wait..."; 
			} 
		} 

		/// <summary>
		/// Covers disposal reasons, the list whose entries the Reason: caption
		/// (MOBILEASSET_PPC_DISPOSE_REASON) labels.
		/// </summary>
		public static string PROCESS_PC_DATA_DISPOSE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_DISPOSE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing disposal reasons, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for labels.
		/// </summary>
		public static string PROCESS_PC_DATA_LABEL { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_LABEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing labels, please wait..."; 
			} 
		} 

		/// <summary>
		/// The key abbreviates to EMP, while the text says employees.
		/// </summary>
		public static string PROCESS_PC_DATA_EMP { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_EMP" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing employees, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for customers.
		/// </summary>
		public static string PROCESS_PC_DATA_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing customers, please wait..."; 
			} 
		} 

		/// <summary>
		/// Same fallback as PROCESS_PC_DATA_MANUFACTURER. Separate keys mean the two can be
		/// translated differently.
		/// </summary>
		public static string PROCESS_PC_DATA_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing manufacturers, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for sites; the per-user site list has its own key below.
		/// </summary>
		public static string PROCESS_PC_DATA_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing sites, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for user sites, separate from plain sites.
		/// </summary>
		public static string PROCESS_PC_DATA_USER_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_USER_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing user sites, please wait..."; 
			} 
		} 

		/// <summary>
		/// The key abbreviates to LOC, while the text says locations.
		/// </summary>
		public static string PROCESS_PC_DATA_LOC { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_LOC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing locations, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for users.
		/// </summary>
		public static string PROCESS_PC_DATA_USER { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_USER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing users, please wait..."; 
			} 
		} 

		/// <summary>
		/// Keeps the word "items" in the English fallback, where most ITEM keys say asset types
		/// instead.
		/// </summary>
		public static string PROCESS_PC_DATA_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing items, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for assets.
		/// </summary>
		public static string PROCESS_PC_DATA_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing assets, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for departments.
		/// </summary>
		public static string PROCESS_PC_DATA_DEPARTMENT { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_DEPARTMENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing departments, please wait..."; 
			} 
		} 

		/// <summary>
		/// Second key that returns "Processing manufacturers, please wait...", alongside
		/// PROCESS_PC_DATA_MFG.
		/// </summary>
		public static string PROCESS_PC_DATA_MANUFACTURER { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_MANUFACTURER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing manufacturers, please wait..."; 
			} 
		} 

		/// <summary>
		/// SUPPLIER key with vendor wording, as in the other supplier texts.
		/// </summary>
		public static string PROCESS_PC_DATA_SUPPLIER { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_SUPPLIER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing vendors, please wait..."; 
			} 
		} 

		/// <summary>
		/// The generic wait text with no object named, returned for the bare PROCESS_PC_DATA key.
		/// </summary>
		public static string PROCESS_PC_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please wait..."; 
			} 
		} 

		/// <summary>
		/// Window title for the data processing steps above, with title-case wording and no
		/// punctuation.
		/// </summary>
		public static string MOBILEASSET_PPC_PROCESS_PC_DATA_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PROCESS_PC_DATA_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Process PC Data"; 
			} 
		} 

		/// <summary>
		/// Same "Maintenance" fallback as MOBILEASSET_PPC_MAINTENANCE; the MAIN_ in this key is the
		/// only difference.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MAINTENANCE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MAINTENANCE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Maintenance"; 
			} 
		} 

		/// <summary>
		/// Asks whether to move an asset, or a child of it, to the audit location. It expects a
		/// yes/no answer.
		/// </summary>
		public static string AUDIT_DIFFERENT_LOC { 
    		get 
			{ 
				String retStr = FoundInHash( "AUDIT_DIFFERENT_LOC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset or at least one of its child assets currently resides at a different location. Do you want to move it to the audit location?"; 
			} 
		} 

		/// <summary>
		/// Question counterpart of the failure text
		/// FAIL_ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE, naming the same bracketed flag.
		/// </summary>
		public static string ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LINKING_PARENT_TURN_OFF_TRANSACT_WHOLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The [Transact As Whole] flag for the parent asset is set to true. Do you want to turn off the flag?"; 
			} 
		} 

		/// <summary>
		/// Yes/no question shown when the selected asset already has a different link.
		/// </summary>
		public static string ASSET_EDIT_CHANGE_PARENT { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_EDIT_CHANGE_PARENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The selected asset is linked to a different asset. Do you want to modify the linking?"; 
			} 
		} 

		/// <summary>
		/// Rejects self-links; the broader loop case is MOBILEASSET_PPC_CIRCULAR_LINK.
		/// </summary>
		public static string MOBILEASSET_PPC_CANNOT_LINK_TO_SELF { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CANNOT_LINK_TO_SELF" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot link asset to itself."; 
			} 
		} 

		/// <summary>
		/// NEWASSET_* captions end with a colon, marking them as field labels, while column headers
		/// elsewhere have none.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_DEPARTMENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_DEPARTMENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Department:"; 
			} 
		} 

		/// <summary>
		/// The key says PART_OF, while the fallback says "Parent Asset:".
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_PART_OF { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_PART_OF" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Parent Asset:"; 
			} 
		} 

		/// <summary>
		/// The key says CONTAINS, while the fallback says "Child Assets:", the plural counterpart
		/// of the parent caption above.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CONTAINS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CONTAINS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Child Assets:"; 
			} 
		} 

		/// <summary>
		/// Caption for the flag that the bracketed [Transact As Whole] messages refer to. It has no
		/// colon, unlike the neighbouring field labels.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_TRAN_AS_WHOLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_TRAN_AS_WHOLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Transact As Whole"; 
			} 
		} 

		/// <summary>
		/// Button caption; it pairs with UNLINK_BUTTON.
		/// </summary>
		public static string LINK_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "LINK_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Link"; 
			} 
		} 

		/// <summary>
		/// Opposite action to LINK_BUTTON, with its own key.
		/// </summary>
		public static string UNLINK_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "UNLINK_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Unlink"; 
			} 
		} 

		/// <summary>
		/// First of ten numbered custom text captions. Each number is its own key, so translating
		/// all ten takes ten table rows, and the digit in each fallback keeps the fields
		/// distinguishable.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_1 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 1:"; 
			} 
		} 

		/// <summary>
		/// Second custom text caption; only the digit differs from its neighbours.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_2 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 2:"; 
			} 
		} 

		/// <summary>
		/// Third custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_3 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_3" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 3:"; 
			} 
		} 

		/// <summary>
		/// Fourth custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_4 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_4" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 4:"; 
			} 
		} 

		/// <summary>
		/// Fifth custom text caption; the series goes past the five custom date and number
		/// captions.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_5 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_5" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 5:"; 
			} 
		} 

		/// <summary>
		/// Sixth custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_6 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_6" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 6:"; 
			} 
		} 

		/// <summary>
		/// Seventh custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_7 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_7" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 7:"; 
			} 
		} 

		/// <summary>
		/// Eighth custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_8 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_8" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 8:"; 
			} 
		} 

		/// <summary>
		/// Ninth custom text caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_9 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_9" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 9:"; 
			} 
		} 

		/// <summary>
		/// Last numbered custom text caption; no key beyond 10 exists in this class.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_10 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_TEXT_10" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Text 10:"; 
			} 
		} 

		/// <summary>
		/// First of five custom date captions, numbered 1 to 5, each with its own key.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_1 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Date 1:"; 
			} 
		} 

		/// <summary>
		/// Second custom date caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_2 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Date 2:"; 
			} 
		} 

		/// <summary>
		/// Third custom date caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_3 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_3" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Date 3:"; 
			} 
		} 

		/// <summary>
		/// Fourth custom date caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_4 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_4" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Date 4:"; 
			} 
		} 

		/// <summary>
		/// Fifth and last custom date caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_5 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_DATE_5" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Date 5:"; 
			} 
		} 

		/// <summary>
		/// First of five custom number captions. The fallback shortens "Number" to "No", while the
		/// key spells NUMBER out.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_1 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom No 1:"; 
			} 
		} 

		/// <summary>
		/// Second custom number caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_2 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom No 2:"; 
			} 
		} 

		/// <summary>
		/// Third custom number caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_3 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_3" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom No 3:"; 
			} 
		} 

		/// <summary>
		/// Fourth custom number caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_4 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_4" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom No 4:"; 
			} 
		} 

		/// <summary>
		/// Fifth and last custom number caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_5 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_CUSTOM_NUMBER_5" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom No 5:"; 
			} 
		} 

		/// <summary>
		/// Search window title for custom fields, alongside the other SEARCH_TITLE texts.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_CUSTOM_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_CUSTOM_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Custom Fields"; 
			} 
		} 

		/// <summary>
		/// Column header without a colon, unlike the Department: field caption in
		/// MOBILEASSET_PPC_NEWASSET_DEPARTMENT.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Department"; 
			} 
		} 

		/// <summary>
		/// Singular column header for the custom field column.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOM_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOM_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Field"; 
			} 
		} 

		/// <summary>
		/// Title half of a title-and-message pair; the message is MOBILEASSET_PPC_INVALID_PARENT.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_PARENT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_PARENT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Parent"; 
			} 
		} 

		/// <summary>
		/// Message half of the invalid-parent pair, saying the entered tag does not exist.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_PARENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_PARENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset tag entered doesn't exist."; 
			} 
		} 

		/// <summary>
		/// Title for the circular-link message that follows.
		/// </summary>
		public static string MOBILEASSET_PPC_CIRCULAR_LINK_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CIRCULAR_LINK_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Circular Link"; 
			} 
		} 

		/// <summary>
		/// Message explaining why a link would form a loop; it pairs with the title above.
		/// </summary>
		public static string MOBILEASSET_PPC_CIRCULAR_LINK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CIRCULAR_LINK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The specified linking is invalid because it would result in a circular loop."; 
			} 
		} 

		/// <summary>
		/// Failure to load parent information, separate from the validity checks above.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_LOAD_PARENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_LOAD_PARENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to load the parent asset information."; 
			} 
		} 

		/// <summary>
		/// Second "Maintenance" key; see MOBILEASSET_PPC_MAIN_MAINTENANCE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Maintenance"; 
			} 
		} 

		/// <summary>
		/// Reuses the missing-or-inaccessible asset wording with a maintenance-neutral ending.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset doesn't exist or you do not have access to this asset. Please enter a valid asset tag or select a record from the list."; 
			} 
		} 

		/// <summary>
		/// Short required-field prompt for the condition; the caption itself is
		/// MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_CONDITION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_CONDITION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select condition"; 
			} 
		} 

		/// <summary>
		/// Describes the short name field. MOBILEASSET_PPC_MAINTENANCE_ERROR_SHORT_NAME is the
		/// matching error.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTSHORTNAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTSHORTNAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Short name for maintenance"; 
			} 
		} 

		/// <summary>
		/// Title for creating a maintenance type, with its own key separate from the other New ...
		/// titles.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_NEWMAINTTYPE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_NEWMAINTTYPE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Maintenance Type"; 
			} 
		} 

		/// <summary>
		/// Caption for the description of a maintenance type.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTENANCETYPE_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_MAINTENANCETYPE_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Maintenance Type Description"; 
			} 
		} 

		/// <summary>
		/// Ends with a colon as a caption over a list of maintenance types.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_SELECTMAINTENANCE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_SELECTMAINTENANCE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select Maintenance Types:"; 
			} 
		} 

		/// <summary>
		/// The key says NOTEINSERTWENTBAD, while the text reports an error creating maintenance
		/// notes.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_MSG_NOTEINSERTWENTBAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_MSG_NOTEINSERTWENTBAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error creating the maintenance notes"; 
			} 
		} 

		/// <summary>
		/// Required-field prompt for maintenance type; the schedule equivalent is
		/// MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_SCHEDULE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_MAINTENANCETYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_MAINTENANCETYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select maintenance type"; 
			} 
		} 

		/// <summary>
		/// The fallback abbreviates to "Maint. Type" with a period.
		/// MOBILEASSET_PPC_MAINTENANCE_TYPE_LOOKUP_LABEL gives the unabbreviated form.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_TYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_TYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Maint. Type"; 
			} 
		} 

		/// <summary>
		/// Caption for maintenance notes. The required-notes prompt is
		/// MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_NOTE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_NOTES { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_NOTES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Notes:"; 
			} 
		} 

		/// <summary>
		/// Field caption with a colon; the selection prompt is the FIELDREQ_CONDITION text.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_CONDITION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Condition:"; 
			} 
		} 

		/// <summary>
		/// Caption for the completion date.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEDON { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEDON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Completed On:"; 
			} 
		} 

		/// <summary>
		/// Question-style caption ending with a question mark rather than a colon.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEASK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_COMPLETEASK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Completed?"; 
			} 
		} 

		/// <summary>
		/// Shortest site rejection. The next two keys distinguish a blank site from a missing or
		/// inaccessible one.
		/// </summary>
		public static string MOBILEASSET_PPC_SITE_NOTVALID { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SITE_NOTVALID" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site is not valid."; 
			} 
		} 

		/// <summary>
		/// Reports a blank site entry, in two sentences.
		/// </summary>
		public static string MOBILEASSET_PPC_SITE_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SITE_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site field is empty. Please enter a Site."; 
			} 
		} 

		/// <summary>
		/// Same opening as MOBILEASSET_PPC_INVALID_SITE but without the "Please enter a valid
		/// site." ending.
		/// </summary>
		public static string MOBILEASSET_PPC_SITE_NOTEXISTS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SITE_NOTEXISTS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site does not exist or you do not have access to this site."; 
			} 
		} 

		/// <summary>
		/// *_BUTTON keys hold one-word captions. Each is looked up separately, so one button can be
		/// translated while the rest stay in English.
		/// </summary>
		public static string COMMIT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "COMMIT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Commit"; 
			} 
		} 

		/// <summary>
		/// The caption other messages refer to when they mention the OK button.
		/// </summary>
		public static string OK_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "OK_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "OK"; 
			} 
		} 

		/// <summary>
		/// Cancel caption; MOBILEASSET_PPC_END_SESSION_CANCEL refers to a Cancel choice in its
		/// wording.
		/// </summary>
		public static string CANCEL_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "CANCEL_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cancel"; 
			} 
		} 

		/// <summary>
		/// Close caption.
		/// </summary>
		public static string CLOSE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "CLOSE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Close"; 
			} 
		} 

		/// <summary>
		/// Exit caption.
		/// </summary>
		public static string EXIT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "EXIT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Exit"; 
			} 
		} 

		/// <summary>
		/// Edit caption.
		/// </summary>
		public static string EDIT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "EDIT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Edit"; 
			} 
		} 

		/// <summary>
		/// Print caption; PRINT_RECEIPT is a separate, longer caption.
		/// </summary>
		public static string PRINT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Print"; 
			} 
		} 

		/// <summary>
		/// Summary caption.
		/// </summary>
		public static string SUMMARY_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SUMMARY_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Summary"; 
			} 
		} 

		/// <summary>
		/// Finish caption.
		/// </summary>
		public static string FINISH_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "FINISH_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Finish"; 
			} 
		} 

		/// <summary>
		/// Select caption.
		/// </summary>
		public static string SELECT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select"; 
			} 
		} 

		/// <summary>
		/// Returns "&lt;New&gt;" with angle brackets, unlike NEW_BUTTON's plain "New". The two keys
		/// give different captions for similar ideas.
		/// </summary>
		public static string NEW { 
    		get 
			{ 
				String retStr = FoundInHash( "NEW" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "<New>"; 
			} 
		} 

		/// <summary>
		/// Yes/no question to create a location. The fallback has two spaces before "Do", which are
		/// kept in the returned value.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The Location you have entered does not exist in the database.  Do you want to create a new Location?"; 
			} 
		} 

		/// <summary>
		/// Asks for site information first. It has no placeholder, so the step that needs the site
		/// is not named.
		/// </summary>
		public static string MOBILEASSET_PPC_PICK_A_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PICK_A_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please enter site information first."; 
			} 
		} 

		/// <summary>
		/// Asset-type creation question, also with two spaces before "Do".
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset type you have entered does not exist in the database.  Do you want to create a new asset type?"; 
			} 
		} 

		/// <summary>
		/// Manufacturer creation question, with a single space before "Do", unlike the two above.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The Manufacturer you have entered does not exist in the database. Do you want to create a new Manufacturer?"; 
			} 
		} 

		/// <summary>
		/// Logon window title. Its fallback equals the main title and product name fallbacks.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset"; 
			} 
		} 

		/// <summary>
		/// Instruction line above the logon fields.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_INSTRUCTION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_INSTRUCTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Log into MobileAsset"; 
			} 
		} 

		/// <summary>
		/// Logon caption with a colon; USERNAME further down is a colon-free variant.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_USER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_USER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User Name:"; 
			} 
		} 

		/// <summary>
		/// Logon caption with a colon; PASSWORD further down omits it.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_PASSWORD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_PASSWORD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Password:"; 
			} 
		} 

		/// <summary>
		/// The fallback writes "Url" in mixed case, while SERVER_URL uses "URL". Each key returns
		/// its own casing.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_SERVICE_URL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_SERVICE_URL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Service Url:"; 
			} 
		} 

		/// <summary>
		/// Logon caption for the device name; DEVICE_NAME is the colon-free variant.
		/// </summary>
		public static string MOBILEASSET_PPC_LOGON_DEVICE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOGON_DEVICE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Name:"; 
			} 
		} 

		/// <summary>
		/// Main window title, equal in fallback to the logon title.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset"; 
			} 
		} 

		/// <summary>
		/// Menu entry whose fallback equals MOBILEASSET_PPC_NEWASSET_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_NEW_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_NEW_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Asset"; 
			} 
		} 

		/// <summary>
		/// Menu entry whose fallback equals MOBILEASSET_PPC_EDITASSET_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_EDIT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_EDIT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Edit Asset"; 
			} 
		} 

		/// <summary>
		/// The key mentions MOVE_ASSET, but the fallback is just "Move", the same as
		/// MOBILEASSET_PPC_MOVEASSET_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MOVE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MOVE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Move"; 
			} 
		} 

		/// <summary>
		/// One-word menu entry equal to MOBILEASSET_PPC_AUDIT_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_AUDIT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_AUDIT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Audit"; 
			} 
		} 

		/// <summary>
		/// Menu entry with the fallback "Check In", equal to MOBILEASSET_PPC_CHECKIN_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_CHECKIN_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_CHECKIN_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check In"; 
			} 
		} 

		/// <summary>
		/// Menu entry with the fallback "Check Out", equal to several check-out titles with their
		/// own keys.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_CHECKOUT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_CHECKOUT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out"; 
			} 
		} 

		/// <summary>
		/// One-word menu entry equal to MOBILEASSET_PPC_DISPOSE_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_DISPOSE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_DISPOSE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dispose"; 
			} 
		} 

		/// <summary>
		/// Help menu caption; MOBILEASSET_PPC_HELP_TITLE, despite its name, returns "About".
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_HELP { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_HELP" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Help"; 
			} 
		} 

		/// <summary>
		/// About menu caption.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_ABOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_ABOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "About"; 
			} 
		} 

		/// <summary>
		/// Same "Tools" fallback as MOBILEASSET_PPC_MAIN_MENU_TOOL, which differs only by the
		/// missing S.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_TOOLS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_TOOLS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Tools"; 
			} 
		} 

		/// <summary>
		/// One of three keys returning "Upload", with MOBILEASSET_PPC_UPLOAD and UPLOAD.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload"; 
			} 
		} 

		/// <summary>
		/// Menu caption for a full sync; IPSYNC_DOWNLOAD_SUCCESS reports its completion.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_FULLSYNC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_FULLSYNC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Full Sync"; 
			} 
		} 

		/// <summary>
		/// Menu caption for auto upload.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_AUTOUPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_AUTOUPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Auto Upload"; 
			} 
		} 

		/// <summary>
		/// Menu caption; the related upload-first message is IPSYNC_SWITCH_DB_UPLOAD_FIRST.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_SWITCHDB { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_SWITCHDB" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Switch Database"; 
			} 
		} 

		/// <summary>
		/// Menu caption; the related upload-first message is IPSYNC_SWITCH_FILTER_UPLOAD_FIRST.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_SWITCHFILTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_SWITCHFILTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Switch Filter"; 
			} 
		} 

		/// <summary>
		/// Top-level sync caption; the action entry below is "Sync Now".
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_SYNC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_SYNC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Sync"; 
			} 
		} 

		/// <summary>
		/// Sync action caption.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_START_SYNC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_START_SYNC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Sync Now"; 
			} 
		} 

		/// <summary>
		/// Singular-key duplicate of MOBILEASSET_PPC_MAIN_MENU_TOOLS, with the same fallback.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_TOOL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_TOOL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Tools"; 
			} 
		} 

		/// <summary>
		/// Printer configuration entry in the main menu.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_SETUP_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_SETUP_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Configure Printer"; 
			} 
		} 

		/// <summary>
		/// Menu entry equal to MOBILEASSET_PPC_DEVICE_INFO_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_MENU_DEVICE_INFO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_MENU_DEVICE_INFO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Info"; 
			} 
		} 

		/// <summary>
		/// New-asset window title, matching the menu entry's fallback.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Asset"; 
			} 
		} 

		/// <summary>
		/// Site caption on the new-asset form. Edit, dispose, audit, check-out and check-in have
		/// identical "Site:" fallbacks under their own keys.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the new-asset form, duplicated per form like the site caption.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// ITEM key with an "Asset Type:" caption, repeated under EDITASSET_ITEM and NEWITEM_ITEM.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Type:"; 
			} 
		} 

		/// <summary>
		/// Serial caption using "#". It is repeated under the edit and audit keys.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_SERIAL_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_SERIAL_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Serial #:"; 
			} 
		} 

		/// <summary>
		/// Asset tag caption, one of several identical per-form keys.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption, one of several identical per-form keys.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWASSET_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWASSET_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Find caption; FIND_ASSETS_BUTTON is the longer variant.
		/// </summary>
		public static string FIND_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "FIND_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Find"; 
			} 
		} 

		/// <summary>
		/// Plain "New" caption, distinct from the bracketed NEW.
		/// </summary>
		public static string NEW_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "NEW_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New"; 
			} 
		} 

		/// <summary>
		/// Generic search title. The specific titles below name what is searched.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Info"; 
			} 
		} 

		/// <summary>
		/// SEARCH_TITLE_* keys name the record kind being searched, in the plural. This one is for
		/// assets.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Assets"; 
			} 
		} 

		/// <summary>
		/// Search title for customers.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Customers"; 
			} 
		} 

		/// <summary>
		/// Search title for employees.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Employees"; 
			} 
		} 

		/// <summary>
		/// Search title for locations.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Locations"; 
			} 
		} 

		/// <summary>
		/// The key says MFG, while the text says manufacturers.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Manufacturers"; 
			} 
		} 

		/// <summary>
		/// Search title for sites.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Sites"; 
			} 
		} 

		/// <summary>
		/// The key says ITEM, while the text says asset types.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Asset Types"; 
			} 
		} 

		/// <summary>
		/// SEARCH_COLUMNHEADER_* values have no trailing colon, since they head list columns rather
		/// than label input fields.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site"; 
			} 
		} 

		/// <summary>
		/// The key abbreviates to LOC, while the header says Location.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_LOC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_LOC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location"; 
			} 
		} 

		/// <summary>
		/// Column header for the asset tag, without the colon the field captions use.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ASSET_TAG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ASSET_TAG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag"; 
			} 
		} 

		/// <summary>
		/// Column header for category.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CATEGORY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CATEGORY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Category"; 
			} 
		} 

		/// <summary>
		/// Abbreviated as "Depr.Class" with no space after the period, like the matching field
		/// captions.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CLASS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CLASS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Depr.Class"; 
			} 
		} 

		/// <summary>
		/// The key says ITEM_ID, while the header says Asset Type.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ITEM_ID { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_ITEM_ID" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Type"; 
			} 
		} 

		/// <summary>
		/// Column header for description.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DESCRIPTION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DESCRIPTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description"; 
			} 
		} 

		/// <summary>
		/// The key says MFG, while the header says Manufacturer.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Manufacturer"; 
			} 
		} 

		/// <summary>
		/// The header writes "Model No", while the edit and new-item captions use "Model #:".
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MODEL_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_MODEL_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Model No"; 
			} 
		} 

		/// <summary>
		/// Column header using "#", matching the check-out caption's style.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Customer #"; 
			} 
		} 

		/// <summary>
		/// Column header for the customer name.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_CUSTOMER_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Customer Name"; 
			} 
		} 

		/// <summary>
		/// The key abbreviates EMP, while the header spells out Employee.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Employee #"; 
			} 
		} 

		/// <summary>
		/// Column header for the employee name.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_EMP_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Employee Name"; 
			} 
		} 

		/// <summary>
		/// The count 500 appears only inside this text; nothing in this class compares a result
		/// count to it. The question expects a yes or no answer.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_OVER_500 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_OVER_500" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The search has returned more than 500 matches from the database. Displaying them all will take a while, do you want to proceed? If not, select No and modify your find criteria."; 
			} 
		} 

		/// <summary>
		/// The count 20000 is likewise only text here. Unlike the 500 message, it asks for no
		/// decision.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_OVER_20000 { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_OVER_20000" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The search has returned more than 20000 matches from the database. Please modify your find criteria."; 
			} 
		} 

		/// <summary>
		/// Edit window title, equal in fallback to the edit menu entry.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Edit Asset"; 
			} 
		} 

		/// <summary>
		/// List caption with a colon on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_LIST_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_LIST_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset List:"; 
			} 
		} 

		/// <summary>
		/// The key says OR_LABEL, while the fallback reads "Site and Location".
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_OR_LABEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_OR_LABEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site and Location"; 
			} 
		} 

		/// <summary>
		/// EDITASSET_* captions repeat the NEWASSET_* wording under separate keys, so each form can
		/// be translated independently.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Asset type caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Type:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Site caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// Serial number caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_SERIAL_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_SERIAL_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Serial #:"; 
			} 
		} 

		/// <summary>
		/// Depreciation class caption with a colon; the new-item form repeats it.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_CLASS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_CLASS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Depr.Class:"; 
			} 
		} 

		/// <summary>
		/// Category caption; MOBILEASSET_PPC_NEWITEM_CATEGORY repeats it.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_CATEGORY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_CATEGORY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Category:"; 
			} 
		} 

		/// <summary>
		/// Manufacturer caption; MOBILEASSET_PPC_NEWITEM_MFG repeats it.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Manufacturer:"; 
			} 
		} 

		/// <summary>
		/// Model caption using "#", repeated by MOBILEASSET_PPC_NEWITEM_MODEL.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_MODEL_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_MODEL_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Model #:"; 
			} 
		} 

		/// <summary>
		/// The fallback names a missing library file literally, so a translation should keep the
		/// file name unchanged.
		/// </summary>
		public static string MOBILEASSET_PPC_NO_WTPRINTERIRDA_DLL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NO_WTPRINTERIRDA_DLL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Pelmevia IrDA printing engine missing. File not found: WtPrinterIrDA.dll"; 
			} 
		} 

		/// <summary>
		/// Short printing error with a final period; MOBILEASSET_PPC_MOBILE_PRINT_FAIL gives
		/// instructions instead.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_PRINTING { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_PRINTING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error printing."; 
			} 
		} 

		/// <summary>
		/// Reports an empty location on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_NO_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_NO_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No asset exists in this location."; 
			} 
		} 

		/// <summary>
		/// Move window title, equal to the move menu entry's fallback.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Move"; 
			} 
		} 

		/// <summary>
		/// Asset tag caption on the move form.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the move form.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// The FROM_* captions show the current place and the SITE and LOCATION captions the
		/// target. The target ones read "To ..." even though their keys lack TO.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_FROM_LOC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_FROM_LOC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "From Location:"; 
			} 
		} 

		/// <summary>
		/// Source site caption on the move form.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_FROM_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_FROM_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "From Site:"; 
			} 
		} 

		/// <summary>
		/// The key has no TO, but the fallback reads "To Site:".
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "To Site:"; 
			} 
		} 

		/// <summary>
		/// The key has no TO, but the fallback reads "To Location:".
		/// </summary>
		public static string MOBILEASSET_PPC_MOVEASSET_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVEASSET_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "To Location:"; 
			} 
		} 

		/// <summary>
		/// Same fallback as MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE under a different key.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Asset Type"; 
			} 
		} 

		/// <summary>
		/// ITEM caption reading "Asset Type:" on the new-item form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Type:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the new-item form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Depreciation class caption on the new-item form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_CLASS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_CLASS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Depr.Class:"; 
			} 
		} 

		/// <summary>
		/// Category caption on the new-item form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_CATEGORY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_CATEGORY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Category:"; 
			} 
		} 

		/// <summary>
		/// Manufacturer caption on the new-item form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_MFG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_MFG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Manufacturer:"; 
			} 
		} 

		/// <summary>
		/// The key ends in MODEL, not MODEL_NO, but the fallback matches the edit form's "Model
		/// #:".
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_MODEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_MODEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Model #:"; 
			} 
		} 

		/// <summary>
		/// Abbreviated as "C.O.Duration:"; the edit form's equivalent caption is "Check Out
		/// Length:".
		/// </summary>
		public static string MOBILEASSET_PPC_NEWITEM_DURATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWITEM_DURATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "C.O.Duration:"; 
			} 
		} 

		/// <summary>
		/// Dispose window title.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dispose"; 
			} 
		} 

		/// <summary>
		/// Asset tag caption on the dispose form.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the dispose form.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Site caption on the dispose form.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the dispose form.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// Caption for the disposal reason. Invalid reasons have two separate message keys further
		/// down.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSE_REASON { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSE_REASON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Reason:"; 
			} 
		} 

		/// <summary>
		/// Audit window title.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Audit"; 
			} 
		} 

		/// <summary>
		/// Asset tag caption on the audit form.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the audit form.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Site caption on the audit form.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the audit form.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// Serial number caption on the audit form.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_SERIAL_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_SERIAL_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Serial #:"; 
			} 
		} 

		/// <summary>
		/// Uses three placeholders, with two spaces on each side of the bar. String.Format(text,
		/// 12, 3, "Lab") gives "12 audited  |  3 not audited at Lab". A translation must keep {0},
		/// {1} and {2}, and may reorder them.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_LIST_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_LIST_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "{0} audited  |  {1} not audited at {2}"; 
			} 
		} 

		/// <summary>
		/// Summary title, equal to several other "Check Out" fallbacks.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_SUMMARY_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_SUMMARY_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out"; 
			} 
		} 

		/// <summary>
		/// Summary title for assets created in a session.
		/// </summary>
		public static string MOBILEASSET_PPC_ADD_SUMMARY_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ADD_SUMMARY_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Asset Summary"; 
			} 
		} 

		/// <summary>
		/// Gives infrared alignment and power advice, unlike the shorter
		/// MOBILEASSET_PPC_ERROR_PRINTING.
		/// </summary>
		public static string MOBILEASSET_PPC_MOBILE_PRINT_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOBILE_PRINT_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to print. Please line up the IR ports of the mobile device and the mobile printer, and verify the printer is turned on."; 
			} 
		} 

		/// <summary>
		/// Check-out window title.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out"; 
			} 
		} 

		/// <summary>
		/// List caption with a colon; MOBILEASSET_PPC_CHECKIN_LIST_HEADER returns the same
		/// "Summary:" text.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_SUMMARY_LIST_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_SUMMARY_LIST_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Summary:"; 
			} 
		} 

		/// <summary>
		/// List caption for created assets.
		/// </summary>
		public static string MOBILEASSET_PPC_ADD_SUMMARY_LIST_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ADD_SUMMARY_LIST_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Assets created:"; 
			} 
		} 

		/// <summary>
		/// Two sentences: the missing template and the default being used. A translation must keep
		/// both in one value.
		/// </summary>
		public static string MOBILEASSET_PPC_NO_TEMPLATE_LABEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NO_TEMPLATE_LABEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The template file for printing labels is missing. Using default print label template."; 
			} 
		} 

		/// <summary>
		/// Asset tag caption on the check-out form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the check-out form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Site caption on the check-out form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the check-out form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// Due-date caption; the printed receipt uses "Due By: " from MOBILEASSET_PPC_RECEIPT_DUE.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_DUE_DATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_DUE_DATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Due Date:"; 
			} 
		} 

		/// <summary>
		/// Customer caption using "#".
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Customer #:"; 
			} 
		} 

		/// <summary>
		/// Employee caption using "#".
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Employee #:"; 
			} 
		} 

		/// <summary>
		/// Date caption on the check-out form, without the trailing space the receipt captions
		/// have.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_DATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_DATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Date:"; 
			} 
		} 

		/// <summary>
		/// Time caption on the check-out form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_TIME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_TIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Time:"; 
			} 
		} 

		/// <summary>
		/// Check-in window title.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check In"; 
			} 
		} 

		/// <summary>
		/// Same "Summary:" fallback as the check-out summary header.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_LIST_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_LIST_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Summary:"; 
			} 
		} 

		/// <summary>
		/// Asset tag caption on the check-in form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Tag:"; 
			} 
		} 

		/// <summary>
		/// Description caption on the check-in form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description:"; 
			} 
		} 

		/// <summary>
		/// Site caption on the check-in form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_SITE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_SITE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Site:"; 
			} 
		} 

		/// <summary>
		/// Location caption on the check-in form.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Location:"; 
			} 
		} 

		/// <summary>
		/// Device info window title, equal to its menu entry.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Info"; 
			} 
		} 

		/// <summary>
		/// Placeholder text when a device value is not available.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_NA { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_NA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "N/A"; 
			} 
		} 

		/// <summary>
		/// The fallback ends with a space and a newline, so anything appended after it starts on a
		/// new line. A table value would need a literal backslash-n, which FoundInHash converts, to
		/// keep that break.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_POWER_STATUS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_POWER_STATUS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Power Status: \n"; 
			} 
		} 

		/// <summary>
		/// Ends with two spaces so an appended value stays separated, for example "Battery Life:
		/// 80%".
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_BATTERY_LIFE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_BATTERY_LIFE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Battery Life:  "; 
			} 
		} 

		/// <summary>
		/// Ends with two spaces, like the main battery caption.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_BACKUP_BATTERY_LIFE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Backup Battery Life:  "; 
			} 
		} 

		/// <summary>
		/// Ends with " \n" like the power status caption, so the platform name follows on the next
		/// line.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_PLATFORM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_PLATFORM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Platform: \n"; 
			} 
		} 

		/// <summary>
		/// A fixed device model name returned for this key. A translation would rarely differ, but
		/// one can still replace it.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_8800CE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_8800CE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "PPT8800 Windows CE"; 
			} 
		} 

		/// <summary>
		/// Companion model string to the one above with a different platform suffix.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_8800PPC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_8800PPC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "PPT8800 PocketPC"; 
			} 
		} 

		/// <summary>
		/// Another fixed model name; the key names a maker while the text is a model code.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_UNITECH { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_UNITECH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "WPA 206"; 
			} 
		} 

		/// <summary>
		/// Fallback used when the model matches none of the named ones.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_UNKNOWN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_UNKNOWN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Unknown"; 
			} 
		} 

		/// <summary>
		/// Caption for the unit identifier. It ends with a colon and no space.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_UUID { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_UUID" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Unique Unit ID:"; 
			} 
		} 

		/// <summary>
		/// The NEW_*_TITLE keys give window titles for creating related records. This one
		/// abbreviates depreciation as "Depr.", as the class captions do.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_CLASS_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_CLASS_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Depr.Class"; 
			} 
		} 

		/// <summary>
		/// Window title for a new location.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_LOCATION_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_LOCATION_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Location"; 
			} 
		} 

		/// <summary>
		/// Window title for a new category.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_CATEGORY_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_CATEGORY_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Category"; 
			} 
		} 

		/// <summary>
		/// Window title for a new customer.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_CUSTOMER_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_CUSTOMER_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Customer"; 
			} 
		} 

		/// <summary>
		/// Customer name caption; employees use separate first and last name captions.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_CUSTOMER_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_CUSTOMER_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Name:"; 
			} 
		} 

		/// <summary>
		/// Window title for a new employee.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_EMPLOYEE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Employee"; 
			} 
		} 

		/// <summary>
		/// The key says NAME, but the fallback is "First Name:". The last name has its own key
		/// below.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_EMPLOYEE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_EMPLOYEE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "First Name:"; 
			} 
		} 

		/// <summary>
		/// Last name caption; together with the first name caption it forms the required pair named
		/// in MOBILEASSET_PPC_ERROR_EMPLOYEE_NAME_REQUIRED.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_EMPLOYEE_LASTNAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_EMPLOYEE_LASTNAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Last Name:"; 
			} 
		} 

		/// <summary>
		/// Despite HELP in the key, the fallback is "About", the same as the About menu entry.
		/// </summary>
		public static string MOBILEASSET_PPC_HELP_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_HELP_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "About"; 
			} 
		} 

		/// <summary>
		/// Text shown in the help/about area, taken as a whole from the literal.
		/// </summary>
		public static string MOBILEASSET_PPC_HELP_ABOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_HELP_ABOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Pelmevia Mobile"; 
			} 
		} 

		/// <summary>
		/// The key starts with SSP, while the text names the documents folder.
		/// IPSYNC_PROGRESS_GET_CAB_FILE refers to the same folder name in its wording.
		/// </summary>
		public static string SSP_MY_DOCUMENTS { 
    		get 
			{ 
				String retStr = FoundInHash( "SSP_MY_DOCUMENTS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "My Documents"; 
			} 
		} 

		/// <summary>
		/// RECEIPT_* captions mostly end with a colon and a space, so a value joined after them
		/// stays separated. For example, this text plus a date string reads "Date: " followed by
		/// the date.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_DATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_DATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Date: "; 
			} 
		} 

		/// <summary>
		/// Receipt caption with a trailing space.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset: "; 
			} 
		} 

		/// <summary>
		/// Receipt caption with a trailing space.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Description: "; 
			} 
		} 

		/// <summary>
		/// The receipt's due caption, worded "Due By: " rather than the form's "Due Date:".
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_DUE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_DUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Due By: "; 
			} 
		} 

		/// <summary>
		/// Receipt caption with a trailing space after the colon.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "To Customer: "; 
			} 
		} 

		/// <summary>
		/// Unlike the other receipt captions, this fallback has no space after the colon, so a
		/// value joined directly to it touches the colon.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "To Employee:"; 
			} 
		} 

		/// <summary>
		/// Receipt heading for check-ins.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_CHECK_IN_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_CHECK_IN_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check In Receipt"; 
			} 
		} 

		/// <summary>
		/// Receipt heading for check-outs.
		/// </summary>
		public static string MOBILEASSET_PPC_RECEIPT_CHECK_OUT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RECEIPT_CHECK_OUT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out Receipt"; 
			} 
		} 

		/// <summary>
		/// Ends with "Error returned: " including the space, so an error text can be appended
		/// directly.
		/// </summary>
		public static string MOBILEASSET_PPC_SYNC_FAIL_TO_FIX_42BUG { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SYNC_FAIL_TO_FIX_42BUG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to copy over backup files to fix Windows CE 4.2 bug. Error returned: "; 
			} 
		} 

		/// <summary>
		/// Progress text while printing.
		/// </summary>
		public static string PRINTING { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINTING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Printing, please wait..."; 
			} 
		} 

		/// <summary>
		/// The key says PIC, while the caption says Picture. The edit tab
		/// MOBILEASSET_PPC_EDITASSET_PICTURE has the same fallback.
		/// </summary>
		public static string PIC_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "PIC_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Picture"; 
			} 
		} 

		/// <summary>
		/// Rotate caption, likely beside the picture and signature buttons.
		/// </summary>
		public static string ROTATE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "ROTATE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Rotate"; 
			} 
		} 

		/// <summary>
		/// Clear caption.
		/// </summary>
		public static string CLEAR_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "CLEAR_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Clear"; 
			} 
		} 

		/// <summary>
		/// Signature caption.
		/// </summary>
		public static string SIGNATURE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SIGNATURE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Signature"; 
			} 
		} 

		/// <summary>
		/// Product name fallback, the same literal as the logon and main titles.
		/// </summary>
		public static string MOBILEASSET_PPC_PRODUCT_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PRODUCT_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset"; 
			} 
		} 

		/// <summary>
		/// Caption with a colon only; the version value itself comes from
		/// APPLICATION_VERSIONNUMBER.
		/// </summary>
		public static string MOBILEASSET_PPC_VERSION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_VERSION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Version:"; 
			} 
		} 

		/// <summary>
		/// Caption with a colon only; the build value comes from APPLICATION_BUILDNUMBER.
		/// </summary>
		public static string MOBILEASSET_PPC_BUILD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_BUILD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Build:"; 
			} 
		} 

		/// <summary>
		/// Fixed company text that a table row can replace like any label.
		/// </summary>
		public static string MOBILEASSET_PPC_COMPANY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_COMPANY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Pelmevia Barcode Technologies"; 
			} 
		} 

		public static string MOBILEASSET_PPC_COPYRIGHT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_COPYRIGHT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "(c) 2004-2014"; 
			} 
		} 

		/// <summary>
		/// Fixed web text returned verbatim unless a table row replaces it.
		/// </summary>
		public static string MOBILEASSET_PPC_WEB { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_WEB" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "http://www.vendor.example"; 
			} 
		} 

		/// <summary>
		/// Two sentences, the second telling the user to press OK to browse. The button caption
		/// itself comes from OK_BUTTON.
		/// </summary>
		public static string MOBILEASSET_PPC_DATABASE_NOT_FOUND_AND_BROWSE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DATABASE_NOT_FOUND_AND_BROWSE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Could not find the mobile device SQL database. Click OK to browse for the database file."; 
			} 
		} 

		/// <summary>
		/// Reports that the current folder is now the registered one. The property only supplies
		/// text; registering happens elsewhere.
		/// </summary>
		public static string MOBILEASSET_PPC_DATABASE_REGISTED_NEW_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DATABASE_REGISTED_NEW_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "MobileAsset is running from a different folder. This folder is now set as the current MobileAsset folder."; 
			} 
		} 

		/// <summary>
		/// Title of a question dialog, ending in a question mark.
		/// </summary>
		public static string SET_COMMON_ASSET_TYPE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "SET_COMMON_ASSET_TYPE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Set Common Asset Fields?"; 
			} 
		} 

		/// <summary>
		/// The question body that goes with SET_COMMON_ASSET_TYPE_TITLE.
		/// </summary>
		public static string SET_COMMON_ASSET_TYPE_DESC { 
    		get 
			{ 
				String retStr = FoundInHash( "SET_COMMON_ASSET_TYPE_DESC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Do you want to populate the asset fields that are in common with the asset type with the asset type values?"; 
			} 
		} 

		/// <summary>
		/// Tab caption on the edit form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_GENERAL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_GENERAL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "General"; 
			} 
		} 

		/// <summary>
		/// Tab caption; CHECKOUT_OPTION_CUSTOM returns the same word under another key.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_CUSTOM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_CUSTOM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom"; 
			} 
		} 

		/// <summary>
		/// Tab caption equal to PIC_BUTTON's fallback.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_PICTURE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_PICTURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Picture"; 
			} 
		} 

		/// <summary>
		/// Written as one word, "DynamicField", while other captions use "Dynamic Fields" with a
		/// space.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_DYNAMICFIELD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_DYNAMICFIELD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "DynamicField"; 
			} 
		} 

		/// <summary>
		/// A single-word "Type" caption.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_ITEM_TYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_ITEM_TYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Type"; 
			} 
		} 

		/// <summary>
		/// Yet another "Check Out" fallback under its own key.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_TYPE_CHECK_OUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_TYPE_CHECK_OUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out"; 
			} 
		} 

		/// <summary>
		/// Caption for the check-out length; the numeric rule is in
		/// MOBILEASSET_PPC_INVALID_CHECKOUT_OR_LEADTIME_NUMBER.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_CHECK_OUT_LENGTH { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_CHECK_OUT_LENGTH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check Out Length:"; 
			} 
		} 

		/// <summary>
		/// SUPPLIER key with a "Vendor:" caption.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_SUPPLIER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_SUPPLIER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Vendor:"; 
			} 
		} 

		/// <summary>
		/// Lead time caption; its validation text is MOBILEASSET_PPC_INVALID_LEADTIME.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_LEAD_TIME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_LEAD_TIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Lead Time:"; 
			} 
		} 

		/// <summary>
		/// Unit caption with "(s)" covering one and many. The LOOKUP_* keys below split singular
		/// and plural instead.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_DAYS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_DAYS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Day(s)"; 
			} 
		} 

		/// <summary>
		/// Hours unit caption with "(s)".
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_HOURS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_HOURS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Hour(s)"; 
			} 
		} 

		/// <summary>
		/// Minutes unit caption with "(s)".
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_MINUTES { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_MINUTES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Minute(s)"; 
			} 
		} 

		/// <summary>
		/// LOOKUP_* unit texts start with one space and end with two, so they can sit between
		/// numbers. For example, "3" + this + "4" + MOBILEASSET_PPC_LOOKUP_HOURS gives "3 days  4
		/// hours  ". A translation should keep that spacing.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_DAYS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_DAYS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " days  "; 
			} 
		} 

		/// <summary>
		/// Plural hours text padded like the days text.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_HOURS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_HOURS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " hours  "; 
			} 
		} 

		/// <summary>
		/// Plural minutes text padded the same way.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_MINUTES { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_MINUTES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " minutes  "; 
			} 
		} 

		/// <summary>
		/// Singular form of the days text, kept as a separate key, so a caller picks singular or
		/// plural itself.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_DAY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_DAY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " day  "; 
			} 
		} 

		/// <summary>
		/// Singular hour text with the same padding.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_HOUR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_HOUR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " hour  "; 
			} 
		} 

		/// <summary>
		/// Singular minute text with the same padding.
		/// </summary>
		public static string MOBILEASSET_PPC_LOOKUP_MINUTE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOOKUP_MINUTE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " minute  "; 
			} 
		} 

		/// <summary>
		/// Vendor column header using "#".
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Vendor #"; 
			} 
		} 

		/// <summary>
		/// Vendor name column header.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_VENDOR_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Vendor Name"; 
			} 
		} 

		/// <summary>
		/// The key says DCF, while the header reads "Custom Defined Values".
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DCF { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DCF" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Defined Values"; 
			} 
		} 

		/// <summary>
		/// Search title for vendors, added alongside the other SEARCH_TITLE keys.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_TITLE_VENDOR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_TITLE_VENDOR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search Vendors"; 
			} 
		} 

		/// <summary>
		/// Department name column header.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Department Name"; 
			} 
		} 

		/// <summary>
		/// A bare "Code" header, meaning the department code in this context.
		/// </summary>
		public static string MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_CODE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SEARCH_COLUMNHEADER_DEPARTMENT_CODE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Code"; 
			} 
		} 

		/// <summary>
		/// The *_CREATE questions ask whether to create a missing record and end with "Do you want
		/// to create?" with no object after the verb.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_DEPARTMENT_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_DEPARTMENT_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The department code you have entered doesn't exist. Do you want to create?"; 
			} 
		} 

		/// <summary>
		/// Window title for a new department.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_DEPARTMENT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Department"; 
			} 
		} 

		/// <summary>
		/// Create question for a missing manufacturer name.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_MANUFACTURER_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_MANUFACTURER_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The manufacturer name you have entered doesn't exist. Do you want to create?"; 
			} 
		} 

		/// <summary>
		/// Window title for a new manufacturer.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_MANUFACTURER_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Manufacturer"; 
			} 
		} 

		/// <summary>
		/// SUPPLIER key asking about a vendor number.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_SUPPLIER_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_SUPPLIER_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The vendor number you have entered doesn't exist. Do you want to create?"; 
			} 
		} 

		/// <summary>
		/// Window title for a new vendor.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_SUPPLIER_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_SUPPLIER_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Vendor"; 
			} 
		} 

		/// <summary>
		/// Update failure for an invalid department, in the EDITASSET_* form.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_DEPARTMENT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_DEPARTMENT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid department. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// Update failure for an invalid manufacturer.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_MANUFACTURER_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_MANUFACTURER_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid manufacturer. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// Update failure for an invalid vendor.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_INVALID_SUPPLIER_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_INVALID_SUPPLIER_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid vendor. Failed to update the asset."; 
			} 
		} 

		/// <summary>
		/// One placeholder for the rejected input, and the text requires a non-negative number.
		/// String.Format(text, "-2") gives "Invalid Number: -2. ..." with the rest unchanged.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CHECKOUT_OR_LEADTIME_NUMBER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CHECKOUT_OR_LEADTIME_NUMBER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Number: {0}. Check-out length and lead time number must be valid numeric value and non-negative."; 
			} 
		} 

		/// <summary>
		/// Vendor number caption on the new-vendor form.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_VENDOR_NUMBER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_VENDOR_NUMBER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Vendor #:"; 
			} 
		} 

		/// <summary>
		/// Title for the duplicate serial message below.
		/// </summary>
		public static string SERIAL_NUMBER_DUPLICATED_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "SERIAL_NUMBER_DUPLICATED_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Serial Number Exists"; 
			} 
		} 

		/// <summary>
		/// Body that pairs with SERIAL_NUMBER_DUPLICATED_TITLE.
		/// </summary>
		public static string SERIAL_NUMBER_DUPLICATED { 
    		get 
			{ 
				String retStr = FoundInHash( "SERIAL_NUMBER_DUPLICATED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Duplicate serial numbers are not allowed. Please enter a unique serial number."; 
			} 
		} 

		/// <summary>
		/// The NOT_NEW_* texts are the counterparts of the create questions for users who may not
		/// create records. Each has three sentences: not found, not allowed, enter an existing one.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The location you have entered does not exist in the database. You are not allowed to create new locations. Please enter an existing location."; 
			} 
		} 

		/// <summary>
		/// Customer version of the not-allowed-to-create text.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The customer you have entered does not exist in the database. You are not allowed to create new customers. Please enter an existing customer."; 
			} 
		} 

		/// <summary>
		/// Employee version.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The employee you have entered does not exist in the database. You are not allowed to create new employees. Please enter an existing employee."; 
			} 
		} 

		/// <summary>
		/// Department version.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_DEPARTMENT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_DEPARTMENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The department you have entered does not exist in the database. You are not allowed to create new departments. Please enter an existing department."; 
			} 
		} 

		/// <summary>
		/// Manufacturer version.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_MANUFACTURER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_MANUFACTURER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The manufacturer you have entered does not exist in the database. You are not allowed to create new manufacturers. Please enter an existing manufacturer."; 
			} 
		} 

		/// <summary>
		/// Vendor version under a SUPPLIER key.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_SUPPLIER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_SUPPLIER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The vendor you have entered does not exist in the database. You are not allowed to create new vendors. Please enter an existing vendor."; 
			} 
		} 

		/// <summary>
		/// Asset type version. Its key spells ASSET_TYPE rather than ITEM.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_NEW_ASSET_TYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_NEW_ASSET_TYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset type you have entered does not exist in the database. You are not allowed to create new asset types. Please enter an existing asset type."; 
			} 
		} 

		/// <summary>
		/// Same fallback as MOBILEASSET_PPC_NEWITEM_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_ASSET_TYPE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Asset Type"; 
			} 
		} 

		/// <summary>
		/// Lead-time counterpart of MOBILEASSET_PPC_INVALID_DURATION.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_LEADTIME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_LEADTIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid value for check-out lead time."; 
			} 
		} 

		/// <summary>
		/// Title-cased with no period, like MOBILEASSET_PPC_INVALID_MFG.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_SUPPLIER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_SUPPLIER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Vendor"; 
			} 
		} 

		/// <summary>
		/// Progress text for the maintenance schedule, in the "Processing ..., please wait..."
		/// form.
		/// </summary>
		public static string PROCESS_PC_DATA_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing maintenance schedule, please wait..."; 
			} 
		} 

		/// <summary>
		/// The key spells MATINT; the table row must use the same spelling to translate this
		/// maintenance-type progress text.
		/// </summary>
		public static string PROCESS_PC_DATA_MATINT_TYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_DATA_MATINT_TYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing maintenance type, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for asset availability records.
		/// </summary>
		public static string PROCESS_PC_ASSET_AVAIL_TYPE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_ASSET_AVAIL_TYPE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing asset availability records, please wait..."; 
			} 
		} 

		/// <summary>
		/// Progress text for predefined custom values.
		/// </summary>
		public static string PROCESS_PC_CUSTOM_VALUE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROCESS_PC_CUSTOM_VALUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing predefined custom values, please wait..."; 
			} 
		} 

		/// <summary>
		/// Schedule caption with a colon.
		/// </summary>
		public static string LABEL_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "LABEL_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Schedule:"; 
			} 
		} 

		/// <summary>
		/// Plural "Minutes" with no padding, unlike the LOOKUP_* unit texts.
		/// </summary>
		public static string LABEL_MINUTE { 
    		get 
			{ 
				String retStr = FoundInHash( "LABEL_MINUTE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Minutes"; 
			} 
		} 

		/// <summary>
		/// Window title for choosing the audit start time.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_START_TIME_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_START_TIME_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Audit Start Time"; 
			} 
		} 

		/// <summary>
		/// The field caption form of the title above, ending with a colon.
		/// </summary>
		public static string AUDIT_START_TIME { 
    		get 
			{ 
				String retStr = FoundInHash( "AUDIT_START_TIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Audit Start Time:"; 
			} 
		} 

		/// <summary>
		/// Required-notes prompt that names the OK button.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_NOTE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_NOTE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please enter notes before you click the OK button to finish the maintenance record."; 
			} 
		} 

		/// <summary>
		/// Required-schedule prompt in the same form as the notes prompt.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_LBL_FIELDREQ_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please select a maintenance schedule type before you click the OK button to finish the maintenance record."; 
			} 
		} 

		/// <summary>
		/// Its placeholder receives the missing fields. String.Format(text, "Site, Location") gives
		/// "All required fields must be filled out: Site, Location".
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_REQUIRED_FIELD_NEED_FILLED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "All required fields must be filled out: {0}"; 
			} 
		} 

		/// <summary>
		/// Schedule caption without a colon.
		/// </summary>
		public static string MOBILEASSET_PPC_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Schedule"; 
			} 
		} 

		/// <summary>
		/// Schedule date caption.
		/// </summary>
		public static string LABEL_SCHEDULE_DATE { 
    		get 
			{ 
				String retStr = FoundInHash( "LABEL_SCHEDULE_DATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Schedule Date:"; 
			} 
		} 

		/// <summary>
		/// Instructions caption.
		/// </summary>
		public static string LABEL_INSTRUCTION { 
    		get 
			{ 
				String retStr = FoundInHash( "LABEL_INSTRUCTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Instructions:"; 
			} 
		} 

		/// <summary>
		/// Asks the user to match short date formats and restart the device. It is one long string
		/// with no placeholder.
		/// </summary>
		public static string MOBILEASSET_PPC_PC_DEVICE_CULTURE_DIFF { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PC_DEVICE_CULTURE_DIFF" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "In order for MobileAsset to run on the device, please match the short date format settings on your device to the short date format settings on your PC. Warm boot your device, and start MobileAsset again."; 
			} 
		} 

		/// <summary>
		/// Reports invalid application options.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_PARM_INFO { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_PARM_INFO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid application option information."; 
			} 
		} 

		/// <summary>
		/// CHECKOUT_OPTION_* are choice captions. "CO" here is the abbreviation the fallback itself
		/// uses for check-out.
		/// </summary>
		public static string CHECKOUT_OPTION_CHECK_OUT_LENGTH { 
    		get 
			{ 
				String retStr = FoundInHash( "CHECKOUT_OPTION_CHECK_OUT_LENGTH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Use CO Length"; 
			} 
		} 

		/// <summary>
		/// Choice caption for a check-out with no due date.
		/// </summary>
		public static string CHECKOUT_OPTION_NONE { 
    		get 
			{ 
				String retStr = FoundInHash( "CHECKOUT_OPTION_NONE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No Due Date"; 
			} 
		} 

		/// <summary>
		/// Choice caption for a custom due date, with the same fallback as the edit form's Custom
		/// tab.
		/// </summary>
		public static string CHECKOUT_OPTION_CUSTOM { 
    		get 
			{ 
				String retStr = FoundInHash( "CHECKOUT_OPTION_CUSTOM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom"; 
			} 
		} 

		/// <summary>
		/// Caption for maintenance done outside a schedule.
		/// </summary>
		public static string UNSCHEDULED_MAINTENANCE { 
    		get 
			{ 
				String retStr = FoundInHash( "UNSCHEDULED_MAINTENANCE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Unscheduled Maintenance"; 
			} 
		} 

		/// <summary>
		/// Refuses an audit because of the parent's bracketed flag, the same flag named in the
		/// linking texts.
		/// </summary>
		public static string AUDIT_INVALID_TRANSACT_AS_WHOLE { 
    		get 
			{ 
				String retStr = FoundInHash( "AUDIT_INVALID_TRANSACT_AS_WHOLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot audit this asset because the parent asset has set the [Transact As Whole] flag to true."; 
			} 
		} 

		/// <summary>
		/// Tells the user the value must be one of the predefined ones. It has no placeholder,
		/// unlike NOT_VALID_VALUE.
		/// </summary>
		public static string CUSTOM_TEXT_IS_NOT_VALID { 
    		get 
			{ 
				String retStr = FoundInHash( "CUSTOM_TEXT_IS_NOT_VALID" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The value of this field needs to be one of the predefined values."; 
			} 
		} 

		/// <summary>
		/// Title text for invalid-value dialogs.
		/// </summary>
		public static string NOT_VALID_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "NOT_VALID_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Not Valid"; 
			} 
		} 

		/// <summary>
		/// Starts with the placeholder. String.Format(text, "ABC") gives "ABC is not a valid
		/// value."
		/// </summary>
		public static string NOT_VALID_VALUE { 
    		get 
			{ 
				String retStr = FoundInHash( "NOT_VALID_VALUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "{0} is not a valid value."; 
			} 
		} 

		/// <summary>
		/// Short credential error; compare the longer MOBILEASSET_PPC_LOGON_INVALID_LOGIN.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_LOGIN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_LOGIN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid username or password."; 
			} 
		} 

		/// <summary>
		/// Instruction for picking a company database.
		/// </summary>
		public static string SELECT_DATABASE_INSTRUCTIONS { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_DATABASE_INSTRUCTIONS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please choose the company you want to access."; 
			} 
		} 

		/// <summary>
		/// Instruction for picking a data filter.
		/// </summary>
		public static string SELECT_FILTER_INSTRUCTIONS { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_FILTER_INSTRUCTIONS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please choose how you want to filter your data."; 
			} 
		} 

		/// <summary>
		/// Generic web service connection error, ending with a period.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_CONNECT_SERVICE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_CONNECT_SERVICE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error connecting to the web service."; 
			} 
		} 

		/// <summary>
		/// IPSYNC_* keys hold sync texts. This one points the user at the Service Url caption's
		/// field.
		/// </summary>
		public static string IPSYNC_ERROR_CONNECT_SERVICE_CHECK_URL { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_ERROR_CONNECT_SERVICE_CHECK_URL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error connecting to service. Please check Service Url."; 
			} 
		} 

		/// <summary>
		/// Ends with ": " so the error detail can be appended, for example "Error connecting to
		/// service: timeout".
		/// </summary>
		public static string IPSYNC_ERROR_CONNECT_SERVICE { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_ERROR_CONNECT_SERVICE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error connecting to service: "; 
			} 
		} 

		/// <summary>
		/// Also ends with ": " for an appended detail.
		/// </summary>
		public static string IPSYNC_ERROR_VALIDATING_DEVICE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_ERROR_VALIDATING_DEVICE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error validating Device Name: "; 
			} 
		} 

		/// <summary>
		/// Explains that pending device data blocks a download. It is three sentences in one value.
		/// </summary>
		public static string IPSYNC_TRANX_PENDING_CANNOT_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_TRANX_PENDING_CANNOT_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot download data at this time. There is data on the mobile device that needs to be synchronized first. Please wait for the synchronization to complete before you download data."; 
			} 
		} 

		/// <summary>
		/// Progress text ending in three dots.
		/// </summary>
		public static string IPSYNC_PROGRESS_CONNECTING { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_CONNECTING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Connecting..."; 
			} 
		} 

		/// <summary>
		/// Progress text without a trailing ellipsis.
		/// </summary>
		public static string IPSYNC_PROGRESS_GET_MOBILE_ASSET_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_GET_MOBILE_ASSET_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Getting MobileAsset data"; 
			} 
		} 

		/// <summary>
		/// Progress text for copying.
		/// </summary>
		public static string IPSYNC_PROGRESS_COPYING { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_COPYING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Copying..."; 
			} 
		} 

		/// <summary>
		/// Progress text for processing.
		/// </summary>
		public static string IPSYNC_PROGRESS_PROCESSING { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_PROCESSING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Processing..."; 
			} 
		} 

		/// <summary>
		/// Progress text for uploading.
		/// </summary>
		public static string IPSYNC_PROGRESS_UPLOADING { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_UPLOADING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Uploading..."; 
			} 
		} 

		/// <summary>
		/// Completion text for a full data sync; FULL_SYNC_COMPLETED is a separate, differently
		/// worded key.
		/// </summary>
		public static string IPSYNC_DOWNLOAD_SUCCESS { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_DOWNLOAD_SUCCESS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Full Data Sync complete."; 
			} 
		} 

		/// <summary>
		/// Ends with two dots, not three. The value is returned as written.
		/// </summary>
		public static string IPSYNC_PROGRESS_GET_CAB_FILE { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_GET_CAB_FILE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download CAB to My Documents.."; 
			} 
		} 

		/// <summary>
		/// Announces that the program will close and install. The text itself triggers nothing.
		/// </summary>
		public static string IPSYNC_DOWNLOAD_CAB_SUCCESS { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_DOWNLOAD_CAB_SUCCESS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download completed. The program will close and install the latest version."; 
			} 
		} 

		/// <summary>
		/// The fallback contains "\n\n", a blank line between its two sentences. A table value gets
		/// line breaks only by storing backslash-n pairs, which FoundInHash converts.
		/// </summary>
		public static string DEVICE_NAME_INVALID { 
    		get 
			{ 
				String retStr = FoundInHash( "DEVICE_NAME_INVALID" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The Device Name is invalid.\n\nPlease enter a different name to specify this device."; 
			} 
		} 

		/// <summary>
		/// Uses {0} twice and {1} once, with blank lines between parts. String.Format(text,
		/// "Scanner1", "Scanner2") names Scanner1 in both {0} spots and Scanner2 at the end. A
		/// translation may repeat or reorder the indices.
		/// </summary>
		public static string DEVICE_NAME_SUGGESTION { 
    		get 
			{ 
				String retStr = FoundInHash( "DEVICE_NAME_SUGGESTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This device has previously used '{0}' for the Device Name.\n\nClick Yes to use: {0}\n\nClick No to continue with: {1}"; 
			} 
		} 

		/// <summary>
		/// PRIVILEGES_*_ERROR texts share one sentence pattern, "User does not have security
		/// privileges to add ...". This one is for assets.
		/// </summary>
		public static string PRIVILEGES_NEW_ASSET_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_ASSET_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new asset."; 
			} 
		} 

		/// <summary>
		/// Privilege text for asset types.
		/// </summary>
		public static string PRIVILEGES_NEW_ASSET_TYPE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_ASSET_TYPE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new asset type."; 
			} 
		} 

		/// <summary>
		/// Privilege text for categories; it says "a category" without the "new" its siblings use.
		/// </summary>
		public static string PRIVILEGES_NEW_CATEGORY_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_CATEGORY_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a category."; 
			} 
		} 

		/// <summary>
		/// Privilege text for customers.
		/// </summary>
		public static string PRIVILEGES_NEW_CUSTOMER_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_CUSTOMER_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new customer."; 
			} 
		} 

		/// <summary>
		/// Privilege text for departments.
		/// </summary>
		public static string PRIVILEGES_NEW_DEPARTMENT_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_DEPARTMENT_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new department."; 
			} 
		} 

		/// <summary>
		/// Privilege text spelled out as depreciation class, unlike the abbreviated captions.
		/// </summary>
		public static string PRIVILEGES_NEW_DEPRECIATION_CLASS_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_DEPRECIATION_CLASS_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new depreciation class."; 
			} 
		} 

		/// <summary>
		/// Privilege text for employees.
		/// </summary>
		public static string PRIVILEGES_NEW_EMPLOYEE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_EMPLOYEE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new employee."; 
			} 
		} 

		/// <summary>
		/// Privilege text for locations.
		/// </summary>
		public static string PRIVILEGES_NEW_LOCATION_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_LOCATION_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new location."; 
			} 
		} 

		/// <summary>
		/// Privilege text for manufacturers.
		/// </summary>
		public static string PRIVILEGES_NEW_MANUFACTURER_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_MANUFACTURER_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new manufacturer."; 
			} 
		} 

		/// <summary>
		/// The key uses VENDOR here instead of SUPPLIER.
		/// </summary>
		public static string PRIVILEGES_NEW_VENDOR_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "PRIVILEGES_NEW_VENDOR_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "User does not have security privileges to add a new vendor."; 
			} 
		} 

		/// <summary>
		/// Menu entry, equal in fallback to MOBILEASSET_PPC_VIEWASSET_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_VIEW_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_VIEW_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Asset"; 
			} 
		} 

		/// <summary>
		/// View caption.
		/// </summary>
		public static string VIEW_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "VIEW_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View"; 
			} 
		} 

		/// <summary>
		/// View window title.
		/// </summary>
		public static string MOBILEASSET_PPC_VIEWASSET_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_VIEWASSET_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Asset"; 
			} 
		} 

		/// <summary>
		/// Customer-only create question, in contrast to the combined customer/employee question.
		/// </summary>
		public static string MOBILEASSET_PPC_CUSTOMER_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CUSTOMER_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The customer number you have entered doesn't exist. Do you want to create?"; 
			} 
		} 

		/// <summary>
		/// Employee-only create question.
		/// </summary>
		public static string MOBILEASSET_PPC_EMPLOYEE_CREATE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EMPLOYEE_CREATE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The employee number you have entered doesn't exist. Do you want to create?"; 
			} 
		} 

		/// <summary>
		/// Differs from MOBILEASSET_PPC_DISPOSEASSET_INVALIDREASON only by an underscore in the
		/// key. They are separate table rows with different fallback texts.
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSEASSET_INVALID_REASON { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSEASSET_INVALID_REASON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid reason. Failed to dispose asset."; 
			} 
		} 

		/// <summary>
		/// The customer number does not exist; no create offer is made.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CUSTOMER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CUSTOMER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid customer number, it doesn't exist."; 
			} 
		} 

		/// <summary>
		/// The employee number does not exist; no create offer is made.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_EMPLOYEE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_EMPLOYEE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid employee number, it doesn't exist."; 
			} 
		} 

		/// <summary>
		/// A two-part question separated by a blank line. "No" means browse for a different path.
		/// </summary>
		public static string MOBILEASSET_PPC_ASK_DB_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASK_DB_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The default path for the database is stored on the main disk. Would you like to keep the default?\n\nPlease click No if you want to browse for a different path."; 
			} 
		} 

		/// <summary>
		/// Uses \r\n pairs. A translated value can only produce \n through FoundInHash, so its
		/// breaks differ from the fallback's.
		/// </summary>
		public static string MOBILEASSET_PPC_ASK_OVERWRITE_DB { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASK_OVERWRITE_DB" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "A database file already exists at this location. Do you want to download a new database?\r\n\r\n(Click no to keep the existing database.)"; 
			} 
		} 

		/// <summary>
		/// Caption for a folder browser.
		/// </summary>
		public static string MOBILEASSET_PPC_BROWSE_FOLDER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_BROWSE_FOLDER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Browse for Folder"; 
			} 
		} 

		/// <summary>
		/// Duplicate check for maintenance types.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_TYPE_ALREADY_EXIST { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_TYPE_ALREADY_EXIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This maintenance type already exists in the database."; 
			} 
		} 

		/// <summary>
		/// Database failure while creating a maintenance type.
		/// </summary>
		public static string MOBILEASSET_PPC_NEWMAINT_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEWMAINT_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to create a new maintenance type."; 
			} 
		} 

		/// <summary>
		/// Placeholder for the field name. String.Format(text, "Site") gives "Please fill out
		/// Site."
		/// </summary>
		public static string VALIDATION_PLEASE_FILL_OUT { 
    		get 
			{ 
				String retStr = FoundInHash( "VALIDATION_PLEASE_FILL_OUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please fill out {0}."; 
			} 
		} 

		/// <summary>
		/// The key says UPDATEITEM, while the text says updating the asset.
		/// </summary>
		public static string MOBILEASSET_PPC_UPDATEITEM_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_UPDATEITEM_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to update the asset."; 
			} 
		} 

		/// <summary>
		/// {0} holds a ready-made duration text. String.Format(text, "2 days") gives "It has been
		/// at least 2 days since the last upload." followed by a blank line and the instruction.
		/// </summary>
		public static string IPSYNC_PROMPT_USER_TO_UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROMPT_USER_TO_UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "It has been at least {0} since the last upload.\n\nPlease return to the main menu to initiate an upload."; 
			} 
		} 

		/// <summary>
		/// Short upload failure; UPLOAD_FAILED is another key, returning "Upload Failed".
		/// </summary>
		public static string IPSYNC_UPLOAD_FAILED { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_UPLOAD_FAILED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload failed."; 
			} 
		} 

		/// <summary>
		/// Asks for an upload before switching databases and names the OK button.
		/// </summary>
		public static string IPSYNC_SWITCH_DB_UPLOAD_FIRST { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_SWITCH_DB_UPLOAD_FIRST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There are transactions that need to be uploaded before you can switch databases. Click OK to start an upload."; 
			} 
		} 

		/// <summary>
		/// Filter counterpart of the database upload-first text.
		/// </summary>
		public static string IPSYNC_SWITCH_FILTER_UPLOAD_FIRST { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_SWITCH_FILTER_UPLOAD_FIRST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There are transactions that need to be uploaded before you can switch filters. Click OK to start an upload."; 
			} 
		} 

		/// <summary>
		/// Contains a blank line between the warning and the advice.
		/// </summary>
		public static string IPSYNC_PROMPT_USER_DISK_LOW { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROMPT_USER_DISK_LOW" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Disk space is running low.\n\nWe recommend you perform an upload before proceeding with additional transactions."; 
			} 
		} 

		/// <summary>
		/// Short required-signature text; see NEED_SIGNATURE for the longer form.
		/// </summary>
		public static string REQUIRE_SIGNATURE { 
    		get 
			{ 
				String retStr = FoundInHash( "REQUIRE_SIGNATURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You are required to collect a signature."; 
			} 
		} 

		/// <summary>
		/// Yes/no question about capturing a signature.
		/// </summary>
		public static string ASK_SIGNATURE { 
    		get 
			{ 
				String retStr = FoundInHash( "ASK_SIGNATURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Do you want to capture a signature?"; 
			} 
		} 

		/// <summary>
		/// Signature save failure.
		/// </summary>
		public static string SIGNATURE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "SIGNATURE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There was an error saving the signature."; 
			} 
		} 

		/// <summary>
		/// Spells out that "no" starts a new session and clears the summary.
		/// </summary>
		public static string SIGNATURE_ASK_CLEAR_SUMMARY { 
    		get 
			{ 
				String retStr = FoundInHash( "SIGNATURE_ASK_CLEAR_SUMMARY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You have not captured a signature. Do you want to capture a signature? Selecting no will start a new session and clear the summary screen."; 
			} 
		} 

		/// <summary>
		/// Title for the asset details view.
		/// </summary>
		public static string ASSET_LOOKUP_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LOOKUP_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Details"; 
			} 
		} 

		/// <summary>
		/// Starts with a space, which is kept in the returned value.
		/// </summary>
		public static string ASSET_LOOKUP_SEARCH_TEXT { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LOOKUP_SEARCH_TEXT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Look up Asset"; 
			} 
		} 

		/// <summary>
		/// Section header with a colon; the edit form's tab has separate wording.
		/// </summary>
		public static string ASSET_LOOKUP_HEADER_CUSTOM_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LOOKUP_HEADER_CUSTOM_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Custom Fields:"; 
			} 
		} 

		/// <summary>
		/// Section header with a colon, unlike the colon-free DYNAMIC_FIELDS.
		/// </summary>
		public static string ASSET_LOOKUP_HEADER_DYNAMIC_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LOOKUP_HEADER_DYNAMIC_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dynamic Fields:"; 
			} 
		} 

		/// <summary>
		/// Ends with ": " so the cause can be appended.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_LOADING_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_LOADING_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error loading asset: "; 
			} 
		} 

		/// <summary>
		/// GRANT keys carry "funding" wording; this caption reads "Funding:".
		/// </summary>
		public static string MOBILEASSET_PPC_AUDIT_GRANT_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDIT_GRANT_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Funding:"; 
			} 
		} 

		/// <summary>
		/// Menu entry for the funding audit, equal in fallback to MOBILEASSET_PPC_GRANTAUDIT_TITLE.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_GRANT_AUDIT_ASSET { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_GRANT_AUDIT_ASSET" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Funding Audit"; 
			} 
		} 

		/// <summary>
		/// Bare "Count" caption.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_GRANT_ASSET_COUNT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_GRANT_ASSET_COUNT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Count"; 
			} 
		} 

		/// <summary>
		/// Start caption for a funding audit.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_GRANT_START_AUDIT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_GRANT_START_AUDIT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Start Audit"; 
			} 
		} 

		/// <summary>
		/// The key begins GRANT, while the caption reads "Audit Time:".
		/// </summary>
		public static string GRANT_AUDIT_TIME { 
    		get 
			{ 
				String retStr = FoundInHash( "GRANT_AUDIT_TIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Audit Time:"; 
			} 
		} 

		/// <summary>
		/// Reports an asset outside the selected funding source.
		/// </summary>
		public static string ASSET_NOT_ON_GRANT { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_NOT_ON_GRANT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The selected asset is not associated with this funding source."; 
			} 
		} 

		/// <summary>
		/// Window title for the funding audit.
		/// </summary>
		public static string MOBILEASSET_PPC_GRANTAUDIT_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_GRANTAUDIT_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Funding Audit"; 
			} 
		} 

		/// <summary>
		/// Load failure for funding-source assets.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_LOAD_GRANT_ASSETS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_LOAD_GRANT_ASSETS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to retrieve assets associated with this funding source."; 
			} 
		} 

		/// <summary>
		/// Placeholder for the field name. String.Format(text, "Custom No 1") names that field in
		/// the message.
		/// </summary>
		public static string MOBILEASSET_PPC_ASSET_CUSTOM_NUMBER_FIELD_NOT_NUMBER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASSET_CUSTOM_NUMBER_FIELD_NOT_NUMBER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The numeric custom field {0} does not have the correct format."; 
			} 
		} 

		/// <summary>
		/// Uses the DCF abbreviation in the text itself, unlike the column header that spells it
		/// out.
		/// </summary>
		public static string MOBILEASSET_PPC_GLOBAL_DCF_SAVE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_GLOBAL_DCF_SAVE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There was an error saving the global DCF values for the new asset type."; 
			} 
		} 

		/// <summary>
		/// Placeholder for the field label, asking for a predefined value.
		/// </summary>
		public static string MOBILEASSET_PPC_NOT_USER_EDITABLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NOT_USER_EDITABLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dynamic custom field {0} is not user editable. Please select a predefined value."; 
			} 
		} 

		/// <summary>
		/// Placeholder for the field label that failed to save.
		/// </summary>
		public static string MOBILEASSET_PPC_DYNAMIC_CUSTOM_FIELD_SAVE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DYNAMIC_CUSTOM_FIELD_SAVE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There was a problem saving the dynamic custom field with label: {0}."; 
			} 
		} 

		/// <summary>
		/// UI creation error for dynamic custom fields.
		/// </summary>
		public static string MOBILEASSET_PPC_DCF_CREATE_UI_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DCF_CREATE_UI_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error creating the dynamic custom fields."; 
			} 
		} 

		/// <summary>
		/// Bare retrieval failure with no object named.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_RETRIEVE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_RETRIEVE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to retrieve."; 
			} 
		} 

		/// <summary>
		/// Three placeholders: the asset, then the start and end of the period. String.Format(text,
		/// "A100", "Mon", "Fri") fills them in that order, and the text ends as a yes/no question.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_CONFLICT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_CONFLICT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "{0} is either checked-out or reserved by another customer or employee during the period of {1} and {2}. Would you like to continue this check-out?"; 
			} 
		} 

		/// <summary>
		/// Ends with ": " for the appended cause.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_CHECK_ASSET_AVAILABILITY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_CHECK_ASSET_AVAILABILITY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to check asset availability: "; 
			} 
		} 

		/// <summary>
		/// Ends with ": " for the appended cause.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_UPDATE_ASSET_AVAILABILITY { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_UPDATE_ASSET_AVAILABILITY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to insert/update asset availability record: "; 
			} 
		} 

		/// <summary>
		/// Ends with ": " for the appended cause.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_TO_LOAD_RESERVATIONS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_TO_LOAD_RESERVATIONS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to load reservation records: "; 
			} 
		} 

		/// <summary>
		/// Ends with a period and a space so a detail can follow.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_SAVE_PICTURE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_SAVE_PICTURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error saving picture. "; 
			} 
		} 

		/// <summary>
		/// Ends with a period and a space, like the save error.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_DOWNLOAD_PICTURE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_DOWNLOAD_PICTURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error downloading picture. "; 
			} 
		} 

		/// <summary>
		/// Selection prompt for a schedule.
		/// </summary>
		public static string MOBILEASSET_PPC_SELECT_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SELECT_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please select a schedule."; 
			} 
		} 

		/// <summary>
		/// Selection prompt for an item.
		/// </summary>
		public static string MOBILEASSET_PPC_SELECT_ITEM { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SELECT_ITEM" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please select an item."; 
			} 
		} 

		/// <summary>
		/// Ends with a period and a space for appended detail.
		/// </summary>
		public static string MOBILEASSET_PPC_FAIL_RETRIEVE_APP_OPTIONS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FAIL_RETRIEVE_APP_OPTIONS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to retrieve application options. "; 
			} 
		} 

		/// <summary>
		/// Ends with a period and a space for appended detail.
		/// </summary>
		public static string MOBILEASSET_PPC_ERROR_SETUP_FILTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ERROR_SETUP_FILTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error setting up filter. "; 
			} 
		} 

		/// <summary>
		/// Uses \r\n\r\n after the first sentence; a translated value can produce only \n breaks
		/// through FoundInHash.
		/// </summary>
		public static string SERVICE_CONTRACT_MISMATCH { 
    		get 
			{ 
				String retStr = FoundInHash( "SERVICE_CONTRACT_MISMATCH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Contract mismatch error. \r\n\r\nThe Service and Mobile Device are on different versions. Please verify the latest version of the application is installed on the device. Also, if the Service has been updated, please make sure it is restarted."; 
			} 
		} 

		/// <summary>
		/// Ends with ": " so the last sync time can be appended.
		/// </summary>
		public static string MOBILEASSET_PPC_LAST_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LAST_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Last Full Sync: "; 
			} 
		} 

		/// <summary>
		/// {0} holds a duration text, as in IPSYNC_PROMPT_USER_TO_UPLOAD, and the sentence ends as
		/// a yes/no question.
		/// </summary>
		public static string MOBILEASSET_PPC_ASK_FULL_SYNC { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ASK_FULL_SYNC" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "It has been at least {0} since there has been a full sync. Would you like to start a full sync now?"; 
			} 
		} 

		/// <summary>
		/// Printer selection texts come in DETAIL_0, _1 and _2, each for label and receipt
		/// printers. DETAIL_0 is the shortest form.
		/// </summary>
		public static string SELECT_A_LABEL_PRINTER_DETAIL_0 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_LABEL_PRINTER_DETAIL_0" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select the printer used to print labels. This printer will be your default label printer until it is changed."; 
			} 
		} 

		/// <summary>
		/// Receipt version of DETAIL_0.
		/// </summary>
		public static string SELECT_A_RECEIPT_PRINTER_DETAIL_0 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_RECEIPT_PRINTER_DETAIL_0" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select the printer used to print receipts. This printer will be your default receipt printer until it is changed."; 
			} 
		} 

		/// <summary>
		/// DETAIL_1 adds where to change the default. It quotes the menu entry 'Select Label
		/// Printer', which MOBILEASSET_PC_MAIN_LABEL_PRINTER supplies separately.
		/// </summary>
		public static string SELECT_A_LABEL_PRINTER_DETAIL_1 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_LABEL_PRINTER_DETAIL_1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select the printer used to print labels. This printer will be your default label printer until it is changed. You can change your default label printer by clicking on the main menu and choosing 'Select Label Printer'."; 
			} 
		} 

		/// <summary>
		/// Receipt version of DETAIL_1. It quotes 'Select Receipt Printer', which comes from
		/// MOBILEASSET_PC_MAIN_RECEIPT_PRINTER.
		/// </summary>
		public static string SELECT_A_RECEIPT_PRINTER_DETAIL_1 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_RECEIPT_PRINTER_DETAIL_1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select the printer used to print receipts. This printer will be your default receipt printer until it is changed. You can change your default receipt printer by clicking on the main menu and choosing 'Select Receipt Printer'."; 
			} 
		} 

		/// <summary>
		/// Uses {0} twice for the last printer's name. String.Format(text, "P1") puts P1 in both
		/// places; a translation must keep at least the indices the caller passes.
		/// </summary>
		public static string SELECT_A_LABEL_PRINTER_DETAIL_2 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_LABEL_PRINTER_DETAIL_2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "{0} is your last selected label printer. {0} is not available at this moment. Please select a printer listed below. This printer will be your default label printer until it is changed. You can change your default printer by clicking on the main menu and choosing 'Select Label Printer'."; 
			} 
		} 

		/// <summary>
		/// Receipt version of DETAIL_2 with the same repeated {0}.
		/// </summary>
		public static string SELECT_A_RECEIPT_PRINTER_DETAIL_2 { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_RECEIPT_PRINTER_DETAIL_2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "{0} is your last selected receipt printer. {0} is not available at this moment. Please select a printer listed below. This printer will be your default receipt printer until it is changed. You can change your default printer by clicking on the main menu and choosing 'Select Receipt Printer'."; 
			} 
		} 

		/// <summary>
		/// Title for label printer selection.
		/// </summary>
		public static string SELECT_A_LABEL_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_LABEL_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select A Label Printer"; 
			} 
		} 

		/// <summary>
		/// Title for receipt printer selection.
		/// </summary>
		public static string SELECT_A_RECEIPT_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_RECEIPT_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select A Receipt Printer"; 
			} 
		} 

		/// <summary>
		/// Warning shown when no printer is chosen.
		/// </summary>
		public static string SELECT_A_PRINTER_WARNING { 
    		get 
			{ 
				String retStr = FoundInHash( "SELECT_A_PRINTER_WARNING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please select a printer."; 
			} 
		} 

		/// <summary>
		/// Covers both no printer available and none selected, without saying which.
		/// </summary>
		public static string PRINTER_NOTFOUND_ITEMLABEL { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINTER_NOTFOUND_ITEMLABEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There is either no printer available or you did not select a printer. Label printing failed."; 
			} 
		} 

		/// <summary>
		/// Reports that no accessible printer was found.
		/// </summary>
		public static string NO_PRINTER_FOUND { 
    		get 
			{ 
				String retStr = FoundInHash( "NO_PRINTER_FOUND" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot find accessible printers."; 
			} 
		} 

		/// <summary>
		/// The key prefix differs from the MOBILEASSET keys around it, but the lookup works the
		/// same way.
		/// </summary>
		public static string MOBILEINVENTORY_WIFI_FAIL_TO_CONNECT_TO_WIFI { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEINVENTORY_WIFI_FAIL_TO_CONNECT_TO_WIFI" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Connection to the router has been lost. Please check connection, and try again."; 
			} 
		} 

		/// <summary>
		/// Uses the MOBILEASSET_PC prefix, without PPC.
		/// </summary>
		public static string MOBILEASSET_PC_MAIN_MENU_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PC_MAIN_MENU_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Printer"; 
			} 
		} 

		/// <summary>
		/// The menu entry text quoted by the label printer DETAIL texts.
		/// </summary>
		public static string MOBILEASSET_PC_MAIN_LABEL_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PC_MAIN_LABEL_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select Label Printer"; 
			} 
		} 

		/// <summary>
		/// The menu entry text quoted by the receipt printer DETAIL texts.
		/// </summary>
		public static string MOBILEASSET_PC_MAIN_RECEIPT_PRINTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PC_MAIN_RECEIPT_PRINTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select Receipt Printer"; 
			} 
		} 

		/// <summary>
		/// Explains that the copy count applies to each label printed.
		/// </summary>
		public static string MOBILEASSET_PPC_PRINT_LABEL_COPIES { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PRINT_LABEL_COPIES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Enter the number of label copies needed. If you are printing more than one label, each label will print this number of copies."; 
			} 
		} 

		/// <summary>
		/// Describes three choices (Yes, No, Cancel). The variant below drops the Cancel sentence.
		/// </summary>
		public static string MOBILEASSET_PPC_END_SESSION_CANCEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_END_SESSION_CANCEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Would you like to end this session? Selecting Yes will clear the summary screen, and you will no longer be able to collect a signature or print this information. Selecting No will continue with the session and delete the current signature. Cancel will return you to the summary screen."; 
			} 
		} 

		/// <summary>
		/// Same text as MOBILEASSET_PPC_END_SESSION_CANCEL minus the final Cancel sentence.
		/// </summary>
		public static string MOBILEASSET_PPC_END_SESSION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_END_SESSION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Would you like to end this session? Selecting Yes will clear the summary screen, and you will no longer be able to collect a signature or print this information. Selecting No will continue with the session and delete the current signature."; 
			} 
		} 

		/// <summary>
		/// Names the Service Url and says the upload will be retried.
		/// </summary>
		public static string MOBILEASSET_PPC_SWITCH_DB_UPLOAD_FAILED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SWITCH_DB_UPLOAD_FAILED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You have data that needs to be uploaded, and an upload attempt just failed. Please check that the Service Url is correct and you have a connection. (The program will try to upload again before downloading a new database.)"; 
			} 
		} 

		/// <summary>
		/// Another "Upload" key; see MOBILEASSET_PPC_MAIN_MENU_UPLOAD.
		/// </summary>
		public static string MOBILEASSET_PPC_UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload"; 
			} 
		} 

		/// <summary>
		/// "Download" fallback, also returned by DOWNLOAD.
		/// </summary>
		public static string MOBILEASSET_PPC_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download"; 
			} 
		} 

		/// <summary>
		/// Same fallback as MOBILEASSET_INFO_DATABASE.
		/// </summary>
		public static string MOBILEASSET_PPC_DATABASE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DATABASE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database:"; 
			} 
		} 

		/// <summary>
		/// Same fallback as MOBILEASSET_INFO_FILTER.
		/// </summary>
		public static string MOBILEASSET_PPC_FILTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FILTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Filter:"; 
			} 
		} 

		/// <summary>
		/// Device info caption for the model.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_MODEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_MODEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Model:"; 
			} 
		} 

		/// <summary>
		/// The product serial caption; the company word is part of the literal.
		/// </summary>
		public static string MOBILEASSET_PPC_DEVICE_INFO_PELMEVIA_SERIAL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DEVICE_INFO_PELMEVIA_SERIAL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Pelmevia Serial Number:"; 
			} 
		} 

		/// <summary>
		/// Confirmation question for a move whose from and to locations match.
		/// </summary>
		public static string MOBILEASSET_PPC_MOVE_SAME_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MOVE_SAME_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The from and to locations are the same. Are you sure this is where you would like to move this asset?"; 
			} 
		} 

		/// <summary>
		/// {0} is the server date and {1} the device date, each on its own line.
		/// String.Format(text, serverText, deviceText) fills them in that order.
		/// </summary>
		public static string MOBILEASSET_PPC_FIX_DATETIME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_FIX_DATETIME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The server's date is:\n{0}\n\nThis device's date is:\n{1}\n\nPlease close MobileAsset, and fix the date and time on this device."; 
			} 
		} 

		/// <summary>
		/// {0} is the running version and {1} the latest. The trailing sentence explains that
		/// pending data is uploaded first.
		/// </summary>
		public static string MOBILEASSET_PPC_DOWNLOAD_CAB { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DOWNLOAD_CAB" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "This device is running version {0}, but the latest version is {1}.\n\nWe will begin the upgrade process now. (If you have any data to be uploaded, it will automatically be uploaded before the upgrade.)"; 
			} 
		} 

		/// <summary>
		/// Refuses to leave the screen without a signature.
		/// </summary>
		public static string MOBILEASSET_PPC_SIGNATURE_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SIGNATURE_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You cannot leave this screen until you capture a signature."; 
			} 
		} 

		/// <summary>
		/// The statement form of the future audit date warning.
		/// </summary>
		public static string FUTURE_FUND_AUDIT_DATE_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "FUTURE_FUND_AUDIT_DATE_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "A future date is selected as the audit start date. All assets will be displayed in the unaudited list. Please change the audit start date if this is not what you intended."; 
			} 
		} 

		/// <summary>
		/// The question form with the same opening, asking whether to keep the date.
		/// </summary>
		public static string FUTURE_FUND_AUDIT_DATE_QUESTION { 
    		get 
			{ 
				String retStr = FoundInHash( "FUTURE_FUND_AUDIT_DATE_QUESTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "A future date is selected as the audit start date. All assets will be displayed in the unaudited list. Do you want to keep this audit date?"; 
			} 
		} 

		/// <summary>
		/// Title for both future-date messages.
		/// </summary>
		public static string FUTURE_FUND_AUDIT_DATE_ERROR_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "FUTURE_FUND_AUDIT_DATE_ERROR_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Future Audit Date"; 
			} 
		} 

		/// <summary>
		/// Save caption.
		/// </summary>
		public static string SAVE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SAVE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Save"; 
			} 
		} 

		/// <summary>
		/// Body text for a missing fund name.
		/// </summary>
		public static string FUND_NOT_FOUND_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "FUND_NOT_FOUND_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "There is no fund with this name."; 
			} 
		} 

		/// <summary>
		/// Title paired with FUND_NOT_FOUND_ERROR.
		/// </summary>
		public static string FUND_NOT_FOUND_ERROR_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "FUND_NOT_FOUND_ERROR_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Fund name not found"; 
			} 
		} 

		/// <summary>
		/// Hyphenated "Check-Out To", unlike the unhyphenated menu captions.
		/// </summary>
		public static string CHECKED_OUT_TO { 
    		get 
			{ 
				String retStr = FoundInHash( "CHECKED_OUT_TO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Check-Out To"; 
			} 
		} 

		/// <summary>
		/// Print receipt caption.
		/// </summary>
		public static string PRINT_RECEIPT { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINT_RECEIPT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Print Receipt"; 
			} 
		} 

		/// <summary>
		/// Yes/no question before ending a session.
		/// </summary>
		public static string PRINT_RECEIPT_MESSAGE { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINT_RECEIPT_MESSAGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Would you like to print the receipt before ending the session?"; 
			} 
		} 

		/// <summary>
		/// Placeholder for the asset tag. String.Format(text, "A100") gives "Asset A100 already
		/// checked in during this session."
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKIN_ALREADY_CHECKED_IN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKIN_ALREADY_CHECKED_IN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset {0} already checked in during this session."; 
			} 
		} 

		/// <summary>
		/// Check-out mode caption.
		/// </summary>
		public static string MOBILEASSET_PPC_ADVANCED_CHECKOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ADVANCED_CHECKOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Advanced"; 
			} 
		} 

		/// <summary>
		/// Check-out mode caption.
		/// </summary>
		public static string MOBILEASSET_PPC_QUICK_CHECKOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_QUICK_CHECKOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Quick"; 
			} 
		} 

		/// <summary>
		/// Select All caption.
		/// </summary>
		public static string MOBILEASSET_PPC_SELECT_ALL_CHECKOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SELECT_ALL_CHECKOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select All"; 
			} 
		} 

		/// <summary>
		/// Placeholder for the asset, covering the asset or one of its dependents.
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_SECURITY_ISSUE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_SECURITY_ISSUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You do not have access to this asset {0} or one of its dependent assets."; 
			} 
		} 

		/// <summary>
		/// The key says CHECKOUT_BUTTON, but the fallback is "Add".
		/// </summary>
		public static string MOBILEASSET_PPC_CHECKOUT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHECKOUT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Add"; 
			} 
		} 

		/// <summary>
		/// Error for a missing maintenance short name.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_ERROR_SHORT_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_ERROR_SHORT_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You must give a short name to the entry."; 
			} 
		} 

		/// <summary>
		/// Field caption without a colon; MOBILEASSET_PPC_LOGON_SERVICE_URL is the colon form.
		/// </summary>
		public static string SERVER_URL { 
    		get 
			{ 
				String retStr = FoundInHash( "SERVER_URL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Server URL"; 
			} 
		} 

		/// <summary>
		/// Colon-free device name caption.
		/// </summary>
		public static string DEVICE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "DEVICE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Device Name"; 
			} 
		} 

		/// <summary>
		/// Colon-free username caption.
		/// </summary>
		public static string USERNAME { 
    		get 
			{ 
				String retStr = FoundInHash( "USERNAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Username"; 
			} 
		} 

		/// <summary>
		/// Colon-free password caption.
		/// </summary>
		public static string PASSWORD { 
    		get 
			{ 
				String retStr = FoundInHash( "PASSWORD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Password"; 
			} 
		} 

		/// <summary>
		/// Progress text without a trailing ellipsis.
		/// </summary>
		public static string VALIDATING_DEVICE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "VALIDATING_DEVICE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Validating device name"; 
			} 
		} 

		/// <summary>
		/// Progress text for downloading databases.
		/// </summary>
		public static string DOWNLOADING_DATABASES { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOADING_DATABASES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloading databases"; 
			} 
		} 

		/// <summary>
		/// The key says TESTING_TOKEN_CONNECTION, while the text says validating the token service.
		/// </summary>
		public static string TESTING_TOKEN_CONNECTION { 
    		get 
			{ 
				String retStr = FoundInHash( "TESTING_TOKEN_CONNECTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Validating token service"; 
			} 
		} 

		/// <summary>
		/// Progress text for logging in.
		/// </summary>
		public static string LOGGING_IN { 
    		get 
			{ 
				String retStr = FoundInHash( "LOGGING_IN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Logging In"; 
			} 
		} 

		/// <summary>
		/// Progress text for downloading filters.
		/// </summary>
		public static string DOWNLOADING_FILTERS { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOADING_FILTERS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloading filters"; 
			} 
		} 

		/// <summary>
		/// Yes/no question about switching database or server.
		/// </summary>
		public static string PROMPT_USER_WANTS_SWITCH_DATABASE { 
    		get 
			{ 
				String retStr = FoundInHash( "PROMPT_USER_WANTS_SWITCH_DATABASE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Would you like to switch to a different database or a different server?"; 
			} 
		} 

		/// <summary>
		/// Two placeholders. String.Format(text, 2, 5) gives "Progress 2 of 5".
		/// </summary>
		public static string PROGRESS_OF { 
    		get 
			{ 
				String retStr = FoundInHash( "PROGRESS_OF" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Progress {0} of {1}"; 
			} 
		} 

		/// <summary>
		/// Progress text for validating downloaded data.
		/// </summary>
		public static string VALIDATING_DOWNLOADED_MOBILE_ASSET_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "VALIDATING_DOWNLOADED_MOBILE_ASSET_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Validating Downloaded MobileAsset Data"; 
			} 
		} 

		/// <summary>
		/// Progress text for completing an upload.
		/// </summary>
		public static string COMPLETING_UPLOAD_MOBILE_ASSET_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "COMPLETING_UPLOAD_MOBILE_ASSET_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Completing MobileAsset Data Upload"; 
			} 
		} 

		/// <summary>
		/// Completed caption.
		/// </summary>
		public static string COMPLETED { 
    		get 
			{ 
				String retStr = FoundInHash( "COMPLETED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Completed"; 
			} 
		} 

		/// <summary>
		/// Caption for downloaded data.
		/// </summary>
		public static string DOWNLOADED_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOADED_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloaded Data"; 
			} 
		} 

		/// <summary>
		/// Caption for uploaded data.
		/// </summary>
		public static string UPLOADED_DATA { 
    		get 
			{ 
				String retStr = FoundInHash( "UPLOADED_DATA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Uploaded Data"; 
			} 
		} 

		/// <summary>
		/// Cancel caption for a download, separate from CANCEL_BUTTON.
		/// </summary>
		public static string CANCEL_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "CANCEL_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cancel Download"; 
			} 
		} 

		/// <summary>
		/// Alert title.
		/// </summary>
		public static string ALERT { 
    		get 
			{ 
				String retStr = FoundInHash( "ALERT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Alert"; 
			} 
		} 

		/// <summary>
		/// Yes caption. Many texts above ask yes/no questions whose answer captions come from this
		/// key and NO.
		/// </summary>
		public static string YES { 
    		get 
			{ 
				String retStr = FoundInHash( "YES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Yes"; 
			} 
		} 

		/// <summary>
		/// No caption.
		/// </summary>
		public static string NO { 
    		get 
			{ 
				String retStr = FoundInHash( "NO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No"; 
			} 
		} 

		/// <summary>
		/// Download caption, a duplicate of MOBILEASSET_PPC_DOWNLOAD's fallback.
		/// </summary>
		public static string DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download"; 
			} 
		} 

		/// <summary>
		/// Logout caption; LOGOUT_ALERT holds the confirmation question.
		/// </summary>
		public static string LOGOUT { 
    		get 
			{ 
				String retStr = FoundInHash( "LOGOUT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Logout"; 
			} 
		} 

		/// <summary>
		/// Third key returning "Upload".
		/// </summary>
		public static string UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload"; 
			} 
		} 

		/// <summary>
		/// Caption shown for an empty result.
		/// </summary>
		public static string NO_RESULTS { 
    		get 
			{ 
				String retStr = FoundInHash( "NO_RESULTS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No Results"; 
			} 
		} 

		/// <summary>
		/// Progress text for transferring data.
		/// </summary>
		public static string IPSYNC_PROGRESS_TRANSFERRING { 
    		get 
			{ 
				String retStr = FoundInHash( "IPSYNC_PROGRESS_TRANSFERRING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Transferring data"; 
			} 
		} 

		/// <summary>
		/// Reports that no internet connection is available.
		/// </summary>
		public static string INTERNET_CONNECTION_UNAVAILABLE { 
    		get 
			{ 
				String retStr = FoundInHash( "INTERNET_CONNECTION_UNAVAILABLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Internet connection unavailable."; 
			} 
		} 

		/// <summary>
		/// Login failure that points at credentials.
		/// </summary>
		public static string ERROR_LOGIN_TO_DATABASE { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_LOGIN_TO_DATABASE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error logging in to database. Please check your credentials."; 
			} 
		} 

		/// <summary>
		/// Failure to download the filters list.
		/// </summary>
		public static string ERROR_DOWNLOADING_FILTERS_LIST { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_DOWNLOADING_FILTERS_LIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error downloading filters list."; 
			} 
		} 

		/// <summary>
		/// One of three keys whose fallback is "Error downloading database.", along with
		/// ERROR_DOWNLOAD and ERROR_VALIDATING_DOWNLOAD. Separate rows let them be told apart in
		/// translation.
		/// </summary>
		public static string ERROR_PROCESSING_DOWNLOAD_REQUEST { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_PROCESSING_DOWNLOAD_REQUEST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error downloading database."; 
			} 
		} 

		/// <summary>
		/// Shares its fallback with the processing and validating download errors.
		/// </summary>
		public static string ERROR_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error downloading database."; 
			} 
		} 

		/// <summary>
		/// Validation failure with the same fallback as the other two download errors.
		/// </summary>
		public static string ERROR_VALIDATING_DOWNLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_VALIDATING_DOWNLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error downloading database."; 
			} 
		} 

		/// <summary>
		/// Short title-cased download failure.
		/// </summary>
		public static string DOWNLOAD_FAILED { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOAD_FAILED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download Failed"; 
			} 
		} 

		/// <summary>
		/// Retry caption.
		/// </summary>
		public static string RETRY { 
    		get 
			{ 
				String retStr = FoundInHash( "RETRY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Retry"; 
			} 
		} 

		/// <summary>
		/// Parsing error for downloaded content.
		/// </summary>
		public static string UNKNOWN_ERROR_OCCURRED_WHILE_PARSING_THE_DOWNLOADED_CONTENT { 
    		get 
			{ 
				String retStr = FoundInHash( "UNKNOWN_ERROR_OCCURRED_WHILE_PARSING_THE_DOWNLOADED_CONTENT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Unknown error occurred while parsing the downloaded content."; 
			} 
		} 

		/// <summary>
		/// Same fallback as message_md5_signature_mismatch.
		/// </summary>
		public static string DOWNLOADED_DATABASE_IS_CORRUPTED { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOADED_DATABASE_IS_CORRUPTED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloaded database file is corrupted."; 
			} 
		} 

		/// <summary>
		/// Entry prompt for the username.
		/// </summary>
		public static string ENTER_USER_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "ENTER_USER_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Enter Username"; 
			} 
		} 

		/// <summary>
		/// Entry prompt for the device name.
		/// </summary>
		public static string ENTER_DEVICE_NAME { 
    		get 
			{ 
				String retStr = FoundInHash( "ENTER_DEVICE_NAME" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Enter Device Name"; 
			} 
		} 

		/// <summary>
		/// Entry prompt for the server URL.
		/// </summary>
		public static string ENTER_SERVER_URL { 
    		get 
			{ 
				String retStr = FoundInHash( "ENTER_SERVER_URL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Enter Server URL"; 
			} 
		} 

		/// <summary>
		/// States only that the asset type is missing, without the create question of
		/// MOBILEASSET_PPC_NEW_ITEM.
		/// </summary>
		public static string MOBILEASSET_INVALID_ITEM_MESSAGE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_INVALID_ITEM_MESSAGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The asset type you have entered does not exist in the database."; 
			} 
		} 

		/// <summary>
		/// Location version of the not-found statement.
		/// </summary>
		public static string MOBILEASSET_INVALID_LOCATION_MESSAGE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_INVALID_LOCATION_MESSAGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The location you have entered does not exist in the database."; 
			} 
		} 

		/// <summary>
		/// Department version, naming the code.
		/// </summary>
		public static string MOBILEASSET_INVALID_DEPARTMENT_MESSAGE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_INVALID_DEPARTMENT_MESSAGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The department code you have entered does not exist in the database."; 
			} 
		} 

		/// <summary>
		/// Invalid condition message.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CONDITION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CONDITION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid condition."; 
			} 
		} 

		/// <summary>
		/// Differs from MOBILEASSET_PPC_DISPOSEASSET_INVALID_REASON only by an underscore. This one
		/// returns the shorter "Invalid reason.".
		/// </summary>
		public static string MOBILEASSET_PPC_DISPOSEASSET_INVALIDREASON { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISPOSEASSET_INVALIDREASON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid reason."; 
			} 
		} 

		/// <summary>
		/// One of three keys whose fallback is "Error uploading database.".
		/// </summary>
		public static string ERROR_UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error uploading database."; 
			} 
		} 

		/// <summary>
		/// Shares its fallback with ERROR_UPLOAD and ERROR_VALIDATING_UPLOAD.
		/// </summary>
		public static string ERROR_PROCESSING_UPLOAD_REQUEST { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_PROCESSING_UPLOAD_REQUEST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error uploading database."; 
			} 
		} 

		/// <summary>
		/// Third upload error with the same fallback.
		/// </summary>
		public static string ERROR_VALIDATING_UPLOAD { 
    		get 
			{ 
				String retStr = FoundInHash( "ERROR_VALIDATING_UPLOAD" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error uploading database."; 
			} 
		} 

		/// <summary>
		/// Title-cased counterpart of IPSYNC_UPLOAD_FAILED.
		/// </summary>
		public static string UPLOAD_FAILED { 
    		get 
			{ 
				String retStr = FoundInHash( "UPLOAD_FAILED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload Failed"; 
			} 
		} 

		/// <summary>
		/// The key says NUMBER, while the text says the location cannot be blank.
		/// </summary>
		public static string MOBILEASSET_PPC_LOCATION_NUMBER_BLANK { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_LOCATION_NUMBER_BLANK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to create the new location. The location cannot be blank."; 
			} 
		} 

		/// <summary>
		/// Title for picture deletion.
		/// </summary>
		public static string PICTURE_DELETE_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "PICTURE_DELETE_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Confirm Picture Deletion"; 
			} 
		} 

		/// <summary>
		/// Question paired with the deletion title.
		/// </summary>
		public static string PICTURE_DELETE_MESSAGE { 
    		get 
			{ 
				String retStr = FoundInHash( "PICTURE_DELETE_MESSAGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Are you sure you want to delete this picture?"; 
			} 
		} 

		/// <summary>
		/// The key says OPEN_GALLERY_TITLE, while the fallback reads "Select Picture".
		/// </summary>
		public static string OPEN_GALLERY_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "OPEN_GALLERY_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select Picture"; 
			} 
		} 

		/// <summary>
		/// Camera option caption.
		/// </summary>
		public static string OPEN_CAMERA { 
    		get 
			{ 
				String retStr = FoundInHash( "OPEN_CAMERA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Open Camera"; 
			} 
		} 

		/// <summary>
		/// Gallery option caption; CAMERA_OPTION_GALLERY is a separate, shorter key.
		/// </summary>
		public static string OPEN_GALLERY { 
    		get 
			{ 
				String retStr = FoundInHash( "OPEN_GALLERY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Choose from Photos"; 
			} 
		} 

		/// <summary>
		/// {0} is the picture limit. String.Format(text, 5) gives "... You may only have 5 pictures
		/// per entry." The limit itself is not stored here.
		/// </summary>
		public static string MOBILEASSET_PPC_PICTURE_LIMIT_EXCEEDED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_PICTURE_LIMIT_EXCEEDED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Cannot add another picture. You may only have {0} pictures per entry."; 
			} 
		} 

		/// <summary>
		/// Download pictures caption.
		/// </summary>
		public static string DOWNLOAD_PICTURES { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOAD_PICTURES" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download Pictures"; 
			} 
		} 

		/// <summary>
		/// Placeholder for the picture name. String.Format(text, "front.jpg") gives "Download
		/// front.jpg?".
		/// </summary>
		public static string DOWNLOAD_CURRENT_PICTURE { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOAD_CURRENT_PICTURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download {0}?"; 
			} 
		} 

		/// <summary>
		/// Question with no placeholder covering every picture.
		/// </summary>
		public static string DOWNLOAD_ALL_PICTURE { 
    		get 
			{ 
				String retStr = FoundInHash( "DOWNLOAD_ALL_PICTURE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Download All?"; 
			} 
		} 

		/// <summary>
		/// Invalid schedule message.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_SCHEDULE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_SCHEDULE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid schedule."; 
			} 
		} 

		/// <summary>
		/// Invalid check-out option message.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_CHECKOUT_OPTION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_CHECKOUT_OPTION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Check-out option."; 
			} 
		} 

		/// <summary>
		/// Invalid reservation message.
		/// </summary>
		public static string MOBILEASSET_PPC_INVALID_RESERVATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_INVALID_RESERVATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Reservation."; 
			} 
		} 

		/// <summary>
		/// Settings caption.
		/// </summary>
		public static string MOBILEASSET_PPC_MAIN_SETTINGS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAIN_SETTINGS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Settings"; 
			} 
		} 

		/// <summary>
		/// Confirmation question paired with the LOGOUT caption.
		/// </summary>
		public static string LOGOUT_ALERT { 
    		get 
			{ 
				String retStr = FoundInHash( "LOGOUT_ALERT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Are you sure you want to logout?"; 
			} 
		} 

		/// <summary>
		/// Same "Reset" fallback as RESET_BUTTON.
		/// </summary>
		public static string MOBILEASSET_PPC_RESET_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_RESET_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Reset"; 
			} 
		} 

		/// <summary>
		/// Yes/no question about clearing all fields.
		/// </summary>
		public static string MOBILEASSET_PPC_CLEAR_ALL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CLEAR_ALL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Do you want to clear all fields?"; 
			} 
		} 

		/// <summary>
		/// Success message for an asset update.
		/// </summary>
		public static string MOBILEASSET_PPC_UPDATE_SUCCESS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_UPDATE_SUCCESS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset updated successfully."; 
			} 
		} 

		/// <summary>
		/// Prompt for entering a new value.
		/// </summary>
		public static string MOBILEASSET_PPC_NEW_VALUE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_NEW_VALUE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Enter New Value"; 
			} 
		} 

		/// <summary>
		/// The unabbreviated "Maintenance Type", compared with the "Maint. Type" caption.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_TYPE_LOOKUP_LABEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_TYPE_LOOKUP_LABEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Maintenance Type"; 
			} 
		} 

		/// <summary>
		/// Failure to insert a maintenance record.
		/// </summary>
		public static string MOBILEASSET_PPC_MAINTENANCE_FAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_MAINTENANCE_FAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Failed to insert maintenance record."; 
			} 
		} 

		/// <summary>
		/// Yes/no question about discarding changes.
		/// </summary>
		public static string MOBILEASSET_PPC_DISCARD_CHANGE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_DISCARD_CHANGE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "You have made changes. Are you sure you want to discard the changes?"; 
			} 
		} 

		/// <summary>
		/// Header for asset type details.
		/// </summary>
		public static string ASSET_LOOKUP_HEADER_TYPE_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "ASSET_LOOKUP_HEADER_TYPE_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset Type Details"; 
			} 
		} 

		/// <summary>
		/// Database failure during an audit.
		/// </summary>
		public static string MOBILEASSET_PPC_AUDITASSET_DB_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_AUDITASSET_DB_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database error while trying to audit asset."; 
			} 
		} 

		/// <summary>
		/// {0} is the limit, with no final period. String.Format(text, 50) gives "Exceeded maximum
		/// character limit of 50".
		/// </summary>
		public static string MOBILEASSET_PPC_CHARACTER_LIMIT_EXCEEDED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_CHARACTER_LIMIT_EXCEEDED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Exceeded maximum character limit of {0}"; 
			} 
		} 

		/// <summary>
		/// Header for static fields.
		/// </summary>
		public static string STATIC_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "STATIC_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Static Fields"; 
			} 
		} 

		/// <summary>
		/// Colon-free, unlike ASSET_LOOKUP_HEADER_DYNAMIC_FIELDS.
		/// </summary>
		public static string DYNAMIC_FIELDS { 
    		get 
			{ 
				String retStr = FoundInHash( "DYNAMIC_FIELDS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dynamic Fields"; 
			} 
		} 

		/// <summary>
		/// Prompt to select at least one file before emailing.
		/// </summary>
		public static string MOBILEASSET_EMAIL_LOG_SELECT_ATLEAST_ONE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_EMAIL_LOG_SELECT_ATLEAST_ONE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select at least one file to email."; 
			} 
		} 

		/// <summary>
		/// Points to email setup or device access settings.
		/// </summary>
		public static string MOBILEASSET_EMAIL_LOG_FAILED { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_EMAIL_LOG_FAILED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Please configure email or turn on access in device settings."; 
			} 
		} 

		/// <summary>
		/// Reset caption; MOBILEASSET_PPC_RESET_TITLE has the same fallback.
		/// </summary>
		public static string RESET_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "RESET_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Reset"; 
			} 
		} 

		/// <summary>
		/// Dismiss caption.
		/// </summary>
		public static string DISMISS_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "DISMISS_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Dismiss"; 
			} 
		} 

		/// <summary>
		/// Find Assets caption, longer than FIND_BUTTON's.
		/// </summary>
		public static string FIND_ASSETS_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "FIND_ASSETS_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Find Assets"; 
			} 
		} 

		/// <summary>
		/// Submit caption.
		/// </summary>
		public static string SUBMIT_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SUBMIT_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Submit"; 
			} 
		} 

		/// <summary>
		/// Both the key and the property name are lowercase, so the table row must use lowercase
		/// "reservation". An uppercase label would only match if the table compares keys without
		/// regard to case.
		/// </summary>
		public static string reservation { 
    		get 
			{ 
				String retStr = FoundInHash( "reservation" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Reservation"; 
			} 
		} 

		/// <summary>
		/// Section header for account settings.
		/// </summary>
		public static string SETTINGS_HEADER_ACCOUNT { 
    		get 
			{ 
				String retStr = FoundInHash( "SETTINGS_HEADER_ACCOUNT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Account"; 
			} 
		} 

		/// <summary>
		/// Section header for info settings.
		/// </summary>
		public static string SETTINGS_HEADER_INFO { 
    		get 
			{ 
				String retStr = FoundInHash( "SETTINGS_HEADER_INFO" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Info"; 
			} 
		} 

		/// <summary>
		/// Link caption for server settings; title_server_settings is the window title.
		/// </summary>
		public static string VIEW_SERVER_SETTINGS { 
    		get 
			{ 
				String retStr = FoundInHash( "VIEW_SERVER_SETTINGS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Server Settings"; 
			} 
		} 

		/// <summary>
		/// Link caption for the log.
		/// </summary>
		public static string VIEW_LOG { 
    		get 
			{ 
				String retStr = FoundInHash( "VIEW_LOG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Log"; 
			} 
		} 

		/// <summary>
		/// Link caption for the crash list.
		/// </summary>
		public static string VIEW_CRASH_LIST { 
    		get 
			{ 
				String retStr = FoundInHash( "VIEW_CRASH_LIST" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Crash List"; 
			} 
		} 

		/// <summary>
		/// Link caption for printer settings. MOBILEASSET_NO_PRINTER_CONFIGURED_ERROR quotes this
		/// wording.
		/// </summary>
		public static string VIEW_PRINTER_SETTINGS { 
    		get 
			{ 
				String retStr = FoundInHash( "VIEW_PRINTER_SETTINGS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "View Printer Settings"; 
			} 
		} 

		/// <summary>
		/// Tab caption for linking.
		/// </summary>
		public static string MOBILEASSET_PPC_EDITASSET_LINKING { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_EDITASSET_LINKING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Linking"; 
			} 
		} 

		/// <summary>
		/// Duplicate of MOBILEASSET_PPC_DATABASE's fallback under an INFO key.
		/// </summary>
		public static string MOBILEASSET_INFO_DATABASE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_INFO_DATABASE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Database:"; 
			} 
		} 

		/// <summary>
		/// Duplicate of MOBILEASSET_PPC_FILTER's fallback.
		/// </summary>
		public static string MOBILEASSET_INFO_FILTER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_INFO_FILTER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Filter:"; 
			} 
		} 

		/// <summary>
		/// Caption covering an IP address or a host name.
		/// </summary>
		public static string MOBILEASSET_PRINTER_IP { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_IP" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "IP/DNS:"; 
			} 
		} 

		/// <summary>
		/// Written as an uppercase "PORT:", unlike the other title-case captions.
		/// </summary>
		public static string MOBILEASSET_PRINTER_PORT { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_PORT" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "PORT:"; 
			} 
		} 

		/// <summary>
		/// Done caption.
		/// </summary>
		public static string DONE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "DONE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Done"; 
			} 
		} 

		/// <summary>
		/// Send caption.
		/// </summary>
		public static string SEND_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "SEND_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Send"; 
			} 
		} 

		/// <summary>
		/// Log title; title_logs returns the longer "Application Logs".
		/// </summary>
		public static string MOBILEASSET_LOG_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_LOG_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Log"; 
			} 
		} 

		/// <summary>
		/// Crash list title.
		/// </summary>
		public static string MOBILEASSET_LOG_CRASH_LIST_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_LOG_CRASH_LIST_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Crash List"; 
			} 
		} 

		/// <summary>
		/// Email title.
		/// </summary>
		public static string MOBILEASSET_LOG_EMAIL_TITLE { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_LOG_EMAIL_TITLE" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Email"; 
			} 
		} 

		/// <summary>
		/// Instruction with "(s)" covering one or more files.
		/// </summary>
		public static string MOBILEASSET_LOG_EMAIL_HEADER { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_LOG_EMAIL_HEADER" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Select file(s) to email."; 
			} 
		} 

		/// <summary>
		/// Empty-state text for pictures.
		/// </summary>
		public static string PICTURES_EMPTY { 
    		get 
			{ 
				String retStr = FoundInHash( "PICTURES_EMPTY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No pictures available."; 
			} 
		} 

		/// <summary>
		/// Start caption.
		/// </summary>
		public static string START_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "START_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Start"; 
			} 
		} 

		/// <summary>
		/// Update caption.
		/// </summary>
		public static string UPDATE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "UPDATE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Update"; 
			} 
		} 

		/// <summary>
		/// Search mode caption by tag.
		/// </summary>
		public static string SEARCH_BY_TAG { 
    		get 
			{ 
				String retStr = FoundInHash( "SEARCH_BY_TAG" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search by Tag"; 
			} 
		} 

		/// <summary>
		/// Search mode caption by site and location.
		/// </summary>
		public static string SEARCH_BY_SITE_AND_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "SEARCH_BY_SITE_AND_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Search by Site and Location"; 
			} 
		} 

		/// <summary>
		/// Login caption.
		/// </summary>
		public static string LOGIN_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "LOGIN_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Login"; 
			} 
		} 

		/// <summary>
		/// Lowercase key like the others that follow. Each must appear in lowercase in the table
		/// unless the table ignores case.
		/// </summary>
		public static string picture_download { 
    		get 
			{ 
				String retStr = FoundInHash( "picture_download" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloading picture..."; 
			} 
		} 

		/// <summary>
		/// Title paired with picture_download's progress text.
		/// </summary>
		public static string picture_download_title { 
    		get 
			{ 
				String retStr = FoundInHash( "picture_download_title" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Picture Download"; 
			} 
		} 

		/// <summary>
		/// Progress text with no ellipsis.
		/// </summary>
		public static string image_progress { 
    		get 
			{ 
				String retStr = FoundInHash( "image_progress" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Loading Image"; 
			} 
		} 

		/// <summary>
		/// Header for paired devices.
		/// </summary>
		public static string paired_devices { 
    		get 
			{ 
				String retStr = FoundInHash( "paired_devices" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Paired Devices"; 
			} 
		} 

		/// <summary>
		/// Header for newly found devices.
		/// </summary>
		public static string new_devices { 
    		get 
			{ 
				String retStr = FoundInHash( "new_devices" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "New Devices"; 
			} 
		} 

		/// <summary>
		/// Toast text for no device found.
		/// </summary>
		public static string toast_no_device_found { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_no_device_found" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No device found."; 
			} 
		} 

		/// <summary>
		/// Message for an empty paired-device list.
		/// </summary>
		public static string no_paired_device_exist { 
    		get 
			{ 
				String retStr = FoundInHash( "no_paired_device_exist" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No paired device exists."; 
			} 
		} 

		/// <summary>
		/// Message for an empty new-device list.
		/// </summary>
		public static string no_new_devices_found { 
    		get 
			{ 
				String retStr = FoundInHash( "no_new_devices_found" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "No new devices found."; 
			} 
		} 

		/// <summary>
		/// IP address caption, colon-free unlike MOBILEASSET_PRINTER_IP.
		/// </summary>
		public static string ip_address { 
    		get 
			{ 
				String retStr = FoundInHash( "ip_address" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "IP Address"; 
			} 
		} 

		/// <summary>
		/// Title for network printing.
		/// </summary>
		public static string title_network_print { 
    		get 
			{ 
				String retStr = FoundInHash( "title_network_print" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Network Print"; 
			} 
		} 

		/// <summary>
		/// Toast text for an empty IP field.
		/// </summary>
		public static string toast_ip_address_empty { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_ip_address_empty" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "IP Address is empty."; 
			} 
		} 

		/// <summary>
		/// Toast text for an empty port field.
		/// </summary>
		public static string toast_port_empty { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_port_empty" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Port number is empty."; 
			} 
		} 

		/// <summary>
		/// Toast text for an invalid IP, without a final period.
		/// </summary>
		public static string toast_invalid_ip { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_invalid_ip" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid IP Address"; 
			} 
		} 

		/// <summary>
		/// Title ending in "via"; the choices come from PRINT_OPTION_BLUETOOTH and
		/// PRINT_OPTION_NETWORK.
		/// </summary>
		public static string title_print_option { 
    		get 
			{ 
				String retStr = FoundInHash( "title_print_option" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Print via"; 
			} 
		} 

		/// <summary>
		/// Title for application logs.
		/// </summary>
		public static string title_logs { 
    		get 
			{ 
				String retStr = FoundInHash( "title_logs" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Application Logs"; 
			} 
		} 

		/// <summary>
		/// Caption to change database.
		/// </summary>
		public static string change_database { 
    		get 
			{ 
				String retStr = FoundInHash( "change_database" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Change Database"; 
			} 
		} 

		/// <summary>
		/// Caption to change filter.
		/// </summary>
		public static string change_filter { 
    		get 
			{ 
				String retStr = FoundInHash( "change_filter" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Change Filter"; 
			} 
		} 

		/// <summary>
		/// Generic loading text.
		/// </summary>
		public static string progress_loading { 
    		get 
			{ 
				String retStr = FoundInHash( "progress_loading" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Loading"; 
			} 
		} 

		/// <summary>
		/// loading_message_* texts describe steps of the connection sequence. This one covers
		/// testing the connection service.
		/// </summary>
		public static string loading_message_test_connection_service { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_test_connection_service" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Testing connection service."; 
			} 
		} 

		/// <summary>
		/// Loading text for fetching the user's databases.
		/// </summary>
		public static string loading_message_get_user_databases { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_get_user_databases" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Getting user databases."; 
			} 
		} 

		/// <summary>
		/// Loading text for the device name uniqueness check.
		/// </summary>
		public static string loading_message_device_name_unique { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_device_name_unique" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Checking device name is unique."; 
			} 
		} 

		/// <summary>
		/// Loading text for testing the connection token.
		/// </summary>
		public static string loading_message_test_token_connection { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_test_token_connection" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Testing connection token."; 
			} 
		} 

		/// <summary>
		/// Loading text for fetching mobile filters.
		/// </summary>
		public static string loading_message_mobile_filter { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_mobile_filter" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Getting mobile filters."; 
			} 
		} 

		/// <summary>
		/// The key names a run command, while the text says getting database information.
		/// </summary>
		public static string loading_message_run_command { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_run_command" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Getting database information."; 
			} 
		} 

		/// <summary>
		/// Text for the step after the command completes, sending the response data.
		/// </summary>
		public static string loading_message_run_command_completed { 
    		get 
			{ 
				String retStr = FoundInHash( "loading_message_run_command_completed" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Sending database response data to server."; 
			} 
		} 

		/// <summary>
		/// Yes/no question about quitting.
		/// </summary>
		public static string quit_app { 
    		get 
			{ 
				String retStr = FoundInHash( "quit_app" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Are you sure you want to quit?"; 
			} 
		} 

		/// <summary>
		/// Confirmation title.
		/// </summary>
		public static string confirmation { 
    		get 
			{ 
				String retStr = FoundInHash( "confirmation" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Confirmation"; 
			} 
		} 

		/// <summary>
		/// Footer text at the end of results.
		/// </summary>
		public static string end_of_results { 
    		get 
			{ 
				String retStr = FoundInHash( "end_of_results" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "End of Results"; 
			} 
		} 

		/// <summary>
		/// Progress text while setting app data.
		/// </summary>
		public static string progress_setting_app_data { 
    		get 
			{ 
				String retStr = FoundInHash( "progress_setting_app_data" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Setting application data..."; 
			} 
		} 

		/// <summary>
		/// Shares DOWNLOADED_DATABASE_IS_CORRUPTED's fallback; the key names a signature mismatch.
		/// </summary>
		public static string message_md5_signature_mismatch { 
    		get 
			{ 
				String retStr = FoundInHash( "message_md5_signature_mismatch" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Downloaded database file is corrupted."; 
			} 
		} 

		/// <summary>
		/// Failure of the database information download.
		/// </summary>
		public static string message_runcommand_failed { 
    		get 
			{ 
				String retStr = FoundInHash( "message_runcommand_failed" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error in downloading database information."; 
			} 
		} 

		/// <summary>
		/// Tells the user the device name is taken. It differs from DEVICE_NAME_INVALID, which
		/// calls the name invalid.
		/// </summary>
		public static string message_device_name_failed { 
    		get 
			{ 
				String retStr = FoundInHash( "message_device_name_failed" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "The Device Name is already taken. Please enter a different name to specify this device."; 
			} 
		} 

		/// <summary>
		/// Failure of the databases list download.
		/// </summary>
		public static string message_get_databases_failed { 
    		get 
			{ 
				String retStr = FoundInHash( "message_get_databases_failed" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Error in downloading databases list."; 
			} 
		} 

		/// <summary>
		/// Toast text when the default print option is unsupported.
		/// </summary>
		public static string toast_printing_not_supported { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_printing_not_supported" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Default print option is not supported in your device."; 
			} 
		} 

		/// <summary>
		/// Toast text when printing succeeds.
		/// </summary>
		public static string toast_printing_complete { 
    		get 
			{ 
				String retStr = FoundInHash( "toast_printing_complete" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Printing job completed successfully."; 
			} 
		} 

		/// <summary>
		/// Asset update failure, the short counterpart of MOBILEASSET_PPC_UPDATE_SUCCESS.
		/// </summary>
		public static string message_asset_update_fail { 
    		get 
			{ 
				String retStr = FoundInHash( "message_asset_update_fail" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset update failed."; 
			} 
		} 

		/// <summary>
		/// Asset save success.
		/// </summary>
		public static string message_asset_saved_success { 
    		get 
			{ 
				String retStr = FoundInHash( "message_asset_saved_success" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset saved successfully."; 
			} 
		} 

		/// <summary>
		/// Asset save failure.
		/// </summary>
		public static string message_asset_saved_fail { 
    		get 
			{ 
				String retStr = FoundInHash( "message_asset_saved_fail" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Asset could not be saved."; 
			} 
		} 

		/// <summary>
		/// Internal error caption.
		/// </summary>
		public static string internal_error { 
    		get 
			{ 
				String retStr = FoundInHash( "internal_error" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Internal Error"; 
			} 
		} 

		/// <summary>
		/// Upload success message, distinct from the upload progress texts.
		/// </summary>
		public static string UPLOAD_COMPLETED { 
    		get 
			{ 
				String retStr = FoundInHash( "UPLOAD_COMPLETED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Upload completed successfully."; 
			} 
		} 

		/// <summary>
		/// Full sync success, worded differently from IPSYNC_DOWNLOAD_SUCCESS.
		/// </summary>
		public static string FULL_SYNC_COMPLETED { 
    		get 
			{ 
				String retStr = FoundInHash( "FULL_SYNC_COMPLETED" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Full sync completed successfully."; 
			} 
		} 

		/// <summary>
		/// Window title for server settings.
		/// </summary>
		public static string title_server_settings { 
    		get 
			{ 
				String retStr = FoundInHash( "title_server_settings" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Server Settings"; 
			} 
		} 

		/// <summary>
		/// Invalid path message, without a final period.
		/// </summary>
		public static string message_invalid_path { 
    		get 
			{ 
				String retStr = FoundInHash( "message_invalid_path" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Invalid Path"; 
			} 
		} 

		/// <summary>
		/// Take picture caption.
		/// </summary>
		public static string TAKE_PICTURE_BUTTON { 
    		get 
			{ 
				String retStr = FoundInHash( "TAKE_PICTURE_BUTTON" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Take Picture"; 
			} 
		} 

		/// <summary>
		/// Gallery option caption.
		/// </summary>
		public static string CAMERA_OPTION_GALLERY { 
    		get 
			{ 
				String retStr = FoundInHash( "CAMERA_OPTION_GALLERY" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Gallery"; 
			} 
		} 

		/// <summary>
		/// Camera option caption.
		/// </summary>
		public static string CAMERA_OPTION_CAMERA { 
    		get 
			{ 
				String retStr = FoundInHash( "CAMERA_OPTION_CAMERA" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Camera"; 
			} 
		} 

		/// <summary>
		/// Print option caption, a choice under title_print_option.
		/// </summary>
		public static string PRINT_OPTION_BLUETOOTH { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINT_OPTION_BLUETOOTH" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Bluetooth"; 
			} 
		} 

		/// <summary>
		/// Print option caption for network printing.
		/// </summary>
		public static string PRINT_OPTION_NETWORK { 
    		get 
			{ 
				String retStr = FoundInHash( "PRINT_OPTION_NETWORK" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Network"; 
			} 
		} 

		/// <summary>
		/// Fixed contact text returned verbatim unless a table row replaces it.
		/// </summary>
		public static string EMAIL { 
    		get 
			{ 
				String retStr = FoundInHash( "EMAIL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "support@vendor.example"; 
			} 
		} 

		/// <summary>
		/// Starts with a space and tells the user to run a full sync.
		/// </summary>
		public static string MOBILEASSET_PHOTO_NOT_EXISTS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PHOTO_NOT_EXISTS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Photo no longer exists. Please do Full Sync, and try again."; 
			} 
		} 

		/// <summary>
		/// Starts with a space and quotes the View Printer Settings caption.
		/// </summary>
		public static string MOBILEASSET_NO_PRINTER_CONFIGURED_ERROR { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_NO_PRINTER_CONFIGURED_ERROR" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Please setup iOS label printer by selecting icon Settings in MobileAsset, then select: View Printer Settings."; 
			} 
		} 

		/// <summary>
		/// Starts with a space, unlike IPSYNC_PROGRESS_CONNECTING.
		/// </summary>
		public static string MOBILEASSET_PRINTER_CONNECTTING { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_CONNECTTING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Connecting..."; 
			} 
		} 

		/// <summary>
		/// Starts with a space and names the printer language used to build the receipt.
		/// </summary>
		public static string MOBILEASSET_PRINTER_BUILDING { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_BUILDING" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Building receipt in ZPL..."; 
			} 
		} 

		/// <summary>
		/// Says the receipt goes as several jobs; its one-job counterpart follows.
		/// </summary>
		public static string MOBILEASSET_PRINTER_SENDING_MANY_JOBS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_SENDING_MANY_JOBS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Sending receipt as multiple jobs to printer."; 
			} 
		} 

		/// <summary>
		/// Says the receipt goes as a single job.
		/// </summary>
		public static string MOBILEASSET_PRINTER_SENDING_ONE_JOB { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PRINTER_SENDING_ONE_JOB" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Sending receipt as one job to printer."; 
			} 
		} 

		/// <summary>
		/// Ends with a tab character, part of the returned value. It is presumably meant to align
		/// with what follows.
		/// </summary>
		public static string CUSTOM_LOOKUP_TITLE1 { 
    		get 
			{ 
				String retStr = FoundInHash( "CUSTOM_LOOKUP_TITLE1" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Predefined\t"; 
			} 
		} 

		/// <summary>
		/// Starts with a space and ends with a tab, like the first lookup title.
		/// </summary>
		public static string CUSTOM_LOOKUP_TITLE2 { 
    		get 
			{ 
				String retStr = FoundInHash( "CUSTOM_LOOKUP_TITLE2" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Previously Used\t"; 
			} 
		} 

		/// <summary>
		/// Yes/no question about attaching the crash list.
		/// </summary>
		public static string message_attach_crash_list { 
    		get 
			{ 
				String retStr = FoundInHash( "message_attach_crash_list" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Do you want to attach the crash list?"; 
			} 
		} 

		/// <summary>
		/// Yes/no question about attaching the log.
		/// </summary>
		public static string message_attach_logs { 
    		get 
			{ 
				String retStr = FoundInHash( "message_attach_logs" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Do you want to attach the application log?"; 
			} 
		} 

		/// <summary>
		/// Attachment title.
		/// </summary>
		public static string title_attachment { 
    		get 
			{ 
				String retStr = FoundInHash( "title_attachment" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Attachment"; 
			} 
		} 

		/// <summary>
		/// Crash log caption.
		/// </summary>
		public static string crash_log { 
    		get 
			{ 
				String retStr = FoundInHash( "crash_log" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Crash Log"; 
			} 
		} 

		/// <summary>
		/// Caption for the log level setting.
		/// </summary>
		public static string MOBILEASSET_PPC_VERBOSE_LOG_LEVEL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_VERBOSE_LOG_LEVEL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Verbose Log Level"; 
			} 
		} 

		/// <summary>
		/// Starts with a space.
		/// </summary>
		public static string MOBILEASSET_PPC_VERBOSE_LOG_LEVEL_ERRORS { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_VERBOSE_LOG_LEVEL_ERRORS" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " Errors"; 
			} 
		} 

		/// <summary>
		/// Starts with a space, like the Errors option.
		/// </summary>
		public static string MOBILEASSET_PPC_VERBOSE_LOG_LEVEL_ALL { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_VERBOSE_LOG_LEVEL_ALL" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return " All"; 
			} 
		} 

		/// <summary>
		/// Yes/no question shown when the asset is already at the chosen location.
		/// </summary>
		public static string MOBILEASSET_PPC_ALREADY_IN_SAME_LOCATION { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_ALREADY_IN_SAME_LOCATION" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Selected asset is already at the chosen location. Do you want to continue?"; 
			} 
		} 

		/// <summary>
		/// Refers to child assets at missing or inaccessible sites, the plural counterpart of
		/// MOBILEASSET_PPC_SITE_NOTEXISTS.
		/// </summary>
		public static string MOBILEASSET_PPC_SITE_NOTEXISTS_CHILDREN { 
    		get 
			{ 
				String retStr = FoundInHash( "MOBILEASSET_PPC_SITE_NOTEXISTS_CHILDREN" );
				if ( retStr.Length > 0 )
					return retStr;
				else
					return "Child asset(s) are located at sites that don't exist or that you do not have access to."; 
			} 
		} 

		/// <summary>
		/// Empty constructor; with every member static, an instance gives access to nothing the
		/// type name does not.
		/// </summary>
		public WtLanguageStrings()
		{
		}

	}

}
