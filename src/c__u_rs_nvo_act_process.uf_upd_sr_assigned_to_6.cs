using System.ComponentModel;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Web;

    public partial class c__u_rs_nvo_act_process : PBNonVisualObject
    {
    	[PBFunction("uf_upd_sr_assigned_to_6" , PBModifier.Public, PBFunctionType.Local)]  // Local functions are converted to virtual C# members.
        public virtual PBLong uf_upd_sr_assigned_to_6(PBLong a_act_id, PBString a_no)
        {
        	// Returns the update's SQLCode when it failed, else the commit's, so 0 means success
        	// and a negative value means an error.
        	PBLong ll_ret = PBLong.DefaultValue;
        
        	// Statements
        	// Start - too many cursors
        	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
        	// End - too many cursors
        	PBSQL.Update(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "update sr_assigned_to " 
        		+ "   SET in_time_ind = ", "    WHERE action_id = ", " " }, new IPBValue[] { a_no, a_act_id }), new IPBValue[] { a_no, a_act_id }, c__traveller.GetCurrentApplication().sqlca);
        	ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        	
        	// A failed update is rolled back and its SQLCode is returned; otherwise the commit
        	// runs, even if the update matched no rows.
        	if (ll_ret < new PBLong(0))
        	{
        		PBSQL.Rollback(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        	}
        	else
        	{
        		PBSQL.Commit(PBSession.CurrentSession.rtthis, c__traveller.GetCurrentApplication().sqlca);
        		// The caller then sees the commit result.
        		ll_ret = c__traveller.GetCurrentApplication().sqlca.SQLCode;
        	}
        	
        	// Start - too many cursors
        	c__traveller.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
        	// End - too many cursors
        
        	return ll_ret;
        }
	}
