/*
 * Defines a non-visual object that carries eight public state fields: four boolean sent flags and
 * four message strings, each starting false or empty. Its create and destroy overrides chain to
 * the base lifecycle and raise the constructor and destructor events in a fixed order. A PBAny
 * value converts to this type either by rebuilding an object from an unbounded any-array or by a
 * direct cast.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("ws_elrilin_action", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_action_ws.pbl", null)]
public partial class c__ws_elrilin_action : PBNonVisualObject
{
    /// <summary>
    /// The base create runs first, so constructor event handlers see an initialized base object.
    /// </summary>
    [PBEventAttribute("create")]
    override public void create()
    {
        base.create();
            TriggerEvent(new PBString("constructor"));
    }
    /// <summary>
    /// The destructor event fires before base teardown, so its handlers still work on an intact
    /// object.
    /// </summary>
    [PBEventAttribute("destroy")]
    override public void destroy()
    {
        TriggerEvent(new PBString("destructor"));
            base.destroy();
    }
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_sms_sent", null, "ws_elrilin_action", false, typeof(PBBoolean), PBModifier.Public, "ib_sms_sent = false")]
    public PBBoolean ib_sms_sent = new PBBoolean(false);
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_email_sent", null, "ws_elrilin_action", false, typeof(PBBoolean), PBModifier.Public, "ib_email_sent = false")]
    public PBBoolean ib_email_sent = new PBBoolean(false);
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_sms_msg", null, "ws_elrilin_action", "", typeof(PBString), PBModifier.Public, "istr_sms_msg = \"\"")]
    public PBString istr_sms_msg = new PBString("");
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_email_msg", null, "ws_elrilin_action", "", typeof(PBString), PBModifier.Public, "istr_email_msg = \"\"")]
    public PBString istr_email_msg = new PBString("");
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_fsms_sent", null, "ws_elrilin_action", false, typeof(PBBoolean), PBModifier.Public, "ib_fsms_sent = false")]
    public PBBoolean ib_fsms_sent = new PBBoolean(false);
    [PBVariableAttribute(VariableTypeKind.Instance, "ib_femail_sent", null, "ws_elrilin_action", false, typeof(PBBoolean), PBModifier.Public, "ib_femail_sent = false")]
    public PBBoolean ib_femail_sent = new PBBoolean(false);
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_fsms_msg", null, "ws_elrilin_action", "", typeof(PBString), PBModifier.Public, "istr_fsms_msg = \"\"")]
    public PBString istr_fsms_msg = new PBString("");
    [PBVariableAttribute(VariableTypeKind.Instance, "istr_femail_msg", null, "ws_elrilin_action", "", typeof(PBString), PBModifier.Public, "istr_femail_msg = \"\"")]
    public PBString istr_femail_msg = new PBString("");
    public c__ws_elrilin_action()
    {
        _init();
    }

    /// <summary>
    /// An unbounded any-array is copied into a fresh object, which is returned only when
    /// FromUnboundedAnyArray reports a count above zero; zero or a negative result yields null.
    /// </summary>
    public static explicit operator c__ws_elrilin_action(PBAny v)
    {
        if(v.Value is PBUnboundedAnyArray)
        {
            PBUnboundedAnyArray array = (PBUnboundedAnyArray)v.Value;
            c__ws_elrilin_action obj=new c__ws_elrilin_action();
            if (obj.FromUnboundedAnyArray(array) > 0) return obj; else return null;
        }
        // Any other payload is cast directly, so a value of an unrelated type fails the cast.
        return (c__ws_elrilin_action)v.Value;
    }

}
