/*
 * Holds four string flags that each start as "N", plus create and destroy handlers that fire the
 * constructor and destructor events by name. An explicit conversion turns a PBAny into this type,
 * either by filling a new instance from an unbounded array of values or by casting the wrapped
 * value directly.
 */
using Sybase.PowerBuilder;

[PBGroupAttribute("nvo_interval_attrib", PBGroupType.UserObject, "c:\\devt\\elrilin\\belnenor\\velsavik.pbl", null)]
 public partial class c__nvo_interval_attrib : PBNonVisualObject
{
    [PBEventAttribute("create")]
    public override void create()
    {
        // The constructor event is raised by its name string, so any handler registered under
        // "constructor" runs when create is called.
        TriggerEvent(new PBString("constructor"));
    }
    [PBEventAttribute("destroy")]
    public override void destroy()
    {
        TriggerEvent(new PBString("destructor"));
    }
		
    /// <summary>
    /// Each flag is set to its own new PBString of "N".
    /// </summary>
    [PBVariable(VariableTypeKind.Instance, "is_excludesaturday", null, "nvo_interval_attrib", "N", typeof(PBString), PBModifier.None, "is_excludesaturday = 'N'")]
    public PBString is_excludesaturday = new PBString("N");
    
    [PBVariable(VariableTypeKind.Instance, "is_excludesunday", null, "nvo_interval_attrib", "N", typeof(PBString), PBModifier.None, "is_excludesunday = 'N'")]
    public PBString is_excludesunday = new PBString("N");
    
    [PBVariable(VariableTypeKind.Instance, "is_excludeholidays", null, "nvo_interval_attrib", "N", typeof(PBString), PBModifier.None, "is_excludeholidays = 'N'")]
    public PBString is_excludeholidays = new PBString("N");
    
    [PBVariable(VariableTypeKind.Instance, "is_excludespecialholidays", null, "nvo_interval_attrib", "N", typeof(PBString), PBModifier.None, "is_excludespecialholidays = 'N'")]
    public PBString is_excludespecialholidays = new PBString("N");
    
    public c__nvo_interval_attrib() 
    {
        _init();
    }
    
    public static explicit operator c__nvo_interval_attrib(PBAny v) 
    {
        if (v.Value is PBUnboundedAnyArray) 
        {
			PBUnboundedAnyArray arr = (PBUnboundedAnyArray)v.Value;
			c__nvo_interval_attrib ret = new c__nvo_interval_attrib();
			// A count of zero or less from FromUnboundedAnyArray makes the conversion yield null
			// rather than a partly filled instance.
			if (ret.FromUnboundedAnyArray(arr) > 0)
				return ret;
			else
				return null;
		} 
		else 
		{
			// A wrapped value of another type makes this cast throw InvalidCastException, while a
			// null value passes through as null.
			return (c__nvo_interval_attrib)v.Value;
		}
    }
}
