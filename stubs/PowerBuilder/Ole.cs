// Runtime stand-in (see README): COM objects. ConnectToNewObject finds the stand-in class that carries the ProgID.
namespace Sybase.PowerBuilder
{
	public partial class PBOleObject : PBExtObject
	{
		public bool Connected;
	}
	public partial class PBOmObject : PBOleObject { }
}
