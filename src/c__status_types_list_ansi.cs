/// <summary>
/// Marshallable form of c__status_types_list that carries only ws_status and ws_message, with no
/// field for status_types_det. Pack = 1 sequential layout and the default character set apply.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__status_types_list_ansi {
    public int ws_status;
    public string ws_message;
    public static implicit operator c__status_types_list_ansi(c__status_types_list other) {
        return new c__status_types_list_ansi(){ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
    }
    /// <summary>
    /// The result gets the empty status_types_det array from its field initializer, so list entries
    /// do not survive a round trip through this struct.
    /// </summary>
    public static implicit operator c__status_types_list(c__status_types_list_ansi other) {
        c__status_types_list a = new c__status_types_list();
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        return a;
    }
}
