-- Stand-in for the back-office server: the rows of the company "Training Company", in the device
-- database schema. users.password is kept in clear here; the device copy gets it encrypted.
INSERT INTO sites (site_id, site_name) VALUES (1, 'Training Room');
INSERT INTO locations (location_id, location_code, site_id, sync_status, guid) VALUES (1, 'T-SHELF', 1, 0, '7d3f6a52-0c1e-4c55-9a7e-3b1f0f2c1a01');
INSERT INTO items (item_id, item_number, item_description, class, category, manufacturer_id, model_no, check_out_duration, sync_status, supplier_id, lead_time, guid)
    VALUES (1, 'TABLET', 'Tablet', 'IT', 'Computers', NULL, 'T-10', 1440, 0, NULL, 0, '7d3f6a52-0c1e-4c55-9a7e-3b1f0f2c1b01');
INSERT INTO assets (asset_id, asset_tag, serial_number, item_id, item_number, location_id, audit_ind, sync_status, transact_as_whole, asset_description, model, checkout_duration, lead_time, guid)
    VALUES (1, 'T0001', 'SN-T-001', 1, 'TABLET', 1, '0', 0, 'F', 'Training tablet', 'T-10', 1440, 0, '7d3f6a52-0c1e-4c55-9a7e-3b1f0f2c1c01');
UPDATE assets SET last_audit_date = '2024-01-01 00:00:00';
INSERT INTO condition (condition_id, description) VALUES (1, 'Good');
INSERT INTO dispose_reason (dispose_reason_id, reason_text) VALUES (1, 'Broken beyond repair');
INSERT INTO parms (audit_on, sync_date, default_site_id, to_site_id, allow_negative, print_labels, print_text, linking_on, edit_asset_type_fields,
    allow_duplicate_sn, pc_current_culture, due_date_on_next_week_day, checkout_use_week_days, reservation_on, max_pictures, require_signature,
    decimal_places, prompt_upload_time, prompt_full_sync_time)
    VALUES ('T', '2024-01-01 00:00:00', 1, 1, 'F', 'F', 'F', 'F', 'F', 'F', 'en-US', 'F', 'F', 'F', 2, 'no', '2', 60, 1440);
INSERT INTO users (user_id, user_logon, password) VALUES (1, 'admin', 'admin');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'move');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'checkin');
INSERT INTO user_privileges (user_id, security_code) VALUES (1, 'checkout');
INSERT INTO user_site (user_id, site_id) VALUES (1, 0);
