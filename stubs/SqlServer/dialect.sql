-- SQL Server dialect stand-in: the T-SQL functions and operators src uses, as PostgreSQL objects.
-- Loaded into the public schema of each database by db/up.sh. What no function can express
-- (TOP, NOLOCK, alias = expr, bare date parts, CONVERT with a type) is in SqlRewrite.cs, which
-- quotes date parts ('day') and turns CONVERT(type, d, style) into CAST(convert_style(d, style) AS type).

-- GETDATE(): the local date and time when the statement started.
create function getdate() returns timestamp language sql stable as $$ select statement_timestamp()::timestamp $$;

-- ISNULL(a, b): b when a is null, in the type both share (text when neither type is known);
-- a datetime with 0 falls back to 1900-01-01.
create function isnull(text, text) returns text language sql immutable as $$ select coalesce($1, $2) $$;
create function isnull(anycompatible, anycompatible) returns anycompatible language sql immutable as $$ select coalesce($1, $2) $$;
create function isnull(timestamp, integer) returns timestamp language sql immutable as $$ select coalesce($1, timestamp '1900-01-01' + $2 * interval '1 day') $$;

-- String concatenation with +: null if either side is null, as in T-SQL.
create operator + (leftarg = text, rightarg = text, function = textcat);

-- Date parts the code names: year (yy, yyyy), day (dd, d), hour (hh).
create function date_part_name(text) returns text language sql immutable as $$
    select case lower($1) when 'yy' then 'year' when 'yyyy' then 'year' when 'dd' then 'day' when 'd' then 'day'
        when 'hh' then 'hour' else lower($1) end $$;

create function dateadd(text, integer, timestamp) returns timestamp language sql immutable as $$
    select $3 + $2 * ('1 ' || date_part_name($1))::interval $$;

-- DATEDIFF counts the boundaries of the part crossed between the two dates.
create function datediff(text, timestamp, timestamp) returns integer language sql immutable as $$
    select case date_part_name($1)
        when 'year' then extract(year from $3) - extract(year from $2)
        when 'day' then $3::date - $2::date
        when 'hour' then extract(epoch from date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600 end::integer $$;

create function datepart(text, timestamp) returns integer language sql immutable as $$
    select date_part(date_part_name($1), $2)::integer $$;

create function day(timestamp) returns integer language sql immutable as $$ select extract(day from $1)::integer $$;

-- CONVERT(type, date, style) text for the styles the code uses: 3 dd/mm/yy, 13 dd mon yyyy hh:mi:ss:mmm,
-- 120 yyyy-mm-dd hh:mi:ss.
create function convert_style(timestamp, integer) returns text language sql stable as $$
    select to_char($1, case $2 when 3 then 'DD/MM/YY' when 13 then 'DD Mon YYYY HH24:MI:SS:MS'
        when 120 then 'YYYY-MM-DD HH24:MI:SS' end) $$;

-- '' given for a datetime column is 1900-01-01, as SQL Server converts it. SqlRewrite.cs writes an INSERT's or an
-- UPDATE's '' value (literal or bound) as CAST('' AS empty_text); stored into text it stays '' (the label's text).
create type empty_text as enum ('');
create function empty_datetime(empty_text) returns timestamp language sql immutable as $$ select timestamp '1900-01-01' $$;
create cast (empty_text as timestamp) with function empty_datetime(empty_text) as assignment;

-- SQL Server's default collation compares text without case (=, <>, IN, ORDER BY, GROUP BY); the code names the
-- case-sensitive one where it wants case. PostgreSQL 15 cannot make a case-insensitive collation a database's
-- default, so db/up.sh gives every text column the first one (views are made again over them). Substring searches
-- refuse it: SqlRewrite.cs runs LIKE under the database's collation; so do, here, LIKE written straight on a
-- varchar column (ignoring case) and REPLACE (matching with case).
create collation sql_latin1_general_cp1_ci_as (provider = icu, locale = 'und-u-ks-level2', deterministic = false);
create collation sql_latin1_general_cp1_cs_as (provider = icu, locale = 'und');
create function like_ignoring_case(varchar, varchar) returns boolean language sql immutable as $$
    select $1 collate "default" operator(pg_catalog.~~*) $2 $$;
create function not_like_ignoring_case(varchar, varchar) returns boolean language sql immutable as $$
    select $1 collate "default" operator(pg_catalog.!~~*) $2 $$;
create operator ~~ (leftarg = varchar, rightarg = varchar, function = like_ignoring_case, negator = !~~);
create operator !~~ (leftarg = varchar, rightarg = varchar, function = not_like_ignoring_case, negator = ~~);
create operator ~~* (leftarg = varchar, rightarg = varchar, function = like_ignoring_case, negator = !~~*);
create operator !~~* (leftarg = varchar, rightarg = varchar, function = not_like_ignoring_case, negator = ~~*);
create function replace(varchar, varchar, varchar) returns text language sql immutable as $$
    select pg_catalog.replace($1 collate "default", $2, $3) $$;

create procedure collate_text_columns() language plpgsql as $$
declare
    views text[] := array(select format('create view %I as %s', viewname, definition) from pg_views where schemaname = 'public');
    v text;
    t record;
begin
    if cardinality(views) > 0 then
        execute (select 'drop view ' || string_agg(quote_ident(viewname), ', ') from pg_views where schemaname = 'public');
    end if;
    for t in select c.relname, string_agg(format('alter column %I type %s collate sql_latin1_general_cp1_ci_as',
            a.attname, format_type(a.atttypid, a.atttypmod)), ', ') alters
        from pg_attribute a join pg_class c on c.oid = a.attrelid
        where c.relnamespace = 'public'::regnamespace and c.relkind = 'r' and a.attnum > 0 and not a.attisdropped and a.attcollation <> 0
        group by c.relname loop
        execute format('alter table %I %s', t.relname, t.alters);
    end loop;
    foreach v in array views loop execute v; end loop;
end $$;
