/*
 * Holds a PowerBuilder structure of three long fields and two string fields, and moves it between
 * representations. Clone gives a field-by-field copy. The explicit PBAny operator rebuilds an
 * instance either from a positional PBUnboundedArray or from a boxed instance. ToUnboundedAnyArray
 * writes that same positional form, so these two methods must keep one field order. Two structs
 * with sequential layout and one-byte packing mirror the fields as int and string for native
 * marshalling, one in the default character set and one as Unicode, and each converts implicitly
 * in both directions.
 */
using System.Web;
using Sybase.PowerBuilder;

[PBGroup("st_rs_taken", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_rs_taken : PBStructure
{
    public c__st_rs_taken()
    {
    }

    public override object Clone()
    {
        // The base copy is cast back to this type, and then each field is reassigned from this
        // instance so the clone carries the current values.
        var clone = (c__st_rs_taken) base.Clone();
        
        clone.s_taken_hrs = s_taken_hrs;
        clone.s_under_hrs = s_under_hrs;
        clone.s_over_hrs = s_over_hrs;
        clone.s_in_time = s_in_time;
        clone.s_escalate = s_escalate;
        
        return clone;
    }

    public static explicit operator c__st_rs_taken(PBAny v)
    {
        // An array-valued PBAny is read by position, 1 to 5, in the order ToUnboundedAnyArray adds
        // the fields, so a reordered or inserted field must change both methods together. Any
        // other value is treated as an already boxed c__st_rs_taken and cast directly.
        if (v.Value is PBUnboundedArray)
        {
            var array = (PBUnboundedArray) v;
            return new c__st_rs_taken()
            {
                s_taken_hrs = (PBLong) (PBAny) array[1],
                s_under_hrs = (PBLong) (PBAny) array[2],
                s_over_hrs = (PBLong) (PBAny) array[3],
                s_in_time = (PBString) (PBAny) array[4],
                s_escalate = (PBString) (PBAny) array[5]
            };
        }
        else
        {
            return (c__st_rs_taken) v.Value;
        }
    }

    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        var unboundedAnyArray = new PBUnboundedAnyArray();

        unboundedAnyArray.Add(new PBAny(s_taken_hrs));
        unboundedAnyArray.Add(new PBAny(s_under_hrs));
        unboundedAnyArray.Add(new PBAny(s_over_hrs));
        unboundedAnyArray.Add(new PBAny(s_in_time));
        unboundedAnyArray.Add(new PBAny(s_escalate));
        return unboundedAnyArray;
    }

    public PBLong s_taken_hrs = PBLong.DefaultValue;
    public PBLong s_under_hrs = PBLong.DefaultValue;
    public PBLong s_over_hrs = PBLong.DefaultValue;
    public PBString s_in_time = PBString.DefaultValue;
    public PBString s_escalate = PBString.DefaultValue;
}

/// <summary>
/// With sequential layout and Pack=1, the declaration order is the marshalled order and there is no
/// padding between fields, so moving a field here changes the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
public struct c__st_rs_taken_ansi
{
    public int s_taken_hrs;
    public int s_under_hrs;
    public int s_over_hrs;
    public string s_in_time;
    public string s_escalate;
    public static implicit operator c__st_rs_taken_ansi(c__st_rs_taken other)
    {
        c__st_rs_taken_ansi tmp = new c__st_rs_taken_ansi();
        tmp.s_taken_hrs = (int) other.s_taken_hrs;
        tmp.s_under_hrs = (int) other.s_under_hrs;
        tmp.s_over_hrs = (int) other.s_over_hrs;
        tmp.s_in_time = (string) other.s_in_time;
        tmp.s_escalate = (string) other.s_escalate;
        return tmp;
    }

    public static implicit operator c__st_rs_taken(c__st_rs_taken_ansi other)
    {
        c__st_rs_taken tmp = new c__st_rs_taken();
        tmp.s_taken_hrs = (PBLong) other.s_taken_hrs;
        tmp.s_under_hrs = (PBLong) other.s_under_hrs;
        tmp.s_over_hrs = (PBLong) other.s_over_hrs;
        tmp.s_in_time = (PBString) other.s_in_time;
        tmp.s_escalate = (PBString) other.s_escalate;
        return tmp;
    }
}

/// <summary>
/// Has the same layout as the ANSI mirror above, but CharSet.Unicode marshals both strings as
/// UTF-16 instead of the default ANSI set.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_taken_unicode
{
    public int s_taken_hrs;
    public int s_under_hrs;
    public int s_over_hrs;
    public string s_in_time;
    public string s_escalate;
    public static implicit operator c__st_rs_taken_unicode(c__st_rs_taken other)
    {
        c__st_rs_taken_unicode tmp = new c__st_rs_taken_unicode();
        tmp.s_taken_hrs = (int) other.s_taken_hrs;
        tmp.s_under_hrs = (int) other.s_under_hrs;
        tmp.s_over_hrs = (int) other.s_over_hrs;
        tmp.s_in_time = (string) other.s_in_time;
        tmp.s_escalate = (string) other.s_escalate;
        return tmp;
    }

    public static implicit operator c__st_rs_taken(c__st_rs_taken_unicode other)
    {
        c__st_rs_taken tmp = new c__st_rs_taken();
        tmp.s_taken_hrs = (PBLong) other.s_taken_hrs;
        tmp.s_under_hrs = (PBLong) other.s_under_hrs;
        tmp.s_over_hrs = (PBLong) other.s_over_hrs;
        tmp.s_in_time = (PBString) other.s_in_time;
        tmp.s_escalate = (PBString) other.s_escalate;
        return tmp;
    }
}
