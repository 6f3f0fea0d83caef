/*
 * Stores one notes row in sr_comments for an action and reports the outcome as text. A new key
 * from f_set_othr_no becomes key_id, and the action id as a string becomes key_code. The officer
 * and the note text fill responsible_code and comment_txt. The insert runs with AutoCommit off and
 * is committed on SQLCode 0 or rolled back otherwise; AutoCommit is turned back on in both cases.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[ PBGroup( "f_rs_set_actn_notes", PBGroupType.Function,
    @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_actn_notes : PBFunction_Object
{
    [ PBFunction( "f_rs_set_actn_notes", 
        PBModifier.Public, PBFunctionType.Function)]
 public static PBString f_rs_set_actn_notes(PBLong a_act_id, PBString a_text, PBString officer)
 {
     PBLong l_return=PBLong.DefaultValue;
     PBLong l_act_id=PBLong.DefaultValue;
     PBLong l_othr_no=PBLong.DefaultValue;
     PBString	l_event_text=PBString.DefaultValue;
     PBString	l_class=PBString.DefaultValue;
     PBString	l_type=PBString.DefaultValue;
     PBString	l_officer=PBString.DefaultValue;
     PBString	l_mess=PBString.DefaultValue;
     PBString	l_text=PBString.DefaultValue;

     // key_date gets today's date with a zero time, while key_time gets today's date with the
     // current time of day.
     PBDateTime	l_current_dt_time=PBDateTime.DefaultValue;
     PBDateTime	l_today=PBDateTime.DefaultValue;

    //l_act_id = a_act_id
    l_act_id=a_act_id;

	//l_text = a_text
    l_text=a_text;

    //l_othr_no = f_set_othr_no()
    l_othr_no=c__f_set_othr_no.f_set_othr_no();

    //l_event_text = STRING(l_act_id)
    l_event_text=PBSystemFunctions.String((PBAny)l_act_id);

    //l_class = 'Y' /* traveller */
    l_class=new PBString("Y");

    //l_current_dt_time = DATETIME(TODAY())
    l_current_dt_time=PBSystemFunctions.DateTime((PBAny)PBSystemFunctions.Today());

    //l_today = DateTime(Today (), Now())
    l_today=PBSystemFunctions.DateTime(PBSystemFunctions.Today(),PBSystemFunctions.Now());
  
    //l_type = 'Notes'
    l_type=new PBString("Notes");

    //l_officer = officer
    l_officer=officer;

  
	  
	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

	 // The columns match the values in order; here key_class is always 'Y' and key_type is always
	 // 'Notes'.
	 PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_comments    (key_id,   key_code,   key_class,   key_date,   key_time,   key_type,   responsible_code,   comment_txt)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, l_othr_no, l_event_text, l_class, l_current_dt_time, l_today, l_type, l_officer, l_text), new IPBValue[]{l_othr_no,l_event_text,l_class,l_current_dt_time,l_today,l_type,l_officer,l_text}, c__traveller.GetCurrentApplication().sqlca);
    
    
    l_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;

    // Only SQLCode 0 counts as success; any other code, including a negative error, takes the
    // rollback branch and gets the failure message.
    if (l_return == new PBInt(0))
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

        l_mess = new PBString("Success");
	}
    else
	{
    	PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
       
		l_mess = new PBString("Failed to insert action comments");
	}

    // Callers get the text 'Success' or 'Failed to insert action comments', not the SQL code.
    return l_mess;

 }
}
