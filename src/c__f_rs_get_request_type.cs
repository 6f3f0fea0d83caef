/*
 * Looks up the display name of a request code within a service in sr_request_types and returns it
 * trimmed, falling back to the request code itself when the lookup does not succeed.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_request_type",(PBGroupType)5,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl",null)]
public class c__f_rs_get_request_type: PBFunction_Object {
[PBFunctionAttribute("f_rs_get_request_type", PBModifier.None, (PBFunctionType)4)]
 static public PBString f_rs_get_request_type(PBString a_service,PBString a_request){
	 PBLong rtn = PBLong.DefaultValue;
	 PBString s_service = PBString.DefaultValue;
	 PBString s_request = PBString.DefaultValue;
	 PBString s_return = PBString.DefaultValue;
	 PBString s_request_name = PBString.DefaultValue;
	
	
	 s_return=new PBString("");
	 s_service=a_service;
	 // Null inputs become empty strings before they are bound into the select.
	 if(PBSystemFunctions.IsNull(s_service)){
		 s_service=new PBString("");
	 }
	 s_request=a_request;
	 if(PBSystemFunctions.IsNull(s_request)){	
		 s_request=new PBString("");
	 }

 IPBValue[] selected = new IPBValue[] { s_request_name };
PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select request_name  " + "   from sr_request_types " + "   WHERE service_code = ", 
  "    AND request_code = ", " " },new IPBValue[] { s_service, s_request }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { s_service, s_request }, selected, new PBDataType[] { PBDataType.String }, c__traveller.GetCurrentApplication().sqlca);
   s_request_name=(PBString)selected[0];
   rtn=c__traveller.GetCurrentApplication().sqlca.SQLCode;
   // Any nonzero SQLCode, including no matching row, returns the request code unchanged, or '' if
   // it was null.
   if(rtn==new PBInt(0)){
       s_return=PBSystemFunctions.Trim(s_request_name);
   }else{
       s_return=s_request;
   }


return s_return;
}
}
