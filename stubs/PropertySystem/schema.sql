-- Property system stand-in (stubs/PropertySystem): the tables, columns and the one function that the code
-- queries on the property connection (proptransobj, proptransobj2, prop_tran) for vendor code P
-- (Proclaim, section [Proclaim] of visiondb.ini), written from the callers' SQL; column types follow how
-- the code binds them (counters and numbers integer, dates timestamp, the rest varchar). Loaded into the
-- database propsys by db/up.sh after stubs/SqlServer/dialect.sql; it holds no rows (tests insert their own).
-- The other vendors' owner schema infodbo (Pathway, code B) is recreated here with the few tables the code
-- names in it, so that their statements prepare too.

-- Names (owners, customers).
create table nucname (
    name_ctr integer primary key,
    name varchar(100),                -- surname or company name
    given_names varchar(100),
    title_desc varchar(30),
    name_type_desc varchar(30),
    gender varchar(1),
    home_phone varchar(30),
    work_phone varchar(30),
    mobile_phone varchar(30),
    fax_phone varchar(30),
    email_address varchar(100)
);

create table nuclocality (
    locality_ctr integer primary key,
    locality_name varchar(60),
    postcode varchar(10)
);

create table nucstreet (
    street_no integer primary key,
    street_name varchar(100),         -- street name with its type, e.g. 'MAIN ST'
    locality_ctr integer
);

create table nucaddress (
    address_ctr integer primary key,
    property_no integer,
    street_no integer,
    property_name varchar(100),
    address_detail varchar(200),
    locality_name varchar(60),
    postcode varchar(10),
    house_no integer,
    house_no_suffix varchar(10),
    house_no_to integer,
    house_no_to_suffix varchar(10),
    unit_desc varchar(30),
    unit_no integer,
    unit_no_suffix varchar(10),
    unit_no_to integer,
    unit_no_to_suffix varchar(10),
    floor_desc varchar(30),
    floor_no integer,
    floor_suffix varchar(10),
    floor_no_to integer,
    floor_suffix_to varchar(10),
    floor_to_desc varchar(30)
);

create table nucproperty (
    property_no integer primary key,
    assessment_no varchar(30),
    property_type_desc varchar(60),
    rate_analysis_desc varchar(60),
    status varchar(1),                -- C current, F future, H historic
    override_legal_description varchar(255),
    bank_reference_no integer,
    charge_balance varchar(30)
);

-- Links between two records: key1/key2 by association_type (e.g. PropLand, aniprop, aniowner).
create table nucassociation (
    association_type varchar(20),
    key1 integer,
    key2 integer,
    date_effective timestamp,
    date_ended timestamp
);

create table nucassociationcontrol (
    association_type varchar(20) primary key,
    identity1_description varchar(60),
    identity1_form varchar(60),
    identity1_keyname varchar(60),
    identity2_description varchar(60),
    identity2_form varchar(60),
    identity2_keyname varchar(60),
    related_table1 varchar(10),
    related_table2 varchar(10)
);

create table nucattribute (
    attribute_ctr integer primary key,
    attribute_type varchar(20),
    table_no integer,
    status varchar(1),
    date_created timestamp,
    text1 varchar(255), text2 varchar(255), text3 varchar(255), text4 varchar(255), text5 varchar(255),
    text6 varchar(255), text7 varchar(255), text8 varchar(255), text9 varchar(255), text10 varchar(255),
    date1 timestamp, date2 timestamp, date3 timestamp, date4 timestamp, date5 timestamp,
    date6 timestamp, date7 timestamp, date8 timestamp, date9 timestamp, date10 timestamp,
    value1 numeric(18,4), value2 numeric(18,4), value3 numeric(18,4), value4 numeric(18,4), value5 numeric(18,4),
    value6 numeric(18,4), value7 numeric(18,4), value8 numeric(18,4), value9 numeric(18,4), value10 numeric(18,4)
);

create table nucattributecontrol (
    attribute_type varchar(20) primary key,
    description varchar(100),
    related_table varchar(10),
    text1_label varchar(60), text2_label varchar(60), text3_label varchar(60), text4_label varchar(60), text5_label varchar(60),
    text6_label varchar(60), text7_label varchar(60), text8_label varchar(60), text9_label varchar(60), text10_label varchar(60),
    text1_desc_type varchar(20), text2_desc_type varchar(20), text3_desc_type varchar(20), text4_desc_type varchar(20),
    text5_desc_type varchar(20), text6_desc_type varchar(20), text7_desc_type varchar(20), text8_desc_type varchar(20),
    text9_desc_type varchar(20), text10_desc_type varchar(20),
    date1_label varchar(60), date2_label varchar(60), date3_label varchar(60), date4_label varchar(60), date5_label varchar(60),
    date6_label varchar(60), date7_label varchar(60), date8_label varchar(60), date9_label varchar(60), date10_label varchar(60),
    value1_label varchar(60), value2_label varchar(60), value3_label varchar(60), value4_label varchar(60), value5_label varchar(60),
    value6_label varchar(60), value7_label varchar(60), value8_label varchar(60), value9_label varchar(60), value10_label varchar(60)
);

-- Code tables: descriptor_type (e.g. '#aniclr', '#anibrd', '#anicls') and value -> description.
create table nucdescriptor (
    descriptor_type varchar(20),
    descriptor_value varchar(20),
    description varchar(100)
);

create table nucalias (
    alias_ctr integer primary key,
    alias_type varchar(20),
    table_no integer,
    alias varchar(200)
);

create table nucaliascontrol (
    alias_type varchar(20) primary key,
    description varchar(100),
    related_table varchar(10)
);

create table nucland (
    land_no integer primary key,
    lot varchar(20),
    part_lot varchar(20),
    section_for_lot varchar(20),
    plan_desc varchar(20),
    plan_no varchar(20),
    vol integer,
    folio varchar(20),
    status varchar(1)
);

create table nuctheme (
    theme_ctr integer primary key,
    theme_no integer,
    theme_type varchar(20),
    theme_desc varchar(100),
    synopsis varchar(255),
    status varchar(1)
);

create table animaster (
    animal_ctr integer primary key,
    animal_type varchar(20),
    animal_name varchar(60),
    animal_class varchar(20),
    breed_desc varchar(20),
    colour_desc varchar(20),
    gender varchar(1),
    desexed varchar(1),
    date_of_birth timestamp,
    licence_no varchar(30),
    chip_no varchar(30),
    disposal_desc varchar(60),
    description varchar(255)
);

create table debaccount (
    debtor_ctr integer primary key,
    debtor_no varchar(30),
    debtor_type varchar(20),
    credit_status varchar(20),
    credit_limit numeric(18,2),
    current_balance numeric(18,2),
    terms_in_days integer
);

create table ramapplicationprocess (
    ram_process_ctr integer primary key,
    ram_parent_ctr integer,
    ram_id varchar(30),
    ram_number integer,
    ram_year integer,
    ram_primary_category varchar(60),
    ram_primary_group varchar(60),
    decision varchar(60),
    status varchar(20)
);

-- dbo.sysfiles: the code selects dbo.funnucPropLegalDesc(...) against its row fileid = 1 (dbo. is dropped
-- by the dialect rewrite).
create table sysfiles (fileid integer primary key);
insert into sysfiles values (1);

-- funnucPropLegalDesc(property no, include-accounts switch, delimiter, as-of date): the property's legal
-- description, its land parcels (PropLand associations in force at the date) as 'Lot <lot> <plan_desc> <plan_no>',
-- joined by the delimiter; the property's override_legal_description when it has one.
create function funnucproplegaldesc(text, integer, text, timestamp) returns text language sql stable as $$
    select coalesce(nullif((select override_legal_description from nucproperty where property_no::text = trim($1)), ''),
        (select string_agg(trim(concat_ws(' ', 'Lot ' || nullif(l.lot, ''), l.plan_desc, l.plan_no)), $3 order by l.land_no)
           from nucassociation a join nucland l on l.land_no = a.key2
          where a.association_type = 'PropLand' and a.key1::text = trim($1)
            and (a.date_effective is null or a.date_effective <= $4)
            and (a.date_ended is null or a.date_ended > $4)), '') $$;

-- Owner schema infodbo (vendor B, Pathway): tables the code names with the owner prefix.
drop schema if exists infodbo cascade;
create schema infodbo;
create table infodbo.names (
    name_key integer primary key, surname varchar(100), given_name varchar(100), title varchar(30),
    phone_h varchar(30), phone_w varchar(30), phone_m varchar(30), fax varchar(30), email varchar(100),
    is_company varchar(1)
);
create table infodbo.property (
    property_key integer primary key, tpklpaprop varchar(30), address varchar(255), lots varchar(255), lot varchar(60),
    assessment varchar(30), house integer, housesfx varchar(10), house_end integer, unit integer,
    street varchar(100), suburb varchar(60), postcode varchar(10), status varchar(1)
);
create table infodbo.names_applications (name_key integer, application varchar(30), tfkappl varchar(30), role integer);
create table infodbo.application_facts (application_facts_key integer, tpklapappl varchar(30));
create table infodbo.application_locations (application_facts_key integer, property_key integer);
create table infodbo.rate_assessment (assessment_key integer, tfklpaprop varchar(30), tfklraassm varchar(30));
create table infodbo.rate_beneficiary_facts (assessment_key integer, tfklrabenf varchar(30));
