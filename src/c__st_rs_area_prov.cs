

/// <summary>
/// Holds six strings and one boolean as a PowerBuilder structure and converts them between three
/// forms. Clone copies the fields onto the base clone. The explicit operator rebuilds an instance
/// from a PBAny holding either the structure itself or an unbounded array of its values, and
/// ToUnboundedAnyArray produces that array in the same field order. Two sequential, 1-byte-packed
/// structs, one using the default ANSI character set and one Unicode, mirror the fields with plain
/// .NET types for native interop. They convert implicitly in both directions, with the boolean
/// carried as a 16-bit integer.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("st_rs_area_prov", Sybase.PowerBuilder.PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
public class c__st_rs_area_prov : Sybase.PowerBuilder.PBStructure
{
/// <summary>
/// Starts from base.Clone() and then assigns all seven fields onto the copy. A field added to the
/// class must also be assigned here, because only the listed fields are set explicitly.
/// </summary>
public override object Clone() {
    var t = ((c__st_rs_area_prov)base.Clone());
    t.s_area = this.s_area;
    t.s_subarea = this.s_subarea;
    t.s_provider = this.s_provider;
    t.s_service = this.s_service;
    t.s_request = this.s_request;
    t.s_function = this.s_function;
    t.s_service_found = this.s_service_found;
   return t;
}
/// <summary>
/// Each field starts at its PowerBuilder type's DefaultValue, so a new instance, such as the one
/// the explicit operator builds, is initialized before any element is assigned.
/// </summary>
public Sybase.PowerBuilder.PBString s_area = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_subarea = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_provider = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_service = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_request = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBString s_function = Sybase.PowerBuilder.PBString.DefaultValue;
public Sybase.PowerBuilder.PBBoolean s_service_found = Sybase.PowerBuilder.PBBoolean.DefaultValue;

#region "Helper methods"
        /// <summary>
        /// Accepts two shapes of PBAny. When its value is an unbounded array, a new instance is
        /// filled from elements 1 through 7, each cast to its field's type, so an element of the
        /// wrong type fails at that cast. Any other value is cast straight to this class.
        /// </summary>
        public static explicit operator c__st_rs_area_prov(Sybase.PowerBuilder.PBAny v)
        {
            if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
            {
                Sybase.PowerBuilder.PBUnboundedArray valueArray = (Sybase.PowerBuilder.PBUnboundedArray)v;
                c__st_rs_area_prov value = new c__st_rs_area_prov();
                // Index 1 holds s_area and index 7 holds s_service_found, which is the order
                // ToUnboundedAnyArray appends them. Changing one order without the other silently
                // swaps fields.
                value.s_area = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[1];
                value.s_subarea = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[2];
                value.s_provider = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[3];
                value.s_service = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[4];
                value.s_request = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[5];
                value.s_function = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)valueArray[6];
                value.s_service_found = (Sybase.PowerBuilder.PBBoolean)(Sybase.PowerBuilder.PBAny)valueArray[7];
                return value;
            }
            // A non-array value is expected to already be this structure, and a value of another
            // type fails this cast.
            return (c__st_rs_area_prov)v.Value;
        }
        /// <summary>
        /// Wraps each field in its own PBAny and appends them in declaration order, giving the
        /// seven-element array that the explicit operator reads back by position.
        /// </summary>
        public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
        {
            Sybase.PowerBuilder.PBUnboundedAnyArray retVal = new Sybase.PowerBuilder.PBUnboundedAnyArray();
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_area));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_subarea));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_provider));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_service));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_request));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_function));
            retVal.Add(new Sybase.PowerBuilder.PBAny(this.s_service_found));
            return retVal;
        }
#endregion

}

/// <summary>
/// LayoutKind.Sequential keeps the fields in declaration order and Pack = 1 leaves no padding
/// between them. The order and types here therefore fix the memory layout and must match the native
/// side. No CharSet is given, so the string fields use the attribute's default ANSI character set.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__st_rs_area_prov_ansi {
     public System.String s_area;
     public System.String s_subarea;
     public System.String s_provider;
     public System.String s_service;
     public System.String s_request;
     public System.String s_function;
     /// <summary>
     /// The boolean crosses the boundary as a 16-bit integer, 1 for true and 0 for false.
     /// </summary>
     public System.Int16 s_service_found;
/// <summary>
/// Casts each PBString to System.String. s_service_found becomes PBInt.One only when it equals
/// true, and PBInt.Zero otherwise, before narrowing to Int16.
/// </summary>
public static implicit operator c__st_rs_area_prov_ansi(c__st_rs_area_prov other) {
    return new c__st_rs_area_prov_ansi(){
        s_area = (System.String)other.s_area,
        s_subarea = (System.String)other.s_subarea,
        s_provider = (System.String)other.s_provider,
        s_service = (System.String)other.s_service,
        s_request = (System.String)other.s_request,
        s_function = (System.String)other.s_function,
        s_service_found = (System.Int16)(other.s_service_found == true ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero)
    };
}
/// <summary>
/// Only 0 becomes False and every nonzero value becomes True. For example, a native 2 or -1 reads
/// as True and converts back out as 1.
/// </summary>
public static implicit operator c__st_rs_area_prov(c__st_rs_area_prov_ansi other) {
    return new c__st_rs_area_prov(){
        s_area = (Sybase.PowerBuilder.PBString)other.s_area,
        s_subarea = (Sybase.PowerBuilder.PBString)other.s_subarea,
        s_provider = (Sybase.PowerBuilder.PBString)other.s_provider,
        s_service = (Sybase.PowerBuilder.PBString)other.s_service,
        s_request = (Sybase.PowerBuilder.PBString)other.s_request,
        s_function = (Sybase.PowerBuilder.PBString)other.s_function,
        s_service_found = other.s_service_found == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True
    };
}
}
/// <summary>
/// Same fields and conversions as the ANSI struct, but CharSet.Unicode makes the string fields
/// marshal as two-byte characters. Use whichever struct matches the character width the native code
/// expects.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__st_rs_area_prov_unicode {
     public System.String s_area;
     public System.String s_subarea;
     public System.String s_provider;
     public System.String s_service;
     public System.String s_request;
     public System.String s_function;
     public System.Int16 s_service_found;
/// <summary>
/// Same mapping as the ANSI version: true becomes 1 and anything else becomes 0.
/// </summary>
public static implicit operator c__st_rs_area_prov_unicode(c__st_rs_area_prov other) {
    return new c__st_rs_area_prov_unicode(){
        s_area = (System.String)other.s_area,
        s_subarea = (System.String)other.s_subarea,
        s_provider = (System.String)other.s_provider,
        s_service = (System.String)other.s_service,
        s_request = (System.String)other.s_request,
        s_function = (System.String)other.s_function,
        s_service_found = (System.Int16)(other.s_service_found == true ? Sybase.PowerBuilder.PBInt.One : Sybase.PowerBuilder.PBInt.Zero)
    };
}
/// <summary>
/// 0 becomes False and each nonzero value becomes True, so the boolean round-trips unchanged only
/// as 0 or 1.
/// </summary>
public static implicit operator c__st_rs_area_prov(c__st_rs_area_prov_unicode other) {
    return new c__st_rs_area_prov(){
        s_area = (Sybase.PowerBuilder.PBString)other.s_area,
        s_subarea = (Sybase.PowerBuilder.PBString)other.s_subarea,
        s_provider = (Sybase.PowerBuilder.PBString)other.s_provider,
        s_service = (Sybase.PowerBuilder.PBString)other.s_service,
        s_request = (Sybase.PowerBuilder.PBString)other.s_request,
        s_function = (Sybase.PowerBuilder.PBString)other.s_function,
        s_service_found = other.s_service_found == 0 ? Sybase.PowerBuilder.PBBoolean.False : Sybase.PowerBuilder.PBBoolean.True
    };
}
}

