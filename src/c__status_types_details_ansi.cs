/// <summary>
/// Marshallable flat copy of c__status_types_details. Sequential layout with Pack = 1 keeps the six
/// string fields in declared order with no padding, and the default character set marshals them as
/// ANSI strings.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__status_types_details_ansi {
    public string status_code;
    public string status_name;
    public string finalised_ind;
    public string letter_code;
    public string log_letter;
    public string resubmit_ind;
    /// <summary>
    /// Converts each PBString to a plain string in one object initializer, field for field.
    /// </summary>
    public static implicit operator c__status_types_details_ansi(c__status_types_details other) {
        return new c__status_types_details_ansi(){status_code = (string)other.status_code, status_name = (string)other.status_name, finalised_ind = (string)other.finalised_ind, letter_code = (string)other.letter_code, log_letter = (string)other.log_letter, resubmit_ind = (string)other.resubmit_ind};
    }
    /// <summary>
    /// Builds a fresh c__status_types_details and converts each string back to a PBString. All six
    /// fields are carried, so nothing is lost on a round trip.
    /// </summary>
    public static implicit operator c__status_types_details(c__status_types_details_ansi other) {
        c__status_types_details a = new c__status_types_details();
        a.status_code = (Sybase.PowerBuilder.PBString)other.status_code;
        a.status_name = (Sybase.PowerBuilder.PBString)other.status_name;
        a.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
        a.letter_code = (Sybase.PowerBuilder.PBString)other.letter_code;
        a.log_letter = (Sybase.PowerBuilder.PBString)other.log_letter;
        a.resubmit_ind = (Sybase.PowerBuilder.PBString)other.resubmit_ind;
        return a;
    }
}
