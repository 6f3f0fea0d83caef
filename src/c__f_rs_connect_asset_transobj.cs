/*
 * Builds a transaction object of the asset subclass, set to ODBC with AutoCommit off. It fills the
 * login and connection fields from section "AssetSys" of an INI file at a fixed path. No
 * connection is opened here; the object is returned configured but unconnected.
 */
using Sybase.PowerBuilder;

[PBGroup("f_rs_connect_asset_transobj","c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__f_rs_connect_asset_transobj: PBFunction_Object
{
	[PBFunction("f_rs_connect_asset_transobj")]
	public static PBTransaction f_rs_connect_asset_transobj ()
	{
		PBString sat=PBString.DefaultValue;
		PBString assetpath=PBString.DefaultValue;
		c__u_nvo_asset_trans_object tAssetTransObjNew =null;
		tAssetTransObjNew =(c__u_nvo_asset_trans_object)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(c__u_nvo_asset_trans_object));

		tAssetTransObjNew.DBMS=new PBString("ODBC");
		assetpath=new PBString("c:\\visiondb.ini");
		sat=new PBString("AssetSys");
		// With AutoCommit off, the caller must commit or roll back explicitly once the object is
		// connected.
		tAssetTransObjNew.AutoCommit=new PBBoolean(false);
		// ProfileString returns the default, a single space, when the file, the section or the key
		// is missing. In that case each field is set to " " rather than left empty.
		tAssetTransObjNew.LogID=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("LogID"),new PBString(" "));
		tAssetTransObjNew.LogPass=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("LogPass"),new PBString(" "));
		// This replaces the "ODBC" assigned earlier. If the INI has no DBMS key, DBMS becomes " ".
		tAssetTransObjNew.DBMS=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DBMS"),new PBString(" "));
		tAssetTransObjNew.Database=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DataBase"),new PBString(" "));
		tAssetTransObjNew.ServerName=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("ServerName"),new PBString(" "));
		tAssetTransObjNew.DBParm=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DBParm"),new PBString(" "));
		return tAssetTransObjNew;
	}

	public c__f_rs_connect_asset_transobj()
	{
	}
}
