// Runtime stand-in (see README): COM objects. ConnectToNewObject finds the stand-in class that carries the ProgID.
namespace Sybase.PowerBuilder
{
	public class PBExtObject : PBNonVisualObject { }
	public class PBOleObject : PBExtObject
	{
		public bool Connected;
	}
	public class PBOmObject : PBOleObject { }
}
