-- Main database (elrilin) of the PostgreSQL stand-in for SQL Server: every table and view src uses.
-- Column types follow the PB types the code binds: string varchar, long/int integer, decimal numeric,
-- datetime timestamp. Loaded into a fresh public schema by db/up.sh.

create table pb_audit (
    change_field varchar,
    date_time_stamp timestamp,
    entity varchar,
    new_data varchar,
    old_data varchar,
    operation varchar,
    record_key varchar,
    rel_no integer,
    sub_entity varchar,
    user_id varchar
);
create table pb_user (
    active_flag varchar,
    date_last_changed timestamp,
    login_id varchar primary key,
    password varchar
);
create table sr_acknowledge_via (
    acknowledge_code varchar,
    acknowledge_name varchar
);
create table sr_act_udf (
    act_level_ind varchar,
    action_id integer,
    data_value varchar,
    order_no integer,
    udf_no integer,
    udf_type varchar
);
create table sr_action_text (
    action_id integer,
    part_no integer,
    part_text varchar
);
create table sr_actn_comp_code (
    action_code varchar,
    action_name varchar,
    active_ind varchar,
    allow_man_ind varchar,
    assign_code varchar,
    function_code varchar,
    note_ind varchar,
    request_code varchar,
    service_code varchar,
    status_code varchar,
    true_false_ind varchar
);
create table sr_actn_reqd_code (
    action_format varchar,
    active_ind varchar,
    allow_man_ind varchar,
    assign_code varchar,
    assign_name varchar,
    atime_act_off varchar,
    atime_inp_off varchar,
    atime_log varchar,
    atime_oth_off varchar,
    atime_res_off varchar,
    atime_sup_off varchar,
    esc1_priority varchar,
    esc1_up_priority varchar,
    esc2_act_off varchar,
    esc2_esc_ind varchar,
    esc2_inp_off varchar,
    esc2_log varchar,
    esc2_oth_off varchar,
    esc2_over_days integer,
    esc2_over_hrs integer,
    esc2_priority varchar,
    esc2_res_off varchar,
    esc2_sup_off varchar,
    esc2_up_priority varchar,
    esc3_act_off varchar,
    esc3_esc_ind varchar,
    esc3_inp_off varchar,
    esc3_log varchar,
    esc3_oth_off varchar,
    esc3_over_days integer,
    esc3_over_hrs integer,
    esc3_priority varchar,
    esc3_res_off varchar,
    esc3_sup_off varchar,
    esc3_up_priority varchar,
    esc4_act_off varchar,
    esc4_esc_ind varchar,
    esc4_inp_off varchar,
    esc4_log varchar,
    esc4_oth_off varchar,
    esc4_over_days integer,
    esc4_over_hrs integer,
    esc4_priority varchar,
    esc4_res_off varchar,
    esc4_sup_off varchar,
    esc4_up_priority varchar,
    esc5_act_off varchar,
    esc5_esc_ind varchar,
    esc5_inp_off varchar,
    esc5_log varchar,
    esc5_oth_off varchar,
    esc5_over_days integer,
    esc5_over_hrs integer,
    esc5_priority varchar,
    esc5_res_off varchar,
    esc5_sup_off varchar,
    esc5_up_priority varchar,
    escalation_ind varchar,
    function_code varchar,
    if_over_days integer,
    if_over_hrs integer,
    if_under_days integer,
    if_under_hrs integer,
    over_act_off varchar,
    over_inp_off varchar,
    over_log varchar,
    over_oth_off varchar,
    over_res_off varchar,
    over_sup_off varchar,
    priority_code varchar,
    request_code varchar,
    service_code varchar,
    under_act_off varchar,
    under_inp_off varchar,
    under_log varchar,
    under_oth_off varchar,
    under_res_off varchar,
    under_sup_off varchar
);
create table sr_addr_allow (
    address_id integer,
    date_used timestamp,
    function_code varchar,
    no_used integer,
    property_no varchar,
    request_code varchar,
    service_code varchar
);
create table sr_address (
    address_id integer,
    street_id integer
);
create table sr_address_note (
    link_id integer,
    part_no integer,
    part_test varchar
);
create table sr_area_group (
    area_code varchar,
    group_code varchar,
    group_name varchar,
    subarea_code varchar
);
create table sr_area_types (
    area_code varchar,
    area_name varchar
);
create table sr_assigned_to (
    priority varchar,
    assigned_date timestamp,
    status_date timestamp,
    action_format varchar,
    action_id integer primary key,
    after_pos_no integer,
    amount_held numeric,
    assign_date timestamp,
    assign_time timestamp,
    booked_date timestamp,
    booked_time timestamp,
    change_action_officer varchar,
    change_action_reqd varchar,
    change_booked_date varchar,
    change_priority varchar,
    client_notified varchar,
    collect_extras integer,
    comments varchar,
    date_notified timestamp,
    dep_code varchar,
    div_code varchar,
    escalated_ind varchar,
    finalised_ind varchar,
    in_time_ind varchar,
    length_no numeric,
    notified_via varchar,
    officer_notified varchar,
    outcome_code varchar,
    outcome_date timestamp,
    outcome_time timestamp,
    over_hrs integer,
    position_no integer,
    posted_ind varchar,
    priority_code varchar,
    reason_assigned varchar,
    request_id integer,
    responsible_code varchar,
    serial_no varchar,
    skip_time_taken varchar,
    status_code varchar,
    taken_hrs integer,
    under_hrs integer,
    width_no numeric
);
create table sr_bin_service (
    address_id integer,
    service_id integer
);
create table sr_bin_share (
    bin_id integer,
    service_id integer
);
create table sr_bin_stock (
    bin_id integer,
    bin_serial_no varchar
);
create table sr_cal_dates (
    cal_code varchar,
    cal_date timestamp
);
create table sr_calendars (
    cal_code varchar,
    cal_name varchar
);
create table sr_centre_type (
    centre_code varchar,
    centre_name varchar
);
create table sr_comments (
    comment_txt varchar,
    key_class varchar,
    key_code integer,
    key_date timestamp,
    key_id integer,
    key_time timestamp,
    key_type varchar,
    responsible_code varchar
);
create table sr_common_codes (
    code_code varchar,
    code_desc varchar,
    code_type varchar
);
create table sr_conq_look_xref (
    conquest_code integer,
    elrilin_code varchar,
    type_code integer
);
create table sr_crr_case_dets (
    case_type varchar,
    request_id integer
);
create table sr_data_group (
    data_group varchar,
    group_name varchar
);
create table sr_data_service (
    data_group varchar,
    request_code varchar,
    service_code varchar
);
create table sr_data_udf (
    class_code varchar,
    data_value varchar,
    key_id integer,
    order_no integer,
    udf_no integer,
    udf_type varchar
);
create table sr_dep_codes (
    dep_code varchar,
    dep_name varchar,
    div_code varchar
);
create table sr_div_codes (
    div_code varchar,
    div_name varchar
);
create table sr_document_info (
    doc_info_1 varchar,
    doc_info_2 varchar,
    doc_info_3 varchar,
    doc_link_id varchar,
    doc_title varchar
);
create table sr_document_link (
    doc_link_id varchar,
    request_id varchar
);
create table sr_elrilin_ini (
    ini_data varchar,
    ini_group varchar,
    ini_name varchar
);
create table sr_email_addrs (
    email_address varchar,
    key_code varchar,
    key_id integer,
    rel_no integer,
    system_no varchar
);
create table sr_escalate_log (
    action_id integer,
    auto_ind varchar,
    comments varchar,
    escalate_date timestamp,
    escalate_time timestamp,
    log_type varchar,
    officer_type varchar,
    request_id integer,
    responsible_code varchar,
    sender_code varchar,
    sent_from varchar,
    sent_to varchar
);
create table sr_event_det (
    event_datetime timestamp,
    event_desc varchar,
    event_type varchar,
    key_class varchar,
    key_id integer,
    responsible_code varchar
);
create table sr_filters (
    filter_data varchar,
    filter_name varchar,
    filter_no integer,
    filter_share varchar,
    filter_type varchar,
    group_code varchar,
    user_id varchar
);
create table sr_gen_udf (
    active_ind varchar,
    class_code varchar,
    order_no integer,
    udf_name varchar,
    udf_no integer,
    udf_type varchar
);
create table sr_help_texts (
    doc_name varchar,
    function_code varchar,
    part_no integer,
    part_text varchar,
    request_code varchar,
    service_code varchar
);
create table sr_holiday_dates (
    holiday_date date,
    special_ind varchar
);
create table sr_how_received (
    active_ind varchar,
    received_code varchar,
    received_name varchar
);
create table sr_keywords (
    function_code varchar,
    key_word varchar,
    request_code varchar,
    service_code varchar
);
create table sr_language (
    language_code varchar,
    language_name varchar
);
create table sr_locality (
    locality_code varchar,
    locality_name varchar,
    postcode varchar
);
create table sr_look_det (
    look_name varchar,
    look_type varchar
);
create table sr_look_list (
    look_type varchar
);
create table sr_municipality (
    municip_code varchar,
    municip_name varchar
);
create table sr_name (
    name_id integer,
    name_type varchar
);
create table sr_name_addrs (
    address_id integer,
    name_id integer
);
create table sr_name_type (
    input_add varchar,
    name_type varchar,
    type_desc varchar
);
create table sr_new_address (
    address_ctr integer,
    address_id integer primary key,
    conf_ind varchar,
    gis_x_coord varchar,
    gis_y_coord varchar,
    group_code varchar,
    house_no_suffix varchar,
    house_number varchar,
    locality_name varchar,
    melway_map varchar,
    melway_ref varchar,
    municip_code varchar,
    postcode varchar,
    property_no varchar,
    road_resp_code varchar,
    road_type_code varchar,
    street_id integer,
    street_name varchar,
    type_name varchar
);
create table sr_new_attach (
    action_id integer,
    doc_name varchar,
    note_code varchar,
    note_date timestamp,
    note_desc varchar,
    note_time timestamp,
    officer_code varchar,
    request_id integer
);
create table sr_new_facility (
    active_ind varchar,
    address_id integer,
    facility_desc varchar,
    facility_id integer,
    facility_name varchar,
    facility_no varchar,
    facility_type varchar,
    responsible_code varchar
);
create table sr_new_name (
    company_name varchar,
    email_address varchar,
    fax_no varchar,
    given_names varchar,
    initials varchar,
    mobile_no varchar,
    name_ctr integer,
    name_id integer primary key,
    pref_title varchar,
    responsible_code varchar,
    surname varchar,
    telephone varchar,
    work_phone varchar
);
create table sr_new_note_text (
    action_id integer,
    note_code varchar,
    note_date timestamp,
    note_time timestamp,
    part_no integer,
    part_text varchar,
    request_id integer
);
create table sr_new_reassign (
    action_id integer,
    active_ind varchar,
    change_date timestamp,
    change_officer varchar,
    change_time timestamp,
    new_responsible varchar,
    old_responsible varchar,
    reassign_code varchar,
    reassign_comments varchar,
    reassign_type varchar,
    request_id integer
);
create table sr_note_types (
    note_code varchar,
    note_name varchar
);
create table sr_notify_cust (
    function_code varchar,
    oc_email_doc varchar,
    oc_email_ind varchar,
    oc_email_msg varchar,
    oc_email_subject varchar,
    oc_sms_doc varchar,
    oc_sms_ind varchar,
    oc_sms_msg varchar,
    oi_email_doc varchar,
    oi_email_ind varchar,
    oi_email_msg varchar,
    oi_email_subject varchar,
    oi_sms_doc varchar,
    oi_sms_ind varchar,
    oi_sms_msg varchar,
    request_code varchar,
    service_code varchar,
    wf_email_doc varchar,
    wf_email_ind varchar,
    wf_email_msg varchar,
    wf_email_subject varchar,
    wf_sms_doc varchar,
    wf_sms_ind varchar,
    wf_sms_msg varchar
);
create table sr_notify_engine (
    action_id integer,
    email_attach varchar,
    email_body_txt varchar,
    email_from varchar,
    email_subject varchar,
    email_to varchar,
    event_officer varchar,
    event_type varchar,
    link_to varchar,
    name_id integer,
    notify_id integer primary key,
    officer_code varchar,
    officer_type varchar,
    request_id integer
);
create table sr_officer_classes (
    class_code varchar,
    class_name varchar
);
create table sr_out_format (
    format_code varchar,
    format_name varchar
);
create table sr_parameters (
    area_code varchar,
    dbms_type varchar,
    default_prov varchar,
    insurance_officer varchar,
    next_action_id integer,
    next_address_id integer,
    next_name_id integer,
    next_other_id integer,
    next_request_id integer,
    next_weekend varchar,
    priority_code varchar,
    profile_name varchar,
    profile_password varchar,
    responsible_code varchar,
    subarea_code varchar,
    sys_property varchar,
    wb_atype varchar,
    wb_ltype varchar,
    wb_ntype varchar,
    week_starts varchar
);
create table sr_priority_codes (
    priority_code varchar,
    priority_name varchar
);
create table sr_providers (
    address_line_1 varchar,
    address_line_2 varchar,
    ah_telephone varchar,
    bh_telephone varchar,
    contact_mobile varchar,
    contact_name varchar,
    contact_phone varchar,
    email_address varchar,
    fax_no varchar,
    notify_ind varchar,
    postcode varchar,
    provider_name varchar,
    provider_no varchar
);
create table sr_req_addrs (
    addr_description varchar,
    address_class varchar,
    address_id integer,
    address_type varchar,
    request_id integer
);
create table sr_req_det_texts (
    part_no integer,
    part_text varchar,
    request_id integer
);
create table sr_req_facilities (
    address_id integer,
    facility_id integer,
    rel_no integer,
    request_id integer
);
create table sr_req_fields (
    field_01 varchar,
    field_02 varchar,
    field_03 varchar,
    field_04 varchar,
    field_05 varchar,
    field_06 varchar,
    field_07 varchar,
    field_08 varchar,
    field_09 varchar,
    field_10 varchar,
    field_11 varchar,
    field_12 varchar,
    field_13 varchar,
    field_14 varchar,
    field_15 varchar,
    field_16 varchar,
    field_17 varchar,
    field_18 varchar,
    field_19 varchar,
    field_20 varchar,
    field_21 varchar,
    field_22 varchar,
    field_23 varchar,
    field_24 varchar,
    field_25 varchar,
    field_26 varchar,
    field_27 varchar,
    field_28 varchar,
    field_29 varchar,
    function_code varchar,
    request_code varchar,
    service_code varchar
);
create table sr_req_inst_texts (
    part_no integer,
    part_text varchar,
    request_id integer
);
create table sr_req_manual_act (
    acknowledge_code varchar,
    action_format varchar,
    action_id integer,
    after_action_id integer,
    after_pos_no integer,
    after_pos_no_outcome varchar,
    allow_reject varchar,
    assign_code varchar,
    cal_code varchar,
    change_action_officer varchar,
    change_action_reqd varchar,
    change_booked_date varchar,
    change_priority varchar,
    create_now varchar,
    created_by varchar,
    created_on timestamp,
    fasttrack varchar,
    in_id_no integer,
    include_hols varchar,
    include_sat varchar,
    include_shols varchar,
    include_sun varchar,
    mail_notify varchar,
    notify_client varchar,
    on_reject_ind varchar,
    position_no integer,
    priority_code varchar,
    request_id integer,
    response_date timestamp,
    response_days integer,
    response_hrs integer,
    response_mins integer,
    response_time timestamp,
    responsible_code varchar,
    skip_time_taken varchar,
    trigger_date timestamp,
    trigger_time timestamp,
    weekend_ind varchar
);
create table sr_req_names (
    name_id integer,
    name_type varchar,
    request_id integer
);
create table sr_req_points (
    nearest_addr varchar,
    point_desc varchar,
    request_id integer,
    x_coord_txt varchar,
    y_coord_txt varchar
);
create table sr_req_profile (
    acknowledge_code varchar,
    action_format varchar,
    after_pos_no integer,
    after_pos_no_outcome varchar,
    assign_code varchar,
    cal_code varchar,
    change_action_officer varchar,
    change_action_reqd varchar,
    change_booked_date varchar,
    change_priority varchar,
    comments varchar,
    cust_email_ind varchar,
    cust_sms_ind varchar,
    false_pos_no integer,
    fasttrack varchar,
    function_code varchar,
    in_id_no integer,
    include_hols varchar,
    include_sat varchar,
    include_shols varchar,
    include_sun varchar,
    mail_notify varchar,
    notify_client varchar,
    notify_oth_officer varchar,
    notify_oth_sys varchar,
    position_no integer,
    priority_code varchar,
    prompt_for_time varchar,
    request_code varchar,
    response_days integer,
    response_hrs integer,
    response_mins integer,
    responsible_code varchar,
    service_code varchar,
    skip_time_taken varchar,
    trigger_priority varchar,
    true_pos_no integer,
    weekend_ind varchar
);
create table sr_req_udf (
    data_value varchar,
    order_no integer,
    request_id integer,
    udf_level varchar,
    udf_no integer,
    udf_type varchar
);
create table sr_req_ufields (
    language_code varchar,
    request_id integer,
    utext1 varchar,
    utext2 varchar,
    utext3 varchar,
    utext4 varchar,
    utext5 varchar
);
create table sr_request_doc_save (
    edms_srf_link varchar,
    function_code varchar,
    request_code varchar,
    rwb_attach_save varchar,
    service_code varchar,
    storybd_save varchar,
    user_def_dtype varchar
);
create table sr_request_fncts (
    acknowledge_code varchar,
    action_format varchar,
    active_ind varchar,
    allow_day integer,
    allow_mth integer,
    allow_no integer,
    auto_help_ind varchar,
    cal_code varchar,
    count_ind varchar,
    count_only varchar,
    esc_notify varchar,
    esc_officer varchar,
    function_code varchar,
    function_name varchar,
    function_note varchar,
    include_hols varchar,
    include_sat varchar,
    include_shols varchar,
    include_sun varchar,
    internal_ind varchar,
    mail_notify varchar,
    max_no integer,
    name_type varchar,
    need_function varchar,
    need_provider varchar,
    normal_hours integer,
    normal_mins integer,
    normal_response integer,
    notify_client varchar,
    notify_officer varchar,
    on_date timestamp,
    oride_ind varchar,
    other_code varchar,
    priority_code varchar,
    profile_ind varchar,
    request_code varchar,
    resp_from_actns varchar,
    responsible_code varchar,
    service_code varchar,
    service_ind varchar,
    set_esc_ind varchar,
    set_in_out_ind varchar,
    weekend_ind varchar
);
create table sr_request_group (
    group_code varchar,
    group_name varchar
);
create table sr_request_link (
    link_id integer,
    request_id integer
);
create table sr_request_look (
    entity varchar,
    record_key varchar
);
create table sr_request_types (
    acknowledge_code varchar,
    action_format varchar,
    active_ind varchar,
    allow_day integer,
    allow_mth integer,
    allow_no integer,
    auto_help_ind varchar,
    cal_code varchar,
    count_ind varchar,
    count_only varchar,
    esc_notify varchar,
    esc_officer varchar,
    include_hols varchar,
    include_sat varchar,
    include_shols varchar,
    include_sun varchar,
    internal_ind varchar,
    mail_notify varchar,
    max_no integer,
    name_type varchar,
    need_function varchar,
    need_provider varchar,
    normal_hours integer,
    normal_mins integer,
    normal_response integer,
    notify_client varchar,
    notify_officer varchar,
    on_date timestamp,
    other_code varchar,
    priority_code varchar,
    profile_ind varchar,
    request_code varchar,
    request_name varchar,
    request_note varchar,
    resp_from_actns varchar,
    responsible_code varchar,
    service_code varchar,
    service_ind varchar,
    set_esc_ind varchar,
    set_in_out_ind varchar,
    weekend_ind varchar
);
create table sr_requests (
    priority varchar,
    acknowledge_code varchar,
    address_id integer,
    area_code varchar,
    booked_date timestamp,
    booked_ind varchar,
    booked_time timestamp,
    centre_code varchar,
    collect_extras integer,
    comments varchar,
    count_only varchar,
    date_notified timestamp,
    dep_code varchar,
    div_code varchar,
    escalated_ind varchar,
    est_length numeric,
    est_width numeric,
    finalised_ind varchar,
    from_code varchar,
    function_code varchar,
    in_time_ind varchar,
    location_id integer,
    member_code varchar,
    member_notified varchar,
    name_id integer,
    notify_cust_ind varchar,
    notify_off_ind varchar,
    notify_officer varchar,
    officer_notified varchar,
    over_hrs integer,
    priority_code varchar,
    provider_no varchar,
    provider_notified varchar,
    received_by varchar,
    received_code varchar,
    refer_no varchar,
    request_code varchar,
    request_date timestamp,
    request_id integer primary key,
    request_time timestamp,
    responsible_code varchar,
    sec_cont_ind varchar,
    serial_no varchar,
    service_code varchar,
    status_code varchar,
    status_date timestamp,
    status_time timestamp,
    subarea_code varchar,
    taken_hrs integer,
    under_hrs integer,
    week_ending timestamp,
    weeks_to_collect integer
);
create table sr_responsible (
    calendar_code varchar,
    case_mgr varchar,
    class_code varchar,
    comments varchar,
    computer_point varchar,
    def_printer varchar,
    dep_code varchar,
    div_code varchar,
    fax_no varchar,
    given_names varchar,
    group_code varchar,
    level_no varchar,
    local_ini_file varchar,
    location varchar,
    mail_client_type varchar,
    mail_id varchar,
    mobile_no varchar,
    officer_type varchar,
    other_officer varchar,
    profile_name varchar,
    profile_password varchar,
    responsible_code varchar primary key,
    security_group varchar,
    status_ind varchar,
    supervisor_code varchar,
    surname varchar,
    telephone varchar,
    terminate_ind varchar,
    unavail_from timestamp,
    unavail_to timestamp,
    use_local_ini varchar,
    user_id varchar,
    user_profile varchar
);
create table sr_road_resp (
    resp_code varchar,
    road_resp_desc varchar
);
create table sr_road_types (
    road_type_desc varchar,
    type_code varchar
);
create table sr_sarea_types (
    area_code varchar,
    subarea_code varchar,
    subarea_name varchar
);
create table sr_serv_a_prov (
    area_code varchar,
    provider_no varchar,
    responsible_code varchar,
    service_code varchar
);
create table sr_serv_offs (
    group_code varchar,
    officer_code varchar
);
create table sr_serv_prov_hlp (
    area_code varchar,
    doc_name varchar,
    part_no integer,
    part_text varchar,
    service_code varchar,
    subarea_code varchar
);
create table sr_serv_provis (
    area_code varchar,
    responsible_code varchar,
    service_code varchar,
    subarea_code varchar
);
create table sr_serv_udf (
    act_comp_code varchar,
    act_level_ind varchar,
    act_reqd_code varchar,
    active_ind varchar,
    depend_on integer,
    field_size integer,
    function_code varchar,
    look_type varchar,
    mandatory_ind varchar,
    op_code varchar,
    order_no integer,
    request_code varchar,
    service_code varchar,
    udf_name varchar,
    udf_no integer,
    udf_type varchar,
    udf_value varchar
);
create table sr_service_area (
    action_officer varchar,
    active_ind varchar,
    area_code varchar,
    cal_code varchar,
    function_code varchar,
    inc_hols varchar,
    inc_sat varchar,
    inc_shols varchar,
    inc_sun varchar,
    max_no integer,
    norm_days integer,
    norm_hrs integer,
    provider_no varchar,
    request_code varchar,
    service_code varchar,
    weekend_ind varchar
);
create table sr_service_susp (
    comments varchar,
    from_date date,
    function_code varchar,
    request_code varchar,
    service_code varchar,
    to_date date
);
create table sr_service_types (
    active_ind varchar,
    def_req_code varchar,
    max_no integer,
    other_code varchar,
    service_code varchar,
    service_name varchar,
    service_note varchar,
    service_regular varchar
);
create table sr_site_setup (
    m_actn varchar,
    m_area varchar,
    m_associate varchar,
    m_centre varchar,
    m_customer varchar,
    m_dep varchar,
    m_div varchar,
    m_entity varchar,
    m_function varchar,
    m_location varchar,
    m_officer varchar,
    m_outcome varchar,
    m_processed varchar,
    m_provider varchar,
    m_req_type varchar,
    m_request varchar,
    m_response varchar,
    m_sarea varchar,
    m_service varchar,
    p_affected varchar,
    p_allow_suspend varchar,
    p_associate varchar,
    p_bookings varchar,
    p_del_action varchar,
    p_del_request varchar,
    p_edit_act_other varchar,
    p_edit_act_text varchar,
    p_edit_req_na varchar,
    p_edit_req_other varchar,
    p_edit_req_text varchar,
    p_outcome varchar,
    p_processing varchar,
    p_provider varchar,
    p_reopen_act varchar,
    p_reopen_req varchar,
    p_req_type varchar,
    p_service_area varchar,
    system_code varchar,
    t_act_id varchar,
    t_action_id varchar,
    t_actn varchar,
    t_area varchar,
    t_associate varchar,
    t_centre varchar,
    t_customer varchar,
    t_dep varchar,
    t_div varchar,
    t_entity varchar,
    t_function varchar,
    t_location varchar,
    t_officer varchar,
    t_outcome varchar,
    t_processed varchar,
    t_provider varchar,
    t_req_id varchar,
    t_req_type varchar,
    t_request varchar,
    t_request_id varchar,
    t_response varchar,
    t_sarea varchar,
    t_service varchar
);
create table sr_special_dates (
    date_type varchar,
    from_time timestamp,
    special_date timestamp,
    special_name varchar,
    to_time timestamp
);
create table sr_status_types (
    finalised_ind varchar,
    letter_code varchar,
    log_letter varchar,
    resubmit_ind varchar,
    status_code varchar,
    status_name varchar
);
create table sr_std_letters (
    letter_code varchar,
    letter_name varchar
);
create table sr_stop_booking (
    book_date timestamp,
    request_code varchar,
    service_code varchar
);
create table sr_street_detail (
    group_code varchar,
    locality_code varchar,
    melway_map varchar,
    melway_ref varchar,
    municip_code varchar,
    range_even_high integer,
    range_even_low integer,
    range_odd_high integer,
    range_odd_low integer,
    road_resp_code varchar,
    road_type_code varchar,
    street_code varchar,
    street_id integer,
    type_code varchar
);
create table sr_street_type (
    type_code varchar,
    type_name varchar
);
create table sr_sum_action (
    action_code varchar,
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_centre (
    call_no integer,
    centre_code varchar,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_client (
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    name_type varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_locality (
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    locality_code varchar,
    open_no integer,
    out_time_no integer,
    postcode varchar,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_officer (
    action_code varchar,
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    officer_code varchar,
    officer_type varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_outcome (
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    outcome_code varchar,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_provider (
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    provider_no varchar,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_service (
    call_no integer,
    closed_no integer,
    count_no integer,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_sum_structure (
    call_no integer,
    closed_no integer,
    count_no integer,
    dep_code varchar,
    div_code varchar,
    escalated_no integer,
    function_code varchar,
    open_no integer,
    out_time_no integer,
    refer_no integer,
    request_code varchar,
    service_code varchar,
    sum_date timestamp
);
create table sr_suppliers (
    supp_name varchar,
    supplier_code varchar
);
create table sr_suspend_det (
    act_txt_id integer,
    action_id integer,
    activate_time timestamp,
    request_id integer,
    sus_txt_id integer,
    suspend_time timestamp
);
create table sr_suspend_txt (
    part_no integer,
    part_text varchar,
    txt_id integer
);
create table sr_sw_types (
    type_code varchar,
    type_name varchar
);
create table sr_sys_funct_data (
    add_ind varchar,
    avail_ind varchar,
    delete_ind varchar,
    function_code varchar,
    gen_code varchar,
    modify_ind varchar,
    order_no integer,
    other1_ind varchar,
    other2_ind varchar,
    other3_ind varchar,
    other4_ind varchar,
    other5_ind varchar,
    security_group varchar,
    sys_code varchar,
    wb_code varchar
);
create table sr_syst_closure (
    description varchar,
    system_type varchar
);
create table sr_telephone_nos (
    key_code varchar,
    key_id integer,
    rel_no integer,
    system_no varchar,
    telephone_no varchar
);
create table sr_timer_tasks (
    action_id integer,
    course_code varchar,
    process_type varchar,
    request_id integer,
    timer_date timestamp,
    timer_time timestamp
);
create table sr_unique_street (
    street_code varchar,
    street_name varchar
);
create table sr_user_display (
    fld_no_01 varchar,
    fld_no_02 varchar,
    fld_no_03 varchar,
    fld_no_04 varchar,
    fld_no_05 varchar,
    fld_no_06 varchar,
    fld_no_07 varchar,
    fld_no_08 varchar,
    fld_no_09 varchar,
    fld_no_10 varchar,
    fld_no_11 varchar,
    fld_no_12 varchar,
    fld_no_13 varchar,
    fld_no_14 varchar,
    fld_no_15 varchar,
    fld_no_16 varchar,
    fld_no_17 varchar,
    fld_no_18 varchar,
    fld_no_19 varchar,
    fld_no_20 varchar,
    fld_no_21 varchar,
    fld_no_22 varchar,
    fld_no_23 varchar,
    fld_no_24 varchar,
    fld_no_25 varchar,
    fld_no_26 varchar,
    fld_no_27 varchar,
    fld_no_28 varchar,
    fld_no_29 varchar,
    fld_no_30 varchar,
    fld_no_31 varchar,
    fld_no_32 varchar,
    fld_no_33 varchar,
    fld_no_34 varchar,
    fld_no_35 varchar,
    fld_no_36 varchar,
    fld_no_37 varchar,
    fld_no_38 varchar,
    fld_no_39 varchar,
    fld_no_40 varchar,
    fld_no_41 varchar,
    fld_no_42 varchar,
    fld_no_43 varchar,
    fld_no_44 varchar,
    fld_no_45 varchar,
    fld_no_46 varchar,
    fld_no_47 varchar,
    fld_no_48 varchar,
    fld_no_49 varchar,
    fld_no_50 varchar,
    init_filter_no integer,
    user_id varchar,
    window_type varchar
);
create table sr_user_options (
    ass_filter_no integer,
    ass_if_i_ass varchar,
    ass_mail_id varchar,
    centre_code varchar,
    double_click_open varchar,
    esc_filter_no integer,
    esc_if_i_ass varchar,
    esc_mail_ind varchar,
    grey_closed varchar,
    name_format varchar,
    new_filter_no integer,
    new_if_assigned varchar,
    new_if_i_add varchar,
    new_mail_ind varchar,
    received_code varchar,
    show_tooltips varchar,
    start_window varchar,
    status_format varchar,
    user_id varchar
);
create table sr_village_com (
    village_code varchar,
    village_name varchar
);
create table sr_web_input (
    desc_issue varchar,
    inp_date timestamp,
    priority_code varchar,
    ref_no varchar,
    request_id integer,
    responsible_code varchar
);
create table sr_window_type (
    description varchar,
    window_type varchar
);
create table sr_wor_batch (
    action_id integer,
    address_text varchar,
    cust_name_text varchar,
    date_created timestamp,
    elrilin_officer varchar,
    finalised_ind varchar,
    location_text varchar,
    rel_no integer,
    request_desc varchar,
    request_doc_links varchar,
    request_id integer,
    status_id integer,
    wko_id integer
);
create table sr_wor_t1_batch (
    rel_no integer
);

create view view_sr_actn_reqd as select distinct assign_code, assign_name from sr_actn_reqd_code;
create view view_sr_actn_comp as select distinct action_code, action_name from sr_actn_comp_code;

-- The single settings row: the code reads it on most calls and advances its next-number columns
-- with "update sr_parameters set next_x = ?" (no WHERE), but never inserts it. sys_property 'P'
-- selects the property system (Proclaim, its own PostgreSQL database).
insert into sr_parameters (sys_property, next_action_id, next_address_id, next_name_id, next_other_id, next_request_id) values ('P', 1, 1, 1, 1, 1);
