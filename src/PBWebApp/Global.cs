/*
 * Declares an empty web global class that takes everything from WebGlobal.
 */
using PBWebApp;

namespace PBWebApp {
	public class Global : Sybase.PowerBuilder.Web.WebGlobal
	{
	}

}
