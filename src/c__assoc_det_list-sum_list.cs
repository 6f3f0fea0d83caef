/*
 * Defines three PowerBuilder structure types, and for each one a pair of flat interop structs.
 * Each structure class converts to and from a positional PBUnboundedAnyArray whose slot order
 * matches its field order. Its Clone runs a separate Clone call on each array field. Two of the
 * classes hold an unbounded array of detail records next to status, message and id scalars. The
 * ansi and unicode structs carry only scalar and string fields, so a round trip through them drops
 * every array field.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Holds an unbounded list of c__assoc_det_details records, a string array of tags, and three
/// scalars, in five positional slots that follow field declaration order.
/// </summary>
[PBGroup("assoc_det_list",(PBGroupType)6,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__assoc_det_list : PBStructure {

    public override object Clone()
    {
        c__assoc_det_list clone = (c__assoc_det_list)base.Clone();
        // The two array fields go through their own Clone and are cast back to their array types,
        // while the three scalars are assigned as they stand.
        clone.assoc_det_det = (PBUnboundedArray)this.assoc_det_det.Clone();
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        clone.address_id = this.address_id;
        clone.tag_txt = (PBUnboundedStringArray)this.tag_txt.Clone();
        return clone;
    }

    /// <summary>
    /// Accepts either a positional array of the shape ToUnboundedAnyArray builds, or a value that
    /// already holds this structure type.
    /// </summary>
    public static explicit operator c__assoc_det_list(PBAny v)
    {
        // The slots are read from index 1 to 5 in the order ToUnboundedAnyArray appends the
        // fields, so adding or reordering a field means changing both methods together.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray dyn = (PBUnboundedArray)v;
            c__assoc_det_list topLevel = new c__assoc_det_list();
            topLevel.assoc_det_det = (PBUnboundedArray)(PBAny)dyn[1];
            topLevel.ws_status = (PBLong)(PBAny)dyn[2];
            topLevel.ws_message = (PBString)(PBAny)dyn[3];
            topLevel.address_id = (PBLong)(PBAny)dyn[4];
            topLevel.tag_txt = (PBUnboundedStringArray)(PBAny)dyn[5];
            return topLevel;
        }
        // Any other value is cast straight to the structure type, so it must already hold a
        // c__assoc_det_list for the cast to succeed.
        return (c__assoc_det_list)v.Value;
    }

    /// <summary>
    /// Flattens the structure into five PBAny slots in declaration order, and the explicit
    /// conversion above reads them back by the same positions; for example, ws_message is the third
    /// slot added and is read from dyn[3].
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray topLevel = new PBUnboundedAnyArray();
        topLevel.Add(new PBAny(this.assoc_det_det));
        topLevel.Add(new PBAny(this.ws_status));
        topLevel.Add(new PBAny(this.ws_message));
        topLevel.Add(new PBAny(this.address_id));
        topLevel.Add(new PBAny(this.tag_txt));
        return topLevel;
    }

    /// <summary>
    /// Starts empty, and the attribute and the constructor both name c__assoc_det_details as the
    /// element type.
    /// </summary>
    [PBArray(typeof(c__assoc_det_details))]
    public PBUnboundedArray assoc_det_det = new PBUnboundedArray(typeof(c__assoc_det_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    public PBLong address_id = PBLong.DefaultValue;

    /// <summary>
    /// Fifth positional slot, starting as an empty string array, with no counterpart in either
    /// interop struct.
    /// </summary>
    [PBArray(typeof(PBString))]
    public PBUnboundedStringArray tag_txt = ((PBUnboundedStringArray)new PBUnboundedStringArray());
}

/// <summary>
/// Sequential layout with Pack=1 marshals the three fields in declaration order with no alignment
/// padding, and because no CharSet is given, ws_message marshals as an ANSI string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__assoc_det_list_ansi
{
    public Int32 ws_status;

    public string ws_message;

    public Int32 address_id;
    /// <summary>
    /// Copies only the three scalars, with casts from PBLong to Int32 and from PBString to string,
    /// because assoc_det_det and tag_txt have no field here.
    /// </summary>
    public static implicit operator c__assoc_det_list_ansi (c__assoc_det_list other)
    {
        return new c__assoc_det_list_ansi () {ws_status = (Int32) other.ws_status, ws_message = (string) other.ws_message, address_id = (Int32) other.address_id};
    }

    /// <summary>
    /// Builds a fresh structure whose two array fields keep their empty initial values, so a
    /// structure converted to this struct and back loses their contents.
    /// </summary>
    public static implicit operator c__assoc_det_list (c__assoc_det_list_ansi other)
    {
        c__assoc_det_list ret = new c__assoc_det_list ();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.address_id = (PBLong) other.address_id;
        return ret;
    }
}

/// <summary>
/// Same fields and order as the ANSI struct, but CharSet.Unicode makes ws_message marshal as a
/// UTF-16 string instead.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__assoc_det_list_unicode
{
    public Int32 ws_status;

    public string ws_message;

    public Int32 address_id;
    public static implicit operator c__assoc_det_list_unicode (c__assoc_det_list other)
    {
        return new c__assoc_det_list_unicode () {ws_status = (Int32) other.ws_status, ws_message = (string) other.ws_message, address_id = (Int32) other.address_id};
    }

    /// <summary>
    /// Like the ANSI conversion, this leaves assoc_det_det and tag_txt empty on the rebuilt
    /// structure.
    /// </summary>
    public static implicit operator c__assoc_det_list (c__assoc_det_list_unicode other)
    {
        c__assoc_det_list ret = new c__assoc_det_list ();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.address_id = (PBLong) other.address_id;
        return ret;
    }
}

/// <summary>
/// A flat record of six strings and two longs with no array fields, so both interop structs below
/// carry all of its data.
/// </summary>
[PBGroup("assoc_sum_details",(PBGroupType)6,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__assoc_sum_details : PBStructure {

    public override object Clone()
    {
        // With no array fields here, every member is assigned directly.
        c__assoc_sum_details clone = (c__assoc_sum_details)base.Clone();
        clone.type_txt = this.type_txt;
        clone.type_desc = this.type_desc;
        clone.type_cnt = this.type_cnt;
        clone.type_key = this.type_key;
        clone.status_ind = this.status_ind;
        clone.type_code = this.type_code;
        clone.form_name = this.form_name;
        clone.key_name = this.key_name;
        return clone;
    }

    public static explicit operator c__assoc_sum_details(PBAny v)
    {
        // Eight slots map to the fields in declaration order; for example, dyn[3] becomes type_cnt
        // and dyn[6] becomes type_code.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray dyn = (PBUnboundedArray)v;
            c__assoc_sum_details topLevel = new c__assoc_sum_details();
            topLevel.type_txt = (PBString)(PBAny)dyn[1];
            topLevel.type_desc = (PBString)(PBAny)dyn[2];
            topLevel.type_cnt = (PBLong)(PBAny)dyn[3];
            topLevel.type_key = (PBString)(PBAny)dyn[4];
            topLevel.status_ind = (PBString)(PBAny)dyn[5];
            topLevel.type_code = (PBLong)(PBAny)dyn[6];
            topLevel.form_name = (PBString)(PBAny)dyn[7];
            topLevel.key_name = (PBString)(PBAny)dyn[8];
            return topLevel;
        }
        // A non-array value must already be a c__assoc_sum_details for this cast to succeed.
        return (c__assoc_sum_details)v.Value;
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // The append order here must stay in step with the indices read in the explicit conversion
        // above.
        PBUnboundedAnyArray topLevel = new PBUnboundedAnyArray();
        topLevel.Add(new PBAny(this.type_txt));
        topLevel.Add(new PBAny(this.type_desc));
        topLevel.Add(new PBAny(this.type_cnt));
        topLevel.Add(new PBAny(this.type_key));
        topLevel.Add(new PBAny(this.status_ind));
        topLevel.Add(new PBAny(this.type_code));
        topLevel.Add(new PBAny(this.form_name));
        topLevel.Add(new PBAny(this.key_name));
        return topLevel;
    }

    public PBString type_txt = PBString.DefaultValue;

    public PBString type_desc = PBString.DefaultValue;

    public PBLong type_cnt = PBLong.DefaultValue;

    public PBString type_key = PBString.DefaultValue;

    public PBString status_ind = PBString.DefaultValue;

    public PBLong type_code = PBLong.DefaultValue;

    public PBString form_name = PBString.DefaultValue;

    public PBString key_name = PBString.DefaultValue;
}

/// <summary>
/// Strings and Int32 values alternate unevenly, and Pack=1 places each field right after the
/// previous one; for example, type_cnt directly follows type_desc with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__assoc_sum_details_ansi
{
    public string type_txt;

    public string type_desc;

    public Int32 type_cnt;

    public string type_key;

    public string status_ind;

    public Int32 type_code;

    public string form_name;

    public string key_name;
    public static implicit operator c__assoc_sum_details_ansi (c__assoc_sum_details other)
    {
        // Every field has a counterpart here, so this conversion loses nothing apart from the
        // narrowing casts.
        return new c__assoc_sum_details_ansi () {type_txt = (string) other.type_txt, type_desc = (string) other.type_desc, type_cnt = (Int32) other.type_cnt, type_key = (string) other.type_key, status_ind = (string) other.status_ind, type_code = (Int32) other.type_code, form_name = (string) other.form_name, key_name = (string) other.key_name};
    }

    /// <summary>
    /// Rebuilding from the struct restores all eight fields, unlike the list structs, which lose
    /// their arrays.
    /// </summary>
    public static implicit operator c__assoc_sum_details (c__assoc_sum_details_ansi other)
    {
        c__assoc_sum_details ret = new c__assoc_sum_details ();
        ret.type_txt = (PBString) other.type_txt;
        ret.type_desc = (PBString) other.type_desc;
        ret.type_cnt = (PBLong) other.type_cnt;
        ret.type_key = (PBString) other.type_key;
        ret.status_ind = (PBString) other.status_ind;
        ret.type_code = (PBLong) other.type_code;
        ret.form_name = (PBString) other.form_name;
        ret.key_name = (PBString) other.key_name;
        return ret;
    }
}

/// <summary>
/// Identical field order to the ANSI struct, but with CharSet.Unicode so that all six strings
/// marshal as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__assoc_sum_details_unicode
{
    public string type_txt;

    public string type_desc;

    public Int32 type_cnt;

    public string type_key;

    public string status_ind;

    public Int32 type_code;

    public string form_name;

    public string key_name;
    public static implicit operator c__assoc_sum_details_unicode (c__assoc_sum_details other)
    {
        return new c__assoc_sum_details_unicode () {type_txt = (string) other.type_txt, type_desc = (string) other.type_desc, type_cnt = (Int32) other.type_cnt, type_key = (string) other.type_key, status_ind = (string) other.status_ind, type_code = (Int32) other.type_code, form_name = (string) other.form_name, key_name = (string) other.key_name};
    }

    public static implicit operator c__assoc_sum_details (c__assoc_sum_details_unicode other)
    {
        c__assoc_sum_details ret = new c__assoc_sum_details ();
        ret.type_txt = (PBString) other.type_txt;
        ret.type_desc = (PBString) other.type_desc;
        ret.type_cnt = (PBLong) other.type_cnt;
        ret.type_key = (PBString) other.type_key;
        ret.status_ind = (PBString) other.status_ind;
        ret.type_code = (PBLong) other.type_code;
        ret.form_name = (PBString) other.form_name;
        ret.key_name = (PBString) other.key_name;
        return ret;
    }
}

/// <summary>
/// Mirrors c__assoc_det_list without the tag array: four positional slots, with list elements typed
/// as c__assoc_sum_details.
/// </summary>
[PBGroup("assoc_sum_list",(PBGroupType)6,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__assoc_sum_list : PBStructure {

    public override object Clone()
    {
        c__assoc_sum_list clone = (c__assoc_sum_list)base.Clone();
        // Only assoc_sum_det goes through Clone; the three scalars are assigned directly.
        clone.assoc_sum_det = (PBUnboundedArray)this.assoc_sum_det.Clone();
        clone.ws_status = this.ws_status;
        clone.ws_message = this.ws_message;
        clone.address_id = this.address_id;
        return clone;
    }

    public static explicit operator c__assoc_sum_list(PBAny v)
    {
        if (v.Value is PBUnboundedArray)
        {
            // Slots 1 to 4 map in order to assoc_sum_det, ws_status, ws_message and address_id.
            PBUnboundedArray dyn = (PBUnboundedArray)v;
            c__assoc_sum_list topLevel = new c__assoc_sum_list();
            topLevel.assoc_sum_det = (PBUnboundedArray)(PBAny)dyn[1];
            topLevel.ws_status = (PBLong)(PBAny)dyn[2];
            topLevel.ws_message = (PBString)(PBAny)dyn[3];
            topLevel.address_id = (PBLong)(PBAny)dyn[4];
            return topLevel;
        }
        return (c__assoc_sum_list)v.Value;
    }

    /// <summary>
    /// Four slots, appended in the order the explicit conversion reads them.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        PBUnboundedAnyArray topLevel = new PBUnboundedAnyArray();
        topLevel.Add(new PBAny(this.assoc_sum_det));
        topLevel.Add(new PBAny(this.ws_status));
        topLevel.Add(new PBAny(this.ws_message));
        topLevel.Add(new PBAny(this.address_id));
        return topLevel;
    }

    [PBArray(typeof(c__assoc_sum_details))]
    public PBUnboundedArray assoc_sum_det = new PBUnboundedArray(typeof(c__assoc_sum_details));

    public PBLong ws_status = PBLong.DefaultValue;

    public PBString ws_message = PBString.DefaultValue;

    public PBLong address_id = PBLong.DefaultValue;
}

/// <summary>
/// Carries only the three scalars, with ANSI string marshalling and no padding between fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__assoc_sum_list_ansi
{
    public Int32 ws_status;

    public string ws_message;

    public Int32 address_id;
    public static implicit operator c__assoc_sum_list_ansi (c__assoc_sum_list other)
    {
        return new c__assoc_sum_list_ansi () {ws_status = (Int32) other.ws_status, ws_message = (string) other.ws_message, address_id = (Int32) other.address_id};
    }

    /// <summary>
    /// The rebuilt structure starts with an empty assoc_sum_det, so any detail records in the
    /// source are lost.
    /// </summary>
    public static implicit operator c__assoc_sum_list (c__assoc_sum_list_ansi other)
    {
        c__assoc_sum_list ret = new c__assoc_sum_list ();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.address_id = (PBLong) other.address_id;
        return ret;
    }
}

/// <summary>
/// Unicode counterpart of the ANSI struct, differing only in how ws_message marshals.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__assoc_sum_list_unicode
{
    public Int32 ws_status;

    public string ws_message;

    public Int32 address_id;
    public static implicit operator c__assoc_sum_list_unicode (c__assoc_sum_list other)
    {
        return new c__assoc_sum_list_unicode () {ws_status = (Int32) other.ws_status, ws_message = (string) other.ws_message, address_id = (Int32) other.address_id};
    }

    /// <summary>
    /// As with the ANSI struct, assoc_sum_det comes back empty.
    /// </summary>
    public static implicit operator c__assoc_sum_list (c__assoc_sum_list_unicode other)
    {
        c__assoc_sum_list ret = new c__assoc_sum_list ();
        ret.ws_status = (PBLong) other.ws_status;
        ret.ws_message = (PBString) other.ws_message;
        ret.address_id = (PBLong) other.address_id;
        return ret;
    }
}
