/// <summary>
/// Flat marshallable copy of c__street_details. Sequential layout with Pack = 1 keeps street_code
/// before street_name, and the default character set marshals both as ANSI strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__street_details_ansi {
    public string street_code;
    public string street_name;
    public static implicit operator c__street_details_ansi(c__street_details other) {
        return new c__street_details_ansi(){street_code = (string)other.street_code, street_name = (string)other.street_name};
    }
    /// <summary>
    /// Builds a new c__street_details and converts both strings back to PBString, so the round trip
    /// keeps both values.
    /// </summary>
    public static implicit operator c__street_details(c__street_details_ansi other) {
        c__street_details a = new c__street_details();
        a.street_code = (Sybase.PowerBuilder.PBString)other.street_code;
        a.street_name = (Sybase.PowerBuilder.PBString)other.street_name;
        return a;
    }
}
