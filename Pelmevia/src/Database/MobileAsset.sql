-- Device database schema of the mobile program (MobileAsset.sdf), as plain SQL that SQLite runs:
-- the SQL Server Compact stand-in keeps the device database in an SQLite file. One table per
-- Generated row class plus the tables read by the raw SQL in the code. Text columns compare
-- case-insensitively as on SQL Server Compact; INT columns read back as Int32.
-- asset_edit_history.transaction_id is an identity column (read back with SELECT @@IDENTITY).
-- No data rows: the server fills them when it builds a database for a device.

CREATE TABLE assets (
    asset_id INT PRIMARY KEY,
    asset_tag NVARCHAR(255) COLLATE NOCASE,
    serial_number NVARCHAR(255) COLLATE NOCASE,
    item_id INT,
    item_number NVARCHAR(255) COLLATE NOCASE,
    location_id INT,
    customer_id INT,
    employee_id INT,
    audit_ind NVARCHAR(255) COLLATE NOCASE,
    department NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    parent_id INT,
    transact_as_whole NVARCHAR(255) COLLATE NOCASE,
    department_id INT,
    asset_description NVARCHAR(255) COLLATE NOCASE,
    model NVARCHAR(255) COLLATE NOCASE,
    manufacturer_id INT,
    supplier_id INT,
    checkout_duration INT,
    lead_time INT,
    condition_id INT,
    last_audit_date DATETIME,
    usrdefdate1 DATETIME,
    usrdefdate2 DATETIME,
    usrdefdate3 DATETIME,
    usrdefdate4 DATETIME,
    usrdefdate5 DATETIME,
    usrdefnumber1 NUMERIC(18,4),
    usrdefnumber2 NUMERIC(18,4),
    usrdefnumber3 NUMERIC(18,4),
    usrdefnumber4 NUMERIC(18,4),
    usrdefnumber5 NUMERIC(18,4),
    usrdeftext1 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext2 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext3 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext4 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext5 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext6 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext7 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext8 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext9 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext10 NVARCHAR(255) COLLATE NOCASE,
    guid NVARCHAR(255) COLLATE NOCASE,
    has_picture NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE asset_availability (
    rec_id INT PRIMARY KEY,
    asset_id INT,
    start_date DATETIME,
    end_date DATETIME,
    customer_id INT,
    employee_id INT,
    na_reason_id INT,
    reservation_id INT,
    reservation_number NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE asset_edit_history (
    transaction_id INTEGER PRIMARY KEY AUTOINCREMENT,
    asset_id INT,
    asset_tag NVARCHAR(255) COLLATE NOCASE,
    serial_number NVARCHAR(255) COLLATE NOCASE,
    item_number NVARCHAR(255) COLLATE NOCASE,
    item_id INT,
    location_id INT,
    customer_id INT,
    employee_id INT,
    audit_ind NVARCHAR(255) COLLATE NOCASE,
    department NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    parent_id INT,
    transact_as_whole NVARCHAR(255) COLLATE NOCASE,
    department_id INT,
    asset_description NVARCHAR(255) COLLATE NOCASE,
    model NVARCHAR(255) COLLATE NOCASE,
    manufacturer_id INT,
    supplier_id INT,
    checkout_duration INT,
    lead_time INT,
    condition_id INT,
    last_audit_date DATETIME,
    usrdefdate1 DATETIME,
    usrdefdate2 DATETIME,
    usrdefdate3 DATETIME,
    usrdefdate4 DATETIME,
    usrdefdate5 DATETIME,
    usrdefnumber1 NUMERIC(18,4),
    usrdefnumber2 NUMERIC(18,4),
    usrdefnumber3 NUMERIC(18,4),
    usrdefnumber4 NUMERIC(18,4),
    usrdefnumber5 NUMERIC(18,4),
    usrdeftext1 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext2 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext3 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext4 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext5 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext6 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext7 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext8 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext9 NVARCHAR(255) COLLATE NOCASE,
    usrdeftext10 NVARCHAR(255) COLLATE NOCASE,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE asset_picture (
    picture_id INT PRIMARY KEY,
    picture IMAGE,
    asset_id INT,
    picture_position INT,
    file_name NVARCHAR(255) COLLATE NOCASE,
    record_status INT,
    guid NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    form_type NVARCHAR(255) COLLATE NOCASE,
    trans_guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE asset_transactions (
    transaction_id INT PRIMARY KEY,
    trans_type INT,
    asset_id INT,
    location_id INT,
    other_location_id INT,
    user_id INT,
    department_id INT,
    reason_id INT,
    action_type INT,
    entry_date DATETIME,
    trans_date DATETIME,
    date_acquired DATETIME,
    maint_date DATETIME,
    maint_complete BIT,
    condition_id INT,
    cost NUMERIC(18,4),
    customer_id INT,
    employee_id INT,
    supplier_id INT,
    serial_number NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    record_source NVARCHAR(255) COLLATE NOCASE,
    company_id INT
);

CREATE TABLE condition (
    condition_id INT PRIMARY KEY,
    description NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE custom_field_setting (
    table_name NVARCHAR(255) COLLATE NOCASE,
    field_name NVARCHAR(255) COLLATE NOCASE,
    visible NVARCHAR(255) COLLATE NOCASE,
    control NVARCHAR(255) COLLATE NOCASE,
    label NVARCHAR(255) COLLATE NOCASE,
    required INT,
    data_type INT,
    DCF_id INT,
    user_editable NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE custom_values (
    form_id INT,
    custom_field NVARCHAR(255) COLLATE NOCASE,
    custom_value NVARCHAR(255) COLLATE NOCASE,
    [order] INT,
    [default] BIT
);

CREATE TABLE customers (
    customer_id INT PRIMARY KEY,
    customer_number NVARCHAR(255) COLLATE NOCASE,
    customer_name NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE DCF_item (
    DCF_id INT,
    item_id INT,
    position INT
);

CREATE TABLE DCF_value (
    DCF_value_id INT PRIMARY KEY,
    asset_id INT,
    DCF_id INT,
    DCF_text_value NVARCHAR(255) COLLATE NOCASE,
    DCF_number_value NUMERIC(18,4),
    DCF_date_value DATETIME,
    sync_status INT,
    record_status INT
);

CREATE TABLE departments (
    department_id INT PRIMARY KEY,
    department_code NVARCHAR(255) COLLATE NOCASE,
    department_name NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE dispose_reason (
    dispose_reason_id INT PRIMARY KEY,
    reason_text NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE employees (
    employee_id INT PRIMARY KEY,
    employee_number NVARCHAR(255) COLLATE NOCASE,
    first_name NVARCHAR(255) COLLATE NOCASE,
    last_name NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE grant_assets (
    grant_id INT,
    asset_id INT
);

CREATE TABLE grant_audit (
    audit_date DATETIME,
    grant_id INT,
    sync_status INT
);

CREATE TABLE grants (
    grant_id INT PRIMARY KEY,
    name NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE items (
    item_id INT PRIMARY KEY,
    item_number NVARCHAR(255) COLLATE NOCASE,
    item_description NVARCHAR(255) COLLATE NOCASE,
    class NVARCHAR(255) COLLATE NOCASE,
    category NVARCHAR(255) COLLATE NOCASE,
    manufacturer_id INT,
    model_no NVARCHAR(255) COLLATE NOCASE,
    check_out_duration INT,
    sync_status INT,
    supplier_id INT,
    lead_time INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE labels (
    form_id INT,
    field NVARCHAR(255) COLLATE NOCASE,
    label NVARCHAR(255) COLLATE NOCASE,
    required NVARCHAR(255) COLLATE NOCASE,
    usrdef_allow_user_key_in_value NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE locations (
    location_id INT PRIMARY KEY,
    location_code NVARCHAR(255) COLLATE NOCASE,
    site_id INT,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE maintenance_types (
    maintenance_id INT PRIMARY KEY,
    maint_shortname_desc NVARCHAR(255) COLLATE NOCASE,
    maint_note_id INT,
    date_updated DATETIME,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE manufacturers (
    manufacturer_id INT PRIMARY KEY,
    manufacturer_name NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE notes (
    note_id INT,
    table_name NVARCHAR(255) COLLATE NOCASE,
    note_date DATETIME,
    note_text NVARCHAR(255) COLLATE NOCASE,
    note_user_id INT,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE parms (
    audit_on NVARCHAR(255) COLLATE NOCASE,
    sync_date DATETIME,
    default_site_id INT,
    to_site_id INT,
    allow_negative NVARCHAR(255) COLLATE NOCASE,
    print_labels NVARCHAR(255) COLLATE NOCASE,
    print_text NVARCHAR(255) COLLATE NOCASE,
    linking_on NVARCHAR(255) COLLATE NOCASE,
    edit_asset_type_fields NVARCHAR(255) COLLATE NOCASE,
    allow_duplicate_sn NVARCHAR(255) COLLATE NOCASE,
    pc_current_culture NVARCHAR(255) COLLATE NOCASE,
    due_date_on_next_week_day NVARCHAR(255) COLLATE NOCASE,
    checkout_use_week_days NVARCHAR(255) COLLATE NOCASE,
    reservation_on NVARCHAR(255) COLLATE NOCASE,
    max_pictures INT,
    require_signature NVARCHAR(255) COLLATE NOCASE,
    decimal_places NVARCHAR(255) COLLATE NOCASE,
    db_name NVARCHAR(255) COLLATE NOCASE,
    db_filter NVARCHAR(255) COLLATE NOCASE,
    db_username NVARCHAR(255) COLLATE NOCASE,
    db_password NVARCHAR(255) COLLATE NOCASE,
    prompt_upload_time INT,
    prompt_full_sync_time INT
);

CREATE TABLE schedule (
    schedule_id INT,
    maint_description NVARCHAR(255) COLLATE NOCASE,
    asset_id INT,
    schedule_date DATETIME,
    schedule_note_id INT
);

CREATE TABLE signature (
    signature IMAGE,
    signed_by NVARCHAR(255) COLLATE NOCASE,
    record_status INT,
    guid NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    signature_id INT PRIMARY KEY
);

CREATE TABLE sites (
    site_id INT PRIMARY KEY,
    site_name NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE suppliers (
    supplier_id INT PRIMARY KEY,
    supplier_number NVARCHAR(255) COLLATE NOCASE,
    supplier_name NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE trans (
    asset_id INT,
    trans_date DATETIME,
    trans_type INT,
    location_id INT,
    customer_id INT,
    employee_id INT,
    due_date DATETIME,
    dispose_reason_id INT,
    user_id INT,
    maint_note_id INT,
    condition_id INT,
    maint_complete NVARCHAR(255) COLLATE NOCASE,
    sync_status INT,
    guid NVARCHAR(255) COLLATE NOCASE,
    signature_id INT,
    schedule_id INT,
    reservation_id INT,
    other_id NVARCHAR(255) COLLATE NOCASE,
    other_location_id INT
);

CREATE TABLE users (
    user_id INT PRIMARY KEY,
    user_logon NVARCHAR(255) COLLATE NOCASE,
    password NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE user_privileges (
    user_id INT,
    security_code NVARCHAR(255) COLLATE NOCASE
);

CREATE TABLE user_site (
    user_id INT,
    site_id INT
);

CREATE TABLE DCF (
    DCF_id INT PRIMARY KEY,
    DCF_type_id INT,
    DCF_identifier_id INT
);

CREATE TABLE print_template (
    print_template_id INT PRIMARY KEY,
    print_template NTEXT
);

CREATE TABLE language_strings (
    msg_label NVARCHAR(255) COLLATE NOCASE,
    msg_text NTEXT
);
