-- Asset system stand-in (stubs/AssetSystem): the work-order tables and the procedure that f_rs_create_workorder
-- reaches through the [AssetSys] section of visiondb.ini, written from the callers. Loaded into the database
-- assetsys by db/up.sh after stubs/SqlServer/dialect.sql; no rows.
--   Hansen (AssetType Hansen):   insert INTO batch_input (input_id, system, command, priority)
--   T1 Assets (AssetType T1 Assets): insert INTO create_wo (...28 columns...)
--   Conquest (AssetType Conquest): RPC dbo.p_InsertRequest with 28 arguments, the last (referenceid) by
--     reference. The runtime stand-in calls it as SELECT * FROM p_InsertRequest(?, ..., ?) ("dbo." dropped) and
--     reads the by-reference argument back from the result column referenceid, the status from return_value.

-- Hansen batch queue: one command line per action.
create table batch_input (
    input_id integer,                 -- the action id
    system varchar(20),               -- 'ELRILIN'
    command text,                     -- COMMAND=MAKEWO&ACTION_CODE=...&DATE_TIME_REPORTED=...
    priority integer,
    entered timestamp default statement_timestamp()
);

-- T1 Assets work-order requests (every value is bound as a string except the two dates).
create table create_wo (
    request_id varchar(20),
    action_id varchar(20),
    date_created timestamp,
    request_desc text,
    service_other_code varchar(30),
    service_name varchar(100),
    request_other_code varchar(30),
    request_name varchar(100),
    function_other_code varchar(30),
    function_name varchar(100),
    priority_name varchar(60),
    how_received varchar(60),
    crr_flag varchar(10),
    cust_name varchar(200),
    cust_type varchar(60),
    cust_mobile_no varchar(30),
    cust_telephone varchar(30),
    cust_email_address varchar(100),
    cust_addr varchar(255),
    facility_no varchar(30),
    facility_name varchar(100),
    facility_type varchar(60),
    facility_addr varchar(255),
    other_addr varchar(255),
    created timestamp,
    proc_flag varchar(10),
    work_sys_name varchar(60),
    task_nbri varchar(30)
);

-- Conquest requests stored by p_InsertRequest; referenceid is the number handed back.
create table conquest_request (
    referenceid serial primary key,
    lastname varchar(100), request text, receivedby varchar(60), email varchar(100), response integer,
    entrydate timestamp, recmeth integer, docref varchar(60), firstname varchar(100), address varchar(255),
    suburb varchar(60), postcode varchar(10), homephone varchar(30), workphone varchar(30), mobilephone varchar(30),
    fax varchar(30), account varchar(60), requestortype integer, requestcategory integer, location text,
    daterequired timestamp, assignto integer, urgency integer, status integer, completed integer,
    salutation varchar(30), completiondate timestamp,
    stored timestamp default statement_timestamp()
);

-- p_InsertRequest: stores the request; referenceid comes back as the new reference number (text, as the
-- caller trims it and takes Long() of it), return_value 0 for success.
create function p_insertrequest(
    lastname text, request text, receivedby text, email text, response integer, entrydate timestamp,
    recmeth integer, docref text, firstname text, address text, suburb text, postcode text, homephone text,
    workphone text, mobilephone text, fax text, account text, requestortype integer, requestcategory integer,
    location text, daterequired timestamp, assignto integer, urgency integer, status integer, completed integer,
    salutation text, completiondate timestamp, inout referenceid text, out return_value integer)
language plpgsql as $$
begin
    insert into conquest_request (lastname, request, receivedby, email, response, entrydate, recmeth, docref,
        firstname, address, suburb, postcode, homephone, workphone, mobilephone, fax, account, requestortype,
        requestcategory, location, daterequired, assignto, urgency, status, completed, salutation, completiondate)
    values (lastname, request, receivedby, email, response, entrydate, recmeth, docref,
        firstname, address, suburb, postcode, homephone, workphone, mobilephone, fax, account, requestortype,
        requestcategory, location, daterequired, assignto, urgency, status, completed, salutation, completiondate)
    returning conquest_request.referenceid::text into referenceid;
    return_value := 0;
end $$;
