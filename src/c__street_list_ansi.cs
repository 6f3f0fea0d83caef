/// <summary>
/// Marshallable form of c__street_list with only ws_status and ws_message, in Pack = 1 sequential
/// layout. There is no field for street_det.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__street_list_ansi {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__street_list_ansi(c__street_list other) {
        return new c__street_list_ansi(){ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
    }
    /// <summary>
    /// The returned c__street_list keeps the empty street_det from its field initializer, so street
    /// entries are not carried across.
    /// </summary>
    public static implicit operator c__street_list(c__street_list_ansi other) {
        c__street_list a = new c__street_list();
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return a;
    }
}
