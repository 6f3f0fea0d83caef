/// <summary>
/// Has the same fields and Pack = 1 sequential layout as c__srf_workflow_ansi, but CharSet.Unicode
/// marshals ws_message and workflow_ind as UTF-16 strings. Reordering the fields changes the
/// marshalled layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__srf_workflow_unicode {
    public string ws_message;
    public int ws_status;
    public string workflow_ind;
    public static implicit operator c__srf_workflow_unicode(c__srf_workflow other) {
        return new c__srf_workflow_unicode(){ws_message = (string)other.ws_message, ws_status = (int)other.ws_status, workflow_ind = (string)other.workflow_ind};
    }
    /// <summary>
    /// Builds a new c__srf_workflow and converts each plain field back to its PowerBuilder type.
    /// </summary>
    public static implicit operator c__srf_workflow(c__srf_workflow_unicode other) {
        c__srf_workflow a = new c__srf_workflow();
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.workflow_ind = (Sybase.PowerBuilder.PBString)other.workflow_ind;
        return a;
    }
}
