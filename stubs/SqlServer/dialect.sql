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
