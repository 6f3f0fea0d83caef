/*
 * Assembles a readable description of a service request. It looks up the service, request and
 * optional function names through the sibling lookup functions and joins them with " - "
 * separators.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
[Sybase.PowerBuilder.PBGroup("f_rs_get_srf_desc", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public class c__f_rs_get_srf_desc : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunction("f_rs_get_srf_desc", PBModifier.Public, PBFunctionType.Function)]
	public static Sybase.PowerBuilder.PBString f_rs_get_srf_desc(Sybase.PowerBuilder.PBString a_service, Sybase.PowerBuilder.PBString a_request, Sybase.PowerBuilder.PBString a_function)
	{
		PBString l_service_desc = PBString.DefaultValue;
		PBString l_request_desc = PBString.DefaultValue;
		PBString l_function_desc = PBString.DefaultValue;
		PBString l_service = PBString.DefaultValue;
		PBString l_request = PBString.DefaultValue;
		PBString l_function = PBString.DefaultValue;
		PBString l_irDesc = PBString.DefaultValue;
		l_service = a_service;
		l_request = a_request;
		l_function = a_function;
		if ( (bool) (PBSystemFunctions.IsNull( l_function )) )
		{
			l_function = new PBString("");
		}
		l_service_desc = c__f_rs_get_service_type.f_rs_get_service_type(  l_service );
		// Each lookup result that comes back null is replaced by an empty string, because a null
		// operand would make the whole concatenated description null.
		if ( (bool) (PBSystemFunctions.IsNull( l_service_desc )) )
		{
			l_service_desc = new PBString("");
		}
		l_request_desc = c__f_rs_get_request_type.f_rs_get_request_type(  l_service,  l_request );
		if ( (bool) (PBSystemFunctions.IsNull( l_request_desc )) )
		{
			l_request_desc = new PBString("");
		}
		// With no function the result has two parts, for example Water - Leak. Otherwise the
		// function name is looked up with all three codes and added as a third part, as in Water -
		// Leak - Repair.
		if ( (bool) (PBSystemFunctions.IsNull( l_function ) | l_function == "") )
		{
			l_irDesc = l_service_desc + new PBString(" - ") + l_request_desc;
		}
		else
		{
			l_function_desc = c__f_rs_get_function_type.f_rs_get_function_type(  l_service,  l_request,  l_function );
			if ( (bool) (PBSystemFunctions.IsNull( l_function_desc )) )
			{
				l_function_desc = new PBString("");
			}
			l_irDesc = l_service_desc + new PBString(" - ") + l_request_desc + new PBString(" - ") + l_function_desc;
		}
		return (l_irDesc);
    }

	public c__f_rs_get_srf_desc()
	{
	}
}
