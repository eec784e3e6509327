-- Stand-in for the back-office server: the rows of the company "Demo Company", in the device
-- database schema. users.password is kept in clear here; the device copy gets it encrypted.
-- Ids are the server's (positive); rows created on a device arrive with negative ids and get new ones.

INSERT INTO sites (site_id, site_name) VALUES (1, 'North Site');
INSERT INTO sites (site_id, site_name) VALUES (2, 'South Site');

INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (1, 'N-STORE', 1, 0, 'a0000000-0000-4000-8000-000000000101');
INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (2, 'N-LAB', 1, 0, 'a0000000-0000-4000-8000-000000000102');
INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (3, 'S-DEPOT', 2, 0, 'a0000000-0000-4000-8000-000000000103');
INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (4, 'S-OFFICE', 2, 0, 'a0000000-0000-4000-8000-000000000104');

INSERT INTO manufacturers (manufacturer_id, manufacturer_name, sync_status, guid) VALUES (1, 'Acme Tools', 0, 'a0000000-0000-4000-8000-000000000201');
INSERT INTO manufacturers (manufacturer_id, manufacturer_name, sync_status, guid) VALUES (2, 'Brightline', 0, 'a0000000-0000-4000-8000-000000000202');

INSERT INTO suppliers (supplier_id, supplier_number, supplier_name, sync_status, guid) VALUES (1, 'SUP-01', 'Northern Supply', 0, 'a0000000-0000-4000-8000-000000000301');
INSERT INTO suppliers (supplier_id, supplier_number, supplier_name, sync_status, guid) VALUES (2, 'SUP-02', 'Southern Supply', 0, 'a0000000-0000-4000-8000-000000000302');

INSERT INTO items (item_id, item_number, item_description, class, category, manufacturer_id, model_no, check_out_duration, sync_status, supplier_id, lead_time, guid)
    VALUES (1, 'LAPTOP', 'Laptop computer', 'IT', 'Computers', 2, 'BL-14', 10080, 0, 1, 1440, 'a0000000-0000-4000-8000-000000000401');
INSERT INTO items (item_id, item_number, item_description, class, category, manufacturer_id, model_no, check_out_duration, sync_status, supplier_id, lead_time, guid)
    VALUES (2, 'DRILL', 'Cordless drill', 'TOOLS', 'Power tools', 1, 'AC-D18', 4320, 0, 2, 60, 'a0000000-0000-4000-8000-000000000402');
INSERT INTO items (item_id, item_number, item_description, class, category, manufacturer_id, model_no, check_out_duration, sync_status, supplier_id, lead_time, guid)
    VALUES (3, 'PROJ', 'Projector', 'AV', 'Presentation', 2, 'BL-P1', 1440, 0, 1, 120, 'a0000000-0000-4000-8000-000000000403');

INSERT INTO customers (customer_id, customer_number, customer_name, sync_status, guid) VALUES (1, 'C-100', 'City Library', 0, 'a0000000-0000-4000-8000-000000000501');
INSERT INTO customers (customer_id, customer_number, customer_name, sync_status, guid) VALUES (2, 'C-200', 'Riverside School', 0, 'a0000000-0000-4000-8000-000000000502');
INSERT INTO employees (employee_id, employee_number, first_name, last_name, sync_status, guid) VALUES (1, 'E-01', 'Ann', 'Baker', 0, 'a0000000-0000-4000-8000-000000000601');
INSERT INTO employees (employee_id, employee_number, first_name, last_name, sync_status, guid) VALUES (2, 'E-02', 'Tom', 'Reed', 0, 'a0000000-0000-4000-8000-000000000602');
INSERT INTO departments (department_id, department_code, department_name, sync_status, guid) VALUES (1, 'IT', 'Information Technology', 0, 'a0000000-0000-4000-8000-000000000701');
INSERT INTO departments (department_id, department_code, department_name, sync_status, guid) VALUES (2, 'FAC', 'Facilities', 0, 'a0000000-0000-4000-8000-000000000702');

INSERT INTO condition (condition_id, description) VALUES (1, 'Good');
INSERT INTO condition (condition_id, description) VALUES (2, 'Fair');
INSERT INTO condition (condition_id, description) VALUES (3, 'Damaged');
INSERT INTO dispose_reason (dispose_reason_id, reason_text) VALUES (1, 'Broken beyond repair');
INSERT INTO dispose_reason (dispose_reason_id, reason_text) VALUES (2, 'Lost');
INSERT INTO dispose_reason (dispose_reason_id, reason_text) VALUES (3, 'Sold');
INSERT INTO maintenance_types (maintenance_id, maint_shortname_desc, maint_note_id, date_updated, sync_status, guid)
    VALUES (1, 'Inspection', NULL, '2024-01-10 00:00:00', 0, 'a0000000-0000-4000-8000-000000000801');
INSERT INTO maintenance_types (maintenance_id, maint_shortname_desc, maint_note_id, date_updated, sync_status, guid)
    VALUES (2, 'Battery replacement', NULL, '2024-01-10 00:00:00', 0, 'a0000000-0000-4000-8000-000000000802');

-- A1004 is a projector kit transacted as a whole; A1003 is linked to it. A1005 is checked out to the City Library.
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id,
    usrdefdate1, usrdefnumber1, usrdeftext1, guid, has_picture)
    VALUES (1, 'A1001', 'SN-L-001', 1, 'LAPTOP', 1, 0, 0, '0', 0, NULL, 'F', 1, 'Laptop 14 inch', 'BL-14', 2, 1, 10080, 1440, 1,
    '2026-03-31 00:00:00', 899.00, 'CC-100', 'a0000000-0000-4000-8000-000000000901', '1');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id, guid)
    VALUES (2, 'A1002', 'SN-D-002', 2, 'DRILL', 2, 0, 0, '0', 0, NULL, 'F', 2, 'Cordless drill 18V', 'AC-D18', 1, 2, 4320, 60, 2, 'a0000000-0000-4000-8000-000000000902');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id, guid)
    VALUES (3, 'A1003', 'SN-P-003', 3, 'PROJ', 3, 0, 0, '0', 0, 4, 'F', 1, 'Projector lamp unit', 'BL-P1', 2, 1, 1440, 120, 1, 'a0000000-0000-4000-8000-000000000903');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id, guid)
    VALUES (4, 'A1004', 'SN-P-004', 3, 'PROJ', 3, 0, 0, '0', 0, NULL, 'T', 1, 'Projector kit', 'BL-P1', 2, 1, 1440, 120, 1, 'a0000000-0000-4000-8000-000000000904');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id, guid)
    VALUES (5, 'A1005', 'SN-L-005', 1, 'LAPTOP', 4, 1, 0, '0', 0, NULL, 'F', 1, 'Laptop 14 inch', 'BL-14', 2, 1, 10080, 1440, 1, 'a0000000-0000-4000-8000-000000000905');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, customer_id, employee_id, audit_ind, sync_status, parent_id,
    transact_as_whole, department_id, asset_description, model, manufacturer_id, supplier_id, checkout_duration, lead_time, condition_id, guid)
    VALUES (6, 'A1006', 'SN-D-006', 2, 'DRILL', 3, 0, 0, '0', 0, NULL, 'F', 2, 'Cordless drill 18V', 'AC-D18', 1, 2, 4320, 60, 1, 'a0000000-0000-4000-8000-000000000906');
UPDATE assets SET last_audit_date = '2024-01-01 00:00:00';
UPDATE assets SET department = (SELECT department_code FROM departments WHERE departments.department_id = assets.department_id);

-- A1005 checked out (na_reason_id 1, open end); A1002 reserved for Riverside School (na_reason_id 2).
INSERT INTO asset_availability (rec_id, asset_id, start_date, end_date, customer_id, employee_id, na_reason_id, reservation_id, reservation_number)
    VALUES (1, 5, '2024-02-01 09:00:00', '2099-12-31 00:00:00', 1, NULL, 1, NULL, NULL);
INSERT INTO asset_availability (rec_id, asset_id, start_date, end_date, customer_id, employee_id, na_reason_id, reservation_id, reservation_number)
    VALUES (2, 2, '2030-01-10 08:00:00', '2030-01-12 17:00:00', 2, NULL, 2, 1, 'R-0001');

-- The picture of A1001 is held by the server only; the device gets its name and downloads it on request.
INSERT INTO asset_picture (picture_id, picture, asset_id, picture_position, file_name, record_status, guid, sync_status, form_type, trans_guid)
    VALUES (1, X'89504E470D0A1A0A0000000D49484452000000100000000C0802000000E485AAD60000002E4944415478DA63D0B0A9200931007154CF09083A71E2121CC10591C5C9D5805F11B238DD34D0DED3833094484200CFB34920BC7FE75F0000000049454E44AE426082',
    1, 1, 'A1001_front.png', 1, 'a0000000-0000-4000-8000-000000001001', 0, 'asset', NULL);

INSERT INTO notes (note_id, table_name, note_date, note_text, note_user_id, sync_status, guid)
    VALUES (1, 'schedule', '2024-01-05 00:00:00', 'Check the chuck and the battery contacts.', 1, 0, 'a0000000-0000-4000-8000-000000001101');
INSERT INTO schedule (schedule_id, maint_description, asset_id, schedule_date, schedule_note_id) VALUES (1, 'Annual inspection', 2, '2026-06-01 00:00:00', 1);
INSERT INTO schedule (schedule_id, maint_description, asset_id, schedule_date, schedule_note_id) VALUES (2, 'Lamp check', 4, '1900-01-01 00:00:00', NULL);

INSERT INTO grants (grant_id, name) VALUES (1, 'Community Technology Grant');
INSERT INTO grant_assets (grant_id, asset_id) VALUES (1, 1);
INSERT INTO grant_assets (grant_id, asset_id) VALUES (1, 5);

-- User-defined asset fields shown on the device, and one dynamic field (DCF 1) for every asset type.
INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, required, data_type, DCF_id, user_editable)
    VALUES ('assets', 'usrdeftext1', '1', 'Label', 'Cost centre', 0, 1, NULL, 'true');
INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, required, data_type, DCF_id, user_editable)
    VALUES ('assets', 'usrdefnumber1', '1', 'Label', 'Purchase price', 0, 2, NULL, 'true');
INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, required, data_type, DCF_id, user_editable)
    VALUES ('assets', 'usrdefdate1', '1', 'Label', 'Warranty end', 0, 3, NULL, 'true');
INSERT INTO custom_field_setting (table_name, field_name, visible, control, label, required, data_type, DCF_id, user_editable)
    VALUES ('DCF', 'colour', '1', 'TextBox', 'Colour', 0, 1, 1, 'true');
INSERT INTO custom_values (form_id, custom_field, custom_value, [order], [default]) VALUES (27, 'usrdeftext1', 'CC-100', 1, 1);
INSERT INTO custom_values (form_id, custom_field, custom_value, [order], [default]) VALUES (27, 'usrdeftext1', 'CC-200', 2, 0);
INSERT INTO DCF (DCF_id, DCF_type_id, DCF_identifier_id) VALUES (1, 1, 1);
INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (1, 1, 1);
INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (1, 2, 1);
INSERT INTO DCF_item (DCF_id, item_id, position) VALUES (1, 3, 1);
INSERT INTO DCF_value (DCF_value_id, asset_id, DCF_id, DCF_text_value, DCF_number_value, DCF_date_value, sync_status, record_status)
    VALUES (1, 1, 1, 'Silver', NULL, NULL, 0, 1);

INSERT INTO labels (form_id, field, label, required, usrdef_allow_user_key_in_value) VALUES (10201, 'reason', 'Reason', 'T', 'F');
INSERT INTO labels (form_id, field, label, required, usrdef_allow_user_key_in_value) VALUES (10202, 'usrdeftext1', 'Cost centre', 'F', 'T');

INSERT INTO parms (audit_on, sync_date, default_site_id, to_site_id, allow_negative, print_labels, print_text, linking_on, edit_asset_type_fields,
    allow_duplicate_sn, pc_current_culture, due_date_on_next_week_day, checkout_use_week_days, reservation_on, max_pictures, require_signature,
    decimal_places, prompt_upload_time, prompt_full_sync_time)
    VALUES ('T', '2024-01-01 00:00:00', 1, 1, 'F', 'T', 'T', 'T', 'T', 'F', 'en-US', 'T', 'F', 'T', 3, 'ask', '2', 60, 1440);

-- admin has every privilege and all sites (site 0); clerk moves, checks in/out and audits at the North Site.
INSERT INTO users (user_id, user_logon, password) VALUES (1, 'admin', 'admin');
INSERT INTO users (user_id, user_logon, password) VALUES (2, 'clerk', 'clerk');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_asset');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_asset_type');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_customer');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_department');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_depreciation_class');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_employee');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_location');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_manufacturer');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'new_vendor');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'edit_asset');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'audit');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'checkin');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'checkout');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'dispose');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'maint');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'move');
INSERT INTO user_privileges (user_id, security_code) VALUES (2, 'move');
INSERT INTO user_privileges (user_id, security_code) VALUES (2, 'checkin');
INSERT INTO user_privileges (user_id, security_code) VALUES (2, 'checkout');
INSERT INTO user_privileges (user_id, security_code) VALUES (2, 'audit');
INSERT INTO user_site (user_id, site_id) VALUES (1, 0);
INSERT INTO user_site (user_id, site_id) VALUES (2, 1);

-- Label templates (ZPL): 1 asset label, 401 check-in receipt, 501 check-out receipt.
INSERT INTO print_template (print_template_id, print_template) VALUES (1,
    '^XA^FO30,20^ADN,36,20^FD#ASSETTAG#^FS^FO30,70^ADN,18,10^FD#DESC#^FS^FO30,100^ADN,18,10^FD#SITE# / #LOCATION#^FS^FO30,130^ADN,18,10^FDS/N #SERIALNO#  Type #ITEMID#^FS^FO30,160^BY2^BCN,60,Y,N,N^FD#ASSETTAG#^FS^XZ');
INSERT INTO print_template (print_template_id, print_template) VALUES (401,
    '^XA^FX *** START HEADER *** ^FS^FO40,{y}^ADN,18,10^FDDemo Company - Check In^FS^FO40,{y}^ADN,18,10^FD#DATENOW#^FS^FX *** END HEADER *** ^FS^FX *** START EACH ASSET *** ^FS^FO40,{y}^ADN,18,10^FD#ASSETTAG# #ASSETDESC#^FS^FX *** END EACH ASSET *** ^FS^XZ');
INSERT INTO print_template (print_template_id, print_template) VALUES (501,
    '^XA^FX *** START HEADER *** ^FS^FO40,{y}^ADN,18,10^FDDemo Company - Check Out^FS^FO40,{y}^ADN,18,10^FD#DATENOW#^FS^FX *** END HEADER *** ^FS^FX *** START EACH ASSET *** ^FS^FO40,{y}^ADN,18,10^FD#ASSETTAG# #ASSETDESC#^FS^FX *** IF CUSTOMER *** ^FS^FO40,{y}^ADN,18,10^FDCustomer #CUSTOMERNUMBER#^FS^FX *** END IF CUSTOMER *** ^FS^FX *** IF EMPLOYEE *** ^FS^FO40,{y}^ADN,18,10^FDEmployee #EMPLOYEENUMBER#^FS^FX *** END IF EMPLOYEE *** ^FS^FO40,{y}^ADN,18,10^FDDue #DATEDUE#^FS^FX *** END EACH ASSET *** ^FS^XZ');
