/// <summary>
/// Has the same six string fields and Pack = 1 sequential layout as c__status_types_details_ansi,
/// but CharSet.Unicode marshals every string as UTF-16. Field order fixes the marshalled layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__status_types_details_unicode {
    public string status_code;
    public string status_name;
    public string finalised_ind;
    public string letter_code;
    public string log_letter;
    public string resubmit_ind;
    /// <summary>
    /// Copies all six PowerBuilder strings into plain strings in declaration order.
    /// </summary>
    public static implicit operator c__status_types_details_unicode(c__status_types_details other) {
        return new c__status_types_details_unicode(){status_code = (string)other.status_code, status_name = (string)other.status_name, finalised_ind = (string)other.finalised_ind, letter_code = (string)other.letter_code, log_letter = (string)other.log_letter, resubmit_ind = (string)other.resubmit_ind};
    }
    /// <summary>
    /// Builds a new c__status_types_details and converts each plain string back to a PBString, so a
    /// round trip keeps all six values.
    /// </summary>
    public static implicit operator c__status_types_details(c__status_types_details_unicode other) {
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
