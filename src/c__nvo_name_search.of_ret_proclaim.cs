/*
 * Searches the nucname table for people or companies that match the supplied search fields and
 * appends each match as a row of dw_comp_list. of_ret_proclaim normalises each non-empty field,
 * builds one LIKE condition per field, and joins the conditions with AND under a fixed SELECT. It
 * runs that SELECT through dw_list on the proptransobj transaction. It then copies each result row
 * into dw_comp_list, tagging each copied row with origin values. If every field is empty, it
 * returns before any query and leaves dw_comp_list unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using Sybase.PowerBuilder;

[PBGroup("nvo_name_search",PBGroupType.UserObject,"c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl",null)]
public partial class c__nvo_name_search : PBNonVisualObject
{
	/// <summary>
	/// Transaction that dw_list is bound to before its SQL is set and run.
	/// </summary>
	[PBVariable(VariableTypeKind.InstanceVariable,"proptransobj",null,"nvo_name_search",null,null,PBModifier.None,"")] 
	public Sybase.PowerBuilder.PBTransaction proptransobj;
	/// <summary>
	/// Destination list; rows are appended with InsertRow(0) and never cleared here, so matches add
	/// to whatever rows it already holds.
	/// </summary>
	[PBVariable(VariableTypeKind.InstanceVariable,"dw_comp_list",null,"nvo_name_search",null,null,PBModifier.None,"")] 
	public c__nvo_datastore dw_comp_list;
	/// <summary>
	/// Working datastore whose SELECT is replaced on each call and whose retrieved rows are copied
	/// into dw_comp_list.
	/// </summary>
	[PBVariable(VariableTypeKind.InstanceVariable,"dw_list",null,"nvo_name_search",null,null,PBModifier.None,"")] 
	public c__nvo_datastore dw_list;
	[PBFunction("of_ret_proclaim",PBModifier.None,PBFunctionType.Local)]
	public virtual void of_ret_proclaim(c__name_search a_params)
	{
		PBLong  li_new_row_num=PBLong.DefaultValue;
		PBLong  li_cnt=PBLong.DefaultValue;
		PBLong  ll_i=PBLong.DefaultValue;
		PBLong  ll_name_ctr=PBLong.DefaultValue;
		PBString  ls_surname=PBString.DefaultValue;
		PBString  ls_nametype=PBString.DefaultValue;
		PBString  ls_given=PBString.DefaultValue;
		PBString  ls_sql=PBString.DefaultValue;
		PBString  ls_topline=PBString.DefaultValue;
		PBString  ls_midline=PBString.DefaultValue;
		PBString  ls_initials=PBString.DefaultValue;
		PBString  ls_title=PBString.DefaultValue;
		PBString  ls_sqloption=PBString.DefaultValue;
		PBString  ls_company_name=PBString.DefaultValue;
		PBString  ls_email=PBString.DefaultValue;
		PBString  ls_telephone=PBString.DefaultValue;
		PBString  ls_mobile=PBString.DefaultValue;
		PBString  ls_work_phone=PBString.DefaultValue;
		c__name_search lstr_params=(c__name_search)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__name_search));
		// All search values below are read from lstr_params.
		lstr_params=(c__name_search)PBSystemFunctions.PBClone(a_params);
		
		// Null and empty are treated alike: either yields "" and no condition. Otherwise WordCap
		// sets the case and of_fix_quotes processes the text before it is placed inside a quoted
		// SQL literal.
		if((bool)(PBSystemFunctions.IsNull(lstr_params.surname) | (bool)(lstr_params.surname == (PBString)"")))
		{
			ls_surname=(PBString)"";
		}
		else
		{
			ls_surname=PBSystemFunctions.WordCap(lstr_params.surname);
			ls_surname=of_fix_quotes(ls_surname);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.given_names) | (bool)(lstr_params.given_names == (PBString)"")))
		{
			ls_given=(PBString)"";
		}
		else
		{
			ls_given=PBSystemFunctions.WordCap(lstr_params.given_names);
			ls_given=of_fix_quotes(ls_given);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.initials) | (bool)(lstr_params.initials == (PBString)"")))
		{
			ls_initials=(PBString)"";
		}
		else
		{
			ls_initials=PBSystemFunctions.WordCap(lstr_params.initials);
			ls_initials=of_fix_quotes(ls_initials);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.pref_title) | (bool)(lstr_params.pref_title == (PBString)"")))
		{
			ls_title=(PBString)"";
		}
		else
		{
			ls_title=PBSystemFunctions.WordCap(lstr_params.pref_title);
			ls_title=of_fix_quotes(ls_title);
		}
		
		// ls_company_name stays "" throughout; the company_name parameter is held in ls_nametype
		// instead.
		ls_company_name=(PBString)"";
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.company_name) | (bool)(lstr_params.company_name == (PBString)"")))
		{
			ls_nametype=(PBString)"";
		}
		else
		{
			ls_nametype=PBSystemFunctions.WordCap(lstr_params.company_name);
			ls_nametype=of_fix_quotes(ls_nametype);
		}
		
		// Email and phone values get of_fix_quotes but no WordCap, so their case and spacing are
		// kept as entered.
		if((bool)(PBSystemFunctions.IsNull(lstr_params.email_address) | (bool)(lstr_params.email_address == (PBString)"")))
		{
			ls_email=(PBString)"";
		}
		else
		{
			ls_email=of_fix_quotes(lstr_params.email_address);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.telephone) | (bool)(lstr_params.telephone == (PBString)"")))
		{
			ls_telephone=(PBString)"";
		}
		else
		{
			ls_telephone=of_fix_quotes(lstr_params.telephone);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.mobile_no) | (bool)(lstr_params.mobile_no == (PBString)"")))
		{
			ls_mobile=(PBString)"";
		}
		else
		{
			ls_mobile=of_fix_quotes(lstr_params.mobile_no);
		}
		
		if((bool)(PBSystemFunctions.IsNull(lstr_params.work_phone) | (bool)(lstr_params.work_phone == (PBString)"")))
		{
			ls_work_phone=(PBString)"";
		}
		else
		{
			ls_work_phone=of_fix_quotes(lstr_params.work_phone);
		}
		
		// Fixed column list and FROM clause; the conditions built below follow directly after
		// WHERE.
		ls_topline=(PBString)"SELECT  nucname.name_ctr,nucname.name,nucname.given_names,"+(PBString)"nucname.title_desc,nucname.home_phone,"+(PBString)" nucname.work_phone,nucname.mobile_phone,nucname.fax_phone, "+(PBString)"nucname.name_type_desc,nucname.email_address"+(PBString)" FROM nucname WHERE ";
		ls_midline=(PBString)"";
		ls_sqloption=(PBString)"";

if((bool)(ls_surname != (PBString)""))
{
		ls_midline=ls_midline+(PBString)"nucname.name like "+(PBString)"'"+ls_surname+(PBString)"%' AND ";
}

if((bool)(ls_given != (PBString)""))
{
		ls_midline=ls_midline+(PBString)"nucname.given_names like "+(PBString)"'"+ls_given+(PBString)"%' AND ";
}

if((bool)(ls_initials != (PBString)""))
{
		// Initials are matched as a prefix of given_names, the same column the given-name search
		// uses. Both conditions must hold when both fields are filled.
		ls_midline=ls_midline+(PBString)"nucname.given_names like "+(PBString)"'"+ls_initials+(PBString)"%' AND ";
}

if((bool)(ls_title != (PBString)""))
{
		ls_midline=ls_midline+(PBString)"nucname.title_desc like "+(PBString)"'"+ls_title+(PBString)"%' AND ";
}

if((bool)(ls_nametype != (PBString)""))
{
		// The company name is matched against nucname.name, the same column as the surname, as a
		// prefix.
		ls_midline=ls_midline+(PBString)"nucname.name like "+(PBString)"'"+ls_nametype+(PBString)"%' AND ";
}

if((bool)(ls_email != (PBString)""))
{
		// Unlike the other fields, email has a leading % as well, so it matches anywhere in the
		// address rather than only at the start.
		ls_midline=ls_midline+(PBString)"nucname.email_address like "+(PBString)"'%"+ls_email+(PBString)"%' AND ";
}

if((bool)(ls_telephone != (PBString)""))
{
		// A phone value matches if any of the four phone columns, with spaces removed, starts with
		// it. The entered value itself is not stripped, so "01234" finds a stored "01 234 567",
		// but "01 234" does not.
		ls_midline=ls_midline+(PBString)"(replace(nucname.home_phone,' ','') like "+(PBString)"'"+ls_telephone+(PBString)"%' OR "+(PBString)"replace(nucname.work_phone,' ','') like "+(PBString)"'"+ls_telephone+(PBString)"%' OR "+(PBString)"replace(nucname.mobile_phone,' ','') like "+(PBString)"'"+ls_telephone+(PBString)"%' OR "+(PBString)"replace(nucname.fax_phone,' ','') like "+(PBString)"'"+ls_telephone+(PBString)"%') AND ";
}

if((bool)(ls_mobile != (PBString)""))
{
		ls_midline=ls_midline+(PBString)"(replace(nucname.home_phone,' ','') like "+(PBString)"'"+ls_mobile+(PBString)"%' OR "+(PBString)"replace(nucname.work_phone,' ','') like "+(PBString)"'"+ls_mobile+(PBString)"%' OR "+(PBString)"replace(nucname.mobile_phone,' ','') like "+(PBString)"'"+ls_mobile+(PBString)"%' OR "+(PBString)"replace(nucname.fax_phone,' ','') like "+(PBString)"'"+ls_mobile+(PBString)"%') AND ";
}

if((bool)(ls_work_phone != (PBString)""))
{
		ls_midline=ls_midline+(PBString)"(replace(nucname.home_phone,' ','') like "+(PBString)"'"+ls_work_phone+(PBString)"%' OR "+(PBString)"replace(nucname.work_phone,' ','') like "+(PBString)"'"+ls_work_phone+(PBString)"%' OR "+(PBString)"replace(nucname.mobile_phone,' ','') like "+(PBString)"'"+ls_work_phone+(PBString)"%' OR "+(PBString)"replace(nucname.fax_phone,' ','') like "+(PBString)"'"+ls_work_phone+(PBString)"%') AND ";
}

// With no search value at all, the method returns before any SQL is built or run, and no rows are
// added.
if((bool)(ls_surname == (PBString)"" & ls_given == (PBString)"" & ls_initials == (PBString)"" & ls_title == (PBString)"" & ls_company_name == (PBString)"" & ls_nametype == (PBString)"" & ls_telephone == (PBString)"" & ls_mobile == (PBString)"" & ls_work_phone == (PBString)"" & ls_email == (PBString)""))
{
		ls_sqloption=(PBString)"";
		return;
}

// Mid is 1-based, so starting at Len-4 and taking 5 characters gives the last five. For "a AND "
// (length 6), Mid(…, 2, 5) is " AND ", and Mid(…, 1, 1) keeps "a".
if((bool)(PBSystemFunctions.Mid(ls_midline,PBSystemFunctions.Len(ls_midline) - (PBLong)new PBInt(4),(PBLong)new PBInt(5)) == (PBString)" AND "))
{
		ls_sqloption=PBSystemFunctions.Mid(ls_midline,(PBLong)new PBInt(1),PBSystemFunctions.Len(ls_midline) - (PBLong)new PBInt(5));
}
else
{
		ls_sqloption=ls_midline;
}

		// Sorting by name, given names, then name_ctr gives a fixed order even when names repeat.
		ls_sql=ls_topline+ls_sqloption+(PBString)" ORDER BY nucname.name ASC,nucname.given_names ASC,nucname.name_ctr ASC";
		
		// SetTransObject comes after the DataObject assignment, because assigning a DataObject
		// drops the datastore's transaction binding. SetSQLSelect then replaces the object's
		// SELECT before Retrieve runs it.
		dw_list.DataObject=PBSystemFunctions.Lower((PBString)"d_rs_chk_pname_list");
        dw_list.SetTransObject(proptransobj);
        li_cnt=(PBLong)dw_list.SetSQLSelect(ls_sql);
        dw_list.Retrieve();

		// DataWindow rows are numbered from 1, so the loop runs from 1 to RowCount inclusive.
		if((bool)(dw_list.RowCount() > (PBLong)new PBInt(0)))
		{
			ll_i=(PBLong)new PBInt(1);
			while((bool)(ll_i <= dw_list.RowCount()))
			{
				li_new_row_num=dw_comp_list.InsertRow((PBLong)new PBInt(0));
				
				dw_comp_list.SetItem(li_new_row_num,(PBString)"surname",dw_list.GetItemString(ll_i,(PBString)"name"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"given_names",dw_list.GetItemString(ll_i,(PBString)"given_names"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"title",dw_list.GetItemString(ll_i,(PBString)"title_desc"));
				// Initials are derived from the first character of given_names; for example, "John
				// Paul" gives "J".
				dw_comp_list.SetItem(li_new_row_num,(PBString)"initials",PBSystemFunctions.Mid(dw_list.GetItemString(ll_i,(PBString)"given_names"),(PBLong)new PBInt(1),(PBLong)new PBInt(1)));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"telephone",dw_list.GetItemString(ll_i,(PBString)"home_phone"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"work_phone",dw_list.GetItemString(ll_i,(PBString)"work_phone"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"mobile_phone",dw_list.GetItemString(ll_i,(PBString)"mobile_phone"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"fax_no",dw_list.GetItemString(ll_i,(PBString)"fax_phone"));
				dw_comp_list.SetItem(li_new_row_num,(PBString)"email",dw_list.GetItemString(ll_i,(PBString)"email_address"));
				
				// ls_given is reused here to hold the row's name type, not a given name.
				ls_given=dw_list.GetItemString(ll_i,(PBString)"name_type_desc");
				
				// The type is upper-cased and trimmed before comparing, so " bus" or "Cmp" also
				// count. For these rows the name is moved from surname to company_name.
				if((bool)(PBSystemFunctions.Trim(PBSystemFunctions.Upper(ls_given)) == (PBString)"BUS" | PBSystemFunctions.Trim(PBSystemFunctions.Upper(ls_given)) == (PBString)"CMP"))
				{
					dw_comp_list.SetItem(li_new_row_num,(PBString)"company_name",dw_list.GetItemString(ll_i,(PBString)"name"));
					dw_comp_list.SetItem(li_new_row_num,(PBString)"surname",(PBString)"");
				}
									
				dw_comp_list.SetItem(li_new_row_num,(PBString)"name_origin",(PBString)"Proclaim");
				// Every copied row gets the literal "Proclaim" and the instance value
				// istr_prop_type as its origin values.
				dw_comp_list.SetItem(li_new_row_num,(PBString)"name_origin_code",istr_prop_type);
				
				ll_name_ctr=(PBLong)dw_list.GetItemNumber(ll_i,(PBString)"name_ctr") ;
				
				dw_comp_list.SetItem(li_new_row_num,(PBString)"name_ctr",(PBAny)ll_name_ctr);
				// name_id is set to "0" and order_no to 2 for every row appended by this method.
				dw_comp_list.SetItem(li_new_row_num,(PBString)"name_id",(PBString)"0");
				dw_comp_list.SetItem(li_new_row_num,(PBString)"order_no",(PBAny)new PBInt(2));
				
				ll_i=ll_i + (PBLong)new PBInt(1);
			}
		}
	}
}
