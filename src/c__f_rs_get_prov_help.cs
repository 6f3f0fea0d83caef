/*
 * Builds the help text for a service by reading its help parts from sr_serv_prov_hlp through a
 * cursor and joining them in part_no order. Only rows whose area and subarea codes are 'ALL' are
 * read, and the joined text and document name are returned in a c__st_rs_help_ret.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[PBGroupAttribute("f_rs_get_prov_help",(PBGroupType)5,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl",null)]
public class c__f_rs_get_prov_help: PBFunction_Object {
[PBFunctionAttribute("f_rs_get_prov_help", PBModifier.None, (PBFunctionType)4)]
 static public c__st_rs_help_ret f_rs_get_prov_help(PBString a_service,PBString a_area,PBString a_subarea){
	 PBString s_part_text = PBString.DefaultValue;
	 PBString s_help_text = PBString.DefaultValue;
	 PBString s_doc_name = PBString.DefaultValue;
	 PBLong rtn = PBLong.DefaultValue;
	 c__st_rs_help_ret s_help = (c__st_rs_help_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_help_ret));
	 DBCursor c1 = null;

	// Starts empty so that parts can be appended; with no matching rows the returned text stays
	// empty.
	s_help_text=new PBString("");
   c1 = new DBCursor("__DBVARPrefix_c1",new string[] { "   select part_text,doc_name " + "   from sr_serv_prov_hlp " + "   where service_code = ", 
	"    and area_code = 'ALL' " + "   and subarea_code = 'ALL' " + "   order by service_code,area_code,subarea_code,part_no asc " },new IPBValue[] { a_service }, c__traveller.GetCurrentApplication().sqlca);
   if(c1==null){
		c1 = new DBCursor("__DBVARPrefix_c1",new string[] { "   select part_text,doc_name " + "   from sr_serv_prov_hlp " + "   where service_code = ", 
		"    and area_code = 'ALL' " + "   and subarea_code = 'ALL' " + "   order by service_code,area_code,subarea_code,part_no asc " },new IPBValue[] { a_service }, c__traveller.GetCurrentApplication().sqlca);
   }
PBSQL.Open(PBSession.CurrentSession.rtthis, c1);
  // rtn begins at the PBLong default of zero, so the loop runs at least once and ends when a fetch
  // sets a nonzero SQLCode, such as at end of rows.
  for (; rtn == new PBInt(0);) {
		IPBValue[] fetched = new IPBValue[] { s_part_text, s_doc_name };
		PBSQL.Fetch(PBSession.CurrentSession.rtthis, c1, new DBStatement(new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false) }, (DBFetchDirection)1), new PBDataType[] { PBDataType.String, PBDataType.String }, fetched);
		s_part_text=(PBString)fetched[0];
		s_doc_name=(PBString)fetched[1];
   rtn=c__traveller.GetCurrentApplication().sqlca.SQLCode;
  // The check comes before appending, so a fetch that finds no row adds nothing.
  if(rtn!=new PBInt(0)){break;}
  // In PowerBuilder a null part would make the whole concatenation null, so it is treated as
  // empty: parts 'Call ', null, 'us' give 'Call us'.
  if(PBSystemFunctions.IsNull(s_part_text)){
   s_part_text=new PBString("");
  }
  s_help_text=s_help_text+s_part_text;
  }
	


  PBSQL.Close(PBSession.CurrentSession.rtthis,c1);
	s_help.s_help_text=s_help_text;
	// Each fetch writes s_doc_name, so with several rows it holds the value from the last row
	// fetched.
	s_help.s_doc_name=s_doc_name;
	
return s_help;
}
}
