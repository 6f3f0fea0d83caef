/*
 * Defines the officer_details structure of 32 string fields followed by two long counters. It
 * moves that structure between three forms: a PowerBuilder PBAny, a positional any-array of 34
 * slots, and an ANSI fixed-layout struct. The PBAny cast and ToUnboundedAnyArray both depend on
 * the class's field order, with slot 1 being responsible_code and slot 34 action_count. Inserting
 * or moving a field therefore means updating the cast, ToUnboundedAnyArray, Clone and the struct
 * conversions in step. Every field crosses the struct conversion, so unlike the list structures
 * nothing is dropped on that round trip.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("officer_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__officer_details : PBStructure {
    /// <summary>
    /// Starts from base.Clone and then reassigns each of the 34 fields from this instance; a field
    /// added to the class but left out of this list would not be set by this method.
    /// </summary>
    public override object Clone() {
        c__officer_details c = (c__officer_details)base.Clone();
        c.responsible_code = responsible_code;
        c.surname = surname;
        c.given_names = given_names;
        c.telephone = telephone;
        c.supervisor_code = supervisor_code;
        c.user_id = user_id;
        c.mail_id = mail_id;
        c.group_code = group_code;
        c.status_ind = status_ind;
        c.other_officer = other_officer;
        c.terminate_ind = terminate_ind;
        c.fax_no = fax_no;
        c.level_no = level_no;
        c.div_code = div_code;
        c.dep_code = dep_code;
        c.default_printer = default_printer;
        c.mobile_no = mobile_no;
        c.location = location;
        c.officer_type = officer_type;
        c.provider_no = provider_no;
        c.comments = comments;
        c.profile_name = profile_name;
        c.profile_password = profile_password;
        c.mail_client_type = mail_client_type;
        c.calendar_code = calendar_code;
        c.user_profile = user_profile;
        c.security_group = security_group;
        c.case_mgr = case_mgr;
        c.class_name = class_name;
        c.centre_name = centre_name;
        c.div_name = div_name;
        c.dep_name = dep_name;
        c.request_count = request_count;
        c.action_count = action_count;
        // The copy is returned typed as object, as the Clone override requires, so callers cast it
        // back to c__officer_details.
        return c;
    }
    /// <summary>
    /// Turns a PBAny back into officer_details. When it holds an unbounded array, a new instance is
    /// filled slot by slot using PowerBuilder's 1-based indexing, so element [1] goes to
    /// responsible_code and element [34] to action_count. Each element is unwrapped as a PBAny and
    /// then converted to the field's type, and any other value is cast directly to this class.
    /// </summary>
    public static explicit operator c__officer_details(PBAny v) {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
            c__officer_details o = new c__officer_details();
            // Slot numbers here must stay equal to the Add positions in ToUnboundedAnyArray; for
            // example, surname is written second and is read back from [2].
            o.responsible_code = (PBString)(PBAny)((PBArray)a)[1];
            o.surname = (PBString)(PBAny)((PBArray)a)[2];
            o.given_names = (PBString)(PBAny)((PBArray)a)[3];
            o.telephone = (PBString)(PBAny)((PBArray)a)[4];
            o.supervisor_code = (PBString)(PBAny)((PBArray)a)[5];
            o.user_id = (PBString)(PBAny)((PBArray)a)[6];
            o.mail_id = (PBString)(PBAny)((PBArray)a)[7];
            o.group_code = (PBString)(PBAny)((PBArray)a)[8];
            o.status_ind = (PBString)(PBAny)((PBArray)a)[9];
            o.other_officer = (PBString)(PBAny)((PBArray)a)[10];
            o.terminate_ind = (PBString)(PBAny)((PBArray)a)[11];
            o.fax_no = (PBString)(PBAny)((PBArray)a)[12];
            o.level_no = (PBString)(PBAny)((PBArray)a)[13];
            o.div_code = (PBString)(PBAny)((PBArray)a)[14];
            o.dep_code = (PBString)(PBAny)((PBArray)a)[15];
            o.default_printer = (PBString)(PBAny)((PBArray)a)[16];
            o.mobile_no = (PBString)(PBAny)((PBArray)a)[17];
            o.location = (PBString)(PBAny)((PBArray)a)[18];
            o.officer_type = (PBString)(PBAny)((PBArray)a)[19];
            o.provider_no = (PBString)(PBAny)((PBArray)a)[20];
            // Slots 21 to 32 keep the same one-to-one mapping; a skipped or repeated index would
            // leave one field at its default or fill two fields from the same slot.
            o.comments = (PBString)(PBAny)((PBArray)a)[21];
            o.profile_name = (PBString)(PBAny)((PBArray)a)[22];
            o.profile_password = (PBString)(PBAny)((PBArray)a)[23];
            o.mail_client_type = (PBString)(PBAny)((PBArray)a)[24];
            o.calendar_code = (PBString)(PBAny)((PBArray)a)[25];
            o.user_profile = (PBString)(PBAny)((PBArray)a)[26];
            o.security_group = (PBString)(PBAny)((PBArray)a)[27];
            o.case_mgr = (PBString)(PBAny)((PBArray)a)[28];
            o.class_name = (PBString)(PBAny)((PBArray)a)[29];
            o.centre_name = (PBString)(PBAny)((PBArray)a)[30];
            o.div_name = (PBString)(PBAny)((PBArray)a)[31];
            o.dep_name = (PBString)(PBAny)((PBArray)a)[32];
            // Only slots 33 and 34 are read as PBLong; every earlier slot is read as PBString,
            // matching the field types declared below.
            o.request_count = (PBLong)(PBAny)((PBArray)a)[33];
            o.action_count = (PBLong)(PBAny)((PBArray)a)[34];
            return o;
        }
        // Non-array values, such as an officer_details instance held directly in the PBAny, are
        // returned through a plain cast of the held value.
        return (c__officer_details)v.Value;
    }
    /// <summary>
    /// Writes the fields as 34 PBAny elements in declaration order, which is the inverse of the
    /// PBAny cast. The first Add becomes index 1 of the PowerBuilder array, so the order of these
    /// calls defines every slot number read above.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray() {
        PBUnboundedAnyArray a = new PBUnboundedAnyArray();
        ((PBUnboundedArray)a).Add(new PBAny(responsible_code));
        ((PBUnboundedArray)a).Add(new PBAny(surname));
        ((PBUnboundedArray)a).Add(new PBAny(given_names));
        ((PBUnboundedArray)a).Add(new PBAny(telephone));
        ((PBUnboundedArray)a).Add(new PBAny(supervisor_code));
        ((PBUnboundedArray)a).Add(new PBAny(user_id));
        ((PBUnboundedArray)a).Add(new PBAny(mail_id));
        ((PBUnboundedArray)a).Add(new PBAny(group_code));
        ((PBUnboundedArray)a).Add(new PBAny(status_ind));
        ((PBUnboundedArray)a).Add(new PBAny(other_officer));
        ((PBUnboundedArray)a).Add(new PBAny(terminate_ind));
        ((PBUnboundedArray)a).Add(new PBAny(fax_no));
        ((PBUnboundedArray)a).Add(new PBAny(level_no));
        ((PBUnboundedArray)a).Add(new PBAny(div_code));
        ((PBUnboundedArray)a).Add(new PBAny(dep_code));
        ((PBUnboundedArray)a).Add(new PBAny(default_printer));
        ((PBUnboundedArray)a).Add(new PBAny(mobile_no));
        ((PBUnboundedArray)a).Add(new PBAny(location));
        ((PBUnboundedArray)a).Add(new PBAny(officer_type));
        ((PBUnboundedArray)a).Add(new PBAny(provider_no));
        ((PBUnboundedArray)a).Add(new PBAny(comments));
        ((PBUnboundedArray)a).Add(new PBAny(profile_name));
        ((PBUnboundedArray)a).Add(new PBAny(profile_password));
        ((PBUnboundedArray)a).Add(new PBAny(mail_client_type));
        ((PBUnboundedArray)a).Add(new PBAny(calendar_code));
        ((PBUnboundedArray)a).Add(new PBAny(user_profile));
        ((PBUnboundedArray)a).Add(new PBAny(security_group));
        ((PBUnboundedArray)a).Add(new PBAny(case_mgr));
        ((PBUnboundedArray)a).Add(new PBAny(class_name));
        ((PBUnboundedArray)a).Add(new PBAny(centre_name));
        ((PBUnboundedArray)a).Add(new PBAny(div_name));
        ((PBUnboundedArray)a).Add(new PBAny(dep_name));
        ((PBUnboundedArray)a).Add(new PBAny(request_count));
        ((PBUnboundedArray)a).Add(new PBAny(action_count));
        return a;
    }
    /// <summary>
    /// The field order from here to action_count fixes the slot numbers used by the PBAny cast and
    /// ToUnboundedAnyArray; every field starts at its type's DefaultValue.
    /// </summary>
    public PBString responsible_code = PBString.DefaultValue;
    public PBString surname = PBString.DefaultValue;
    public PBString given_names = PBString.DefaultValue;
    public PBString telephone = PBString.DefaultValue;
    public PBString supervisor_code = PBString.DefaultValue;
    public PBString user_id = PBString.DefaultValue;
    public PBString mail_id = PBString.DefaultValue;
    public PBString group_code = PBString.DefaultValue;
    public PBString status_ind = PBString.DefaultValue;
    public PBString other_officer = PBString.DefaultValue;
    public PBString terminate_ind = PBString.DefaultValue;
    public PBString fax_no = PBString.DefaultValue;
    public PBString level_no = PBString.DefaultValue;
    public PBString div_code = PBString.DefaultValue;
    public PBString dep_code = PBString.DefaultValue;
    public PBString default_printer = PBString.DefaultValue;
    public PBString mobile_no = PBString.DefaultValue;
    public PBString location = PBString.DefaultValue;
    public PBString officer_type = PBString.DefaultValue;
    public PBString provider_no = PBString.DefaultValue;
    public PBString comments = PBString.DefaultValue;
    public PBString profile_name = PBString.DefaultValue;
    public PBString profile_password = PBString.DefaultValue;
    public PBString mail_client_type = PBString.DefaultValue;
    public PBString calendar_code = PBString.DefaultValue;
    public PBString user_profile = PBString.DefaultValue;
    public PBString security_group = PBString.DefaultValue;
    public PBString case_mgr = PBString.DefaultValue;
    public PBString class_name = PBString.DefaultValue;
    public PBString centre_name = PBString.DefaultValue;
    public PBString div_name = PBString.DefaultValue;
    public PBString dep_name = PBString.DefaultValue;
    /// <summary>
    /// The two counters are the only PBLong fields, and they become int in the struct form.
    /// </summary>
    public PBLong request_count = PBLong.DefaultValue;
    public PBLong action_count = PBLong.DefaultValue;
}

/// <summary>
/// Uses sequential layout with Pack=1 and no CharSet, so the string fields marshal as ANSI by
/// default. The field order matches the class, from responsible_code to action_count.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__officer_details_ansi {
    /// <summary>
    /// The names and order here mirror the class fields, so code reading the struct positionally
    /// sees responsible_code first and action_count last.
    /// </summary>
    public string responsible_code;
    public string surname;
    public string given_names;
    public string telephone;
    public string supervisor_code;
    public string user_id;
    public string mail_id;
    public string group_code;
    public string status_ind;
    public string other_officer;
    public string terminate_ind;
    public string fax_no;
    public string level_no;
    public string div_code;
    public string dep_code;
    public string default_printer;
    public string mobile_no;
    public string location;
    public string officer_type;
    public string provider_no;
    public string comments;
    public string profile_name;
    public string profile_password;
    public string mail_client_type;
    public string calendar_code;
    public string user_profile;
    public string security_group;
    public string case_mgr;
    public string class_name;
    public string centre_name;
    public string div_name;
    public string dep_name;
    public int request_count;
    public int action_count;
    /// <summary>
    /// Copies each of the 34 fields, converting PBString values to string and the two PBLong
    /// counters to int through the PowerBuilder types' explicit conversions.
    /// </summary>
    public static implicit operator c__officer_details_ansi(c__officer_details other) {
        return new c__officer_details_ansi() {
            responsible_code = (string)other.responsible_code,
            surname = (string)other.surname,
            given_names = (string)other.given_names,
            telephone = (string)other.telephone,
            supervisor_code = (string)other.supervisor_code,
            user_id = (string)other.user_id,
            mail_id = (string)other.mail_id,
            group_code = (string)other.group_code,
            status_ind = (string)other.status_ind,
            other_officer = (string)other.other_officer,
            terminate_ind = (string)other.terminate_ind,
            fax_no = (string)other.fax_no,
            level_no = (string)other.level_no,
            div_code = (string)other.div_code,
            dep_code = (string)other.dep_code,
            default_printer = (string)other.default_printer,
            mobile_no = (string)other.mobile_no,
            location = (string)other.location,
            officer_type = (string)other.officer_type,
            provider_no = (string)other.provider_no,
            comments = (string)other.comments,
            profile_name = (string)other.profile_name,
            profile_password = (string)other.profile_password,
            mail_client_type = (string)other.mail_client_type,
            calendar_code = (string)other.calendar_code,
            user_profile = (string)other.user_profile,
            security_group = (string)other.security_group,
            case_mgr = (string)other.case_mgr,
            class_name = (string)other.class_name,
            centre_name = (string)other.centre_name,
            div_name = (string)other.div_name,
            dep_name = (string)other.dep_name,
            request_count = (int)other.request_count,
            action_count = (int)other.action_count
        };
    }
    /// <summary>
    /// Builds a fresh officer_details and fills every field from the struct, so a value converted
    /// to the struct and back again carries all 34 fields.
    /// </summary>
    public static implicit operator c__officer_details(c__officer_details_ansi other) {
        c__officer_details o = new c__officer_details();
        o.responsible_code = (PBString)other.responsible_code;
        o.surname = (PBString)other.surname;
        o.given_names = (PBString)other.given_names;
        o.telephone = (PBString)other.telephone;
        o.supervisor_code = (PBString)other.supervisor_code;
        o.user_id = (PBString)other.user_id;
        o.mail_id = (PBString)other.mail_id;
        o.group_code = (PBString)other.group_code;
        o.status_ind = (PBString)other.status_ind;
        o.other_officer = (PBString)other.other_officer;
        o.terminate_ind = (PBString)other.terminate_ind;
        o.fax_no = (PBString)other.fax_no;
        o.level_no = (PBString)other.level_no;
        o.div_code = (PBString)other.div_code;
        o.dep_code = (PBString)other.dep_code;
        o.default_printer = (PBString)other.default_printer;
        o.mobile_no = (PBString)other.mobile_no;
        o.location = (PBString)other.location;
        o.officer_type = (PBString)other.officer_type;
        o.provider_no = (PBString)other.provider_no;
        o.comments = (PBString)other.comments;
        o.profile_name = (PBString)other.profile_name;
        o.profile_password = (PBString)other.profile_password;
        o.mail_client_type = (PBString)other.mail_client_type;
        o.calendar_code = (PBString)other.calendar_code;
        o.user_profile = (PBString)other.user_profile;
        o.security_group = (PBString)other.security_group;
        o.case_mgr = (PBString)other.case_mgr;
        o.class_name = (PBString)other.class_name;
        o.centre_name = (PBString)other.centre_name;
        o.div_name = (PBString)other.div_name;
        o.dep_name = (PBString)other.dep_name;
        // The int counters are converted back to PBLong last, matching their place at the end of
        // the class.
        o.request_count = (PBLong)other.request_count;
        o.action_count = (PBLong)other.action_count;
        return o;
    }
}
