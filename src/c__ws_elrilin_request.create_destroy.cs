/*
 * Wires a PowerBuilder non-visual user object into the runtime's lifecycle: creation raises its
 * constructor event, destruction raises its destructor event, and a PBAny can be turned back into
 * the object.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Reflect;

[PBGroup("ws_elrilin_request", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\elrilin_request_ws.pbl", null)]
public partial class c__ws_elrilin_request:PBNonVisualObject
{
	[PBEvent("create")]
	public override void create()
	{
		base.create();
		// The constructor event runs only after the base create, so script code sees a fully
		// created object.
		this.TriggerEvent(new PBString("constructor"));

	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		// Destructor runs before the base destroy, while the object is still usable.
		this.TriggerEvent(new PBString("destructor"));
		base.destroy();

	}

	public c__ws_elrilin_request()
	{
		this._init();
	}

	public static explicit operator c__ws_elrilin_request(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray a = (PBUnboundedAnyArray) v.Value;
			c__ws_elrilin_request s = new c__ws_elrilin_request();
			// A positive return counts as a successful fill from the array; otherwise the cast
			// yields null.
			if (s.FromUnboundedAnyArray(a)>0)
				return s;
			else
				return null;
		}
		return (c__ws_elrilin_request) v.Value;
	}
}
