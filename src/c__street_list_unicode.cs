/// <summary>
/// Unicode-marshalled counterpart of c__street_list_ansi, holding only ws_status and ws_message in
/// that order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__street_list_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__street_list_unicode(c__street_list other) {
        return new c__street_list_unicode(){ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
    }
    /// <summary>
    /// Copies ws_status and ws_message back. street_det stays the empty array created by the field
    /// initializer.
    /// </summary>
    public static implicit operator c__street_list(c__street_list_unicode other) {
        c__street_list a = new c__street_list();
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return a;
    }
}
