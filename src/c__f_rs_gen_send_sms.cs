/// <summary>
/// Sends one text message. It shows the hourglass pointer, copies the phone number, message text
/// and sender, and hands them to f_rs_send_sms_messagenet. The boolean that call gives back is
/// returned as this function's result.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("f_rs_gen_send_sms", Sybase.PowerBuilder.PBGroupType.FUNCTION, "c:\\devt\\elrilin\\belnenor\\velsavik.pbl", null)]
public class c__f_rs_gen_send_sms : Sybase.PowerBuilder.PBFunction_Object
{
    [Sybase.PowerBuilder.PBFunctionAttribute("f_rs_gen_send_sms", Sybase.PowerBuilder.PBModifier.PUBLIC, Sybase.PowerBuilder.PBFunctionType.GLOBAL_FUNCTION)]
    public static Sybase.PowerBuilder.PBBoolean f_rs_gen_send_sms(Sybase.PowerBuilder.PBLong a_req_id, Sybase.PowerBuilder.PBString a_phone_no, Sybase.PowerBuilder.PBString a_msg, Sybase.PowerBuilder.PBString a_doc, Sybase.PowerBuilder.PBString a_from)
    {
        var ls_msg = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_from = Sybase.PowerBuilder.PBString.DefaultValue;
        var ls_phone_no = Sybase.PowerBuilder.PBString.DefaultValue;

        // Body...
        Sybase.PowerBuilder.PBSystemFunctions.SetPointer(new Sybase.PowerBuilder.PBPointerValue(Sybase.PowerBuilder.PBPointer.HOURGLASS));


        ls_phone_no = a_phone_no.Copy();
        ls_msg = a_msg.Copy();
        ls_from = a_from.Copy();

        // The number, text and sender are passed through unchanged.
        return c__f_rs_send_sms_messagenet.f_rs_send_sms_messagenet(ls_phone_no, ls_msg, ls_from);
    }
}
