/*
 * Replaces the stored text of one action. It deletes every sr_action_text row for the action id
 * and commits that delete. It then trims the text and writes it back as numbered parts of at most
 * 250 characters, committing each insert on its own. AutoCommit is switched off around each
 * statement and turned back on afterwards.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

[ PBGroup( "f_rs_set_action_text", PBGroupType.Function,
    @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__f_rs_set_action_text : PBFunction_Object
{
    [ PBFunction( "f_rs_set_action_text", 
        PBModifier.Public, PBFunctionType.Function)]
 public static void f_rs_set_action_text(PBLong a_act_id, PBString a_text)
 {
     
     PBLong l_act_id=PBLong.DefaultValue;
     PBInt l_counter=PBInt.DefaultValue;
     
     PBInt l_part_len=PBInt.DefaultValue;
     
     PBInt l_start=PBInt.DefaultValue;
     PBInt l_end=PBInt.DefaultValue;
     
    PBString	l_text=PBString.DefaultValue;
    PBString	l_part=PBString.DefaultValue;
    PBString	l_loop=PBString.DefaultValue;

     
    l_text=a_text;
    l_act_id=a_act_id;

    //DELETE FROM sr_action_text 
    // WHERE (sr_action_text.action_id = :l_act_id );

	 c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

	 // The delete and its commit run before the text is checked, so null or blank text leaves the
	 // action with no text rows.
	 PBSQL.Delete(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"delete from sr_action_text WHERE (action_id = ", ")"}, l_act_id), new IPBValue[]{l_act_id}, c__traveller.GetCurrentApplication().sqlca);

    PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

	 c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);

    //l_text = TRIM(a_text)
    l_text=PBSystemFunctions.Trim(l_text);

    //l_part_len = LEN(l_text)
	 l_part_len=(PBInt)(PBSystemFunctions.Len(l_text));
    //IF l_part_len < 1 OR ISNULL(a_text) THEN RETURN
    if(l_part_len < new PBInt(1) || PBSystemFunctions.IsNull(a_text))
        return;

	l_counter=new PBInt(0);
    l_start=new PBInt(1);
    l_loop=new PBString("Y");
    // Example for 600 characters after trimming: the parts cover characters 1–250, 251–500 and
    // 501–600, and are numbered 1, 2 and 3.
    while(l_loop == new PBString("Y"))
    {
        // l_end holds a length for Mid, not an end position: 250 for a full part, or the count of
        // remaining characters for the last part.
        l_end=(PBInt)(l_start + new PBInt(249));
        if (l_end > l_part_len) {
            l_end=(PBInt)(l_part_len-l_start+new PBInt(1));
            l_loop=new PBString("N");
        }
        else
            l_end=new PBInt(250);

        l_part = PBSystemFunctions.Mid( l_text, l_start, l_end );

        l_counter=(PBInt)(l_counter+new PBInt(1));
        l_start=(PBInt)(l_start+l_end);

	 c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);

	 PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[]{"insert INTO sr_action_text    (action_id,   part_no,   part_text)   VALUES (", ",   ", ",   ", ")"}, l_act_id, l_counter, l_part), new IPBValue[]{l_act_id,l_counter,l_part}, c__traveller.GetCurrentApplication().sqlca);

	// On a failed insert the function returns without a rollback, so parts already committed stay
	// and later parts are not written.
	if (c__traveller.GetCurrentApplication().sqlca.SQLCode < new PBLong(0)) {
		c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
		return;
	}

	PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);

	 c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
    }

    return;

 }
}
