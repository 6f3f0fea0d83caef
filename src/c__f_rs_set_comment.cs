/*
 * Records a comment against a key and then logs a matching event. One sr_comments row is inserted
 * with a new key from f_set_othr_no and the caller's key as key_code. The row also holds the given
 * class, type, officer and text, plus today's date and date-time, and it is committed only if the
 * insert succeeded. An event structure is then filled with the numeric form of the key, the class,
 * type 'Comment', the text and the officer, and passed to f_set_event_entry. The SQL code of the
 * insert is returned, or the code of the commit when the commit ran.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[ PBGroup( "f_rs_set_comment", PBGroupType.Function,
    @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_comment : PBFunction_Object
{
    [ PBFunction( "f_rs_set_comment", 
        PBModifier.Public, PBFunctionType.Function)]
 public static PBLong f_rs_set_comment(PBString a_key, PBString a_class, PBString a_type, PBString a_text, PBString a_officer)
 {
     
     PBLong l_return=PBLong.DefaultValue;
     PBLong l_othr_no=PBLong.DefaultValue;
     PBString	l_event_text=PBString.DefaultValue;
     PBString	l_class=PBString.DefaultValue;
     PBString	l_type=PBString.DefaultValue;
     PBString	l_officer=PBString.DefaultValue;
     PBString	l_text=PBString.DefaultValue;
     PBString	l_description=PBString.DefaultValue;
     PBString	l_mess=PBString.DefaultValue;
     PBDate	l_current_date=PBDate.DefaultValue;
     PBTime	l_current_time=PBTime.DefaultValue;
     PBDateTime	l_current_dt=PBDateTime.DefaultValue;
     PBDateTime	l_current_dt_time=PBDateTime.DefaultValue;

     c__st_event_ret l_event= (c__st_event_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_event_ret));
     
     c__st_rs_code_ret l_code=(c__st_rs_code_ret)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_rs_code_ret));
    
     //Assignment of Variables
    l_event_text = a_key;

    //l_class = a_class
    l_class = a_class;

    //l_type = a_type
    l_type = a_type;

    //l_text = a_text
    l_text = a_text;

    //l_officer = a_officer
    l_officer = a_officer;

    //l_othr_no = f_set_othr_no()
    l_othr_no = c__f_set_othr_no.f_set_othr_no();

    //l_current_date = TODAY()
    l_current_date = PBSystemFunctions.Today();

    //l_current_time = NOW()
    l_current_time = PBSystemFunctions.Now();

    //l_current_dt = DATETIME(l_current_date) /* convert date to datetime */
    l_current_dt = PBSystemFunctions.DateTime((PBAny)l_current_date);

    //l_current_dt_time = DATETIME(l_current_date, l_current_time)
    l_current_dt_time = PBSystemFunctions.DateTime(l_current_date,l_current_time);

    
    // AutoCommit stays off for the insert and its commit, and it is set back on afterwards
    // whatever the result.
    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

	 PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_comments    (key_id,   key_code,   key_class,   key_date,   key_time,   key_type,   responsible_code,   comment_txt)   VALUES (", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ",   ", ")"}, l_othr_no, l_event_text, l_class, l_current_dt, l_current_dt_time, l_type, l_officer, l_text), new IPBValue[]{l_othr_no,l_event_text,l_class,l_current_dt,l_current_dt_time,l_type,l_officer,l_text}, c__traveller.GetCurrentApplication().sqlca);

    
    l_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    // The commit runs only if the insert succeeded; otherwise the insert's result is returned.
    if (l_return == new PBLong(0))
    {
    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
	l_return = c__traveller.GetCurrentApplication().sqlca.SQLCode;
    }

    c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

    //l_event.s_key_id 	= Long(a_key)
    l_othr_no = PBSystemFunctions.Long((PBAny)l_event_text);


    //l_event.s_key_id 	= Long(a_key)
    l_event.s_key_id.AssignFrom(l_othr_no);

    //l_event.s_class = a_class
    l_event.s_class = a_class;

    //l_event.s_type 	= 'Comment'
    l_event.s_type = new PBString("Comment");

    // Looks up the description for code number 6 with the officer as the first key; the result is
    // kept only in l_description.
    l_code.s_code_no = new PBInt(6);
    l_code.s_key1 =a_officer;
    l_description = c__f_rs_get_code_desc.f_rs_get_code_desc(l_code);

    //l_event.s_desc 	= a_text
    l_event.s_desc = a_text;

    //l_event.s_officer = a_officer
    l_event.s_officer = a_officer;

    // The event is logged even when the insert failed, so an event can exist without its comment
    // row.
    c__f_set_event_entry.f_set_event_entry(l_event);

    // Zero means the comment was stored and committed; any other value comes from the insert or
    // the commit.
    return  l_return;

 }
}
