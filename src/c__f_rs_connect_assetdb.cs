/*
 * Builds a plain transaction object from section "AssetSys" of visiondb.ini. The folder of that
 * file comes from the AppPath registry value. No connection is opened here; the object is returned
 * configured but unconnected, with AutoCommit off.
 */
using Sybase.PowerBuilder;
using System;

[PBGroup("f_rs_connect_assetdb","c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl")]
public partial class c__f_rs_connect_assetdb: PBFunction_Object
{
	[PBFunction("f_rs_connect_assetdb")]
	public static PBTransaction f_rs_connect_assetdb ()
	{
		PBLong rtn=PBLong.DefaultValue;
		PBInt lvl=PBInt.DefaultValue;
		PBString sat=PBString.DefaultValue;
		PBString assetpath=PBString.DefaultValue;
		PBString pathKey=new PBString("HKEY_LOCAL_MACHINE\\SOFTWARE\\Elrilin");
		PBString valueKey=new PBString("AppPath");
		PBString path=PBString.DefaultValue;
		PBTransaction tAssetTransObjNew=null;

		tAssetTransObjNew=(PBTransaction)((IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).CreateInstance(typeof(PBTransaction));
		tAssetTransObjNew.DBMS=new PBString("ODBC");
		// RegistryGet returns 1 on success. Any other return value is treated as failure and
		// empties path, so the INI lookup does not run on a value that was never read.
		rtn=(PBLong)Sybase.PowerBuilder.PBSystemFunctions.RegistryGet(pathKey,valueKey,new PBRegistryValueTypeValue(PBRegistryValueType.String),ref path);
		if (rtn!=(PBLong)new PBInt(1))
		{
			path=new PBString("");
		}
		lvl=(PBInt)PBSystemFunctions.Len(path);
		// Keeps the first Len(path) minus 9 characters and drops the last nine. For example, a
		// 20-character AppPath keeps characters 1 to 11, and visiondb.ini is appended directly to
		// them.
		path=PBSystemFunctions.Mid(path,(PBLong)new PBInt(1),(PBLong)lvl-(PBLong)new PBInt(9));
		assetpath=path+new PBString("visiondb.ini");
		sat=new PBString("AssetSys");
		tAssetTransObjNew.AutoCommit=new PBBoolean(false);
		tAssetTransObjNew.LogID=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("LogID"),new PBString(" "));
		tAssetTransObjNew.LogPass=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("LogPass"),new PBString(" "));
		// Replaces the "ODBC" set above. ProfileString falls back to " " when the key is missing,
		// so DBMS then ends up as a single space.
		tAssetTransObjNew.DBMS=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DBMS"),new PBString(" "));
		tAssetTransObjNew.Database=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DataBase"),new PBString(" "));
		tAssetTransObjNew.ServerName=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("ServerName"),new PBString(" "));
		tAssetTransObjNew.DBParm=Sybase.PowerBuilder.PBSystemFunctions.ProfileString(assetpath,sat,new PBString("DBParm"),new PBString(" "));
		return tAssetTransObjNew;
	}

	public c__f_rs_connect_assetdb()
	{
	}
}
