/// <summary>
/// Flattens c__srf_workflow into a struct for marshalling. Sequential layout with Pack = 1 keeps
/// ws_message, ws_status and workflow_ind in this order with no padding, and the default character
/// set marshals both strings as ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__srf_workflow_ansi {
    public string ws_message;
    public int ws_status;
    public string workflow_ind;
    /// <summary>
    /// Both implicit operators copy all three fields one by one, so converting to this struct and
    /// back keeps every value.
    /// </summary>
    public static implicit operator c__srf_workflow_ansi(c__srf_workflow other) {
        return new c__srf_workflow_ansi(){ws_message = (string)other.ws_message, ws_status = (int)other.ws_status, workflow_ind = (string)other.workflow_ind};
    }
    public static implicit operator c__srf_workflow(c__srf_workflow_ansi other) {
        c__srf_workflow a = new c__srf_workflow();
        a.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
        a.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
        a.workflow_ind = (Sybase.PowerBuilder.PBString)other.workflow_ind;
        return a;
    }
}
