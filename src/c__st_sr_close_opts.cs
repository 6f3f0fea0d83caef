/*
 * Holds a PowerBuilder structure of thirty-one fields: twenty-four strings, six longs and one
 * unbounded long array, s_selects. Clone copies each field onto the base clone and gives s_selects
 * its own Clone call. The explicit PBAny operator and ToUnboundedAnyArray convert between the
 * class and a positional array in which the Nth declared field sits at position N, so those two
 * methods must keep one order. The packed ANSI struct mirrors every field except s_selects as int
 * or string and converts implicitly in both directions for native marshalling.
 */
using System.Web;
using Sybase.PowerBuilder;

[PBGroup("st_sr_close_opts", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_sr_close_opts : PBStructure
{
    public c__st_sr_close_opts()
    {
    }

    public override object Clone()
    {
        // After the base copy, each scalar field is assigned straight from this instance.
        var clone = (c__st_sr_close_opts) base.Clone();
        
        clone.s_sys_code = s_sys_code;
        // s_selects is the only field passed through its own Clone and cast back, rather than
        // assigned like the others.
        clone.s_selects = (PBUnboundedLongArray) s_selects.Clone();
        clone.s_max = s_max;
        clone.s_where_code = s_where_code;
        clone.s_who_code = s_who_code;
        clone.s_how_code = s_how_code;
        clone.s_priority_code = s_priority_code;
        clone.s_surname = s_surname;
        clone.s_given_name = s_given_name;
        clone.s_initials = s_initials;
        clone.s_pref_title = s_pref_title;
        clone.s_phone_no = s_phone_no;
        clone.s_name_type = s_name_type;
        clone.s_house_no = s_house_no;
        clone.s_house_suffix = s_house_suffix;
        clone.s_street_code = s_street_code;
        clone.s_street_type = s_street_type;
        clone.s_suburb_code = s_suburb_code;
        clone.s_postcode = s_postcode;
        clone.s_property_no = s_property_no;
        clone.s_addr_desc = s_addr_desc;
        clone.s_name_id = s_name_id;
        clone.s_address_id = s_address_id;
        clone.s_other_id = s_other_id;
        clone.s_street_id = s_street_id;
        clone.s_service = s_service;
        clone.s_request = s_request;
        clone.s_function = s_function;
        clone.s_req_id = s_req_id;
        clone.s_account_no = s_account_no;
        clone.s_reference = s_reference;
        
        return clone;
    }

    public static explicit operator c__st_sr_close_opts(PBAny v)
    {
        // Array-valued input is unpacked by position: 1 is s_sys_code, 2 is the whole s_selects
        // array, 3 is s_max, and so on up to 31 for s_reference, matching the order in which
        // ToUnboundedAnyArray writes them. Each element is cast through PBAny to its field's type.
        if (v.Value is PBUnboundedArray)
        {
            var array = (PBUnboundedArray) v;
            // Positions 3, 22 to 25 and 29 are longs, position 2 is the long array, and the rest
            // are strings. A new field must take the same index here as its Add call has in
            // ToUnboundedAnyArray.
            return new c__st_sr_close_opts()
            {
                s_sys_code = (PBString) (PBAny) array[1],
                s_selects = (PBUnboundedLongArray) (PBAny) array[2],
                s_max = (PBLong) (PBAny) array[3],
                s_where_code = (PBString) (PBAny) array[4],
                s_who_code = (PBString) (PBAny) array[5],
                s_how_code = (PBString) (PBAny) array[6],
                s_priority_code = (PBString) (PBAny) array[7],
                s_surname = (PBString) (PBAny) array[8],
                s_given_name = (PBString) (PBAny) array[9],
                s_initials = (PBString) (PBAny) array[10],
                s_pref_title = (PBString) (PBAny) array[11],
                s_phone_no = (PBString) (PBAny) array[12],
                s_name_type = (PBString) (PBAny) array[13],
                s_house_no = (PBString) (PBAny) array[14],
                s_house_suffix = (PBString) (PBAny) array[15],
                s_street_code = (PBString) (PBAny) array[16],
                s_street_type = (PBString) (PBAny) array[17],
                s_suburb_code = (PBString) (PBAny) array[18],
                s_postcode = (PBString) (PBAny) array[19],
                s_property_no = (PBString) (PBAny) array[20],
                s_addr_desc = (PBString) (PBAny) array[21],
                s_name_id = (PBLong) (PBAny) array[22],
                s_address_id = (PBLong) (PBAny) array[23],
                s_other_id = (PBLong) (PBAny) array[24],
                s_street_id = (PBLong) (PBAny) array[25],
                s_service = (PBString) (PBAny) array[26],
                s_request = (PBString) (PBAny) array[27],
                s_function = (PBString) (PBAny) array[28],
                s_req_id = (PBLong) (PBAny) array[29],
                s_account_no = (PBString) (PBAny) array[30],
                s_reference = (PBString) (PBAny) array[31]
            };
        }
        else
        {
            // Reached when the value is not an array, in which case it is unboxed as an already
            // built instance.
            return (c__st_sr_close_opts) v.Value;
        }
    }

    /// <summary>
    /// Writes the fields in declaration order, each wrapped in its own PBAny, so the result holds
    /// thirty-one elements. The element the explicit operator reads at position N is the one from
    /// the Nth Add here.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var unboundedAnyArray = new PBUnboundedAnyArray();

        unboundedAnyArray.Add(new PBAny(s_sys_code));
        // The long array is added as one element rather than flattened, which is why the operator
        // reads position 2 back as a PBUnboundedLongArray.
        unboundedAnyArray.Add(new PBAny(s_selects));
        unboundedAnyArray.Add(new PBAny(s_max));
        unboundedAnyArray.Add(new PBAny(s_where_code));
        unboundedAnyArray.Add(new PBAny(s_who_code));
        unboundedAnyArray.Add(new PBAny(s_how_code));
        unboundedAnyArray.Add(new PBAny(s_priority_code));
        unboundedAnyArray.Add(new PBAny(s_surname));
        unboundedAnyArray.Add(new PBAny(s_given_name));
        unboundedAnyArray.Add(new PBAny(s_initials));
        unboundedAnyArray.Add(new PBAny(s_pref_title));
        unboundedAnyArray.Add(new PBAny(s_phone_no));
        unboundedAnyArray.Add(new PBAny(s_name_type));
        unboundedAnyArray.Add(new PBAny(s_house_no));
        unboundedAnyArray.Add(new PBAny(s_house_suffix));
        unboundedAnyArray.Add(new PBAny(s_street_code));
        unboundedAnyArray.Add(new PBAny(s_street_type));
        unboundedAnyArray.Add(new PBAny(s_suburb_code));
        unboundedAnyArray.Add(new PBAny(s_postcode));
        unboundedAnyArray.Add(new PBAny(s_property_no));
        unboundedAnyArray.Add(new PBAny(s_addr_desc));
        unboundedAnyArray.Add(new PBAny(s_name_id));
        unboundedAnyArray.Add(new PBAny(s_address_id));
        unboundedAnyArray.Add(new PBAny(s_other_id));
        unboundedAnyArray.Add(new PBAny(s_street_id));
        unboundedAnyArray.Add(new PBAny(s_service));
        unboundedAnyArray.Add(new PBAny(s_request));
        unboundedAnyArray.Add(new PBAny(s_function));
        unboundedAnyArray.Add(new PBAny(s_req_id));
        unboundedAnyArray.Add(new PBAny(s_account_no));
        unboundedAnyArray.Add(new PBAny(s_reference));
        return unboundedAnyArray;
    }

    /// <summary>
    /// Every scalar field starts at its type's DefaultValue, so a class instance built by a
    /// conversion that skips a field still holds a defined value for it.
    /// </summary>
    public PBString s_sys_code = PBString.DefaultValue;
    /// <summary>
    /// PBArray records PBLong as the element type of the unbounded array. The initializer
    /// constructs a new array per instance rather than using a shared default value.
    /// </summary>
    [PBArray(typeof(PBLong))]
    public PBUnboundedLongArray s_selects = new PBUnboundedLongArray();
    public PBLong s_max = PBLong.DefaultValue;
    public PBString s_where_code = PBString.DefaultValue;
    public PBString s_who_code = PBString.DefaultValue;
    public PBString s_how_code = PBString.DefaultValue;
    public PBString s_priority_code = PBString.DefaultValue;
    public PBString s_surname = PBString.DefaultValue;
    public PBString s_given_name = PBString.DefaultValue;
    public PBString s_initials = PBString.DefaultValue;
    public PBString s_pref_title = PBString.DefaultValue;
    public PBString s_phone_no = PBString.DefaultValue;
    public PBString s_name_type = PBString.DefaultValue;
    public PBString s_house_no = PBString.DefaultValue;
    public PBString s_house_suffix = PBString.DefaultValue;
    public PBString s_street_code = PBString.DefaultValue;
    public PBString s_street_type = PBString.DefaultValue;
    public PBString s_suburb_code = PBString.DefaultValue;
    public PBString s_postcode = PBString.DefaultValue;
    public PBString s_property_no = PBString.DefaultValue;
    public PBString s_addr_desc = PBString.DefaultValue;
    public PBLong s_name_id = PBLong.DefaultValue;
    public PBLong s_address_id = PBLong.DefaultValue;
    public PBLong s_other_id = PBLong.DefaultValue;
    public PBLong s_street_id = PBLong.DefaultValue;
    public PBString s_service = PBString.DefaultValue;
    public PBString s_request = PBString.DefaultValue;
    public PBString s_function = PBString.DefaultValue;
    public PBLong s_req_id = PBLong.DefaultValue;
    public PBString s_account_no = PBString.DefaultValue;
    public PBString s_reference = PBString.DefaultValue;
}

/// <summary>
/// This is the sequential, one-byte-packed mirror for native marshalling, with strings in the
/// default ANSI character set. It has no member for s_selects, so the array is not part of the
/// native layout. Converting back gives the array that the class's field initializer creates.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_sr_close_opts_ansi
{
    /// <summary>
    /// Field order follows the class with s_selects removed. Under sequential layout this order is
    /// the native layout, so reordering changes the marshalled bytes.
    /// </summary>
    public string s_sys_code;
    public int s_max;
    public string s_where_code;
    public string s_who_code;
    public string s_how_code;
    public string s_priority_code;
    public string s_surname;
    public string s_given_name;
    public string s_initials;
    public string s_pref_title;
    public string s_phone_no;
    public string s_name_type;
    public string s_house_no;
    public string s_house_suffix;
    public string s_street_code;
    public string s_street_type;
    public string s_suburb_code;
    public string s_postcode;
    public string s_property_no;
    public string s_addr_desc;
    public int s_name_id;
    public int s_address_id;
    public int s_other_id;
    public int s_street_id;
    public string s_service;
    public string s_request;
    public string s_function;
    public int s_req_id;
    public string s_account_no;
    public string s_reference;
    /// <summary>
    /// Converts field for field, turning each PBString into a string and each PBLong into an int by
    /// explicit casts. Because the operator is implicit, it runs wherever a c__st_sr_close_opts is
    /// given where this struct is expected.
    /// </summary>
    public static implicit operator c__st_sr_close_opts_ansi(c__st_sr_close_opts other)
    {
        c__st_sr_close_opts_ansi tmp = new c__st_sr_close_opts_ansi();
        tmp.s_sys_code = (string) other.s_sys_code;
        // s_max is carried as a 32-bit int, as are s_name_id, s_address_id, s_other_id,
        // s_street_id and s_req_id, which are PBLong in the class.
        tmp.s_max = (int) other.s_max;
        tmp.s_where_code = (string) other.s_where_code;
        tmp.s_who_code = (string) other.s_who_code;
        tmp.s_how_code = (string) other.s_how_code;
        tmp.s_priority_code = (string) other.s_priority_code;
        tmp.s_surname = (string) other.s_surname;
        tmp.s_given_name = (string) other.s_given_name;
        tmp.s_initials = (string) other.s_initials;
        tmp.s_pref_title = (string) other.s_pref_title;
        tmp.s_phone_no = (string) other.s_phone_no;
        tmp.s_name_type = (string) other.s_name_type;
        tmp.s_house_no = (string) other.s_house_no;
        tmp.s_house_suffix = (string) other.s_house_suffix;
        tmp.s_street_code = (string) other.s_street_code;
        tmp.s_street_type = (string) other.s_street_type;
        tmp.s_suburb_code = (string) other.s_suburb_code;
        tmp.s_postcode = (string) other.s_postcode;
        tmp.s_property_no = (string) other.s_property_no;
        tmp.s_addr_desc = (string) other.s_addr_desc;
        tmp.s_name_id = (int) other.s_name_id;
        tmp.s_address_id = (int) other.s_address_id;
        tmp.s_other_id = (int) other.s_other_id;
        tmp.s_street_id = (int) other.s_street_id;
        tmp.s_service = (string) other.s_service;
        tmp.s_request = (string) other.s_request;
        tmp.s_function = (string) other.s_function;
        tmp.s_req_id = (int) other.s_req_id;
        tmp.s_account_no = (string) other.s_account_no;
        tmp.s_reference = (string) other.s_reference;
        return tmp;
    }

    /// <summary>
    /// Builds a new class instance and sets every field except s_selects, which keeps the array
    /// from the class's field initializer.
    /// </summary>
    public static implicit operator c__st_sr_close_opts(c__st_sr_close_opts_ansi other)
    {
        c__st_sr_close_opts tmp = new c__st_sr_close_opts();
        tmp.s_sys_code = (PBString) other.s_sys_code;
        tmp.s_max = (PBLong) other.s_max;
        tmp.s_where_code = (PBString) other.s_where_code;
        tmp.s_who_code = (PBString) other.s_who_code;
        tmp.s_how_code = (PBString) other.s_how_code;
        tmp.s_priority_code = (PBString) other.s_priority_code;
        tmp.s_surname = (PBString) other.s_surname;
        tmp.s_given_name = (PBString) other.s_given_name;
        tmp.s_initials = (PBString) other.s_initials;
        tmp.s_pref_title = (PBString) other.s_pref_title;
        tmp.s_phone_no = (PBString) other.s_phone_no;
        tmp.s_name_type = (PBString) other.s_name_type;
        tmp.s_house_no = (PBString) other.s_house_no;
        tmp.s_house_suffix = (PBString) other.s_house_suffix;
        tmp.s_street_code = (PBString) other.s_street_code;
        tmp.s_street_type = (PBString) other.s_street_type;
        tmp.s_suburb_code = (PBString) other.s_suburb_code;
        tmp.s_postcode = (PBString) other.s_postcode;
        tmp.s_property_no = (PBString) other.s_property_no;
        tmp.s_addr_desc = (PBString) other.s_addr_desc;
        tmp.s_name_id = (PBLong) other.s_name_id;
        tmp.s_address_id = (PBLong) other.s_address_id;
        tmp.s_other_id = (PBLong) other.s_other_id;
        tmp.s_street_id = (PBLong) other.s_street_id;
        tmp.s_service = (PBString) other.s_service;
        tmp.s_request = (PBString) other.s_request;
        tmp.s_function = (PBString) other.s_function;
        tmp.s_req_id = (PBLong) other.s_req_id;
        tmp.s_account_no = (PBString) other.s_account_no;
        tmp.s_reference = (PBString) other.s_reference;
        return tmp;
    }
}
