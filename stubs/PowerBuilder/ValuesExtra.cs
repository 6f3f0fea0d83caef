// Runtime stand-in (see README): smaller pieces of the value types' surface.
namespace Sybase.PowerBuilder
{
	public sealed partial class PBInt
	{
		public static PBInt Zero => new PBInt(0);
		public static PBInt One => new PBInt(1);
	}


	public sealed partial class PBDataType
	{
		// The SQL data types the generated code names: character data is text, integer data a long.
		public static explicit operator PBDataType(DataType t) => t == DataType.INTEGER ? PBLong : PBString;
	}

}
