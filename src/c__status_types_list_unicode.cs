/// <summary>
/// Unicode-marshalled counterpart of c__status_types_list_ansi. It holds only ws_status and
/// ws_message, in that order with Pack = 1.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__status_types_list_unicode {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__status_types_list_unicode(c__status_types_list other) {
        return new c__status_types_list_unicode(){ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
    }
    /// <summary>
    /// Converting back copies ws_status and ws_message only. status_types_det stays the empty array
    /// created by the field initializer.
    /// </summary>
    public static implicit operator c__status_types_list(c__status_types_list_unicode other) {
        c__status_types_list a = new c__status_types_list();
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return a;
    }
}
