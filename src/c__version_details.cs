/*
 * Defines the version_details structure: a message string, a status and six version numbers split
 * into major, minor and build parts. Two blittable mirrors, one ANSI and one Unicode, hold the
 * same eight fields in the same order with sequential layout and no padding, so they can be passed
 * to native code. Implicit operators convert in both directions between each mirror and the
 * structure. The structure can also be built from a PBAny, flattened into an unbounded any array
 * in declaration order, and cloned.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("version_details", PBGroupType.STRUCTURE, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__version_details : PBStructure
{
    #region ANSI Structure Conversion

    /// <summary>
    /// Sequential layout with Pack=1 fixes the field order and removes padding. The native side
    /// must therefore declare the fields in exactly this order with 4-byte integers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    public struct c__version_details_ansi
    {
        /// <summary>
        /// Under CharSet.Ansi this string marshals as single-byte characters.
        /// </summary>
        public string ws_message;
        public Int32 ws_status;
        public Int32 client_maj_version;
        public Int32 client_min_version;
        public Int32 client_bld_version;
        public Int32 ws_maj_version;
        public Int32 ws_min_version;
        public Int32 ws_bld_version;

        /// <summary>
        /// Copies all eight fields one by one. A new field must be added here, in the other three
        /// mirror operators, in the PBAny operator, in ToUnboundedAnyArray and in Clone, or it is
        /// silently lost in that path.
        /// </summary>
        public static implicit operator c__version_details_ansi(c__version_details other)
        {
            c__version_details_ansi o = new c__version_details_ansi();
            o.ws_message = other.ws_message;
            o.ws_status = other.ws_status;
            o.client_maj_version = other.client_maj_version;
            o.client_min_version = other.client_min_version;
            o.client_bld_version = other.client_bld_version;
            o.ws_maj_version = other.ws_maj_version;
            o.ws_min_version = other.ws_min_version;
            o.ws_bld_version = other.ws_bld_version;
            return o;
        }

        public static implicit operator c__version_details(c__version_details_ansi other)
        {
            c__version_details o = new c__version_details();
            o.ws_message = other.ws_message;
            o.ws_status = other.ws_status;
            o.client_maj_version = other.client_maj_version;
            o.client_min_version = other.client_min_version;
            o.client_bld_version = other.client_bld_version;
            o.ws_maj_version = other.ws_maj_version;
            o.ws_min_version = other.ws_min_version;
            o.ws_bld_version = other.ws_bld_version;
            return o;
        }

	}
    #endregion

    #region UNICODE Structure Conversion

    /// <summary>
    /// Identical to the ANSI mirror except that CharSet.Unicode marshals ws_message as UTF-16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
    public struct c__version_details_unicode
    {
        public string ws_message;
        public Int32 ws_status;
        public Int32 client_maj_version;
        public Int32 client_min_version;
        public Int32 client_bld_version;
        public Int32 ws_maj_version;
        public Int32 ws_min_version;
        public Int32 ws_bld_version;

        public static implicit operator c__version_details_unicode(c__version_details other)
        {
            c__version_details_unicode o = new c__version_details_unicode();
            o.ws_message = other.ws_message;
            o.ws_status = other.ws_status;
            o.client_maj_version = other.client_maj_version;
            o.client_min_version = other.client_min_version;
            o.client_bld_version = other.client_bld_version;
            o.ws_maj_version = other.ws_maj_version;
            o.ws_min_version = other.ws_min_version;
            o.ws_bld_version = other.ws_bld_version;
            return o;
        }

        public static implicit operator c__version_details(c__version_details_unicode other)
        {
            c__version_details o = new c__version_details();
            o.ws_message = other.ws_message;
            o.ws_status = other.ws_status;
            o.client_maj_version = other.client_maj_version;
            o.client_min_version = other.client_min_version;
            o.client_bld_version = other.client_bld_version;
            o.ws_maj_version = other.ws_maj_version;
            o.ws_min_version = other.ws_min_version;
            o.ws_bld_version = other.ws_bld_version;
            return o;
        }

	}
    #endregion

    #region C# to PB Conversion

    /// <summary>
    /// For an unbounded array, reads positions 1 through 8 in declaration order, the same order
    /// ToUnboundedAnyArray writes. For example, arr[1] becomes ws_message and arr[8] becomes
    /// ws_bld_version. Any other value must already be a version_details, or the cast throws.
    /// </summary>
    public static explicit operator c__version_details(PBAny v)
    {
        if (v.Value is PBUnboundedArray) {
            PBUnboundedArray arr = (PBUnboundedArray)v;
            c__version_details o = new c__version_details();
    		o.ws_message = ((PBString)(PBAny)arr[1]);
    		o.ws_status = ((PBLong)(PBAny)arr[2]);
    		o.client_maj_version = ((PBLong)(PBAny)arr[3]);
    		o.client_min_version = ((PBLong)(PBAny)arr[4]);
    		o.client_bld_version = ((PBLong)(PBAny)arr[5]);
    		o.ws_maj_version = ((PBLong)(PBAny)arr[6]);
    		o.ws_min_version = ((PBLong)(PBAny)arr[7]);
    		o.ws_bld_version = ((PBLong)(PBAny)arr[8]);
    		return o;
        }
        else
            return (c__version_details) v.Value;
    }

    /// <summary>
    /// Appends the fields in declaration order, so ws_message lands at index 1 and ws_bld_version
    /// at index 8. This lets the PBAny operator read the array back by position.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(this.ws_message));
		arr.Add(new PBAny(this.ws_status));
		arr.Add(new PBAny(this.client_maj_version));
		arr.Add(new PBAny(this.client_min_version));
		arr.Add(new PBAny(this.client_bld_version));
		arr.Add(new PBAny(this.ws_maj_version));
		arr.Add(new PBAny(this.ws_min_version));
		arr.Add(new PBAny(this.ws_bld_version));
		return arr;
    }
    #endregion
    #region Clone Method

    /// <summary>
    /// Starts from base.Clone and then assigns each of the eight fields from this instance onto the
    /// result.
    /// </summary>
    public override Object Clone()
    {
        c__version_details _res = (c__version_details)base.Clone();
        _res.ws_message = this.ws_message;
        _res.ws_status = this.ws_status;
        _res.client_maj_version = this.client_maj_version;
        _res.client_min_version = this.client_min_version;
        _res.client_bld_version = this.client_bld_version;
        _res.ws_maj_version = this.ws_maj_version;
        _res.ws_min_version = this.ws_min_version;
        _res.ws_bld_version = this.ws_bld_version;
        return _res;
    }
    #endregion
    #region Variable Generation

    /// <summary>
    /// Does nothing itself; every field already holds its type's DefaultValue through its
    /// initializer.
    /// </summary>
    public c__version_details()
    {
    }

    /// <summary>
    /// The order of these fields matches both mirror structs and the array positions used for
    /// conversion.
    /// </summary>
    public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
    public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong client_maj_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong client_min_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong client_bld_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong ws_maj_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong ws_min_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    public Sybase.PowerBuilder.PBLong ws_bld_version = Sybase.PowerBuilder.PBLong.DefaultValue;
    #endregion
}
