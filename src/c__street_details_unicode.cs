/// <summary>
/// Has the same two string fields and Pack = 1 layout as c__street_details_ansi, but
/// CharSet.Unicode marshals street_code and street_name as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__street_details_unicode {
    public string street_code;
    public string street_name;
    public static implicit operator c__street_details_unicode(c__street_details other) {
        return new c__street_details_unicode(){street_code = (string)other.street_code, street_name = (string)other.street_name};
    }
    /// <summary>
    /// Builds a fresh c__street_details and converts each plain string back to a PBString.
    /// </summary>
    public static implicit operator c__street_details(c__street_details_unicode other) {
        c__street_details a = new c__street_details();
        a.street_code = (Sybase.PowerBuilder.PBString)other.street_code;
        a.street_name = (Sybase.PowerBuilder.PBString)other.street_name;
        return a;
    }
}
