using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[ PBGroup( "f_rs_set_addr_no", PBGroupType.Function,
    @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_addr_no : PBFunction_Object
{
    [ PBFunction( "f_rs_set_addr_no", 
        PBModifier.Public, PBFunctionType.Function)]
 public static PBLong f_rs_set_addr_no()
 {

     
     PBLong l_return=PBLong.DefaultValue;
     PBLong l_othr_no=PBLong.DefaultValue;
     PBLong l_othr_no_next=PBLong.DefaultValue;
   

    //SELECT next_address_id INTO :l_othr_no
    // FROM sr_parameters;

    IPBValue[] l_select_out = new IPBValue[]{l_othr_no};
	PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[]{ "select next_address_id     from sr_parameters " }, (IPBValue[])null), new DBOutputVarInfo[]{new DBOutputVarInfo(false)}), null, l_select_out, new PBDataType[]{PBDataType.PBLong}, c__traveller.GetCurrentApplication().sqlca);
    l_othr_no=(PBLong)l_select_out[0];
    

    //l_return = sqlca.SQLCode;
    l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;

    //IF l_return = 0 THEN
    if(l_return == new PBInt(0))
    {        
        //l_othr_no_next = l_othr_no + 1

        l_othr_no_next=(PBLong)(l_othr_no+new PBInt(1));

		 // The WHERE on the old value makes the update change nothing if another caller has
		 // already moved the counter on, so two callers cannot both advance from the same value.
		 // That update finds no row (SQLCode 100), and the number is then read again.
		 PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"update sr_parameters    SET next_address_id = ", "    WHERE next_address_id = ", " "}, l_othr_no_next, l_othr_no), new IPBValue[]{l_othr_no_next,l_othr_no}, c__traveller.GetCurrentApplication().sqlca);
    
        l_return=c__traveller.GetCurrentApplication().sqlca.SQLCode;

        if(l_return == new PBInt(100)){
	    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	    return f_rs_set_addr_no();
        }

        if(l_return == new PBInt(0)){
	    // When the read fails, neither commit nor rollback runs and the returned number is
	    // whatever the select left in the variable.
	    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }
		else{
	    PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        }	
	}
    
	//return an othr_no
    return l_othr_no;
 }
}
