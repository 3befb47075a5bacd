-- Schema of the local database behind VPNDataBaseEntities; VPNDataBase.db is created from it.

CREATE TABLE UserInfo (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_id integer NOT NULL,
    user_name nvarchar,
    user_password nvarchar,
    vpn_user_name nvarchar,
    vpn_user_password nvarchar,
    status nvarchar,
    full_name nvarchar,
    user_plan nvarchar,
    expiry_date nvarchar,
    remaining_days nvarchar,
    server_date nvarchar
);

CREATE TABLE BandwidthUsageInfo (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    byte_transmitted nvarchar,
    byte_received nvarchar,
    bandwidth_limit nvarchar,
    user_id nvarchar,
    user_name nvarchar,
    time_month_year nvarchar,
    user_type nvarchar
);

CREATE TABLE EventsTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    event_id nvarchar,
    event_name nvarchar,
    parent_event_id nvarchar,
    parent_event nvarchar,
    event_type nvarchar,
    event_time nvarchar,
    execution_time datetime,
    is_active int,
    user_id nvarchar,
    user_name nvarchar
);

CREATE TABLE PreferencesTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    free_user_time_limit nvarchar,
    free_user_bandwidth_limit nvarchar,
    free_user_connect_landing_page nvarchar,
    paid_user_connect_landing_page nvarchar,
    free_user_connect_wait_time nvarchar,
    user_id nvarchar,
    user_name nvarchar,
    facebook_page nvarchar,
    twitter_page nvarchar,
    youtube_page nvarchar,
    upgrade_page nvarchar,
    renew_page nvarchar,
    ga_tracking_key nvarchar,
    forget_password_page nvarchar,
    app_version_win nvarchar,
    app_download_win_page nvarchar
);

CREATE TABLE SettingsTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    automatically_start_after_startup nvarchar,
    established_connection_after_startup nvarchar,
    disable_internet_on_disconnect nvarchar,
    selected_language nvarchar,
    selected_protocole nvarchar,
    user_type nvarchar,
    user_id nvarchar,
    user_name nvarchar,
    connect_with_last_connected_server nvarchar,
    adapter_device_id integer
);

CREATE TABLE LastConnectionInfoTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    vpn_server_url nvarchar,
    vpn_password nvarchar,
    vpn_user_name nvarchar,
    vpn_protocole nvarchar,
    vpn_country nvarchar,
    user_name nvarchar,
    user_id nvarchar,
    user_type nvarchar,
    vpn_server_xy_point nvarchar,
    vpn_selected_server_name nvarchar,
    vpn_shared_key nvarchar,
    vpn_network nvarchar
);

CREATE TABLE ServiceInfoTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    service_status nvarchar,
    service_start_time nvarchar,
    service_stop_time nvarchar
);

CREATE TABLE OSInfoTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    uuid nvarchar,
    os nvarchar,
    machine_type nvarchar,
    mac_address nvarchar,
    imie_no nvarchar,
    model nvarchar,
    type nvarchar,
    serial_no nvarchar,
    country nvarchar,
    ip nvarchar,
    application_version nvarchar,
    server_key nvarchar,
    user_id nvarchar,
    user_name nvarchar,
    status nvarchar
);

CREATE TABLE GAObjectTable (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    post_url nvarchar,
    protocal_version nvarchar,
    tracking_id nvarchar,
    client_id nvarchar,
    application_name nvarchar,
    application_version nvarchar,
    hit_type nvarchar,
    event_category nvarchar,
    event_action nvarchar,
    event_label nvarchar,
    event_value nvarchar,
    default_version nvarchar,
    event_time datetime,
    event_upload_time datetime
);
