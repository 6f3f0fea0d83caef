/*
 * Defines PowerBuilder structure types for alias summaries and animal records, plus list types
 * that wrap an unbounded array of detail rows with ws_status and ws_message. Each PBStructure
 * class converts to a positional PBAny array in ToUnboundedAnyArray and back in its explicit PBAny
 * operator, and both depend on the same field order. Clone gives a copy its own array object when
 * the structure holds one. The _ansi and _unicode structs have a sequential, one-byte-packed
 * interop layout and convert to and from the classes through implicit operators. For list types
 * they carry only the scalar fields, so the detail array is lost when a list passes through them.
 */
using System;
using Sybase.PowerBuilder;
/// <summary>
/// Sequential layout with Pack = 1 places the six fields in declaration order with no padding
/// between them, and CharSet.Unicode makes the string fields marshal as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__alias_sum_details_unicode
{
    public string type_txt;

    public string type_desc;

    public int type_cnt;

    public string type_key;

    public string status_ind;

    public int type_code;

    /// <summary>
    /// Copies all six fields from the PowerBuilder-side detail record into a new struct, so a
    /// record can be supplied wherever this struct is expected.
    /// </summary>
    public static implicit operator c__alias_sum_details_unicode(c__alias_sum_details other)
    {
        return new c__alias_sum_details_unicode()
        {
            type_txt = other.type_txt, 
            type_desc = other.type_desc, 
            type_cnt = other.type_cnt, 
            type_key = other.type_key, 
            status_ind = other.status_ind, 
            type_code = other.type_code
        };
    }

    /// <summary>
    /// Creates a new detail record and assigns the six struct fields to it one by one, mirroring
    /// the opposite conversion above.
    /// </summary>
    public static implicit operator c__alias_sum_details(c__alias_sum_details_unicode other)
    {
        c__alias_sum_details local = new c__alias_sum_details();
        local.type_txt = other.type_txt;
        local.type_desc = other.type_desc;
        local.type_cnt = other.type_cnt;
        local.type_key = other.type_key;
        local.status_ind = other.status_ind;
        local.type_code = other.type_code;
        return local;
    }
}

/// <summary>
/// Registers the class with the PowerBuilder runtime as the structure named alias_sum_list. It
/// holds a variable-length set of alias detail rows plus a status, a message and an address id.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("alias_sum_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__alias_sum_list : PBStructure
{
    /// <summary>
    /// The attribute names the element type. The field initializer gives every new instance an
    /// empty array, so alias_sum_det starts empty rather than null.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__alias_sum_details))]
    public PBUnboundedArray alias_sum_det = new PBUnboundedArray(typeof(c__alias_sum_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    public PBLong address_id = PBLong.DefaultValue;

    /// <summary>
    /// Starts from the base copy, then replaces the array with a clone of this instance's array so
    /// the copy does not share the same array object. The three scalar fields are then assigned
    /// directly.
    /// </summary>
    public override object Clone()
    {
        c__alias_sum_list clone = (c__alias_sum_list)base.Clone();
        clone.alias_sum_det = (PBUnboundedArray)this.alias_sum_det.Clone();
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        clone.address_id = this.address_id;
        return clone;
    }

    /// <summary>
    /// Accepts two shapes. The first is a positional array, as produced by ToUnboundedAnyArray,
    /// read with 1-based indices: 1 is the detail array, 2 is ws_status, 3 is ws_message and 4 is
    /// address_id. Any other value goes through a plain reference cast, which yields null for a
    /// null Value and throws InvalidCastException for an object of another type.
    /// </summary>
    public static explicit operator c__alias_sum_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray any = (PBUnboundedArray)(PBArray)v;
            c__alias_sum_list tmp = new c__alias_sum_list();
            // The nested element is unwrapped through PBAny and PBArray before becoming
            // PBUnboundedArray, so the stored detail array object is taken over as is instead of
            // being rebuilt row by row.
            tmp.alias_sum_det = (PBUnboundedArray)(PBArray)(PBAny)any[1];
            tmp.ws_status = (PBLong)(PBAny)any[2];
            tmp.ws_message = (PBString)(PBAny)any[3];
            tmp.address_id = (PBLong)(PBAny)any[4];
            return tmp;
        }
        return (c__alias_sum_list)v.Value;
    }

    /// <summary>
    /// Wraps each field in a PBAny in declaration order. A field added to the class must be
    /// appended here and read at the matching index in the explicit operator. For example,
    /// address_id is the fourth Add and is read back from any[4].
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new PBAny(alias_sum_det));
        array.Add(new PBAny(ws_status));
        array.Add(new PBAny(ws_message));
        array.Add(new PBAny(address_id));
        return array;
    }
}

/// <summary>
/// No CharSet is given, so the StructLayout default of Ansi applies and strings marshal as
/// single-byte text. Only the three scalar fields exist here, and alias_sum_det has no counterpart.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__alias_sum_list_ansi
{
    public int ws_status;

    public string ws_message;

    public int address_id;

    /// <summary>
    /// Copies ws_status, ws_message and address_id. The detail rows are not carried into the
    /// struct.
    /// </summary>
    public static implicit operator c__alias_sum_list_ansi(c__alias_sum_list other)
    {
        return new c__alias_sum_list_ansi()
        {
            ws_status = other.ws_status, 
            ws_message = other.ws_message, 
            address_id = other.address_id
        };
    }

    /// <summary>
    /// The new list keeps the empty alias_sum_det from its field initializer, so a list converted
    /// to this struct and back has no detail rows.
    /// </summary>
    public static implicit operator c__alias_sum_list(c__alias_sum_list_ansi other)
    {
        c__alias_sum_list local = new c__alias_sum_list();
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        local.address_id = other.address_id;
        return local;
    }
}

/// <summary>
/// Same three fields as the ANSI form, but strings marshal as UTF-16 because of CharSet.Unicode.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__alias_sum_list_unicode
{
    public int ws_status;

    public string ws_message;

    public int address_id;

    /// <summary>
    /// Copies only the scalar fields. The detail array stays behind on the source object.
    /// </summary>
    public static implicit operator c__alias_sum_list_unicode(c__alias_sum_list other)
    {
        return new c__alias_sum_list_unicode()
        {
            ws_status = other.ws_status, 
            ws_message = other.ws_message, 
            address_id = other.address_id
        };
    }

    /// <summary>
    /// As with the ANSI form, the rebuilt list starts with an empty detail array because only
    /// scalars are copied back.
    /// </summary>
    public static implicit operator c__alias_sum_list(c__alias_sum_list_unicode other)
    {
        c__alias_sum_list local = new c__alias_sum_list();
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        local.address_id = other.address_id;
        return local;
    }
}

/// <summary>
/// Registers the structure named animal_details. It holds twenty-one fields describing one animal
/// with its owner and location, followed by ws_status and ws_message.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("animal_details", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__animal_details : PBStructure
{
    public PBString animal_no = PBString.DefaultValue;

    public PBString animal_type = PBString.DefaultValue;

    public PBString licence_no = PBString.DefaultValue;

    public PBDate dob = PBDate.DefaultValue;

    public PBString age = PBString.DefaultValue;

    public PBString status = PBString.DefaultValue;

    public PBString animal_name = PBString.DefaultValue;

    public PBString desexed = PBString.DefaultValue;

    public PBString breed = PBString.DefaultValue;

    public PBString colour = PBString.DefaultValue;

    public PBString gender = PBString.DefaultValue;

    public PBString chip_no = PBString.DefaultValue;

    public PBString owner_name = PBString.DefaultValue;

    public PBString owner_home_phone = PBString.DefaultValue;

    public PBString owner_mobile = PBString.DefaultValue;

    public PBString owner_work_phone = PBString.DefaultValue;

    public PBString property_no = PBString.DefaultValue;

    public PBString address = PBString.DefaultValue;

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    /// <summary>
    /// The @ prefix lets the C# keyword class serve as a field name. The attribute records the
    /// PowerBuilder-side variable name class within the animal_details structure.
    /// </summary>
    [Sybase.PowerBuilder.PBVariableAttribute(Sybase.PowerBuilder.VariableTypeKind.Structure, "class", null, "animal_details", null, null, Sybase.PowerBuilder.PBModifier.None, "")]
    public PBString @class = PBString.DefaultValue;

    /// <summary>
    /// There is no array member here, so after the base copy each of the twenty-one fields is
    /// assigned directly with no nested Clone call.
    /// </summary>
    public override object Clone()
    {
        c__animal_details clone = (c__animal_details)base.Clone();
        clone.animal_no = this.animal_no;
        clone.animal_type = this.animal_type;
        clone.licence_no = this.licence_no;
        clone.dob = this.dob;
        clone.age = this.age;
        clone.status = this.status;
        clone.animal_name = this.animal_name;
        clone.desexed = this.desexed;
        clone.breed = this.breed;
        clone.colour = this.colour;
        clone.gender = this.gender;
        clone.chip_no = this.chip_no;
        clone.owner_name = this.owner_name;
        clone.owner_home_phone = this.owner_home_phone;
        clone.owner_mobile = this.owner_mobile;
        clone.owner_work_phone = this.owner_work_phone;
        clone.property_no = this.property_no;
        clone.address = this.address;
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        clone.@class = this.@class;
        return clone;
    }

    /// <summary>
    /// A positional array is read from indices 1 to 21 in declaration order. For example, dob is
    /// read as a PBDate from any[4], ws_status from any[19], ws_message from any[20] and class from
    /// any[21]. Moving a field means changing its index here and its Add position in
    /// ToUnboundedAnyArray together. A value that is not an array must already be a
    /// c__animal_details, or the final cast throws.
    /// </summary>
    public static explicit operator c__animal_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray any = (PBUnboundedArray)(PBArray)v;
            c__animal_details tmp = new c__animal_details();
            tmp.animal_no = (PBString)(PBAny)any[1];
            tmp.animal_type = (PBString)(PBAny)any[2];
            tmp.licence_no = (PBString)(PBAny)any[3];
            tmp.dob = (PBDate)(PBAny)any[4];
            tmp.age = (PBString)(PBAny)any[5];
            tmp.status = (PBString)(PBAny)any[6];
            tmp.animal_name = (PBString)(PBAny)any[7];
            tmp.desexed = (PBString)(PBAny)any[8];
            tmp.breed = (PBString)(PBAny)any[9];
            tmp.colour = (PBString)(PBAny)any[10];
            tmp.gender = (PBString)(PBAny)any[11];
            tmp.chip_no = (PBString)(PBAny)any[12];
            tmp.owner_name = (PBString)(PBAny)any[13];
            tmp.owner_home_phone = (PBString)(PBAny)any[14];
            tmp.owner_mobile = (PBString)(PBAny)any[15];
            tmp.owner_work_phone = (PBString)(PBAny)any[16];
            tmp.property_no = (PBString)(PBAny)any[17];
            tmp.address = (PBString)(PBAny)any[18];
            tmp.ws_status = (PBLong)(PBAny)any[19];
            tmp.ws_message = (PBString)(PBAny)any[20];
            tmp.@class = (PBString)(PBAny)any[21];
            return tmp;
        }
        return (c__animal_details)v.Value;
    }

    /// <summary>
    /// The Add order defines the positions the explicit operator reads. Twenty-one entries are
    /// added, with class last at position 21.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new PBAny(animal_no));
        array.Add(new PBAny(animal_type));
        array.Add(new PBAny(licence_no));
        array.Add(new PBAny(dob));
        array.Add(new PBAny(age));
        array.Add(new PBAny(status));
        array.Add(new PBAny(animal_name));
        array.Add(new PBAny(desexed));
        array.Add(new PBAny(breed));
        array.Add(new PBAny(colour));
        array.Add(new PBAny(gender));
        array.Add(new PBAny(chip_no));
        array.Add(new PBAny(owner_name));
        array.Add(new PBAny(owner_home_phone));
        array.Add(new PBAny(owner_mobile));
        array.Add(new PBAny(owner_work_phone));
        array.Add(new PBAny(property_no));
        array.Add(new PBAny(address));
        array.Add(new PBAny(ws_status));
        array.Add(new PBAny(ws_message));
        array.Add(new PBAny(@class));
        return array;
    }
}

/// <summary>
/// ANSI interop form of the animal record. dob is a DateTime and ws_status an int here, where the
/// class uses PBDate and PBLong, so each assignment depends on the conversions those PowerBuilder
/// types provide.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__animal_details_ansi
{
    public string animal_no;

    public string animal_type;

    public string licence_no;

    public DateTime dob;

    public string age;

    public string status;

    public string animal_name;

    public string desexed;

    public string breed;

    public string colour;

    public string gender;

    public string chip_no;

    public string owner_name;

    public string owner_home_phone;

    public string owner_mobile;

    public string owner_work_phone;

    public string property_no;

    public string address;

    public int ws_status;

    public string ws_message;

    public string @class;

    /// <summary>
    /// Copies all twenty-one fields. Unlike the list structs, this struct holds every member of the
    /// record, so nothing is dropped.
    /// </summary>
    public static implicit operator c__animal_details_ansi(c__animal_details other)
    {
        return new c__animal_details_ansi()
        {
            animal_no = other.animal_no, 
            animal_type = other.animal_type, 
            licence_no = other.licence_no, 
            dob = other.dob, 
            age = other.age, 
            status = other.status, 
            animal_name = other.animal_name, 
            desexed = other.desexed, 
            breed = other.breed, 
            colour = other.colour, 
            gender = other.gender, 
            chip_no = other.chip_no, 
            owner_name = other.owner_name, 
            owner_home_phone = other.owner_home_phone, 
            owner_mobile = other.owner_mobile, 
            owner_work_phone = other.owner_work_phone, 
            property_no = other.property_no, 
            address = other.address, 
            ws_status = other.ws_status, 
            ws_message = other.ws_message, 
            @class = other.@class
        };
    }

    /// <summary>
    /// Rebuilds a full animal record from the struct. Because both sides hold the same twenty-one
    /// fields, a round trip keeps every value the conversions can represent.
    /// </summary>
    public static implicit operator c__animal_details(c__animal_details_ansi other)
    {
        c__animal_details local = new c__animal_details();
        local.animal_no = other.animal_no;
        local.animal_type = other.animal_type;
        local.licence_no = other.licence_no;
        local.dob = other.dob;
        local.age = other.age;
        local.status = other.status;
        local.animal_name = other.animal_name;
        local.desexed = other.desexed;
        local.breed = other.breed;
        local.colour = other.colour;
        local.gender = other.gender;
        local.chip_no = other.chip_no;
        local.owner_name = other.owner_name;
        local.owner_home_phone = other.owner_home_phone;
        local.owner_mobile = other.owner_mobile;
        local.owner_work_phone = other.owner_work_phone;
        local.property_no = other.property_no;
        local.address = other.address;
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        local.@class = other.@class;
        return local;
    }
}

/// <summary>
/// Same twenty-one fields in the same order as the ANSI form, with strings marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__animal_details_unicode
{
    public string animal_no;

    public string animal_type;

    public string licence_no;

    public DateTime dob;

    public string age;

    public string status;

    public string animal_name;

    public string desexed;

    public string breed;

    public string colour;

    public string gender;

    public string chip_no;

    public string owner_name;

    public string owner_home_phone;

    public string owner_mobile;

    public string owner_work_phone;

    public string property_no;

    public string address;

    public int ws_status;

    public string ws_message;

    public string @class;

    /// <summary>
    /// Field-by-field copy into the Unicode struct, matching the ANSI conversion member for member.
    /// </summary>
    public static implicit operator c__animal_details_unicode(c__animal_details other)
    {
        return new c__animal_details_unicode()
        {
            animal_no = other.animal_no, 
            animal_type = other.animal_type, 
            licence_no = other.licence_no, 
            dob = other.dob, 
            age = other.age, 
            status = other.status, 
            animal_name = other.animal_name, 
            desexed = other.desexed, 
            breed = other.breed, 
            colour = other.colour, 
            gender = other.gender, 
            chip_no = other.chip_no, 
            owner_name = other.owner_name, 
            owner_home_phone = other.owner_home_phone, 
            owner_mobile = other.owner_mobile, 
            owner_work_phone = other.owner_work_phone, 
            property_no = other.property_no, 
            address = other.address, 
            ws_status = other.ws_status, 
            ws_message = other.ws_message, 
            @class = other.@class
        };
    }

    /// <summary>
    /// Creates a new record and assigns all twenty-one fields from the Unicode struct.
    /// </summary>
    public static implicit operator c__animal_details(c__animal_details_unicode other)
    {
        c__animal_details local = new c__animal_details();
        local.animal_no = other.animal_no;
        local.animal_type = other.animal_type;
        local.licence_no = other.licence_no;
        local.dob = other.dob;
        local.age = other.age;
        local.status = other.status;
        local.animal_name = other.animal_name;
        local.desexed = other.desexed;
        local.breed = other.breed;
        local.colour = other.colour;
        local.gender = other.gender;
        local.chip_no = other.chip_no;
        local.owner_name = other.owner_name;
        local.owner_home_phone = other.owner_home_phone;
        local.owner_mobile = other.owner_mobile;
        local.owner_work_phone = other.owner_work_phone;
        local.property_no = other.property_no;
        local.address = other.address;
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        local.@class = other.@class;
        return local;
    }
}

/// <summary>
/// Registers the structure named animal_list, which wraps a variable-length set of animal_details
/// rows with a status and a message.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("animal_list", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__animal_list : PBStructure
{
    /// <summary>
    /// The element type is c__animal_details. The initializer gives an empty array, so a freshly
    /// created list has no rows.
    /// </summary>
    [Sybase.PowerBuilder.PBArrayAttribute(typeof(c__animal_details))]
    public PBUnboundedArray animal_dets = new PBUnboundedArray(typeof(c__animal_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    /// <summary>
    /// Clones the animal array so the copy has its own array object, then assigns ws_status and
    /// ws_message.
    /// </summary>
    public override object Clone()
    {
        c__animal_list clone = (c__animal_list)base.Clone();
        clone.animal_dets = (PBUnboundedArray)this.animal_dets.Clone();
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        return clone;
    }

    /// <summary>
    /// Positional input is read as index 1 for the animal array, 2 for ws_status and 3 for
    /// ws_message. Otherwise the boxed value must already be a c__animal_list.
    /// </summary>
    public static explicit operator c__animal_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray any = (PBUnboundedArray)(PBArray)v;
            c__animal_list tmp = new c__animal_list();
            tmp.animal_dets = (PBUnboundedArray)(PBArray)(PBAny)any[1];
            tmp.ws_status = (PBLong)(PBAny)any[2];
            tmp.ws_message = (PBString)(PBAny)any[3];
            return tmp;
        }
        return (c__animal_list)v.Value;
    }

    /// <summary>
    /// Produces three entries in the order the explicit operator expects: the animal array, then
    /// status, then message.
    /// </summary>
    public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        Sybase.PowerBuilder.PBUnboundedAnyArray array = new Sybase.PowerBuilder.PBUnboundedAnyArray();
        array.Add(new PBAny(animal_dets));
        array.Add(new PBAny(ws_status));
        array.Add(new PBAny(ws_message));
        return array;
    }
}

/// <summary>
/// ANSI form holding only ws_status and ws_message, with no field for the animal rows.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__animal_list_ansi
{
    public int ws_status;

    public string ws_message;

    public static implicit operator c__animal_list_ansi(c__animal_list other)
    {
        return new c__animal_list_ansi()
        {
            ws_status = other.ws_status, 
            ws_message = other.ws_message
        };
    }

    /// <summary>
    /// The rebuilt list keeps its initializer's empty animal_dets, so rows present before
    /// conversion to this struct are not restored.
    /// </summary>
    public static implicit operator c__animal_list(c__animal_list_ansi other)
    {
        c__animal_list local = new c__animal_list();
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        return local;
    }
}

/// <summary>
/// Unicode form with the same two scalar fields as the ANSI version.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__animal_list_unicode
{
    public int ws_status;

    public string ws_message;

    public static implicit operator c__animal_list_unicode(c__animal_list other)
    {
        return new c__animal_list_unicode()
        {
            ws_status = other.ws_status, 
            ws_message = other.ws_message
        };
    }

    /// <summary>
    /// As with the ANSI conversion, only status and message come back, and animal_dets starts
    /// empty.
    /// </summary>
    public static implicit operator c__animal_list(c__animal_list_unicode other)
    {
        c__animal_list local = new c__animal_list();
        local.ws_status = other.ws_status;
        local.ws_message = other.ws_message;
        return local;
    }
}
