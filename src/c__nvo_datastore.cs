/*
 * Wraps a PowerBuilder datastore bound to the d_rs_chk_name_list DataObject, whose database error
 * and runtime error events keep the latest message in istr_err for callers to read after a call.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Datastore: d_rs_chk_name_list
/// </summary>
[PBGroup("nvo_datastore", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
[PBFieldInfoCollection(new object[] {"DataObject", "d_rs_chk_name_list", typeof(PBString)})]
public partial class c__nvo_datastore : PBDataStore
{
	[PBVariable(VariableTypeKind.Instance, "istr_err", null, "nvo_datastore", null, null, PBModifier.Public, "")]
	public PBString istr_err = PBString.DefaultValue;

	[PBEventToken((PBEventTokens)183)]
	[PBEvent("dberror")]
	public override PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row)
	{
		// istr_err is never cleared here, so it keeps the last message until another error
		// replaces it; the event returns 0 whatever the code.
		if((bool)(sqldbcode != (PBLong)new PBInt(0)))
		{
			istr_err = sqlerrtext;
		}
		return (PBLong)(new PBInt(0));
	}
	[PBEvent("create")]
	public override void create()
	{
		// The constructor event fires only after base creation, and the destructor event before
		// base destruction, so both handlers run while the base object is in place.
		base.create();
		this.TriggerEvent(new PBString("constructor"));
	}
	[PBEvent("destroy")]
	public override void destroy()
	{
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();
	}
	[PBEvent("error")]
	public override void error(PBUInt errornumber, [PBReadOnly] PBString errortext, [PBReadOnly] PBString errorwindowmenu, [PBReadOnly] PBString errorobject, [PBReadOnly] PBString errorscript, PBUInt errorline, ref PBExceptionActionValue action, ref PBAny returnvalue)
	{
		istr_err = errortext;
	}
	public c__nvo_datastore()
	{
		this._init();
	}
	public static explicit operator c__nvo_datastore(PBAny v)
	{
		if(v.Value is PBUnboundedAnyArray)
		{
			var _arr = (PBUnboundedAnyArray)v.Value;
			var o = new c__nvo_datastore();
			// The rebuilt datastore is returned only when FromUnboundedAnyArray gives a positive
			// result; otherwise the caller gets null rather than a partly filled object.
			if(o.FromUnboundedAnyArray(_arr) > 0)
			{
			    return o;
			}
			return null;
		}
		return (c__nvo_datastore)v.Value;
	}
}
