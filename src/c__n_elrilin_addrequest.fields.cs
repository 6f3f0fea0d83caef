/*
 * Holds the instance state of a PowerBuilder non-visual object as typed .NET fields, each tagged
 * with a PBVariableAttribute that ties it to a variable of n_elrilin_addrequest. Public string
 * fields hold one flat record: two address sets, request codes, one contact name with phone
 * numbers, plus status, error and counter values. Protected fields hold database flags, single
 * identifiers, default type strings, officer values and a set of growable parallel arrays. Only
 * three fields get an initial value through their attribute. No method is declared here, so the
 * state is read and written by direct member access.
 */
using Sybase.PowerBuilder;

public partial class c__n_elrilin_addrequest : PBNonVisualObject
{
    /// <summary>
    /// The attribute arguments give the variable kind, the PowerBuilder name, the owning object, a
    /// default value and its type, the access modifier and the initializer source text. Here the
    /// default and type are null and the text is empty, so the variable has no declared initial
    /// value; most fields below follow this same pattern.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "house_no", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString house_no;
    [PBVariableAttribute(VariableTypeKind.Instance, "house_suffix", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString house_suffix;
    [PBVariableAttribute(VariableTypeKind.Instance, "street_name", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString street_name;
    [PBVariableAttribute(VariableTypeKind.Instance, "street_type", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString street_type;
    [PBVariableAttribute(VariableTypeKind.Instance, "locality", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString locality;
    [PBVariableAttribute(VariableTypeKind.Instance, "postcode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString postcode;
    [PBVariableAttribute(VariableTypeKind.Instance, "address_desc", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString address_desc;
    [PBVariableAttribute(VariableTypeKind.Instance, "addr_type", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString addr_type;
    /// <summary>
    /// Coordinates are declared as strings, not numbers, so arithmetic or range checks on them need
    /// an explicit conversion, and an empty or non-numeric value is accepted here as it stands.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "x_coord", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString x_coord;
    [PBVariableAttribute(VariableTypeKind.Instance, "y_coord", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString y_coord;
    /// <summary>
    /// The fields ending in 2 repeat house_no through y_coord one for one, ten fields in the same
    /// order and all PBString, giving the record a second address with the same layout. A field
    /// added to one set needs its twin in the other to keep them parallel.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "house_no2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString house_no2;
    [PBVariableAttribute(VariableTypeKind.Instance, "house_suffix2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString house_suffix2;
    [PBVariableAttribute(VariableTypeKind.Instance, "street_name2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString street_name2;
    [PBVariableAttribute(VariableTypeKind.Instance, "street_type2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString street_type2;
    [PBVariableAttribute(VariableTypeKind.Instance, "locality2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString locality2;
    [PBVariableAttribute(VariableTypeKind.Instance, "postcode2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString postcode2;
    [PBVariableAttribute(VariableTypeKind.Instance, "address_desc2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString address_desc2;
    [PBVariableAttribute(VariableTypeKind.Instance, "addr_type2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString addr_type2;
    [PBVariableAttribute(VariableTypeKind.Instance, "x_coord2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString x_coord2;
    [PBVariableAttribute(VariableTypeKind.Instance, "y_coord2", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString y_coord2;
    /// <summary>
    /// reference through description are all plain strings, so codes are stored as text and any
    /// check that a code is known or well formed has to happen where they are used.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "reference", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString reference;
    [PBVariableAttribute(VariableTypeKind.Instance, "servicecode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString servicecode;
    [PBVariableAttribute(VariableTypeKind.Instance, "requestcode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString requestcode;
    [PBVariableAttribute(VariableTypeKind.Instance, "functioncode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString functioncode;
    [PBVariableAttribute(VariableTypeKind.Instance, "property_id", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString property_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "nametype", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString nametype;
    [PBVariableAttribute(VariableTypeKind.Instance, "centrecode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString centrecode;
    [PBVariableAttribute(VariableTypeKind.Instance, "description", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString description;
    /// <summary>
    /// status and debugmode are PBInt rather than strings, unlike the code fields above, so they
    /// can be compared numerically without conversion.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "status", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBInt status;
    [PBVariableAttribute(VariableTypeKind.Instance, "debugmode", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBInt debugmode;
    [PBVariableAttribute(VariableTypeKind.Instance, "rec_by", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString rec_by;
    /// <summary>
    /// date_time is a string, so its format is whatever the writer supplies, and comparing two
    /// values orders them as text, not by time.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "date_time", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString date_time;
    /// <summary>
    /// surname through email_address describe a single contact as scalars; the protected istr_
    /// arrays further down hold several names, so these fields cover only one of them.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "surname", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString surname;
    [PBVariableAttribute(VariableTypeKind.Instance, "given_name", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString given_name;
    [PBVariableAttribute(VariableTypeKind.Instance, "initials", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString initials;
    [PBVariableAttribute(VariableTypeKind.Instance, "pref_title", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString pref_title;
    [PBVariableAttribute(VariableTypeKind.Instance, "phone", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString phone;
    [PBVariableAttribute(VariableTypeKind.Instance, "mobile_phone", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString mobile_phone;
    [PBVariableAttribute(VariableTypeKind.Instance, "office_phone", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString office_phone;
    [PBVariableAttribute(VariableTypeKind.Instance, "fax_no", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString fax_no;
    [PBVariableAttribute(VariableTypeKind.Instance, "company_name", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString company_name;
    [PBVariableAttribute(VariableTypeKind.Instance, "email_address", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString email_address;
    [PBVariableAttribute(VariableTypeKind.Instance, "received_via", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString received_via;
    [PBVariableAttribute(VariableTypeKind.Instance, "instructions", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString instructions;
    [PBVariableAttribute(VariableTypeKind.Instance, "priority", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString priority;
    /// <summary>
    /// request_id, name_ctr and address_ctr are PBLong scalars, while il_name_ctr and
    /// il_address_ctr below are arrays of the same type. Writing one of these does not change the
    /// matching array, because they are separate fields.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "request_id", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBLong request_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "name_ctr", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBLong name_ctr;
    [PBVariableAttribute(VariableTypeKind.Instance, "address_ctr", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBLong address_ctr;
    /// <summary>
    /// errormessage and error_status are separate fields: one holds text, the other a PBInt code.
    /// Nothing here keeps them consistent, so a reader should check both.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "errormessage", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString errormessage;
    [PBVariableAttribute(VariableTypeKind.Instance, "error_status", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBInt error_status;
    /// <summary>
    /// due_date is stored as text like date_time, with the same limits: no format is enforced and
    /// ordering is lexical.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "due_date", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString due_date;
    /// <summary>
    /// This attribute and the next supply false as the default with type PBBoolean and the
    /// initializer text ib_sms_sent = false, so both flags begin false rather than unset.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_sms_sent", null, "n_elrilin_addrequest", false, typeof(PBBoolean), PBModifier.None, "ib_sms_sent = false")]
    public PBBoolean ib_sms_sent;
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_email_sent", null, "n_elrilin_addrequest", false, typeof(PBBoolean), PBModifier.None, "ib_email_sent = false")]
    public PBBoolean ib_email_sent;
    /// <summary>
    /// istr_sms_msg gets an empty-string default through its attribute, so it starts as "" rather
    /// than unset.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_sms_msg", null, "n_elrilin_addrequest", "", typeof(PBString), PBModifier.None, "istr_sms_msg = \"\"")]
    public PBString istr_sms_msg;
    /// <summary>
    /// istr_email_msg has no PBVariableAttribute, so it carries no PowerBuilder name, owner,
    /// modifier or initializer in metadata, unlike istr_sms_msg above.
    /// </summary>
    public PBString istr_email_msg;
    /// <summary>
    /// count_only_ind is public, while istr_count_only below is a separate protected string;
    /// assigning one leaves the other as it was.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "count_only_ind", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString count_only_ind;
    [PBVariableAttribute(VariableTypeKind.Instance, "case_type", null, "n_elrilin_addrequest", null, null, PBModifier.None, "")]
    public PBString case_type;
    /// <summary>
    /// Protected fields carry PBModifier.Protected in their attribute to match the C# access.
    /// ib_db_connection and ib_db_save have no initializer.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_db_connection", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBBoolean ib_db_connection;
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_db_save", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBBoolean ib_db_save;
    /// <summary>
    /// il_req_name_id, il_req_address_id, il_req_location_id, name_id and il_req_id are single
    /// PBLong values, each holding one identifier.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "il_req_name_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBLong il_req_name_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_req_address_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBLong il_req_address_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_req_location_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBLong il_req_location_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "name_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBLong name_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_req_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBLong il_req_id;
    /// <summary>
    /// These PBUnboundedLongArray fields have no fixed size, so assigning past the current end
    /// grows the array instead of failing. Each one is independent, so equal lengths across them
    /// are not guaranteed here.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "il_address_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_address_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_street_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_street_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_name_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_name_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_facility_id", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_facility_id;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_name_ctr", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_name_ctr;
    [PBVariableAttribute(VariableTypeKind.Instance, "il_address_ctr", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedLongArray il_address_ctr;
    /// <summary>
    /// istr_service through istr_centre are protected scalar strings distinct from the public
    /// servicecode, requestcode, functioncode, received_via, priority and centrecode fields; a
    /// value set in one is not seen in the other.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_service", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_service;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_request", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_request;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_function", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_function;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_received_via", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_received_via;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_priority", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_priority;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_centre", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_centre;
    /// <summary>
    /// istr_house_no through istr_addr_type are unbounded string arrays laid out like the public
    /// address fields. Read together by the same index, they describe one entry, but the
    /// declarations do not tie their lengths together, so one array can hold more entries than
    /// another.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_house_no", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_house_no;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_house_suff", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_house_suff;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_street", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_street;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_street_type", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_street_type;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_locality", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_locality;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_pcode", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_pcode;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_addr_desc", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_addr_desc;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_addr_type", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_addr_type;
    /// <summary>
    /// istr_surname through istr_name_type follow the same parallel-array layout for name and
    /// contact data. For example, the given name stored at index 2 of istr_given pairs with the
    /// surname at index 2 of istr_surname only if both were written with that same index.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_surname", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_surname;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_given", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_given;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_init", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_init;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_title", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_title;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_phone", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_phone;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_work", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_work;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_mobile", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_mobile;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_fax", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_fax;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_company", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_company;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_email", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_email;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_name_type", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_name_type;
    /// <summary>
    /// istr_x and istr_y keep coordinates as strings, matching the public x_coord and y_coord, so
    /// converting them to numbers is again left to their users.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_x", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_x;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_y", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_y;
    /// <summary>
    /// istr_point_x, istr_point_y, istr_point_addr and istr_point_desc form a separate group of
    /// four parallel string arrays, apart from the address arrays above, so their indices need not
    /// line up with those arrays.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_point_x", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_point_x;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_point_y", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_point_y;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_point_addr", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_point_addr;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_point_desc", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_point_desc;
    /// <summary>
    /// istr_def_ntype, istr_def_atype and istr_def_ltype are single strings with no initializer, so
    /// each stays unset until it is assigned.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_def_ntype", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_def_ntype;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_def_atype", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_def_atype;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_def_ltype", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_def_ltype;
    /// <summary>
    /// istr_inp_officer through istr_notify_ins_officer are single strings; istr_notify_ins_officer
    /// is text, not a boolean, so any test of it compares string values.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_inp_officer", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_inp_officer;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_resp_officer", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_resp_officer;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_prop_sys", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_prop_sys;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_count_only", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_count_only;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_finalised", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_finalised;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_email_type", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_email_type;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_ins_officer", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_ins_officer;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_notify_ins_officer", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_notify_ins_officer;
    /// <summary>
    /// istr_off_code is an unbounded string array, while istr_officer_code just below is a single
    /// string, so one holds many codes and the other holds one.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_off_code", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedStringArray istr_off_code;
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_officer_code", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBString istr_officer_code;
    /// <summary>
    /// ist_officer_det is a PBUnboundedArray with no element type in this declaration, so whatever
    /// reads an entry has to know what kind of value was stored there.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ist_officer_det", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected PBUnboundedArray ist_officer_det;
    /// <summary>
    /// ist_sr_close_opts is declared as c__st_sr_close_opts with no initializer in its attribute,
    /// unlike the three fields above that get defaults.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ist_sr_close_opts", null, "n_elrilin_addrequest", null, null, PBModifier.Protected, "")]
    protected c__st_sr_close_opts ist_sr_close_opts;
}
